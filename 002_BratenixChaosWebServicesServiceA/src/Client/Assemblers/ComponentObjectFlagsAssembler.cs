/*
 * Translates component object flags between model and DTO bit by bit: each of AlfaNo,
 * SubComponents and ConstructionId that is set on the input is OR-ed into a result that starts
 * empty.
 */
namespace Bratenix.Chaos.WebServices.Service.Api.Client.Assemblers
{
	using Bratenix.Chaos.WebServices.Service.Api.Model.Component;
	using Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component;

	internal static class ComponentObjectFlagsAssembler
	{
		#region Model -> Dto
		internal static ComponentObjectFlagsDto AsDto(this ComponentObjectFlags flags)
		{
			// Because the result starts at zero and only named flags are tested, bits without a
			// counterpart are dropped; for example, AlfaNo plus ConstructionId yields exactly
			// those two DTO flags, whatever their numeric values.
			ComponentObjectFlagsDto componentObjectFlagsDto = (ComponentObjectFlagsDto)0;
			if (flags.HasFlag(ComponentObjectFlags.AlfaNo)) componentObjectFlagsDto |= ComponentObjectFlagsDto.AlfaNo;
			if (flags.HasFlag(ComponentObjectFlags.SubComponents)) componentObjectFlagsDto |= ComponentObjectFlagsDto.SubComponents;
			if (flags.HasFlag(ComponentObjectFlags.ConstructionId)) componentObjectFlagsDto |= ComponentObjectFlagsDto.ConstructionId;

			return componentObjectFlagsDto;
		}
		#endregion

		#region Dto -> Model
		internal static ComponentObjectFlags AsModel(this ComponentObjectFlagsDto dto)
		{
			ComponentObjectFlags componentObjectsFlags = (ComponentObjectFlags)0;
			if (dto.HasFlag(ComponentObjectFlagsDto.AlfaNo)) componentObjectsFlags |= ComponentObjectFlags.AlfaNo;
			if (dto.HasFlag(ComponentObjectFlagsDto.SubComponents)) componentObjectsFlags |= ComponentObjectFlags.SubComponents;
			if (dto.HasFlag(ComponentObjectFlagsDto.ConstructionId)) componentObjectsFlags |= ComponentObjectFlags.ConstructionId;

			return componentObjectsFlags;
		}
		#endregion
	}
}
