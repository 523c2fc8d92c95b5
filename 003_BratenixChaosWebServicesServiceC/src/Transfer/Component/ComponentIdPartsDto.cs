namespace Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component
{
    /// <summary>
    /// Defines the ComponentIdPartsDto class.
    /// </summary>
    public class ComponentIdPartsDto
    {
        /// <summary>
        /// Gets or sets InfraSystem.
        /// </summary>
        public string InfraSystem { get; set; }

        /// <summary>
        /// Gets or sets Lan.
        /// </summary>
        public string Lan { get; set; }

        /// <summary>
        /// Gets or sets Anlaggning.
        /// </summary>
        public string Anlaggning { get; set; }

        /// <summary>
        /// Gets or sets Delomr.
        /// </summary>
        public string Delomr { get; set; }

        /// <summary>
        /// Gets or sets AnlDel.
        /// </summary>
        public string AnlDel { get; set; }

        /// <summary>
        /// Gets or sets Placering.
        /// </summary>
        public string Placering { get; set; }

        /// <summary>
        /// Gets or sets the MainSystem.
        /// </summary>
        public string MainSystem { get; set; }

        /// <summary>
        /// Gets or sets SubSystem.
        /// </summary>
        public string SubSystem { get; set; }

        /// <summary>
        /// Gets or sets KomponentBeteckning.
        /// </summary>
        public string KomponentBeteckning { get; set; }

        /// <summary>
        /// Gets or sets No.
        /// </summary>
        public string No { get; set; }

        /// <summary>
        /// Gets or sets Underlittera.
        /// </summary>
        public string Underlittera { get; set; }

        /// <summary>
        /// Gets or sets LenBeteckning.
        /// </summary>
        public int? LenBeteckning { get; set; }

        /// <summary>
        /// Gets or sets ObjectId.
        /// </summary>
        public int? ObjectId { get; set; }

        /// <summary>
        /// Gets or sets ComponentId.
        /// </summary>
        public int? ComponentId { get; set; }

        /// <summary>
        /// Gets or sets LocationStdId.
        /// </summary>
        public int? LocationStdId { get; set; }

        /// <summary>
        /// Gets or sets KomponentNamnStdId.
        /// </summary>
        public int? KomponentNamnStdId { get; set; }

        /// <summary>
        /// Gets or sets Level.
        /// </summary>
        public int? Level { get; set; }

        /// <summary>
        /// Gets or sets KomponentId.
        /// </summary>
        public string KomponentId{ get; set; }
    }
}
