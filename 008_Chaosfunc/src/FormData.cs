using Bratenix.Chaos.WebServices.Service.Api.Model;
using Bratenix.Chaos.WebServices.Service.Api.Model.Common;
using Bratenix.Chaos.WebServices.Service.Api.Model.Component;

namespace Chaosfunc
{
    /// <summary>
    /// Tells the component form whether it creates, edits or copies a component.
    /// </summary>
    enum ComponentFormMode
    {
        Create,
        Edit,
        Copy,
    }
    // Used to pass message to the DeleteTool if it will started, so that it is known
    // if Dgn-objects or ChaosComponents or both should be deleted
    public struct DeleteToolSettings
    {
        public bool DeleteInModel;
        public bool DeleteInChaos;
    }
}
