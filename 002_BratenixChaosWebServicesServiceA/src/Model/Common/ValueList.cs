/*
 * Identifies the value lists by short codes starting at 1; no member uses zero.
 */
namespace Bratenix.Chaos.WebServices.Service.Api.Model.Common
{
    public enum ValueList : short
    {
        Vagnummer = 1,
        Lan = 2,
        PlaceringVagomrade = 3,
        Kommun = 4,
        NamnStd = 5,
        LocationStd = 6,
        KonstruktionsId = 7
    }
}
