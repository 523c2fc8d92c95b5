/*
 * Converts component area values between the client model and the transfer DTO in both directions,
 * copying Area and Description; a null input gives null rather than throwing.
 */
namespace Bratenix.Chaos.WebServices.Service.Api.Client.Assemblers
{
	using Bratenix.Chaos.WebServices.Service.Api.Model.Component;
	using Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component;

	internal static class ComponentAreaAssembler
	{
		#region Model -> Dto
		internal static ComponentAreaDto AsDto(this IComponentArea model)
		{
			return model == null ? null : new ComponentAreaDto(model.Area, model.Description);
		}
		#endregion

		#region Dto -> Model
		internal static ComponentArea AsModel(this ComponentAreaDto dto)
		{
			return dto == null ? null : new ComponentArea(dto.Area, dto.Description);
		}
		#endregion
	}
}
