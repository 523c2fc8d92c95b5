/*
 * Maps an integer to a Permission, falling back to Permission.None for unsupported values.
 */
using Bratenix.Chaos.WebServices.Service.Api.Model.Security;
using System;

namespace Bratenix.Chaos.WebServices.Service.Api.Client.Extensions
{
    public static class PermissionExtensions
    {
        public static Permission AsPermission(this int perm)
        {
            // This guard stops the short cast from wrapping: 32768 would otherwise become -32768.
            if (perm > Int16.MaxValue)
                return Permission.None;

            if (Enum.IsDefined(typeof(Permission), (short)perm))
                return (Permission)(short)perm;
            
            return Permission.None;
        }
    }
}
