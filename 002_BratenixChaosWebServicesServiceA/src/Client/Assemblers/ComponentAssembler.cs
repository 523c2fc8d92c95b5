/*
 * Converts a whole component between the client model and its DTO, children included. Model to DTO
 * builds the DTO first and then maps documents, attributes and links with that DTO as their
 * parent. DTO to model builds the component through the context manager, then adds each child
 * through the component's Add methods.
 */
namespace Bratenix.Chaos.WebServices.Service.Api.Client.Assemblers
{
	// Services
	using Bratenix.Chaos.WebServices.Service.Api.Context;
	using Bratenix.Chaos.WebServices.Service.Api.Model.Component;
	using Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component;

	// System
	using System.Linq;

	internal static class ComponentAssembler
	{
		#region Model -> Dto
		internal static ComponentDto AsDto(this IComponent model)
		{
			if (model == null) return null;

			var dto = new ComponentDto(model.Parent.Id, model.Id, (model.ReturnData ?? default).AsDto(), null)
			{
				Metadata = model.Metadata.AsDto()
			};
			// Children are mapped only after the dto exists, so each child assembler can be handed
			// it as the parent.
			dto.Documents = model.Documents.ToList().Select(d => d.AsDto(dto)).ToList();
			dto.Attributes = model.Attributes.ToList().Select(a => a.AsDto(dto)).ToList();
			dto.Links = model.Links.ToList().Select(a => a.AsDto(dto)).ToList();
			return dto;
		}
		#endregion

		#region Dto -> Model
		internal static Model.Component.Component AsModel(this ComponentDto dto, ContextManager contextManager)
		{
			if (dto == null) return null;

			var c = new Model.Component.Component(
				contextManager,
				new ComponentObjectReference(dto.ObjectId, contextManager.Cache.ComponentObjectCache.GetOrAdd(dto.ObjectId, () => new ComponentObject(contextManager.ApiClientContext, dto.ObjectId))),
				dto.ComponentId,
				(dto.ReturnData ?? default).AsModel(),
				dto.Metadata.AsModel());
			foreach (var d in dto.Documents)
			{
				c.AddDocument(d.DatabaseName, d.Project, d.Name, d.FileType);
			}
			foreach (var a in dto.Attributes)
			{
				c.AddAttribute(a.AttributeName, a.Unit, a.Value);
			}
			foreach (var a in dto.Links)
			{
				c.AddLink(a.LinkName, a.Url);
			}
			return c;
		}
		#endregion
	}
}
