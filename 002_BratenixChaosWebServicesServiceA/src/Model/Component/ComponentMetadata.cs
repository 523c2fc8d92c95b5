/*
 * Mutable set of component fields implementing IComponentMetadata, filled once through a single
 * positional constructor and changed afterwards through its setters. Component.UpdatePosition
 * writes X, Y and Z into this object, and SlutX, SlutY and SlutZ when given, before the repository
 * update. Those setters therefore carry the new position. Most fields are strings; the two
 * coordinate groups are doubles, and ObjektId, KomponentId and KomponentStatus are integers.
 */
using System.Diagnostics.CodeAnalysis;

namespace Bratenix.Chaos.WebServices.Service.Api.Model.Component
{
    internal class ComponentMetadata : IComponentMetadata
    {
        /// <summary>
        /// Each of the 49 parameters is copied to the property of the same name with no checks, so
        /// null strings stay null. Callers must keep the positional order: the x..slutz and
        /// xtm..slutztm groups are all doubles, so swapping them still compiles but fills the wrong
        /// properties.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public ComponentMetadata(string komponentnamn, string lansbokstav, string objekt, int objektid, int komponentid, string area, string placering,
            string system, string underniv, string beteckning, string nr, string underlitt, string beskrivning, string entreprenor, string leverantor,
            string tillverkare, double x, double y, double z, double slutx, double sluty, double slutz, string grupp, string kommun, string vagnr, string placeringvagomr,
            string rumsbeteckning, string artikelnr, string markning, string gpdomrade, string entreprenad, string driftomrade, int komponentstatus, string kompstatus,
            string valfri1, string valfri2, string valfri3, string valfri4, string valfri5, double xtm, double ytm, double ztm, double slutxtm, double slutytm, double slutztm,
            string overordnadelkraft, string overordnadteknik, string overordnadstyr, string konstruktionsId)
        {
            KomponentNamn = komponentnamn;
            Lansbokstav = lansbokstav;
            Objekt = objekt;
            ObjektId = objektid;
            KomponentId = komponentid;
            Area = area;
            Placering = placering;
            System = system;
            Underniv = underniv;
            Beteckning = beteckning;
            Nr = nr;
            Underlitt = underlitt;
            Beskrivning = beskrivning;
            Entreprenor = entreprenor;
            Leverantor = leverantor;
            Tillverkare = tillverkare;
            X = x;
            Y = y;
            Z = z;
            SlutX = slutx;
            SlutY = sluty;
            SlutZ = slutz;
            Grupp = grupp;
            Kommun = kommun;
            Vagnr = vagnr;
            PlaceringVagomr = placeringvagomr;
            Rumsbeteckning = rumsbeteckning;
            Artikelnr = artikelnr;
            Markning = markning;
            GPDOmrade = gpdomrade;
            Entreprenad = entreprenad;
            Driftomrade = driftomrade;
            KomponentStatus = komponentstatus;
            KompStatus = kompstatus;
            Valfri1 = valfri1;
            Valfri2 = valfri2;
            Valfri3 = valfri3;
            Valfri4 = valfri4;
            Valfri5 = valfri5;
            XTM = xtm;
            YTM = ytm;
            ZTM = ztm;
            SlutXTM = slutxtm;
            SlutYTM = slutytm;
            SlutZTM = slutztm;
            OverordnadELKRAFT = overordnadelkraft;
            OverordnadTEKNIK = overordnadteknik;
            OverordnadSTYR = overordnadstyr;
            KonstruktionsId = konstruktionsId;
        }

        public string KomponentNamn { get; set; }
        public string Lansbokstav { get; set; }
        public string Objekt { get; set; }
        /// <summary>
        /// ObjektId and KomponentId are plain settable integers; nothing in this class ties them to
        /// Component.Id or to its parent.
        /// </summary>
        public int ObjektId { get; set; }
        public int KomponentId { get; set; }
        public string Area { get; set; }
        public string Placering { get; set; }
        public string System { get; set; }
        public string Underniv { get; set; }
        public string Beteckning { get; set; }
        public string Nr { get; set; }
        public string Underlitt { get; set; }
        public string Beskrivning { get; set; }
        public string Entreprenor { get; set; }
        public string Leverantor { get; set; }
        public string Tillverkare { get; set; }
        /// <summary>
        /// Component.UpdatePosition overwrites X, together with Y and Z, on every call.
        /// </summary>
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
        /// <summary>
        /// Component.UpdatePosition changes the Slut values only when the matching nullable
        /// argument has a value; otherwise the previous value stays.
        /// </summary>
        public double SlutX { get; set; }
        public double SlutY { get; set; }
        public double SlutZ { get; set; }
        public string Grupp { get; set; }
        public string Kommun { get; set; }
        public string Vagnr { get; set; }
        public string PlaceringVagomr { get; set; }
        public string Rumsbeteckning { get; set; }
        public string Artikelnr { get; set; }
        public string Markning { get; set; }
        public string GPDOmrade { get; set; }
        public string Entreprenad { get; set; }
        public string Driftomrade { get; set; }
        /// <summary>
        /// Integer status kept separately from the string KompStatus; the constructor sets each one
        /// independently, and nothing here keeps them in step.
        /// </summary>
        public int KomponentStatus { get; set; }
        public string KompStatus { get; set; }
        public string Valfri1 { get; set; }
        public string Valfri2 { get; set; }
        public string Valfri3 { get; set; }
        public string Valfri4 { get; set; }
        public string Valfri5 { get; set; }
        /// <summary>
        /// UpdatePosition does not touch the TM coordinate group, so after a position update it
        /// keeps its constructor values unless set directly.
        /// </summary>
        public double XTM { get; set; }
        public double YTM { get; set; }
        public double ZTM { get; set; }
        public double SlutXTM { get; set; }
        public double SlutYTM { get; set; }
        public double SlutZTM { get; set; }
        public string OverordnadELKRAFT { get; set; }
        public string OverordnadTEKNIK { get; set; }
        public string OverordnadSTYR { get; set; }
        public string KonstruktionsId { get; set; }
    }
}
