namespace Bratenix.Chaos.WebServices.Service.Api.Model.Component
{
    public interface IComponentSubSystem
    {
        /// <summary>
        /// The description of the sub system
        /// </summary>
        string Description { get; }

        /// <summary>
        /// The sub system code (two letters)
        /// </summary>
        string SubSystem { get; }

        /// <summary>
        /// Points back to the system that owns this sub system.
        /// </summary>
        IComponentSystem Parent { get; }
    }
}
