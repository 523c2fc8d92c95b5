/*
 * Drives the service client against a shared service fixture and pins the rules its callers depend
 * on: how a rejected login surfaces, how ReturnData limits what is loaded and saved, what error
 * replies carry, how contract DTOs serialize, how a 401 is handled and how a failed InitAsync
 * behaves. Most tests run their body through ChaosServiceFixture.Run. Each gets a client either
 * from fx.Chaos or from fx.Connect with chosen credentials, client id or attempt count. The
 * assertions check both the exception type and the fields it carries, such as result code, status
 * code, reason and message. The serialization test needs no service and runs synchronously.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;
using System.Threading;
using System.Threading.Tasks;
using Bratenix.Chaos.Common.Enums;
using Bratenix.Chaos.WebServices.Service.Api.Authentication;
using Bratenix.Chaos.WebServices.Service.Api.Client.Exceptions;
using Bratenix.Chaos.WebServices.Service.Api.Client.Extensions;
using Bratenix.Chaos.WebServices.Service.Api.Exceptions;
using Bratenix.Chaos.WebServices.Service.Api.Model.Common.Result;
using Bratenix.Chaos.WebServices.Service.Api.Model.Component;
using Bratenix.Chaos.WebServices.Service.Api.Model.Security;
using Bratenix.Chaos.WebServices.Service.Contract.Serialization;
using Bratenix.Chaos.WebServices.Service.Contract.Transfer.Common;
using Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component;
using Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component.Data;
using Bratenix.Common.CircuitBreakers;
using Newtonsoft.Json.Converters;
using Xunit;
using ChaosClient = Bratenix.Chaos.WebServices.Service.Api.Chaos;

namespace Chaosfunc.Tests.Client
{
    /// <summary>The rules the client's jobs rest on: login results, ReturnData, error bodies, 401 and retries.</summary>
    [Collection("ChaosService")]
    public class ClientRuleTests
    {
        /// <summary>
        /// Fixture shared by the ChaosService collection; tests use its default client (Chaos), new
        /// logins (Connect) and the server itself (Server).
        /// </summary>
        private readonly ChaosServiceFixture fx;

        public ClientRuleTests(ChaosServiceFixture fixture)
        {
            fx = fixture;
        }

        /// <summary>
        /// Each row pairs credentials and a client id with the login result expected and a key that
        /// must appear in the exception's Json; client id 99 yields ClientNotSupported.
        /// </summary>
        [Theory]
        [InlineData("anna", "fel", -1, ChaosLoginResultEnum.CredentialsNotValid, "error")]
        [InlineData("cilla", "cilla123", -1, ChaosLoginResultEnum.LoginDisabled, "error_uri")]
        [InlineData("anna", "anna123", 99, ChaosLoginResultEnum.ClientNotSupported, "error_description")]
        public Task FirstUse_WithARejectedLogin_ThrowsTheResultCode(string user, string password, int clientId, ChaosLoginResultEnum code, string key) => ChaosServiceFixture.Run(async () =>
        {
            // Connect completes even for a rejected login; the rejection only shows when a service
            // property is first read.
            var chaos = await fx.Connect(user, password, clientId: clientId);

            var ex = Assert.Throws<NotLoggedInException>(() => chaos.Component);
            Assert.Equal(code, ex.ResultCode);
            Assert.NotNull(ex.Json[key]);
            // Common throws as well after Component already did, so the first throw does not clear
            // the rejected state.
            Assert.Throws<NotLoggedInException>(() => chaos.Common);
        });

        [Fact]
        public Task ReturnData_DecidesWhichListsAreLoadedAndWhichASaveReplaces() => ChaosServiceFixture.Run(async () =>
        {
            var components = fx.Chaos.Component.Components;
            // Only documents and links are requested, so attributes stay unloaded: ReturnData
            // echoes exactly those two flags and AddAttribute refuses with DataNotLoadedException.
            var c = (await components.GetAsync(Permission.Write, objectId: 1, componentId: 1,
                returnData: ComponentReturnData.Documents | ComponentReturnData.Links)).Single();

            Assert.Equal(ComponentReturnData.Documents | ComponentReturnData.Links, c.ReturnData);
            Assert.Equal("belysning.dgn", Assert.Single(c.Documents).Name);
            Assert.Empty(c.Attributes);
            Assert.Throws<DataNotLoadedException>(() => c.AddAttribute("Effekt", "W", "0"));

            // The save sends only the loaded lists: documents are replaced by an empty list and
            // links by the old one plus Foto, while attributes are not part of it.
            c.ClearDocuments();
            c.AddLink("Foto", "https://docs.example/bel.jpg");
            c.Save();

            // Reloading everything shows the effect: no documents, links Manual then Foto in that
            // order, and the one attribute still at 150 because the save left it alone.
            var back = (await components.GetAsync(Permission.Read, objectId: 1, componentId: 1, returnData: ComponentReturnData.All)).Single();
            Assert.Empty(back.Documents);
            Assert.Equal(new[] { "Manual", "Foto" }, back.Links.Select(l => l.LinkName).ToArray());
            Assert.Equal("150", Assert.Single(back.Attributes).Value);
        });

        [Fact]
        public Task ErrorReplies_CarryTheServersReasonAndMessage() => ChaosServiceFixture.Run(async () =>
        {
            var components = fx.Chaos.Component.Components;

            // An unknown group is refused with 400, reason BadRequest and the server's message
            // naming the group.
            var ex = await Assert.ThrowsAsync<ClientException>(() => components.CreateAsync(1, "T", "A01", "K", "B", "BEL", null, null, group: "OKÄND"));
            Assert.Equal((HttpStatusCode.BadRequest, ResultReason.BadRequest, "Okänd grupp: OKÄND"), (ex.StatusCode, ex.Error.Reason, ex.Error.Message));

            // A user without write permission gets 403 with the server's message instead.
            var bo = await fx.Connect("bo", "bo123");
            ex = await Assert.ThrowsAsync<ClientException>(() => bo.Component.Components.CreateAsync(1, "T", "A01", "K", "B", "BEL", null, null));
            Assert.Equal((HttpStatusCode.Forbidden, "Skrivbehörighet saknas"), (ex.StatusCode, ex.Error.Message));

            var c = (await components.GetAsync(Permission.Write, objectId: 1, componentId: 4)).Single();
            c.Metadata.KompStatus = "I drift";
            // Changing the status alone is refused as a read-only metadata value.
            ex = Assert.Throws<ClientException>(() => c.Save());
            Assert.Equal(ResultReason.MetadataValueIsReadonly, ex.Error.Reason);
            c.Metadata.KompStatus = "Skrotad";
            c.Metadata.Driftomrade = "Väst";
            // With a different status and a Driftomrade value outside its forced list, the
            // reported reason becomes ValueNotInForcedValueList.
            ex = Assert.Throws<ClientException>(() => c.Save());
            Assert.Equal(ResultReason.ValueNotInForcedValueList, ex.Error.Reason);

            // Two failed saves waited on together: both errors come out, not a normal return.
            var both = Assert.Throws<AggregateException>(() => Task.WhenAll(Task.Run(() => c.Save()), Task.Run(() => c.Save())).WaitEx());
            // A count of two shows that WaitEx keeps both failures in the AggregateException and
            // drops neither.
            Assert.Equal(2, both.InnerExceptions.Count);
            Assert.All(both.InnerExceptions, e => Assert.Equal(ResultReason.ValueNotInForcedValueList, Assert.IsType<ClientException>(e).Error.Reason));
        });

        [Fact]
        public void ContractDtos_PassTheDataContractSerializer_AndCreateAppliesTheGivenConverters()
        {
            // Writes the DTO with DataContractSerializer and reads it back; the stream is rewound
            // to 0 first, otherwise ReadObject would start at the end of the written data.
            T RoundTrip<T>(T dto)
            {
                var serializer = new DataContractSerializer(typeof(T));
                var stream = new MemoryStream();
                serializer.WriteObject(stream, dto);
                stream.Position = 0;
                return (T)serializer.ReadObject(stream);
            }

            // Combined flag values must survive the round trip as the same combination.
            var obj = RoundTrip(new ComponentObjectDto(1) { Flags = ComponentObjectFlagsDto.AlfaNo | ComponentObjectFlagsDto.ConstructionId });
            Assert.Equal(ComponentObjectFlagsDto.AlfaNo | ComponentObjectFlagsDto.ConstructionId, obj.Flags);
            var def = RoundTrip(new ComponentMetadataDefinitionDto("Driftomrade", "Driftområde", ComponentMetadataDataTypeDto.String, 20, 0, ComponentMetadataFlagsDto.ForcedValueList));
            Assert.Equal(("Driftomrade", ComponentMetadataDataTypeDto.String, ComponentMetadataFlagsDto.ForcedValueList), (def.Tag, def.DataType, def.Flags));
            // Nested arrays of document, attribute and link DTOs round-trip inside a ComponentDto.
            var c = RoundTrip(new ComponentDto(1, 1, null, null, new[] { new ProjectDocumentDto(null, "dok", "P1", "belysning.dgn", "dgn") },
                new[] { new ComponentAttributeDto(null, "Effekt", "W", "150") }, new[] { new ComponentLinkDto(null, "Manual", "https://docs.example/bel.pdf") }));
            Assert.Equal(("belysning.dgn", "150", "Manual"), (Assert.Single(c.Documents).Name, Assert.Single(c.Attributes).Value, Assert.Single(c.Links).LinkName));
            // Fully qualified because the unqualified ResultReason in this file resolves to a type
            // from another imported namespace.
            var error = RoundTrip(new ErrorDto(Bratenix.Chaos.Common.Result.ResultReason.ValueNotInForcedValueList, "Värdet finns inte i listan"));
            Assert.Equal(Bratenix.Chaos.Common.Result.ResultReason.ValueNotInForcedValueList, error.Reason);

            var json = new StringWriter();
            // The StringEnumConverter passed to Create is applied, so the enum is written as its
            // quoted name instead of a number.
            ContractSerializer.Create(new StringEnumConverter()).Serialize(json, ComponentMetadataDataTypeDto.Date);
            Assert.Equal("\"Date\"", json.ToString());
        }

        [Fact]
        public Task Unauthorized_OnTheLastAttemptIsReturned_AndTheRenewedTokenServesTheNextCall() => ChaosServiceFixture.Run(async () =>
        {
            // With one attempt per call, a 401 is not retried and must reach the caller.
            var chaos = await fx.Connect(attempts: 1);
            Assert.NotEmpty(await chaos.Component.Groups.GetAsync(1, null));

            fx.Server.ExpireTokens();
            // After the server expires its tokens, the next call fails with 401 as a
            // ClientException.
            var ex = await Assert.ThrowsAsync<ClientException>(() => chaos.Component.Groups.GetAsync(1, null));
            Assert.Equal(HttpStatusCode.Unauthorized, ex.StatusCode);
            // The following call succeeds, so the token was renewed after the failed call without
            // a new Connect.
            Assert.NotEmpty(await chaos.Component.Groups.GetAsync(1, null));
        });

        [Fact]
        public Task InitAsync_AgainstAnUnreachableService_FailsAfterItsRetries() => ChaosServiceFixture.Run(async () =>
        {
            // FreePort gives a port with nothing listening, so every connection attempt fails.
            var chaos = new ChaosClient("http://127.0.0.1:" + ChaosServiceFixture.FreePort() + "/", new DirectCredentialProvider("anna", "anna123"), 3);

            // Called from a thread of its own, as a program's main thread calls it.
            Task first = null;
            var caller = new Thread(() => first = chaos.InitAsync());
            caller.Start();
            // Join runs before first is awaited, so the assignment made on the other thread is
            // visible.
            caller.Join();

            // The failure arrives as ClientInitializationException wrapping the circuit breaker's
            // exception, and Component is left null rather than throwing as after a rejected
            // login.
            var ex = await Assert.ThrowsAsync<ClientInitializationException>(() => first);
            Assert.IsType<CircuitBreakerException>(ex.InnerException);
            Assert.Null(chaos.Component);

            // Tried again, it fails the same way, and waits on nothing the first try left held.
            var retry = Task.Run(() => chaos.InitAsync());
            // The 30-second delay bounds the wait: if the second InitAsync blocked, the delay
            // would finish first and Assert.Same would fail instead of hanging.
            Assert.Same(retry, await Task.WhenAny(retry, Task.Delay(TimeSpan.FromSeconds(30))));
            await Assert.ThrowsAsync<ClientInitializationException>(() => retry);
        });
    }
}
