/*
 * Converts coordinate system data between model and DTO, copying the system name and the north and
 * east bounds in the same order both ways; null maps to null.
 */
namespace Bratenix.Chaos.WebServices.Service.Api.Client.Assemblers
{
	using Bratenix.Chaos.WebServices.Service.Api.Model.Component;
	using Bratenix.Chaos.WebServices.Service.Api.Model.Component.Data;
	using Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component;

	internal static class ComponentCoordinateAssembler
	{
		#region Model -> DTO
		internal static ComponentCoordinateSystemDto AsDto(this IComponentCoordinateSystem model)
		{
			return model == null ? null : new ComponentCoordinateSystemDto(model.CoordinateSystem, model.MinNorth, model.MaxNorth, model.MinEast, model.MaxEast);
		}
		#endregion

		#region DTO -> Model
		/// <summary>
		/// The DTO becomes a ComponentCoordinateSystemDefinition, typed as
		/// IComponentCoordinateSystemDefinition, not the IComponentCoordinateSystem type that AsDto
		/// reads.
		/// </summary>
		internal static IComponentCoordinateSystemDefinition AsModel(this ComponentCoordinateSystemDto dto)
		{
			return dto == null ? null : new ComponentCoordinateSystemDefinition(dto.CoordinateSystem, dto.MinNorth, dto.MaxNorth, dto.MinEast, dto.MaxEast);
		}
		#endregion
	}
}
