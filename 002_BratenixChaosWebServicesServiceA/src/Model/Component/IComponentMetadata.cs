/*
 * Holds a component's settable metadata: naming and id parts, descriptive and supplier text, two
 * coordinate sets with start and end points, classification codes, status, free fields and
 * superior references.
 */
namespace Bratenix.Chaos.WebServices.Service.Api.Model.Component
{
    public interface IComponentMetadata
    {
        string KomponentNamn { get; set; }
        string Lansbokstav { get; set; }
        string Objekt { get; set; }
        /// <summary>
        /// ObjektId and KomponentId are plain ints here, unlike the nullable ids in
        /// IComponentIdParts.
        /// </summary>
        int ObjektId { get; set; }
        int KomponentId { get; set; }
        string Area { get; set; }
        string Placering { get; set; }
        string System { get; set; }
        string Underniv { get; set; }
        string Beteckning { get; set; }
        string Nr { get; set; }
        string Underlitt { get; set; }
        string Beskrivning { get; set; }
        string Entreprenor { get; set; }
        string Leverantor { get; set; }
        string Tillverkare { get; set; }
        /// <summary>
        /// X, Y, Z and SlutX, SlutY, SlutZ are non-nullable doubles, so no point can be null.
        /// </summary>
        double X { get; set; }
        double Y { get; set; }
        double Z { get; set; }
        double SlutX { get; set; }
        double SlutY { get; set; }
        double SlutZ { get; set; }
        string Grupp { get; set; }
        string Kommun { get; set; }
        string Vagnr { get; set; }
        string PlaceringVagomr { get; set; }
        string Rumsbeteckning { get; set; }
        string Artikelnr { get; set; }
        string Markning { get; set; }
        string GPDOmrade { get; set; }
        string Entreprenad { get; set; }
        string Driftomrade { get; set; }
        /// <summary>
        /// KomponentStatus is numeric and KompStatus is text; both are kept side by side.
        /// </summary>
        int KomponentStatus { get; set; }
        string KompStatus { get; set; }
        string Valfri1 { get; set; }
        string Valfri2 { get; set; }
        string Valfri3 { get; set; }
        string Valfri4 { get; set; }
        string Valfri5 { get; set; }
        /// <summary>
        /// The TM coordinates mirror the six above; GetAsync takes separate TM bounds, documented
        /// as the natural system, next to the reference-system bounds.
        /// </summary>
        double XTM { get; set; }
        double YTM { get; set; }
        double ZTM { get; set; }
        double SlutXTM { get; set; }
        double SlutYTM { get; set; }
        double SlutZTM { get; set; }
        string OverordnadELKRAFT { get; set; }
        string OverordnadTEKNIK { get; set; }
        string OverordnadSTYR { get; set; }
        string KonstruktionsId { get; set; }
    }
}
