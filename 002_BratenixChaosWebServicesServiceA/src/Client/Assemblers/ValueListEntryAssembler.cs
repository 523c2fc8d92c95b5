/*
 * Maps value list entries between the IValueListEntry model and ValueListEntryDto by copying Name
 * and Description; null input gives null.
 */
using Bratenix.Chaos.WebServices.Service.Api.Model.Common;
using Bratenix.Chaos.WebServices.Service.Contract.Transfer.Common;

namespace Bratenix.Chaos.WebServices.Service.Api.Client.Assemblers
{
    internal static class ValueListEntryAssembler
    {
        internal static ValueListEntryDto AsDto(this IValueListEntry model)
        {
            if (model == null)
                return null;

            return new ValueListEntryDto(model.Name, model.Description);
        }

        /// <summary>
        /// AsDto followed by AsModel yields an entry holding the same two values.
        /// </summary>
        internal static ValueListEntry AsModel(this ValueListEntryDto dto)
        {
            if (dto == null)
                return null;

            return new ValueListEntry(dto.Name, dto.Description);
        }
    }
}
