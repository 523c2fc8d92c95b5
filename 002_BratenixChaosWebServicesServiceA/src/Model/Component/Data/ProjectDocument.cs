/*
 * Immutable document reference of a component, made of database name, project, name and file type.
 * Component.AddDocument creates it with itself as Parent, and Component.DeleteDocument removes it
 * by instance.
 */
using System.Diagnostics.CodeAnalysis;

namespace Bratenix.Chaos.WebServices.Service.Api.Model.Component.Data
{
    internal class ProjectDocument : IProjectDocument
    {
        [ExcludeFromCodeCoverage]
        public ProjectDocument(IComponent parent, string databaseName, string project, string name, string fileType)
        {
            Parent = parent;
            DatabaseName = databaseName;
            Project = project;
            Name = name;
            FileType = fileType;
        }

        public IComponent Parent { get; }
        public string DatabaseName { get; }
        public string Project { get; }
        public string Name { get; }
        public string FileType { get; }
    }
}
