/*
 * Maps component type groups between model and DTO, keeping MainSystem and SubSystem and
 * converting each contained type through ComponentTypeAssembler into a new list.
 */
using System.Linq;
using Bratenix.Chaos.WebServices.Service.Api.Model.Component;
using Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component;

namespace Bratenix.Chaos.WebServices.Service.Api.Client.Assemblers
{
    internal static class ComponentTypeGroupAssembler
    {
        internal static ComponentTypeGroupDto AsDto(this IComponentTypeGroup model) 
        {
            if (model == null)
                return null;

            // Types must not be null, since Select rejects a null source; null entries in it
            // become null DTOs through the per-type null check.
            return new ComponentTypeGroupDto(model.MainSystem, model.SubSystem, model.Types.Select(mt => mt.AsDto()).ToList());
        }

        internal static ComponentTypeGroup AsModel(this ComponentTypeGroupDto dto)
        {
            if (dto == null)
                return null;

            return new ComponentTypeGroup(dto.MainSystem, dto.SubSystem, dto.Types.Select(dt => dt.AsModel()).ToList());
        }
    }
}
