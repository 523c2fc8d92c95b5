/*
 * Converts component group values between model and DTO in both directions, copying Group and
 * Description; a null input gives null rather than throwing an exception.
 */
namespace Bratenix.Chaos.WebServices.Service.Api.Client.Assemblers
{
	using Bratenix.Chaos.WebServices.Service.Api.Model.Component;
	using Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component;

	internal static class ComponentGroupAssembler
	{
		#region Model -> Dto
		internal static ComponentGroupDto AsDto(this IComponentGroup model)
		{
			return model == null ? null : new ComponentGroupDto(model.Group, model.Description);
		}
		#endregion

		#region Dto -> Model
		internal static ComponentGroup AsModel(this ComponentGroupDto dto)
		{
			return dto == null ? null : new ComponentGroup(dto.Group, dto.Description);
		}
		#endregion
	}
}
