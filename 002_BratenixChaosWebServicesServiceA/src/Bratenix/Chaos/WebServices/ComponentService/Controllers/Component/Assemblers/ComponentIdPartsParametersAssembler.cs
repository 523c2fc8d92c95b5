/*
 * Converts component identifier query parameters between the service model and the transfer
 * object, in both directions, as extension methods. Both directions copy the same nine properties
 * unchanged, and a null input returns null.
 */
using Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component;
using Bratenix.Chaos.WebServices.Service.Api.Model.Component;

namespace Bratenix.Chaos.WebServices.ComponentService.Controllers.Component.Assemblers
{
    internal static class ComponentIdPartsParametersAssembler
    {
        internal static ComponentIdPartsParametersDto AsDto(this IComponentIdPartsParameters model)
        {
            if (model == null) return null;

            // Only these nine properties cross over; a property added to either type must be added
            // to both methods, or it is lost in that direction.
            return new ComponentIdPartsParametersDto
            {
                Lan = model.Lan,
                Object = model.Object,
                Placering = model.Placering,
                MainSystem = model.MainSystem,
                SubSystem = model.SubSystem,
                KType = model.KType,
                No = model.No,
                Svans = model.Svans,
                LocationStdId = model.LocationStdId
            };
        }

        internal static ComponentIdPartsParameters AsModel(this ComponentIdPartsParametersDto dto)
        {
            if (dto == null) return null;

            return new ComponentIdPartsParameters
            {
                Lan = dto.Lan,
                Object = dto.Object,
                Placering = dto.Placering,
                MainSystem = dto.MainSystem,
                SubSystem = dto.SubSystem,
                KType = dto.KType,
                No = dto.No,
                Svans = dto.Svans,
                LocationStdId = dto.LocationStdId
            };
        }
    }
}
