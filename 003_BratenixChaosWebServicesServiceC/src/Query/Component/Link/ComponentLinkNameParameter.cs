  /*
   * Builds a query parameter whose key is fixed to "name" and passes the caller's value unchanged
   * to the QueryParameter base.
   */
  using Bratenix.Common.ServiceClient.Query;

  namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component.Link
  {
    public class ComponentLinkNameParameter : QueryParameter
    {
      public const string ParamKey = "name";

      public ComponentLinkNameParameter(string value) : base(ParamKey, value)
      {
      }
    }
  }
