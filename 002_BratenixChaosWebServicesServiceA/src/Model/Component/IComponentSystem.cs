using System.Collections.Generic;

namespace Bratenix.Chaos.WebServices.Service.Api.Model.Component
{
    public interface IComponentSystem
    {
        /// <summary>
        /// The description of the main technical system (Teknisk system)
        /// </summary>
        string Description { get; }

        /// <summary>
        /// The main technical system code (two letters)
        /// </summary>
        string MainSystem { get; }

        /// <summary>
        /// All sub system
        /// </summary>
        IReadOnlyList<IComponentSubSystem> SubSystems { get;  }
    }
}
