using System;

namespace Chaosfunc
{
    /// <summary>
    /// Event arguments for when data in form, delt with have been updated
    /// </summary>
    public class DataUpdatedEventArgs : EventArgs
    {
        /// <summary>
        /// Identification of data containing updated value
        /// </summary>
        public string Data { get; set; }
        /// <summary>
        /// Updated value
        /// </summary>
        public object Value { get; set; }
    }
}
