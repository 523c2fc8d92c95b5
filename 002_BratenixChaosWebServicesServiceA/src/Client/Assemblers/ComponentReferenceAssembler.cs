/*
 * Creates a component reference model from its DTO by copying object id, component id and
 * reference id; a null DTO returns null before any field is read.
 */
namespace Bratenix.Chaos.WebServices.Service.Api.Client.Assemblers
{
	using Bratenix.Chaos.WebServices.Service.Api.Model.Component;
	using Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component;

	internal static class ComponentReferenceAssembler
	{
		#region Dto -> Model
		internal static ComponentReference AsModel(this ComponentReferenceDto dto)
		{
			if (dto == null) return null;

			return new ComponentReference(dto.ObjectId, dto.ComponentId, dto.ReferenceId);
		}
		#endregion
	}
}
