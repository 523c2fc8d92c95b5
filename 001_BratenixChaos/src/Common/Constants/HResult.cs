namespace Bratenix.Chaos.Common.Constants
{
    /// <summary>
    /// Standard COM HRESULT values, stored as unsigned so values with the high bit set fit without
    /// a cast.
    /// </summary>
    public class HResult
    {
        /// <summary>
        /// Operation was successful.
        /// </summary>
        public const uint S_OK = 0x00000000;

        /// <summary>
        /// Operation aborted.
        /// </summary>
        public const uint E_ABORT = 0x80004004;

        /// <summary>
        /// General access denied error.
        /// </summary>
        public const uint E_ACCESSDENIED = 0x80070005;

        /// <summary>
        /// Unspecified failure.
        /// </summary>
        public const uint E_FAIL = 0x80004005;

        /// <summary>
        /// Handle that is not valid.
        /// </summary>
        public const uint E_HANDLE = 0x80070006;

        /// <summary>
        /// One or more arguments are invalid.
        /// </summary>
        public const uint E_INVALIDARG = 0x80070057;

        /// <summary>
        /// No such interface supported.
        /// </summary>
        public const uint E_NOINTERFACE = 0x80004002;

        /// <summary>
        /// Not implemented.
        /// </summary>
        public const uint E_NOTIMPL = 0x80004001;

        /// <summary>
        /// Failed to allocate necessary memory.
        /// </summary>
        public const uint E_OUTOFMEMORY = 0x8007000E;

        /// <summary>
        /// Pointer that is not valid.
        /// </summary>
        public const uint E_POINTER = 0x80004003;

        /// <summary>
        /// Catastrophic failure.
        /// </summary>
        public const uint E_UNEXPECTED = 0x8000FFFF;
    }
}
