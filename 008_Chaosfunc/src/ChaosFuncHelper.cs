/*
 * Wraps one shared Chaos web-service client in blocking helper calls for the rest of the program.
 * InitChaos replaces the static ChaosClient, initializes it and probes it with a component read;
 * if either step fails, ResetChaos disposes the client and leaves the field null, so every other
 * helper depends on an earlier successful InitChaos. The lookup helpers for objects, areas,
 * locations, systems, subsystems, types, groups, value lists and components each run one async
 * call on the thread pool and block until it ends, returning null instead of throwing; several
 * also report the error through DgnHelper.ShowMessage. Create, save and delete check
 * Globals.ChaosReadOnly before touching the server, and CreateComponent copies the form data and a
 * placement point onto the new component before saving it.
 */
using Bentley.DgnPlatformNET;
using Bentley.GeometryNET;
using MSCommon64;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Bratenix.Chaos.WebServices.Service.Api;
using Bratenix.Chaos.WebServices.Service.Api.Authentication;
using Bratenix.Chaos.WebServices.Service.Api.Client.Exceptions;
using Bratenix.Chaos.WebServices.Service.Api.Client.Extensions;
using Bratenix.Chaos.WebServices.Service.Api.Model.Common;
using Bratenix.Chaos.WebServices.Service.Api.Model.Component;
using Bratenix.Chaos.WebServices.Service.Api.Model.Security;
using System.Text.RegularExpressions;

namespace Chaosfunc
{
    /// <summary>
    /// All state is held in the two static client fields, so every caller shares one session.
    /// </summary>
    internal static class ChaosFuncHelper
    {
        /// <summary>
        /// Set by InitChaos and cleared by ResetChaos; the helpers below use it without a null
        /// check, so calling them before a successful InitChaos fails inside their try blocks or
        /// tasks and ends in their error paths.
        /// </summary>
        internal static Chaos ChaosClient = null;
        /// <summary>
        /// Created at type initialization from Globals.ChaosServerUrl without a credential
        /// provider; nothing in this class reads it.
        /// </summary>
        internal static Chaos DefaultClient = new Chaos(Globals.ChaosServerUrl, 5);

        /// <summary>
        /// Returns true only when both initialization and the probe read succeed; on failure
        /// errorMessage holds the exception message, type name and stack trace, and on success it
        /// stays null.
        /// </summary>
        internal static bool InitChaos(string serverUrl, string username, string password, out string errorMessage)
        {
            // Passed to the Chaos constructor together with the credentials.
            int chaosVersion = 4;
            string clientName = "CFM 1.0.0";
            bool status = false;
            errorMessage = null;

            try
            {
                // The previous client is disposed before the field is overwritten, so a repeated
                // login does not leave the old client undisposed.
                ChaosClient?.Dispose();
                ChaosClient = new Chaos(serverUrl, new DirectCredentialProvider(username, password), 5, chaosVersion, clientName);
                // InitAsync runs on the thread pool and the caller blocks until login has finished
                // or failed.
                Task t = Task.Run(async () => await ChaosClient.InitAsync());
                t.WaitEx();
            }
            catch (Exception exc)
            {
                // A failed initialization resets the client and returns false at once, so the
                // probe below is never attempted.
                errorMessage = exc.Message + "::" + exc.GetType().FullName + Environment.NewLine + exc.StackTrace;
                Debug.Print(exc.ToString());
                ResetChaos();
                return status;
            }

            try
            {
                // The probe makes the same component read as GetComponent, with object id 0 and
                // component id 0; its result is discarded, because only whether the call throws
                // matters.
                Task<IEnumerable<IComponent>> task = Task.Run(() => ChaosClient.Component.Components.GetAsync(Permission.Read, 0, 0));
                task.Wait();
                // Reached only when the probe finished without an exception.
                status = true;
            }
            catch (NotLoggedInException exc)
            {
                errorMessage = "Inte inloggad i Chaos." + Environment.NewLine + exc.Message + "::" + exc.GetType().FullName + Environment.NewLine + exc.StackTrace;
                Debug.Print(exc.ToString());
            }
            catch (ExpiredUserInfoException exc)
            {
                errorMessage = "Inte inloggad i Chaos." + Environment.NewLine + exc.Message + "::" + exc.GetType().FullName + Environment.NewLine + exc.StackTrace;
                Debug.Print(exc.ToString());
            }
            catch (Exception exc)
            {
                errorMessage = "Inte inloggad i Chaos." + Environment.NewLine + exc.Message + "::" + exc.GetType().FullName + Environment.NewLine + exc.StackTrace;
                Debug.Print(exc.ToString());
            }
            finally
            {
                // Runs after whichever catch handled the failure, so once this method returns
                // false, ChaosClient is always null.
                if (!status)
                {
                    ResetChaos();
                }
            }

            return status;
        }

        /// <summary>
        /// Also works when no client exists; afterwards every helper fails until InitChaos succeeds
        /// again.
        /// </summary>
        internal static void ResetChaos()
        {
            ChaosClient?.Dispose();
            ChaosClient = null;
        }

        internal static string CreateComponentNameString(ComponentFormData data)
        {
            // With auto numbering the literal "XXX" is sent in place of the form's number.
            string sequenceNumber = data.AutoNumber ? "XXX" : data.Number;

            return CreateComponentNameString(data.Object, data.Area, data.Location, data.System, data.SubSystem, data.KType, sequenceNumber, data.SubKType);
        }

        /// <summary>
        /// The id string is produced by the server's FormatId call, not assembled here; the result
        /// is null when a required part is missing or the call fails.
        /// </summary>
        internal static string CreateComponentNameString(IComponentObject @object, IComponentArea area, IComponentLocation location, IComponentSystem system, IComponentSubSystem subSystem, IComponentType type, string sequenceNumber, string underlittra = null)
        {
            string name = null;

            string lan = @object?.Metadata.Lan;
            string obj = @object?.Metadata.Object;
            string _area = area?.Area;
            string _location = location?.Location;
            string _system = system?.MainSystem;
            string _subSystem = subSystem?.SubSystem;
            string _type = type?.KType;
            // An empty underlittra is passed on as null, the same as an omitted one.
            string _underlittra = string.IsNullOrEmpty(underlittra) ? null : underlittra;
            // A null sequence number also falls back to "XXX", so only an empty string can fail
            // the check below.
            sequenceNumber = sequenceNumber ?? "XXX";

            // All six parts must be non-empty; for example, with no subsystem chosen the server is
            // not called and null is returned without any message.
            if (!string.IsNullOrEmpty(_area) && !string.IsNullOrEmpty(_location) && !string.IsNullOrEmpty(_system) && !string.IsNullOrEmpty(_subSystem) && !string.IsNullOrEmpty(_type) && !string.IsNullOrEmpty(sequenceNumber))
            {
                try
                {
                    // A null @object throws inside the task; the catch below reports it and name
                    // stays null.
                    Task<string> task = Task.Run(() => ChaosClient.Component.Components.FormatId(@object.ObjectId, _area, _location, _system, _subSystem, _type, sequenceNumber, _underlittra));
                    task.WaitEx();
                    name = task.Result;
                }
                catch (Exception exc)
                {
                    DgnHelper.ShowMessage(OutputMessagePriority.Error, $"CreateComponentNameString: " + exc.Message, "", OutputMessageAlert.None);
                }
            }

            return name;
        }

        /// <summary>
        /// Asks the server to split a component name into its parts; any failure, including having
        /// no client, gives null with no message.
        /// </summary>
        internal static IComponentIdParts GetComponentParts(string componentName)
        {
            IComponentIdParts componentIdParts = null;

            try
            {
                Task<IComponentIdParts> task = Task.Run(() => ChaosClient.Component.Components.GetComponentIdPartsAsync(componentName));
                task.Wait();
                componentIdParts = task.Result;
            }
            catch
            {
                return null;
            }

            return componentIdParts;
        }

        /// <summary>
        /// With no component, the county and object filters are passed as null; with one, its
        /// Lansbokstav and Objekt values are sent as the filters.
        /// </summary>
        internal static IEnumerable<IComponentObject> GetObjects(IComponent component = null)
        {
            IEnumerable<IComponentObject> objects = null;

            try
            {
                Task<IEnumerable<IComponentObject>> task = Task.Run(() => ChaosClient.Component.Objects
                    .GetAsync(Permission.Read, component?.Metadata.Lansbokstav, component?.Metadata.Objekt, null));
                task.Wait();
                objects = task.Result;
            }
            catch
            {
                return null;
            }

            return objects;
        }

        internal static IEnumerable<IComponentArea> GetAreas(IComponentObject @object, IComponent component = null)
        {
            IEnumerable<IComponentArea> areas = null;

            try
            {
                // A given component adds its own area as a filter on top of the object.
                Task<IEnumerable<IComponentArea>> task = Task.Run(() => ChaosClient.Component.Areas.GetAsync(@object, component?.Metadata.Area));
                task.Wait();
                areas = task.Result;
            }
            catch
            {
                return null;
            }

            return areas;
        }

        internal static IEnumerable<IComponentLocation> GetLocations(IComponentObject @object, string area, IComponent component = null)
        {
            IEnumerable<IComponentLocation> locations = null;

            try
            {
                // The area comes from the caller; a given component adds its Placering value as
                // the location filter.
                Task<IEnumerable<IComponentLocation>> task = Task.Run(() => ChaosClient.Component.Locations.GetAsync(@object, area, component?.Metadata.Placering));
                task.Wait();
                locations = task.Result;
            }
            catch
            {
                return null;
            }

            return locations;
        }

        internal static IEnumerable<IComponentSystem> GetSystems(IComponentObject @object, string area = null, IComponent component = null)
        {
            IEnumerable<IComponentSystem> systems = null;

            try
            {
                Debug.Print("GetSystems (object:{0}, area:{1}, area:{2}", @object == null ? "null" : @object.ObjectId.ToString(), component == null ? "null" : component.Id.ToString(), area == null ? "null" : area);

                // Subsystems are left out here and fetched only by GetSubSystems; the component
                // supplies the main-system and location filters, while the area comes from the
                // parameter.
                Task<IEnumerable<IComponentSystem>> task = Task.Run(() => ChaosClient.Component.Systems.GetAsync(@object: @object, fetchSubSystems: false, mainSystem: component?.Metadata.System, area: area, location: component?.Metadata.Placering));
                task.Wait();
                systems = task.Result;
            }
            catch
            {
                return null;
            }

            return systems;
        }

        internal static IEnumerable<IComponentSubSystem> GetSubSystems(IComponentObject @object, string system, IComponent component = null)
        {
            IEnumerable<IComponentSubSystem> subSystems = null;

            try
            {
                // Only the first matching system's SubSystems are returned, so an empty server
                // result gives null rather than an empty list.
                Task<IEnumerable<IComponentSystem>> task = Task.Run(() => ChaosClient.Component.Systems.GetAsync(@object: @object, fetchSubSystems: true, mainSystem: system));
                task.Wait();
                subSystems = task.Result.FirstOrDefault()?.SubSystems;
            }
            catch
            {
                return null;
            }
            return subSystems;
        }

        internal static IEnumerable<IComponentType> GetComponentTypes(IComponentObject @object, IComponentSubSystem subSystem, IComponent component = null)
        {
            IEnumerable<IComponentType> types = null;

            try
            {
                Task<IEnumerable<IComponentTypeGroup>> task = Task.Run(() => ChaosClient.Component.Types.GetAsync(@object, subSystem, ktype: component?.Metadata.Beteckning));
                task.Wait();
                // Only the types of the first returned group are kept; an empty result gives null.
                types = task.Result.FirstOrDefault()?.Types;
            }
            catch
            {
                return null;
            }

            return types;
        }

        internal static IEnumerable<IComponentGroup> GetComponentGroups(IComponentObject @object, Permission permission)
        {
            IEnumerable<IComponentGroup> groups = null;

            try
            {
                // The permission is passed through unchanged, so the caller decides which groups
                // are listed.
                Task<IEnumerable<IComponentGroup>> task = Task.Run(() => ChaosClient.Component.Groups.GetAsync(@object, permission));
                task.Wait();
                groups = task.Result;
            }
            catch
            {
                return null;
            }

            return groups;
        }

        internal static IEnumerable<IValueListEntry> GetComponentValueList(ValueList valueList, IComponentObject @object = null)
        {
            IEnumerable<IValueListEntry> values;

            try
            {
                // GetAwaiter().GetResult() rethrows the task's own exception rather than an
                // AggregateException, so the message shown below is the server's own; the List
                // copy enumerates the result before it is returned.
                values = new List<IValueListEntry>(Task.Run(() => ChaosClient.Common.ValueLists.GetAsync(valueList, @object?.Metadata.Lan)).GetAwaiter().GetResult());
            }
            catch (Exception exc)
            {
                DgnHelper.ShowMessage(OutputMessagePriority.Error, $"GetComponentValueList: " + exc.Message, "", OutputMessageAlert.None);
                return null;
            }

            return values;
        }

        /// <summary>
        /// UpdateComponentXY and DeleteComponent take the first element of this result.
        /// </summary>
        internal static IEnumerable<IComponent> GetComponent(int objectId, int componentId)
        {
            IEnumerable<IComponent> components;

            try
            {
                Task<IEnumerable<IComponent>> task = Task.Run(() => ChaosClient.Component
                    .Components.GetAsync(Permission.Read, objectId, componentId));
                task.Wait();
                components = task.Result;
            }
            catch (Exception exc)
            {
                DgnHelper.ShowMessage(OutputMessagePriority.Error, $"GetComponent: " + exc.Message, "", OutputMessageAlert.None);
                return null;
            }

            return components;
        }

        /// <summary>
        /// Every filter except county and object is optional; the range is turned into coordinate
        /// bounds.
        /// </summary>
        internal static IEnumerable<IComponent> GetComponents(
            string lan,
            string @object,
            string area = null,
            string location = null,
            string mainSystem = null,
            string subSystem = null,
            string kType = null,
            DRange3d? range = null,
            string owner = null,
            int? tunnel = null)
        {
            // Y bounds become north limits and X bounds east limits; for example, Low (100, 200)
            // and High (300, 400) give east 100–300 and north 200–400.
            double? northMin = range?.Low.Y;
            double? northMax = range?.High.Y;
            double? eastMin = range?.Low.X;
            double? eastMax = range?.High.X;

            // Logs each filter as text, printing "null" where a filter is absent.
            Debug.Print("Län: {0}", lan != null ? lan : "null");
            Debug.Print("Object: {0}", @object != null ? @object : "null");
            Debug.Print("Area: {0}", area != null ? area : "null");
            Debug.Print("Location: {0}", location != null ? location : "null");
            Debug.Print("System: {0}", mainSystem != null ? mainSystem : "null");
            Debug.Print("SubSystem: {0}", subSystem != null ? subSystem : "null");
            Debug.Print("kType: {0}", kType != null ? kType : "null");
            Debug.Print("Range: {0}", range.HasValue ? "range defined" : "null");
            Debug.Print("Owner: {0}", owner != null ? owner : "null");
            Debug.Print("Tunnel: {0}", tunnel != null ? tunnel.ToString() : "null");

            IEnumerable<IComponent> components;

            try
            {
                Task<IEnumerable<IComponent>> task = Task.Run(() => ChaosClient.Component
                    .Components.GetAsync(lan: lan, permission: Permission.Read, @object: @object, area: area, location: location,
                    mainSystem: mainSystem, subSystem: subSystem, ktype: kType, northMin: northMin, northMax: northMax,
                    eastMin: eastMin, eastMax: eastMax, ownerGroup: owner, tunnelDoc: tunnel));
                task.Wait();
                components = task.Result;
            }
            catch (Exception exc)
            {
                DgnHelper.ShowMessage(OutputMessagePriority.Error, $"GetComponents: " + exc.Message, "", OutputMessageAlert.None);
                return null;
            }

            return components;
        }

        /// <summary>
        /// Returns null in read-only mode, on a server error, or when CreationType matches neither
        /// case; chaosInfo stays a default ChaosInfo unless a component comes back.
        /// </summary>
        internal static IComponent CreateComponent(ComponentFormData data, DPoint3d point, out ChaosInfo chaosInfo)
        {

            Task<IComponent> task = null;
            IComponent component = null;
            string dtFormat = "yyyy-MM-dd";
            chaosInfo = new ChaosInfo();

            if (Globals.ChaosReadOnly)
                return null;

            try
            {
                // A main component passes SubKType as subKType, while a sub-component passes it as
                // subComponent.
                if (data.CreationType == Globals.CreationTypeInfo.MainComponent)
                {
                    task = Task.Run(() => ChaosClient.Component.Components.CreateAsync(
                        @object: data.Object,
                        location: data.Location,
                        subSystem: data.SubSystem,
                        ktype: data.KType,
                        subKType: data.SubKType,
                        number: data.Number,
                        filename: null,
                        group: data.Group));
                }
                else if (data.CreationType == Globals.CreationTypeInfo.SubComponent)
                {
                    task = Task.Run(() => ChaosClient.Component.Components.CreateSubComponentAsync(
                        componentObject: data.Object,
                        location: data.Location,
                        subSystem: data.SubSystem,
                        ktype: data.KType,
                        number: data.Number,
                        subComponent: data.SubKType,
                        filename: null,
                        group: data.Group));
                }
                task?.Wait();
                component = task.Result;
            }
            catch (Exception exc)
            {
                // The message is stamped with the current date in yyyy-MM-dd form and shown with
                // an alert, and the method returns null.
                string message = "*** (" + DateTime.Now.ToString(dtFormat) + ") Exception occurred when calling Chaos (fnc CreateAsync)." + Environment.NewLine + Environment.NewLine + exc.Message + "::" + exc.GetType().FullName + Environment.NewLine + Environment.NewLine + exc.StackTrace;
                DgnHelper.ShowMessage(OutputMessagePriority.Error, message, "", OutputMessageAlert.Exclaim);
                return null;
            }

            // chaosInfo takes the component's name, object id and component id, as the server
            // returned them.
            if (component != null)
                chaosInfo = new ChaosInfo(component.Metadata.KomponentNamn, component.Metadata.ObjektId, component.Metadata.KomponentId);

            if (component != null)
            {
                // The form data and point are written onto the component before it is saved.
                data.UpdateComponent(component, point);
                // The save runs on the thread pool and the caller waits; a save failure is only
                // reported, and the unsaved component is still returned.
                Task t = Task.Run(delegate
                {
                    try
                    {
                        component.Save();
                    }
                    catch (Exception saveExc)
                    {
                        string errorMessage = "*** (" + DateTime.Now.ToString(dtFormat) + ") Exception occurred when calling Chaos (fnc ComponentAdd)." + Environment.NewLine + Environment.NewLine + saveExc.Message + "::" + saveExc.GetType().FullName + Environment.NewLine + Environment.NewLine + saveExc.StackTrace;
                        DgnHelper.ShowMessage(OutputMessagePriority.Error, errorMessage, "", OutputMessageAlert.None);
                    }
                });
                t.Wait();
            }
            else
                DgnHelper.ShowMessage(OutputMessagePriority.Error, "Kan inte skapa komponenten i Chaos", "", OutputMessageAlert.None);

            return component;
        }

        /// <summary>
        /// Reloads the component from the server, changes its position and saves it; returns null
        /// when the component is not found or the lookup throws.
        /// </summary>
        internal static IComponent UpdateComponentXY(int objectId, int componentId, DPoint3d componentOrigin)
        {
            IComponent component = null;

            try
            {
                IEnumerable<IComponent> components = GetComponent(objectId, componentId);
                if (components != null && components.Count() > 0)
                {
                    component = components.ElementAt(0);
                    // The point's Y is stored in Metadata.X and its X in Metadata.Y, while Z maps
                    // straight across.
                    component.Metadata.X = componentOrigin.Y;
                    component.Metadata.Y = componentOrigin.X;
                    component.Metadata.Z = componentOrigin.Z;

                    // In read-only mode SaveComponent returns without saving, so the changed
                    // component comes back unsaved.
                    SaveComponent(component);
                }
            }
            catch (Exception exc)
            {
                DgnHelper.ShowMessage(OutputMessagePriority.Error, $"UpdateComponentXY: " + exc.Message, "", OutputMessageAlert.None);
            }

            return component;
        }

        /// <summary>
        /// Blocks until the save ends; save errors are written to debug output and shown with an
        /// alert instead of being thrown.
        /// </summary>
        internal static void SaveComponent(IComponent component)
        {
            if (Globals.ChaosReadOnly)
                return;

            if (component != null)
            {
                Task t = Task.Run(delegate
                {
                    try
                    {
                        component.Save();
                    }
                    catch (Exception exc)
                    {
                        string dtFormat = "yyyy-MM-dd";
                        string errorMessage = "*** (" + DateTime.Now.ToString(dtFormat) + ") Exception occurred when calling Chaos (SaveComponent)." + Environment.NewLine + Environment.NewLine + exc.Message + "::" + exc.GetType().FullName + Environment.NewLine + Environment.NewLine + exc.StackTrace;
                        Debug.Print(errorMessage);
                        DgnHelper.ShowMessage(OutputMessagePriority.Error, errorMessage, "", OutputMessageAlert.Exclaim);
                    }
                });
                t.Wait();
            }
        }

        /// <summary>
        /// Returns false when the component cannot be fetched, even in read-only mode, because the
        /// lookup happens before the read-only check in the other overload.
        /// </summary>
        internal static bool DeleteComponent(int objectId, int componentId)
        {
            bool status = false;

            IEnumerable<IComponent> components = GetComponent(objectId, componentId);
            if (components != null && components.Count() > 0)
            {
                status = DeleteComponent(components.ElementAt(0));
            }

            return status;
        }

        /// <summary>
        /// status is written inside the task and read only after Wait, which makes the write
        /// visible to this thread.
        /// </summary>
        internal static bool DeleteComponent(IComponent component)
        {
            bool status = false;

            if (Globals.ChaosReadOnly)
                return true; //returnera true för att kunna ta bort geometrierna i MicroStation.

            if (component != null)
            {
                Task t = Task.Run(delegate
                {
                    try
                    {
                        // If Delete throws, the error is reported and status stays false.
                        component.Delete();
                        status = true;
                    }
                    catch (Exception exc)
                    {
                        string dtFormat = "yyyy-MM-dd";
                        string errorMessage = "*** (" + DateTime.Now.ToString(dtFormat) + ") Exception occurred when calling Chaos (DeleteComponent)." + Environment.NewLine + Environment.NewLine + exc.Message + "::" + exc.GetType().FullName + Environment.NewLine + Environment.NewLine + exc.StackTrace;
                        DgnHelper.ShowMessage(OutputMessagePriority.Error, errorMessage, "", OutputMessageAlert.Exclaim);
                    }
                });
                t.Wait();
            }

            return status;
        }
    }
}
