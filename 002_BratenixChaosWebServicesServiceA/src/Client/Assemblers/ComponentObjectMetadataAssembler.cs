/*
 * Converts component object metadata between model and DTO, copying Lan, LanDescription, Object,
 * ObjectDescription and NameStdId in the same positional order both ways; a null input maps to
 * null instead of an object.
 */
namespace Bratenix.Chaos.WebServices.Service.Api.Client.Assemblers
{
	using Bratenix.Chaos.WebServices.Service.Api.Model.Component;
	using Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component;

	internal static class ComponentObjectMetadataAssembler
	{
		#region Model -> Dto
		internal static ComponentObjectMetadataDto AsDto(this IComponentObjectMetadata model)
		{
			return model == null ? null : new ComponentObjectMetadataDto(model.Lan, model.LanDescription, model.Object, model.ObjectDescription, model.NameStdId);
		}
		#endregion

		#region Dto -> Model
		internal static ComponentObjectMetadata AsModel(this ComponentObjectMetadataDto dto)
		{
			return dto == null ? null : new ComponentObjectMetadata(dto.Lan, dto.LanDescription, dto.Object, dto.ObjectDescription, dto.NameStdId);
		}
		#endregion
	}
}
