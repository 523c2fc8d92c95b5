/*
 * Maps component types between the model and the transfer DTO in both directions by copying KType,
 * Description and SvansOk; null maps to null.
 */
using Bratenix.Chaos.WebServices.Service.Api.Model.Component;
using Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component;

namespace Bratenix.Chaos.WebServices.Service.Api.Client.Assemblers
{
    internal static class ComponentTypeAssembler
    {
        /// <summary>
        /// Takes the interface, while AsModel returns the concrete ComponentType.
        /// </summary>
        internal static ComponentTypeDto AsDto(this IComponentType model)
        {
            if (model == null)
                return null;

            return new ComponentTypeDto(model.KType, model.Description, model.SvansOk);
        }

        internal static ComponentType AsModel(this ComponentTypeDto dto)
        {
            if (dto == null)
                return null;

            return new ComponentType(dto.KType, dto.Description, dto.SvansOk);
        }
    }
}
