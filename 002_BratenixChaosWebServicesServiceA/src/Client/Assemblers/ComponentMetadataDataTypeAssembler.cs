/*
 * Translates the transfer enumeration of metadata data types into the model enumeration one member
 * at a time, accepting integer, double, string, date-time, date and time.
 */
namespace Bratenix.Chaos.WebServices.Service.Api.Client.Assemblers
{
	// Services
	using Bratenix.Chaos.WebServices.Service.Api.Model.Component.Data;
	using Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component.Data;

	// System
	using System;

	internal static class ComponentMetadataDataTypeAssembler
	{
		#region Dto -> Model
		internal static ComponentMetadataDataType AsModel(this ComponentMetadataDataTypeDto dto)
		{
			if (dto == ComponentMetadataDataTypeDto.Integer) return ComponentMetadataDataType.Integer;
			if (dto == ComponentMetadataDataTypeDto.Double) return ComponentMetadataDataType.Double;
			if (dto == ComponentMetadataDataTypeDto.String) return ComponentMetadataDataType.String;
			if (dto == ComponentMetadataDataTypeDto.DateTime) return ComponentMetadataDataType.DateTime;
			if (dto == ComponentMetadataDataTypeDto.Date) return ComponentMetadataDataType.Date;
			if (dto == ComponentMetadataDataTypeDto.Time) return ComponentMetadataDataType.Time;

			// Any other value, such as a number cast into the enum, raises a general Exception
			// whose message shows that value, so a member newly added to the DTO enum fails here
			// until it is mapped.
			throw new Exception(string.Format("Invalid component metadata datatype value: {0}", dto));
		}
		#endregion
	}
}
