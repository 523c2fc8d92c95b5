/*
 * Converts a project document model into its transfer DTO; only this direction is provided.
 */
using Bratenix.Chaos.WebServices.Service.Api.Model.Component.Data;
using Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component;
using Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component.Data;

namespace Bratenix.Chaos.WebServices.Service.Api.Client.Assemblers
{
    internal static class ProjectDocumentAssembler
    {
        internal static ProjectDocumentDto AsDto(this IProjectDocument model, ComponentDto parent)
        {
            if (model == null)
                return null;

            // DatabaseName, Project, Name and FileType are copied; the first DTO argument is
            // always null.
            return new ProjectDocumentDto(null, model.DatabaseName, model.Project, model.Name, model.FileType);
        }
    }
}
