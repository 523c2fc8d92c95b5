/*
 * Wraps a value list entry and shows it by its name.
 */
using Bratenix.Chaos.WebServices.Service.Api.Model.Common;
using System;

namespace Chaosfunc.FormDataWrappers
{
    class ValueListEntryWrapper
    {
        public ValueListEntryWrapper(IValueListEntry entry)
        {
            Object = entry;
        }

        public IValueListEntry Object { get; }

        public override string ToString()
        {
            // A null entry shows "*", while an entry with a null name shows an empty string.
            return Object == null ? "*" : Object.Name ?? "";
        }
    }
}
