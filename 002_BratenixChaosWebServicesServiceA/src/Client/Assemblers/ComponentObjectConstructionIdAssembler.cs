/*
 * Creates the model form of a component object construction id from its DTO, copying object id,
 * construction id and description, or returns null for a null DTO.
 */
namespace Bratenix.Chaos.WebServices.Service.Api.Client.Assemblers
{
	using Bratenix.Chaos.WebServices.Service.Api.Model.Component;
	using Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component;

	internal static class ComponentObjectConstructionIdAssembler
	{
		#region Dto -> Model
		public static ComponentObjectConstructionId AsModel(this ComponentObjectConstructionIdDto dto)
		{
			return dto == null ? null : new ComponentObjectConstructionId(dto.ObjectId, dto.ConstructionId, dto.Description);
		}
		#endregion
	}
}
