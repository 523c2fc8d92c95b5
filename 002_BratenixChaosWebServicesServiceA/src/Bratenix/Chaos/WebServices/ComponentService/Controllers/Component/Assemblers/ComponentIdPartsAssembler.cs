/*
 * Converts component identifier parts between the service model and the transfer object, in both
 * directions, as extension methods. Each direction copies the same eighteen properties one to one
 * with no conversion or validation. A null input gives null instead of an empty object.
 */
using Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component;
using Bratenix.Chaos.WebServices.Service.Api.Model.Component;

namespace Bratenix.Chaos.WebServices.ComponentService.Controllers.Component.Assemblers
{
    internal static class ComponentIdPartsAssembler
    {
        /// <summary>
        /// Accepts any implementation of the interface and always builds a new DTO, so changing the
        /// result never touches the source model.
        /// </summary>
        internal static ComponentIdPartsDto AsDto(this IComponentIdParts model)
        {
            if (model == null) return null;

            // A property added to either side must also be added here and in AsModel, or that
            // direction drops it without notice.
            return new ComponentIdPartsDto
            {
                InfraSystem = model.InfraSystem,
                Lan = model.Lan,
                Anlaggning = model.Anlaggning,
                Delomr = model.Delomr,
                AnlDel = model.AnlDel,
                Placering = model.Placering,
                MainSystem = model.MainSystem,
                SubSystem = model.SubSystem,
                KomponentBeteckning = model.KomponentBeteckning,
                No = model.No,
                Underlittera = model.Underlittera,
                LenBeteckning = model.LenBeteckning,
                ObjectId = model.ObjectId,
                ComponentId = model.ComponentId,
                LocationStdId = model.LocationStdId,
                KomponentNamnStdId = model.KomponentNamnStdId,
                Level = model.Level,
                KomponentId = model.KomponentId
            };
        }

        /// <summary>
        /// Returns the concrete model class, which is what the model side holds after the copy.
        /// </summary>
        internal static ComponentIdParts AsModel(this ComponentIdPartsDto dto)
        {
            if (dto == null) return null;

            return new ComponentIdParts
            {
                InfraSystem = dto.InfraSystem,
                Lan = dto.Lan,
                Anlaggning = dto.Anlaggning,
                Delomr = dto.Delomr,
                AnlDel = dto.AnlDel,
                Placering = dto.Placering,
                MainSystem = dto.MainSystem,
                SubSystem = dto.SubSystem,
                KomponentBeteckning = dto.KomponentBeteckning,
                No = dto.No,
                Underlittera = dto.Underlittera,
                LenBeteckning = dto.LenBeteckning,
                ObjectId = dto.ObjectId,
                ComponentId = dto.ComponentId,
                LocationStdId = dto.LocationStdId,
                KomponentNamnStdId = dto.KomponentNamnStdId,
                Level = dto.Level,
                KomponentId = dto.KomponentId
            };
        }
    }
}
