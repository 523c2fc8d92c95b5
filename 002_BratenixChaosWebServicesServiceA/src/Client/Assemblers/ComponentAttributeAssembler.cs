/*
 * Maps a component attribute model to its transfer DTO by copying attribute name, unit and value,
 * with null as the DTO's first argument; a null model gives null.
 */
namespace Bratenix.Chaos.WebServices.Service.Api.Client.Assemblers
{
	using Bratenix.Chaos.WebServices.Service.Api.Model.Component.Data;
	using Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component;
	using Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component.Data;

	internal static class ComponentAttributeAssembler
	{
		#region Model -> Dto
		internal static ComponentAttributeDto AsDto(this IComponentAttribute model, ComponentDto parent)
		{
			return model == null ? null : new ComponentAttributeDto(null, model.AttributeName, model.Unit, model.Value);
		}
		#endregion
	}
}
