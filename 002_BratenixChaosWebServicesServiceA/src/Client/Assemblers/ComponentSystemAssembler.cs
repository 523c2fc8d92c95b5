/*
 * Converts component systems between model and DTO, including their subsystem lists, which are
 * rebuilt element by element in both directions.
 */
namespace Bratenix.Chaos.WebServices.Service.Api.Client.Assemblers
{
	using Bratenix.Chaos.WebServices.Service.Api.Model.Component;
	using Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component;
	using System.Collections.Generic;
	using System.Linq;

	internal static class ComponentSystemAssembler
	{
		#region Model -> Dto
		internal static ComponentSystemDto AsDto(this IComponentSystem model)
		{
			return model == null ? null : new ComponentSystemDto(model.MainSystem, model.Description, ComponentSystemAssembler.ConvertSubSystemsToDto(model.SubSystems));
		}

		/// <summary>
		/// A null subsystem list stays null instead of becoming empty, while an empty list gives an
		/// empty list.
		/// </summary>
		private static IList<ComponentSubSystemDto> ConvertSubSystemsToDto(IReadOnlyList<IComponentSubSystem> subSystems)
		{
			return subSystems != null ? subSystems.Select(ts => new ComponentSubSystemDto(ts.SubSystem, ts.Description)).ToList() : null;
		}
		#endregion

		#region Dto -> Model
		internal static ComponentSystem AsModel(this ComponentSystemDto dto)
		{
			return dto == null ? null : new ComponentSystem(dto.MainSystem, dto.Description, ComponentSystemAssembler.ConvertSubSystemsToModel(dto.SubSystems));
		}

		private static List<IComponentSubSystem> ConvertSubSystemsToModel(IList<ComponentSubSystemDto> subSystems)
		{
			// Each DTO becomes a ComponentSubSystem, and that list is copied again as
			// IComponentSubSystem so the result has the List<IComponentSubSystem> type the method
			// returns.
			return subSystems != null ? ((IEnumerable<IComponentSubSystem>)subSystems.Select(ts => new ComponentSubSystem(ts.SubSystem, ts.Description)).ToList()).ToList() : null;
		}
		#endregion
	}
}
