/*
 * A component type code with description; SvansOk tells whether a svans is allowed.
 */
namespace Bratenix.Chaos.WebServices.Service.Api.Model.Component
{
    public interface IComponentType
    {
        string KType { get; }
        string Description { get; }
        bool SvansOk { get;  }
    }
}
