/*
 * Maps a component link model to its transfer DTO by copying link name and URL, with null as the
 * DTO's first argument; a null model gives null.
 */
namespace Bratenix.Chaos.WebServices.Service.Api.Client.Assemblers
{
	using Bratenix.Chaos.WebServices.Service.Api.Model.Component.Data;
	using Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component;
	using Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component.Data;

	internal static class ComponentLinkAssembler
	{
		#region Model -> Dto
		internal static ComponentLinkDto AsDto(this IComponentLink model, ComponentDto parent)
		{
			return model == null ? null : new ComponentLinkDto(null, model.LinkName, model.Url);
		}
		#endregion
	}
}
