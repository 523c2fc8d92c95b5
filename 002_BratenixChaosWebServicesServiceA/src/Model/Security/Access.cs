/*
 * Bit flags for read, write and delete; combine them with bitwise OR.
 */
using System;

namespace Bratenix.Chaos.WebServices.Service.Api.Model.Security
{
    [Flags]
    public enum Access
    {
        Read = 0x0001,
        Write = 0x0002,
        Delete = 0x0004
    }
}
