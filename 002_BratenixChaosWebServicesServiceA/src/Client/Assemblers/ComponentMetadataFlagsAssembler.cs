/*
 * Maps the metadata flags DTO enumeration to the model enumeration one value at a time.
 */
namespace Bratenix.Chaos.WebServices.Service.Api.Client.Assemblers
{
	using Bratenix.Chaos.WebServices.Service.Api.Model.Component.Data;
	using Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component.Data;
	using System;

	internal static class ComponentMetadataFlagsAssembler
	{
		#region Dto -> Model
		internal static ComponentMetadataFlags AsModel(this ComponentMetadataFlagsDto dto)
		{
			if (dto == ComponentMetadataFlagsDto.NoValueList) return ComponentMetadataFlags.NoValueList;
			if (dto == ComponentMetadataFlagsDto.NonForcedValueList) return ComponentMetadataFlags.NonForcedValueList;
			if (dto == ComponentMetadataFlagsDto.ForcedValueList) return ComponentMetadataFlags.ForcedValueList;

			// Values are matched by equality with the three listed members; any other value,
			// including one cast from an unlisted number, throws an Exception naming it.
			throw new Exception(string.Format("Invalid component metadata flag value: {0}", dto));
		}
		#endregion
	}
}
