using System.Runtime.Serialization;

using Newtonsoft.Json;

namespace Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component
{
    /// <summary>
    /// Defines componente metadata
    /// </summary>
    [DataContract]
    [JsonObject(MemberSerialization.OptIn)]
    public class ComponentMetadataDto
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentMetadataDto"/> class.
        /// </summary>
        public ComponentMetadataDto()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentMetadataDto"/> class.
        /// </summary>
        /// <param name="komponentnamn"></param>
        /// <param name="lansbokstav"></param>
        /// <param name="objekt"></param>
        /// <param name="objektid"></param>
        /// <param name="komponentid"></param>
        /// <param name="area"></param>
        /// <param name="placering"></param>
        /// <param name="system"></param>
        /// <param name="underniv"></param>
        /// <param name="beteckning"></param>
        /// <param name="nr"></param>
        /// <param name="underlitt"></param>
        /// <param name="beskrivning"></param>
        /// <param name="entreprenor"></param>
        /// <param name="leverantor"></param>
        /// <param name="tillverkare"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="z"></param>
        /// <param name="slutx"></param>
        /// <param name="sluty"></param>
        /// <param name="slutz"></param>
        /// <param name="grupp"></param>
        /// <param name="kommun"></param>
        /// <param name="vagnr"></param>
        /// <param name="placeringvagomr"></param>
        /// <param name="rumsbeteckning"></param>
        /// <param name="artikelnr"></param>
        /// <param name="markning"></param>
        /// <param name="gpdomrade"></param>
        /// <param name="entreprenad"></param>
        /// <param name="driftomrade"></param>
        /// <param name="komponentstatus"></param>
        /// <param name="kompstatus"></param>
        /// <param name="valfri1"></param>
        /// <param name="valfri2"></param>
        /// <param name="valfri3"></param>
        /// <param name="valfri4"></param>
        /// <param name="valfri5"></param>
        /// <param name="xtm"></param>
        /// <param name="ytm"></param>
        /// <param name="ztm"></param>
        /// <param name="slutxtm"></param>
        /// <param name="slutytm"></param>
        /// <param name="slutztm"></param>
        /// <param name="overordnadelkraft"></param>
        /// <param name="overordnadteknik"></param>
        /// <param name="overordnadstyr"></param>
        /// <param name="konstruktionsId"></param>
        public ComponentMetadataDto(
            string komponentnamn,
            string lansbokstav,
            string objekt,
            int objektid,
            int komponentid,
            string area,
            string placering,
            string system,
            string underniv,
            string beteckning,
            string nr,
            string underlitt,
            string beskrivning,
            string entreprenor,
            string leverantor,
            string tillverkare,
            double x,
            double y,
            double z,
            double slutx,
            double sluty,
            double slutz,
            string grupp,
            string kommun,
            string vagnr,
            string placeringvagomr,
            string rumsbeteckning,
            string artikelnr,
            string markning,
            string gpdomrade,
            string entreprenad,
            string driftomrade,
            int komponentstatus,
            string kompstatus,
            string valfri1,
            string valfri2,
            string valfri3,
            string valfri4,
            string valfri5,
            double xtm,
            double ytm,
            double ztm,
            double slutxtm,
            double slutytm,
            double slutztm,
            string overordnadelkraft,
            string overordnadteknik,
            string overordnadstyr,
            string konstruktionsId)
        {
            // Each argument goes to the property with the matching name, in declaration order. The
            // constructor takes positional parameters of repeated types, so swapping two
            // neighbours of the same type, such as the six coordinate doubles or the many strings,
            // still compiles but stores values in the wrong fields. Callers should check parameter
            // order with care whenever this signature changes.
            this.KomponentNamn = komponentnamn;
            this.Lansbokstav = lansbokstav;
            this.Objekt = objekt;
            // ObjektId and KomponentId are non-nullable ints, so a missing id cannot be told apart
            // from zero once serialized.
            this.ObjektId = objektid;
            this.KomponentId = komponentid;
            this.Area = area;
            this.Placering = placering;
            this.System = system;
            this.Underniv = underniv;
            this.Beteckning = beteckning;
            this.Nr = nr;
            this.Underlitt = underlitt;
            this.Beskrivning = beskrivning;
            this.Entreprenor = entreprenor;
            this.Leverantor = leverantor;
            this.Tillverkare = tillverkare;
            // X, Y, Z and SlutX, SlutY, SlutZ are plain doubles, so an absent coordinate is stored
            // as zero. A reader therefore cannot tell an unset coordinate from a real origin
            // value.
            this.X = x;
            this.Y = y;
            this.Z = z;
            this.SlutX = slutx;
            this.SlutY = sluty;
            this.SlutZ = slutz;
            this.Grupp = grupp;
            this.Kommun = kommun;
            this.Vagnr = vagnr;
            this.PlaceringVagomr = placeringvagomr;
            this.Rumsbeteckning = rumsbeteckning;
            this.Artikelnr = artikelnr;
            this.Markning = markning;
            this.GPDOmrade = gpdomrade;
            this.Entreprenad = entreprenad;
            this.Driftomrade = driftomrade;
            // KomponentStatus is an int and KompStatus a string; both are kept side by side and
            // neither is derived from the other here, so they can disagree.
            this.KomponentStatus = komponentstatus;
            this.KompStatus = kompstatus;
            // The five Valfri fields are free strings copied as given, with no length or content
            // rules applied in this class.
            this.Valfri1 = valfri1;
            this.Valfri2 = valfri2;
            this.Valfri3 = valfri3;
            this.Valfri4 = valfri4;
            this.Valfri5 = valfri5;
            // XTM through SlutZTM form a second set of six doubles next to the first set. As with
            // those, zero stands in for a missing value, and the same-typed arguments can be
            // swapped silently.
            this.XTM = xtm;
            this.YTM = ytm;
            this.ZTM = ztm;
            this.SlutXTM = slutxtm;
            this.SlutYTM = slutytm;
            this.SlutZTM = slutztm;
            // The three Overordnad strings are stored as passed; null is kept and nothing links
            // them to other components in this class.
            this.OverordnadELKRAFT = overordnadelkraft;
            this.OverordnadTEKNIK = overordnadteknik;
            this.OverordnadSTYR = overordnadstyr;
            // KonstruktionsId is a string, unlike the int ids above, so any text, including null,
            // passes through unchanged.
            this.KonstruktionsId = konstruktionsId;
        }

        /// <summary>
        /// Gets or sets for KomponentNamn
        /// </summary>
        [DataMember]
        [JsonProperty]
        public string KomponentNamn { get; set; }

        /// <summary>
        /// Gets or sets for Lansbokstav
        /// </summary>
        [DataMember]
        [JsonProperty]
        public string Lansbokstav { get; set; }

        /// <summary>
        /// Gets or sets for Objekt
        /// </summary>
        [DataMember]
        [JsonProperty]
        public string Objekt { get; set; }

        /// <summary>
        /// Gets or sets for ObjektId
        /// </summary>
        [DataMember]
        [JsonProperty]
        public int ObjektId { get; set; }

        /// <summary>
        /// Gets or sets for KomponentId
        /// </summary>
        [DataMember]
        [JsonProperty]
        public int KomponentId { get; set; }

        /// <summary>
        /// Gets or sets for Area
        /// </summary>
        [DataMember]
        [JsonProperty]
        public string Area { get; set; }

        /// <summary>
        /// Gets or sets for Placering
        /// </summary>
        [DataMember]
        [JsonProperty]
        public string Placering { get; set; }

        /// <summary>
        /// Gets or sets for System
        /// </summary>
        [DataMember]
        [JsonProperty]
        public string System { get; set; }

        /// <summary>
        /// Gets or sets for Underniv
        /// </summary>
        [DataMember]
        [JsonProperty]
        public string Underniv { get; set; }

        /// <summary>
        /// Gets or sets for Beteckning
        /// </summary>
        [DataMember]
        [JsonProperty]
        public string Beteckning { get; set; }

        /// <summary>
        /// Gets or sets for Nr
        /// </summary>
        [DataMember]
        [JsonProperty]
        public string Nr { get; set; }

        /// <summary>
        /// Gets or sets for Underlitt
        /// </summary>
        [DataMember]
        [JsonProperty]
        public string Underlitt { get; set; }

        /// <summary>
        /// Gets or sets for Beskrivning
        /// </summary>
        [DataMember]
        [JsonProperty]
        public string Beskrivning { get; set; }

        /// <summary>
        /// Gets or sets for Entreprenor
        /// </summary>
        [DataMember]
        [JsonProperty]
        public string Entreprenor { get; set; }

        /// <summary>
        /// Gets or sets for Leverantor
        /// </summary>
        [DataMember]
        [JsonProperty]
        public string Leverantor { get; set; }

        /// <summary>
        /// Gets or sets for Tillverkare
        /// </summary>
        [DataMember]
        [JsonProperty]
        public string Tillverkare { get; set; }

        /// <summary>
        /// Gets or sets for X
        /// </summary>
        [DataMember]
        [JsonProperty]
        public double X { get; set; }

        /// <summary>
        /// Gets or sets for Y
        /// </summary>
        [DataMember]
        [JsonProperty]
        public double Y { get; set; }

        /// <summary>
        /// Gets or sets for Z
        /// </summary>
        [DataMember]
        [JsonProperty]
        public double Z { get; set; }

        /// <summary>
        /// Gets or sets for SlutX
        /// </summary>
        [DataMember]
        [JsonProperty]
        public double SlutX { get; set; }

        /// <summary>
        /// Gets or sets for SlutY
        /// </summary>
        [DataMember]
        [JsonProperty]
        public double SlutY { get; set; }

        /// <summary>
        /// Gets or sets for SlutZ
        /// </summary>
        [DataMember]
        [JsonProperty]
        public double SlutZ { get; set; }

        /// <summary>
        /// Gets or sets for Grupp
        /// </summary>
        [DataMember]
        [JsonProperty]
        public string Grupp { get; set; }

        /// <summary>
        /// Gets or sets for Kommun
        /// </summary>
        [DataMember]
        [JsonProperty]
        public string Kommun { get; set; }

        /// <summary>
        /// Gets or sets for Vagnr
        /// </summary>
        [DataMember]
        [JsonProperty]
        public string Vagnr { get; set; }

        /// <summary>
        /// Gets or sets for PlaceringVagomr
        /// </summary>
        [DataMember]
        [JsonProperty]
        public string PlaceringVagomr { get; set; }

        /// <summary>
        /// Gets or sets for Rumsbeteckning
        /// </summary>
        [DataMember]
        [JsonProperty]
        public string Rumsbeteckning { get; set; }

        /// <summary>
        /// Gets or sets for Artikelnr
        /// </summary>
        [DataMember]
        [JsonProperty]
        public string Artikelnr { get; set; }

        /// <summary>
        /// Gets or sets for Markning
        /// </summary>
        [DataMember]
        [JsonProperty]
        public string Markning { get; set; }

        /// <summary>
        /// Gets or sets for GPDOmrade
        /// </summary>
        [DataMember]
        [JsonProperty]
        public string GPDOmrade { get; set; }

        /// <summary>
        /// Gets or sets for Entreprenad
        /// </summary>
        [DataMember]
        [JsonProperty]
        public string Entreprenad { get; set; }

        /// <summary>
        /// Gets or sets for Driftomrade
        /// </summary>
        [DataMember]
        [JsonProperty]
        public string Driftomrade { get; set; }

        /// <summary>
        /// Gets or sets for KomponentStatus
        /// </summary>
        [DataMember]
        [JsonProperty]
        public int KomponentStatus { get; set; }

        /// <summary>
        /// Gets or sets for KompStatus
        /// </summary>
        [DataMember]
        [JsonProperty]
        public string KompStatus { get; set; }

        /// <summary>
        /// Gets or sets for Valfri1
        /// </summary>
        [DataMember]
        [JsonProperty]
        public string Valfri1 { get; set; }

        /// <summary>
        /// Gets or sets for Valfri2
        /// </summary>
        [DataMember]
        [JsonProperty]
        public string Valfri2 { get; set; }

        /// <summary>
        /// Gets or sets for Valfri3
        /// </summary>
        [DataMember]
        [JsonProperty]
        public string Valfri3 { get; set; }

        /// <summary>
        /// Gets or sets for Valfri4
        /// </summary>
        [DataMember]
        [JsonProperty]
        public string Valfri4 { get; set; }

        /// <summary>
        /// Gets or sets for Valfri5
        /// </summary>
        [DataMember]
        [JsonProperty]
        public string Valfri5 { get; set; }

        /// <summary>
        /// Gets or sets for XTM
        /// </summary>
        [DataMember]
        [JsonProperty]
        public double XTM { get; set; }

        /// <summary>
        /// Gets or sets for YTM
        /// </summary>
        [DataMember]
        [JsonProperty]
        public double YTM { get; set; }

        /// <summary>
        /// Gets or sets for ZTM
        /// </summary>
        [DataMember]
        [JsonProperty]
        public double ZTM { get; set; }

        /// <summary>
        /// Gets or sets for SlutXTM
        /// </summary>
        [DataMember]
        [JsonProperty]
        public double SlutXTM { get; set; }

        /// <summary>
        /// Gets or sets for SlutYTM
        /// </summary>
        [DataMember]
        [JsonProperty]
        public double SlutYTM { get; set; }

        /// <summary>
        /// Gets or sets for SlutZTM
        /// </summary>
        [DataMember]
        [JsonProperty]
        public double SlutZTM { get; set; }

        /// <summary>
        /// Gets or sets for OverordnadELKRAFT
        /// </summary>
        [DataMember]
        [JsonProperty]
        public string OverordnadELKRAFT { get; set; }

        /// <summary>
        /// Gets or sets for OverordnadTEKNIK
        /// </summary>
        [DataMember]
        [JsonProperty]
        public string OverordnadTEKNIK { get; set; }

        /// <summary>
        /// Gets or sets for OverordnadSTYR
        /// </summary>
        [DataMember]
        [JsonProperty]
        public string OverordnadSTYR { get; set; }

        /// <summary>
        /// Gets or sets for KonstruktionsId
        /// </summary>
        [DataMember]
        [JsonProperty]
        public string KonstruktionsId { get; set; }
    }

}
