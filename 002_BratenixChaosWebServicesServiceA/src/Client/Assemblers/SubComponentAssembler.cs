/*
 * Maps sub-components between model and DTO by copying Name and Description; null input gives
 * null.
 */
using Bratenix.Chaos.WebServices.Service.Api.Model.Component;
using Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component;

namespace Bratenix.Chaos.WebServices.Service.Api.Client.Assemblers
{
    internal static class SubComponentAssembler
    {
        /// <summary>
        /// Unlike the other assemblers here, this takes the concrete SubComponent rather than an
        /// interface.
        /// </summary>
        internal static SubComponentDto AsDto(this SubComponent component)
        {
            if (component == null)
                return null;

            return new SubComponentDto(component.Name, component.Description);
        }

        internal static SubComponent AsModel(this SubComponentDto dto)
        {
            if (dto == null)
                return null;

            return new SubComponent(dto.Name, dto.Description);
        }
    }
}
