/*
 * Converts a component object between model and DTO, mapping its metadata and flags through their
 * assemblers and carrying the effective rights as an int in the DTO.
 */
namespace Bratenix.Chaos.WebServices.Service.Api.Client.Assemblers
{
	// Services
	using Extensions;
	using Model.Component;
	using Contract.Transfer.Component;

	internal static class ComponentObjectAssembler
	{
		#region Model -> Dto
		internal static ComponentObjectDto AsDto(this IComponentObject model)
		{
			return model == null ? null : new ComponentObjectDto(model.ObjectId, model.Metadata.AsDto(), model.KmlUrl, model.KmlBoundsUrl, model.Flags.AsDto(), (int)model.EffectiveRights);
		}
		#endregion

		#region Dto -> Model
		/// <summary>
		/// The client context is not part of the DTO, so the caller supplies it, and the int rights
		/// are turned back through AsPermission.
		/// </summary>
		internal static ComponentObject AsModel(this ComponentObjectDto dto, ApiClientContext clientContext)
		{
			// Returns null for a null dto.
			return dto == null ? null : new ComponentObject(clientContext, dto.ObjectId, dto.Metadata.AsModel(), dto.KmlUrl, dto.KmlBoundsUrl, dto.Flags.AsModel(), dto.EffectiveRights.AsPermission());
		}
		#endregion
	}
}
