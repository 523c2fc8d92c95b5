/*
 * Bit flags for component objects; zero, which has no name, means none set.
 */
using System;

namespace Bratenix.Chaos.WebServices.Service.Api.Model.Component
{
    [Flags]
    public enum ComponentObjectFlags
    {
        AlfaNo = 0x1,
        SubComponents = 0x2,
        ConstructionId = 0x4,
    }
}
