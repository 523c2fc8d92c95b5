/*
 * Exercises each job of the Chaos client against the server that ChaosServiceFixture starts once
 * for the "ChaosService" collection. The jobs covered are login and the credential dialog,
 * component search, id formatting and splitting, creating, saving, positioning and deleting, and
 * the register lookups for objects, areas, locations, systems, types, groups, metadata
 * definitions, coordinate systems and value lists. Most tests run their body through
 * ChaosServiceFixture.Run so the client can block on tasks inside without a synchronization
 * context. They share the logged-in client fx.Chaos. Tests that need their own login build a
 * client through fx.Connect or the constructor, and the model overloads get their register models
 * from fx.Lookup.
 */
using System;
using System.Linq;
using System.Net;
using System.Security;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Bratenix.Chaos.Common.Enums;
using Bratenix.Chaos.WebServices.Service.Api.Authentication;
using Bratenix.Chaos.WebServices.Service.Api.Authentication.UI;
using Bratenix.Chaos.WebServices.Service.Api.Client.Exceptions;
using Bratenix.Chaos.WebServices.Service.Api.Model.Common;
using Bratenix.Chaos.WebServices.Service.Api.Model.Common.Result;
using Bratenix.Chaos.WebServices.Service.Api.Model.Component;
using Bratenix.Chaos.WebServices.Service.Api.Model.Component.Data;
using Bratenix.Chaos.WebServices.Service.Api.Model.Security;
using Xunit;
using ChaosClient = Bratenix.Chaos.WebServices.Service.Api.Chaos;

namespace Chaosfunc.Tests.Client
{
    /// <summary>One test per job of the Chaos client, used as a caller uses it.</summary>
    [Collection("ChaosService")]
    public class ClientJobTests
    {
        /// <summary>
        /// This is the collection's single fixture, so its server data, including components
        /// created by other tests in the collection, is shared.
        /// </summary>
        private readonly ChaosServiceFixture fx;

        public ClientJobTests(ChaosServiceFixture fixture)
        {
            fx = fixture;
        }

        /// <summary>
        /// Login and Login2 take the password as a SecureString, so plain test passwords are copied
        /// in one character at a time.
        /// </summary>
        private static SecureString Secure(string text)
        {
            var s = new SecureString();
            foreach (var ch in text) s.AppendChar(ch);
            return s;
        }

        [Fact]
        public Task Connect_InitThenFirstUseLogsInThroughTheProvider() => ChaosServiceFixture.Run(async () =>
        {
            // This client has its own user and uses a provider that supplies the credentials
            // directly, without a dialog.
            var chaos = new ChaosClient(fx.Server.Address, new DirectCredentialProvider("bo", "bo123"));
            await chaos.InitAsync();

            // Object and a successful ServerResponse are already set after InitAsync, before any
            // component call.
            Assert.NotNull(chaos.Object);
            Assert.Equal(ChaosLoginResultEnum.Success, chaos.ServerResponse.ResultCode);
            // This user sees object 1 only, whereas the fixture's user also reads object 2.
            Assert.Equal(new[] { 1 }, (await chaos.Component.Objects.GetAsync(Permission.Read, null, null, null)).Select(o => o.ObjectId));
            Assert.NotEmpty(await chaos.Common.ValueLists.GetAsync(ValueList.Lan));
        });

        [Fact]
        public Task Login_ReportsSuccessOrTheFailureCode() => ChaosServiceFixture.Run(async () =>
        {
            var chaos = await fx.Connect("bo", "bo123");

            // Login reports only true or false. Login2 returns the result code.
            Assert.True(await chaos.Login("anna", Secure("anna123")));
            Assert.Equal(ChaosLoginResultEnum.Success, await chaos.Login2("anna", Secure("anna123")));
            Assert.False(await chaos.Login("anna", Secure("fel")));
            Assert.Equal(ChaosLoginResultEnum.CredentialsNotValid, await chaos.Login2("anna", Secure("fel")));
            // A failed login leaves its code and the server's JSON error body in ServerResponse.
            Assert.Equal(ChaosLoginResultEnum.CredentialsNotValid, chaos.ServerResponse.ResultCode);
            Assert.Equal("invalid_grant", (string)chaos.ServerResponse.Json["error"]);
        });

        [Fact]
        public void DefaultProvider_AsksWithTheDialogUntilTheLoginSucceeds()
        {
            // A null provider makes the client ask with GetCredentialsForm, which this test
            // answers from the UI thread below.
            var chaos = new ChaosClient(fx.Server.Address, null);
            // InitAsync runs on a pool thread and is waited for here, because the test method
            // itself is synchronous.
            Task.Run(() => chaos.InitAsync()).Wait();
            // The answered forms are recorded so each dialog is answered once. The first gets a
            // wrong password and every later one the right password.
            var answered = new System.Collections.Generic.List<GetCredentialsForm>();
            object context = null;
            var ui = new Thread(() =>
            {
                // The user: answers each dialog once it shows, first with a wrong password.
                Application.Idle += (s, e) =>
                {
                    // Idle fires on this thread's message loop while a dialog is shown modally,
                    // which is when a visible unanswered form can be found.
                    var form = Application.OpenForms.OfType<GetCredentialsForm>().FirstOrDefault(f => f.Visible && !answered.Contains(f));
                    if (form == null) return;
                    answered.Add(form);
                    form.Controls.Find("tbUser", true)[0].Text = "anna";
                    form.Controls.Find("tbPassword", true)[0].Text = answered.Count == 1 ? "fel" : "anna123";
                    ((Button)form.Controls.Find("bnLogin", true)[0]).PerformClick();
                };
                // Reading Component triggers the login that shows the dialog on this STA thread.
                // The thread ends once the login succeeds and the property returns.
                context = chaos.Component;
            }) { IsBackground = true };
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            Assert.True(ui.Join(TimeSpan.FromSeconds(30)), "the login dialog was not answered");

            Assert.NotNull(context);
            // The first dialog asks because no credentials exist yet. The second asks because the
            // wrong password was refused.
            Assert.Equal(new[] { CredentialsFetchReason.NoCredentialsDefined, CredentialsFetchReason.InvalidCredentials }, answered.Select(f => f.Reason).ToArray());
            Assert.Equal(ChaosLoginResultEnum.Success, chaos.ServerResponse.ResultCode);
        }

        [Fact]
        public Task Components_SearchReferencesAndIdentities() => ChaosServiceFixture.Run(async () =>
        {
            var components = fx.Chaos.Component.Components;

            // Every filter is set at once, and together with the north and east ranges they narrow
            // the search to the single component with id 1.
            var found = await components.GetAsync(Permission.Read, objectId: 1, lan: "AB", area: "T", location: "A01", mainSystem: "K",
                subSystem: "B", ktype: "BEL", northMin: 6576400, northMax: 6576420, eastMin: 143700, eastMax: 143800);
            var c = Assert.Single(found);
            Assert.Equal((1, 1, "AB.123+T.A01=K.B.BEL.001"), (c.Parent.Id, c.Id, c.Metadata.KomponentNamn));
            // A trailing * in the name acts as a wildcard here and, together with the description
            // filter, matches ids 1 and 2. The ids are sorted before comparing.
            Assert.Equal(new[] { 1, 2 }, (await components.GetAsync(Permission.Read, komponentNamn: "AB.123+T.A01=K.B.BEL.00*", description: "armatur"))
                .Select(x => x.Id).OrderBy(i => i));
            Assert.Equal(new[] { 3 }, (await components.GetAsync(Permission.Read, tunnelDoc: 1)).Select(x => x.Id));
            Assert.Equal(new[] { 5 }, (await components.GetAsync(Permission.Read, lan: "C", ownerGroup: "DRIFT")).Select(x => x.Id));
            // The user only reads object 2, so a Write search there returns nothing.
            Assert.Empty(await components.GetAsync(Permission.Write, objectId: 2));
            Assert.Empty(await components.GetAsync(Permission.Read, objectId: 0, componentId: 0));

            // A component name works as a reference id and resolves back to object 1 and component
            // 1.
            var reference = Assert.Single(await components.GetComponentReferencesFromReferenceIdAsync(c.Metadata.KomponentNamn));
            Assert.Equal((1, 1, c.Metadata.KomponentNamn), (reference.ObjectId, reference.ComponentId, reference.ReferenceId));

            var r = await fx.Lookup("T", "A01", "K", "B", "BEL");
            var ids = await components.GetComponentIdentitiesAsync(r.Object, r.Location, r.SubSystem, r.Type);
            Assert.Contains("AB.123+T.A01=K.B.BEL.001", ids);
            Assert.Contains("AB.123+T.A01=K.B.BEL.002", ids);
        });

        [Fact]
        public Task Ids_FormatBuildAndSplit() => ChaosServiceFixture.Run(async () =>
        {
            var components = fx.Chaos.Component.Components;
            var r = await fx.Lookup("T", "A01", "K", "B", "BEL");

            // The tail "a" is appended after the number, separated by a dot.
            Assert.Equal("AB.123+T.A01=K.B.BEL.007.a", await components.FormatId(1, "T", "A01", "K", "B", "BEL", "007", "a"));
            Assert.Equal("AB.123+T.A01=K.B.BEL.007", await components.FormatId(r.Object, r.Location, r.SubSystem, r.Type, "007", null));

            // Placering combines area and location, so "TA01" becomes "T.A01" in the id.
            var id = await components.GetComponentIdStringAsync(new ComponentIdPartsParameters
            {
                Lan = "AB", Object = "123", Placering = "TA01", MainSystem = "K", SubSystem = "B", KType = "BEL", No = "001"
            });
            Assert.Equal("AB.123+T.A01=K.B.BEL.001", id);
            // A Lan code containing a dot is refused, and the refusal arrives as a
            // ClientException.
            await Assert.ThrowsAsync<ClientException>(() => components.GetComponentIdStringAsync(new ComponentIdPartsParameters
            {
                Lan = "A.B", Object = "123", Placering = "TA01", MainSystem = "K", SubSystem = "B", KType = "BEL", No = "001"
            }));

            // Splitting the built id returns the eight codes it was made from, together with the
            // object and component it names.
            var parts = await components.GetComponentIdPartsAsync(id);
            Assert.Equal(("AB", "123", "T", "A01", "K", "B", "BEL", "001"),
                (parts.Lan, parts.Anlaggning, parts.Delomr, parts.AnlDel, parts.MainSystem, parts.SubSystem, parts.KomponentBeteckning, parts.No));
            Assert.Equal((1, 1, id), (parts.ObjectId, parts.ComponentId, parts.KomponentId));
            // An id cut off after the area cannot be split and is refused.
            await Assert.ThrowsAsync<ClientException>(() => components.GetComponentIdPartsAsync("AB.123+T"));
        });

        [Fact]
        public Task Create_AndCreateSubComponent_ReadTheComponentBack() => ChaosServiceFixture.Run(async () =>
        {
            var components = fx.Chaos.Component.Components;
            var r = await fx.Lookup("T", "A02", "K", "B", "BEL");

            // With number "XXX" the registry draws the number itself. For this register it comes
            // out as 001.
            var created = await components.CreateAsync(1, "T", "A02", "K", "B", "BEL", null, "XXX");
            Assert.Equal(("AB.123+T.A02=K.B.BEL.001", 1), (created.Metadata.KomponentNamn, created.Metadata.ObjektId));
            Assert.Equal(created.Id, created.Metadata.KomponentId);

            var group = (await fx.Chaos.Component.Groups.GetAsync(r.Object, Permission.Write)).Single(g => g.Group == "PROJ");
            // An explicit number 010 with tail b gives a name ending .010.b, and the group chosen
            // is stored on the component.
            var tailed = await components.CreateAsync(r.Object, r.Location, r.SubSystem, r.Type, "b", "010", "armatur.dgn", group);
            Assert.Equal(("AB.123+T.A02=K.B.BEL.010.b", "PROJ"), (tailed.Metadata.KomponentNamn, tailed.Metadata.Grupp));

            // The sub-component reuses the created component's number and adds the letter a as its
            // tail and Underlitt.
            var sub = await components.CreateSubComponentAsync(r.Object, r.Location, r.SubSystem, r.Type, created.Metadata.Nr, "a");
            Assert.Equal(("AB.123+T.A02=K.B.BEL.001.a", "a"), (sub.Metadata.KomponentNamn, sub.Metadata.Underlitt));
            Assert.Single(await components.GetAsync(Permission.Read, objectId: 1, componentId: sub.Id));
        });

        [Fact]
        public Task Component_SaveUpdatePositionAndDelete() => ChaosServiceFixture.Run(async () =>
        {
            var components = fx.Chaos.Component.Components;
            var created = await components.CreateAsync(1, "T", "A02", "K", "A", "CEN", null, null);
            // The component is fetched with Write permission and all return data so it can be
            // changed and saved.
            var c = (await components.GetAsync(Permission.Write, objectId: 1, componentId: created.Id, returnData: ComponentReturnData.All)).Single();

            c.Metadata.Beskrivning = "Ny central";
            c.Metadata.Driftomrade = "Syd";
            c.AddLink("Schema", "https://docs.example/cen.pdf");
            c.Save();
            // Reading back shows the first three arguments as X, Y and Z and the fourth as SlutX.
            c.UpdatePosition(6577000.5, 144000.25, 8, 6577010, 144010, 8);

            var back = (await components.GetAsync(Permission.Read, objectId: 1, componentId: c.Id, returnData: ComponentReturnData.All)).Single();
            Assert.Equal(("Ny central", "Syd"), (back.Metadata.Beskrivning, back.Metadata.Driftomrade));
            Assert.Equal((6577000.5, 144000.25, 8.0, 6577010.0), (back.Metadata.X, back.Metadata.Y, back.Metadata.Z, back.Metadata.SlutX));
            Assert.Equal("https://docs.example/cen.pdf", Assert.Single(back.Links).Url);

            back.Delete();
            // Delete marks the model as deleted and removes the component from later searches.
            Assert.True(back.Deleted);
            Assert.Empty(await components.GetAsync(Permission.Read, objectId: 1, componentId: c.Id));
        });

        [Fact]
        public Task Objects_ListAccessAndConstructionIds() => ChaosServiceFixture.Run(async () =>
        {
            var objects = fx.Chaos.Component.Objects;

            var all = (await objects.GetAsync(Permission.Read, null, null, null)).OrderBy(o => o.ObjectId).ToList();
            // Ordered by id, object 1 has write rights and object 2 read rights for this user.
            Assert.Equal(new[] { Permission.Write, Permission.Read }, all.Select(o => o.EffectiveRights).ToArray());
            Assert.Equal(("AB", "Södra länken", 1), (all[0].Metadata.Lan, all[0].Metadata.ObjectDescription, all[0].Metadata.NameStdId));
            Assert.Equal(ComponentObjectFlags.SubComponents, all[0].Flags);
            // Lan C together with the third filter leaves only object 2.
            Assert.Equal(new[] { 2 }, (await objects.GetAsync(Permission.Read, "C", null, "uppsala")).Select(o => o.ObjectId));

            // HasAccess accepts combined flags; object 2 grants read but not write.
            Assert.True(await objects.HasAccess(1, Access.Read | Access.Write));
            Assert.False(await objects.HasAccess(2, Access.Write));

            Assert.Equal("K100", Assert.Single(await objects.GetConstructionIds(1, "T")).ConstructionId);
            Assert.Equal("Bro över påfart", Assert.Single(await objects.GetConstructionIds(1, "V", "K200")).Description);

            // The separate Object API also lists both objects.
            Assert.Equal(2, (await fx.Chaos.Object.Objects.GetAsync()).Count());
        });

        [Fact]
        public Task AreasAndLocations_AreFilteredPerObject() => ChaosServiceFixture.Run(async () =>
        {
            var component = fx.Chaos.Component;
            var obj = (await component.Objects.GetAsync(Permission.Read, "AB", "123", null)).Single();

            var areas = (await component.Areas.GetAsync(obj)).ToList();
            Assert.Equal(new[] { "T", "V" }, areas.Select(a => a.Area));
            // "tunn" selects area T by part of its description.
            Assert.Equal(new[] { "T" }, (await component.Areas.GetAsync(1, areaDescription: "tunn")).Select(a => a.Area));

            Assert.Equal(new[] { "A01", "A02" }, (await component.Locations.GetAsync(obj, areas[0])).Select(l => l.Location));
            Assert.Equal("Påfart B", Assert.Single(await component.Locations.GetAsync(1, "V", locationDescription: "påfart")).Description);
        });

        [Fact]
        public Task SystemsSubComponentsAndTypes_FollowTheNamingStandard() => ChaosServiceFixture.Run(async () =>
        {
            var component = fx.Chaos.Component;
            var obj = (await component.Objects.GetAsync(Permission.Read, "AB", "123", null)).Single();

            var systems = (await component.Systems.GetAsync(obj, true)).ToList();
            Assert.Equal(new[] { "K", "S" }, systems.Select(s => s.MainSystem));
            var kraft = systems[0];
            Assert.Equal(new[] { "A", "B" }, kraft.SubSystems.Select(s => s.SubSystem));
            // The sub-system's Parent is the very same instance as the main system in the list.
            Assert.Same(kraft, kraft.SubSystems[1].Parent);

            var areaV = (await component.Areas.GetAsync(obj, "V")).Single();
            var locB01 = (await component.Locations.GetAsync(obj, areaV)).Single();
            // Location B01 in area V allows only system S. The placement tests rely on this to get
            // a refused create.
            Assert.Equal(new[] { "S" }, (await component.Systems.GetAsync(obj, area: areaV, location: locB01)).Select(s => s.MainSystem));

            var subs = await component.Systems.GetSubComponents(obj, "K", "B");
            Assert.Equal(new[] { "a", "b" }, subs["BEL"].Select(s => s.Name));
            // The object model answers the same sub-components without a call, keyed by type.
            Assert.Equal(new[] { "BEL" }, obj.GetSubComponents("K", "B").Keys);

            var group = (await component.Types.GetAsync(obj, kraft.SubSystems[1])).Single();
            Assert.Equal(new[] { "BEL", "KAB" }, group.Types.Select(t => t.KType));
            // BEL accepts a tail, which the tailed creates in this collection use.
            Assert.True(group.Types[0].SvansOk);
            Assert.Equal("KAB", (await component.Types.GetAsync(1, "K", "B", ktypeDescription: "kabel")).Single().Types.Single().KType);
        });

        [Fact]
        public Task Groups_AllOrThoseWithAPermission() => ChaosServiceFixture.Run(async () =>
        {
            var groups = fx.Chaos.Component.Groups;
            Assert.Equal(new[] { "DRIFT", "PROJ", "EL" }, (await groups.GetAsync(1, null)).Select(g => g.Group));
            // Asking for Write leaves out EL, whereas a null permission returns all three groups.
            Assert.Equal(new[] { "DRIFT", "PROJ" }, (await groups.GetAsync(1, Permission.Write)).Select(g => g.Group));
        });

        [Fact]
        public Task MetadataDefinitions_AndTheirValueLists() => ChaosServiceFixture.Run(async () =>
        {
            var metadata = fx.Chaos.Component.Metadata;
            Assert.Equal(3, (await metadata.GetAsync()).Count());

            var def = (await metadata.GetAsync("Driftomrade")).Single();
            Assert.Equal(("Driftområde", ComponentMetadataDataType.String, 20, 0, ComponentMetadataFlags.ForcedValueList),
                (def.DisplayName, def.DataType, def.MaxLen, def.ReadOnly, def.Flags));
            // The value list is filtered by Lan, and the definition can be given as a model or by
            // its name.
            Assert.Equal(new[] { "Nord", "Syd" }, (await metadata.GetValueListAsync(def, "AB")).Select(e => e.Name));
            Assert.Equal(new[] { "Uppland" }, (await metadata.GetValueListAsync("Driftomrade", "C")).Select(e => e.Name));
        });

        [Fact]
        public Task CoordinateSystems_KeepTheirBounds() => ChaosServiceFixture.Run(async () =>
        {
            var cs = Assert.Single(await fx.Chaos.Component.CoordinateSystem.GetAsync());
            Assert.Equal(("SWEREF 99 TM", 6100000.0, 7700000.0, 250000.0, 930000.0),
                (cs.CoordinateSystem, cs.MinNorth.Value, cs.MaxNorth.Value, cs.MinEast.Value, cs.MaxEast.Value));
        });

        [Fact]
        public Task CommonValueLists_AreFilteredByLan() => ChaosServiceFixture.Run(async () =>
        {
            var lists = fx.Chaos.Common.ValueLists;
            // Road numbers are listed only for the given Lan, in the order the server returns
            // them.
            Assert.Equal(new[] { "E4", "75" }, (await lists.GetAsync(ValueList.Vagnummer, "AB")).Select(e => e.Name));
            Assert.Equal("Uppsala län", (await lists.GetAsync(ValueList.Lan)).Single(e => e.Name == "C").Description);
        });

        [Fact]
        public Task ExpiredToken_IsRenewedAndTheRequestGoesThrough() => ChaosServiceFixture.Run(async () =>
        {
            // A client of its own is used, so the renewal is checked on a login that only this
            // test uses.
            var chaos = await fx.Connect();
            Assert.Equal(2, (await chaos.Component.Areas.GetAsync(1)).Count());

            // After all tokens expire, the same request still succeeds because the client renews
            // its token itself.
            fx.Server.ExpireTokens();
            Assert.Equal(2, (await chaos.Component.Areas.GetAsync(1)).Count());
        });

        [Fact]
        public Task ErrorReply_BecomesAClientExceptionWithTheServersError() => ChaosServiceFixture.Run(async () =>
        {
            // "12" has two characters, so the server answers with an error reply that the client
            // turns into a ClientException carrying status, reason and message.
            var ex = await Assert.ThrowsAsync<ClientException>(() => fx.Chaos.Component.Components.FormatId(1, "T", "A01", "K", "B", "BEL", "12", null));

            Assert.Equal(HttpStatusCode.BadRequest, ex.StatusCode);
            Assert.Equal(ResultReason.ComponentNumberInvalidLength, ex.Error.Reason);
            Assert.Equal("Komponentnumret ska ha 3 tecken: 12", ex.Error.Message);
        });
    }
}
