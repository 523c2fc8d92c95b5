namespace Bratenix.Chaos.WebServices.Service.Api.Model.Object
{
    /// <summary>
    /// A facility object as the object context hands it out.
    /// </summary>
    public interface IChaosObject
    {
    }
}
