/*
 * Wraps a metadata flag item and shows it by name, so a name "X" gives "[Metadata=X]".
 */
namespace Chaosfunc.FormDataWrappers
{
    class FlagItemWrapper
    {
        public FlagItemWrapper(MetadataFlagItem item)
        {
            FlagItem = item;
        }

        public MetadataFlagItem FlagItem { get; }

        public override string ToString()
        {
            return "[Metadata=" + FlagItem.Name + "]";
        }
    }
}
