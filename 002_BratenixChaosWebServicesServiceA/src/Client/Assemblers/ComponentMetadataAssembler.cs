/*
 * Converts component metadata between model and DTO by passing every field positionally to the
 * other type's constructor, with null mapping to null. Both directions list the same properties in
 * the same order, so the two conversions stay symmetric.
 */
namespace Bratenix.Chaos.WebServices.Service.Api.Client.Assemblers
{
	using Bratenix.Chaos.WebServices.Service.Api.Model.Component;
	using Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component;

	internal static class ComponentMetadataAssembler
	{
		#region Model -> Dto
		internal static ComponentMetadataDto AsDto(this IComponentMetadata model)
		{
			// Arguments are positional, so adding or reordering a metadata field needs the same
			// change in the DTO constructor, the model constructor and both calls here; swapping
			// two fields of the same type would still compile and silently exchange their values.
			return model == null ? null : new ComponentMetadataDto(model.KomponentNamn, model.Lansbokstav, model.Objekt, model.ObjektId, model.KomponentId, model.Area, model.Placering, model.System, model.Underniv, model.Beteckning, model.Nr, model.Underlitt, model.Beskrivning, model.Entreprenor, model.Leverantor, model.Tillverkare, model.X, model.Y, model.Z, model.SlutX, model.SlutY, model.SlutZ, model.Grupp, model.Kommun, model.Vagnr, model.PlaceringVagomr, model.Rumsbeteckning, model.Artikelnr, model.Markning, model.GPDOmrade, model.Entreprenad, model.Driftomrade, model.KomponentStatus, model.KompStatus, model.Valfri1, model.Valfri2, model.Valfri3, model.Valfri4, model.Valfri5, model.XTM, model.YTM, model.ZTM, model.SlutXTM, model.SlutYTM, model.SlutZTM, model.OverordnadELKRAFT, model.OverordnadTEKNIK, model.OverordnadSTYR, model.KonstruktionsId);
		}
		#endregion

		#region Dto -> Model
		internal static ComponentMetadata AsModel(this ComponentMetadataDto dto)
		{
			// Keep this list in the same order as AsDto so both directions read and write the same
			// fields.
			return dto == null ? null : new ComponentMetadata(dto.KomponentNamn, dto.Lansbokstav, dto.Objekt, dto.ObjektId, dto.KomponentId, dto.Area, dto.Placering, dto.System, dto.Underniv, dto.Beteckning, dto.Nr, dto.Underlitt, dto.Beskrivning, dto.Entreprenor, dto.Leverantor, dto.Tillverkare, dto.X, dto.Y, dto.Z, dto.SlutX, dto.SlutY, dto.SlutZ, dto.Grupp, dto.Kommun, dto.Vagnr, dto.PlaceringVagomr, dto.Rumsbeteckning, dto.Artikelnr, dto.Markning, dto.GPDOmrade, dto.Entreprenad, dto.Driftomrade, dto.KomponentStatus, dto.KompStatus, dto.Valfri1, dto.Valfri2, dto.Valfri3, dto.Valfri4, dto.Valfri5, dto.XTM, dto.YTM, dto.ZTM, dto.SlutXTM, dto.SlutYTM, dto.SlutZTM, dto.OverordnadELKRAFT, dto.OverordnadTEKNIK, dto.OverordnadSTYR, dto.KonstruktionsId);
		}
		#endregion
	}
}
