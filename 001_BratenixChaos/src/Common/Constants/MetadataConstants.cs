namespace Bratenix.Chaos.Common.Constants
{
    /// <summary>
    /// Names of drawing metadata fields. Each value equals its constant name, and the summaries
    /// give the field's meaning.
    /// </summary>
    public sealed class MetadataConstants
    {
        /// <summary>
        /// AB-från-Till
        /// </summary>
        public const string Anlaggningsdel1 = "Anlaggningsdel1";

        /// <summary>
        /// Till km
        /// </summary>
        public const string Anlaggningsdel2 = "Anlaggningsdel2";

        /// <summary>
        /// Objektnr
        /// </summary>
        public const string Beskrivning1 = "Beskrivning1";

        /// <summary>
        /// Status
        /// </summary>
        public const string Beskrivning2 = "Beskrivning2";

        /// <summary>
        /// Post2 revid
        /// </summary>
        public const string Beskrivning3 = "Beskrivning3";

        /// <summary>
        /// Post2 godkann
        /// </summary>
        public const string Beskrivning4 = "Beskrivning4";

        /// <summary>
        /// Utsändningsdatum
        /// </summary>
        public const string StampelDatum = "StampelDatum";

        /// <summary>
        /// Post2 utsänt
        /// </summary>
        public const string StampelDiarienr = "StampelDiarienr";

        /// <summary>
        /// Datum
        /// </summary>
        public const string Datum = "Datum";

        /// <summary>
        /// Entrepenad
        /// </summary>
        public const string Delomrade = "Delomrade";

        /// <summary>
        /// Driftomrade
        /// </summary>
        public const string Driftomrade = "Driftomrade";

        /// <summary>
        /// Entrepenad
        /// </summary>
        public const string Entreprenadnummer = "Entreprenadnummer";

        /// <summary>
        /// Post2 extern ritningsnr
        /// </summary>
        public const string ExternNr = "ExternNr";

        /// <summary>
        /// File-related field names with no description.
        /// </summary>
        public const string Filnamn = "Filnamn";

        public const string Filtyp = "Filtyp";

        public const string Format = "Format";

        /// <summary>
        /// Post2 godkann
        /// </summary>
        public const string Godkand = "Godkand";

        /// <summary>
        /// Post2 granskat
        /// </summary>
        public const string Gransk = "Gransk";

        /// <summary>
        /// Skala
        /// </summary>
        public const string HSkala = "HSkala";

        /// <summary>
        /// Info
        /// </summary>
        public const string Info = "Info";

        /// <summary>
        /// Objektnamn
        /// </summary>
        public const string KonstbNr = "KonstbNr";

        /// <summary>
        /// Post2 entr. ritningsnr
        /// </summary>
        public const string KonstbRitningsNr = "KonstbRitningsNr";

        /// <summary>
        /// Post2 ursprung
        /// </summary>
        public const string Konstr = "Konstr";

        /// <summary>
        /// Höjd Gaia424
        /// </summary>
        public const string KoordsysHojd = "KoordsysHojd";

        /// <summary>
        /// RT90 2,5
        /// </summary>
        public const string KoordsysPlan = "KoordsysPlan";

        /// <summary>
        /// Skala
        /// </summary>
        public const string LSkala = "LSkala";

        /// <summary>
        /// Enhet i ritningen (Millimeter)
        /// </summary>
        public const string Mattenhet = "Mattenhet";

        /// <summary>
        /// Post2 mottaget
        /// </summary>
        public const string Mottagen = "Mottagen";

        /// <summary>
        /// Plain object name; Objektnamn2 holds an optional second part.
        /// </summary>
        public const string Objektnamn = "Objektnamn";

        /// <summary>
        /// Ev. del 2 av namn
        /// </summary>
        public const string Objektnamn2 = "Objektnamn2";

        /// <summary>
        /// 1611-70014
        /// </summary>
        public const string Objektnr = "Objektnr";

        /// <summary>
        /// Post 2 Beställare
        /// </summary>
        public const string Ort = "Ort";

        /// <summary>
        /// Ev. från stämpel eller Teknisk beskr.
        /// </summary>
        public const string Projekteringssteg = "Projekteringssteg";

        /// <summary>
        /// Revision field names. The VV variants are described separately below.
        /// </summary>
        public const string Revidering = "Revidering";

        public const string RevideringAnt = "RevideringAnt";

        public const string RevideringAvser = "RevideringAvser";

        public const string RevideringDatum = "RevideringDatum";

        public const string RevideringGodkand = "RevideringGodkand";

        /// <summary>
        /// BA-D
        /// </summary>
        public const string RevideringVVDatum = "RevideringVVDatum";

        /// <summary>
        /// BA10150
        /// </summary>
        public const string RevideringVVDiarienr = "RevideringVVDiarienr";

        public const string Ritningsnr = "Ritningsnr";

        /// <summary>
        /// Ritningstyp
        /// </summary>
        public const string Ritningstyp = "Ritningstyp";

        /// <summary>
        /// Påverkas
        /// </summary>
        public const string Sign = "Sign";

        /// <summary>
        /// Scale, status and system field names with no description.
        /// </summary>
        public const string Skala = "Skala";

        public const string Status = "Status";

        public const string Statusbenamning = "Statusbenamning";

        /// <summary>
        /// Ev. från stämpel eller Teknisk beskr.
        /// </summary>
        public const string Teknikomrade = "Teknikomrade";

        public const string TeknisktSystem = "TeknisktSystem";

        public const string Uppdragsansv = "Uppdragsansv";

        public const string Foretag = "Foretag";

        public const string ProgramVersion = "ProgramVersion";
    }
}
