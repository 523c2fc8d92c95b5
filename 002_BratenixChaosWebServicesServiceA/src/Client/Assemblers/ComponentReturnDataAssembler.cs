/*
 * Converts ComponentReturnData flags to and from ComponentReturnDataDto as extension methods. Each
 * direction starts from None, tests Documents, Attributes and Links one at a time, and ORs in the
 * matching flag on the other side.
 */
namespace Bratenix.Chaos.WebServices.Service.Api.Client.Assemblers
{
	using Bratenix.Chaos.WebServices.Service.Api.Model.Component;
	using Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component.Data;

	internal static class ComponentReturnDataAssembler
	{
		#region Model -> Dto
		/// <summary>
		/// Copies flags by name; the two enums have different bit layouts, and model flags without
		/// a DTO twin are dropped.
		/// </summary>
		internal static ComponentReturnDataDto AsDto(this ComponentReturnData returnData)
		{
			// Starting from None means an input with none of the three flags set comes back as
			// None.
			ComponentReturnDataDto dto = ComponentReturnDataDto.None;
			if (returnData.HasFlag(ComponentReturnData.Documents)) dto |= ComponentReturnDataDto.Documents;
			if (returnData.HasFlag(ComponentReturnData.Attributes)) dto |= ComponentReturnDataDto.Attributes;
			if (returnData.HasFlag(ComponentReturnData.Links)) dto |= ComponentReturnDataDto.Links;

			return dto;
		}
		#endregion

		#region Dto -> Model
		/// <summary>
		/// Works like AsDto in reverse. For example, DTO Documents|Links gives model
		/// Documents|Links, and any other DTO bit is dropped.
		/// </summary>
		internal static ComponentReturnData AsModel(this ComponentReturnDataDto dto)
		{
			ComponentReturnData returnData = ComponentReturnData.None;
			if (dto.HasFlag(ComponentReturnDataDto.Documents)) returnData |= ComponentReturnData.Documents;
			if (dto.HasFlag(ComponentReturnDataDto.Attributes)) returnData |= ComponentReturnData.Attributes;
			if (dto.HasFlag(ComponentReturnDataDto.Links)) returnData |= ComponentReturnData.Links;

			return returnData;
		}
		#endregion
	}
}
