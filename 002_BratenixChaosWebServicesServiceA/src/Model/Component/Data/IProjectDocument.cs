/*
 * Points to a document by database, project and name, with its file type and owning component.
 */
namespace Bratenix.Chaos.WebServices.Service.Api.Model.Component.Data
{
    public interface IProjectDocument
    {
        IComponent Parent { get; }
        string DatabaseName { get; }
        string Project { get; }
        string Name { get; }
        string FileType { get; }
    }
}
