/*
 * Converts component locations between model and DTO in both directions. Area, location,
 * description and offset flag are passed in the same positional order each way, and a null input
 * gives null instead of an object.
 */
namespace Bratenix.Chaos.WebServices.Service.Api.Client.Assemblers
{
	using Bratenix.Chaos.WebServices.Service.Api.Model.Component;
	using Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component;

	internal static class ComponentLocationAssembler
	{
		#region Model -> Dto
		internal static ComponentLocationDto AsDto(this IComponentLocation model)
		{
			return model == null ? null : new ComponentLocationDto(model.Area, model.Location, model.Description, model.OffsetFlag);
		}
		#endregion

		#region Dto -> Model
		internal static ComponentLocation AsModel(this ComponentLocationDto dto)
		{
			return dto == null ? null : new ComponentLocation(dto.Area, dto.Location, dto.Description, dto.OffsetFlag);
		}
		#endregion
	}
}
