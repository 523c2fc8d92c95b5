/*
 * Builds a metadata definition model from its DTO; plain fields are copied, while data type and
 * flags pass through their enum assemblers, which throw on unknown values.
 */
namespace Bratenix.Chaos.WebServices.Service.Api.Client.Assemblers
{
	using Bratenix.Chaos.WebServices.Service.Api.Model.Component.Data;
	using Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component.Data;

	internal static class ComponentMetadataDefinitionAssembler
	{
		#region Dto -> Model
		internal static IComponentMetadataDefinition AsModel(this ComponentMetadataDefinitionDto dto)
		{
			return dto == null ? null : new ComponentMetadataDefinition(dto.Tag, dto.DisplayName, dto.DataType.AsModel(), dto.MaxLen, dto.ReadOnly, dto.Flags.AsModel());
		}
		#endregion
	}
}
