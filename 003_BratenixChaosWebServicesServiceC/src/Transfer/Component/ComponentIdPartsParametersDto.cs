namespace Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component
{
    /// <summary>
    /// Defines the ComponentIdPartsParametersDto class.
    /// </summary>
    public class ComponentIdPartsParametersDto
    {
        /// <summary>
        /// Gets or sets Lan.
        /// </summary>
        public string Lan { get; set; }

        /// <summary>
        /// Gets or sets Object.
        /// </summary>
        public string Object { get; set; }

        /// <summary>
        /// Gets or sets Placering.
        /// </summary>
        public string Placering { get; set; }
        
        /// <summary>
        /// Gets or sets MainSystem.
        /// </summary>
        public string MainSystem { get; set; }

        /// <summary>
        /// Gets or sets SubSystem.
        /// </summary>
        public string SubSystem { get; set; }

        /// <summary>
        /// Gets or sets KType.
        /// </summary>
        public string KType { get; set; }

        /// <summary>
        /// Gets or sets No.
        /// </summary>
        public string No { get; set; }

        /// <summary>
        /// Gets or sets Svans.
        /// </summary>
        public string Svans { get; set; }

        /// <summary>
        /// Gets or sets LocationStdId.
        /// </summary>
        public int? LocationStdId { get; set; }
    }
}
