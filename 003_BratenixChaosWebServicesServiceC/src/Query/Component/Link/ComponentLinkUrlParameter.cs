  /*
   * Builds a query parameter whose key is fixed to "url" and forwards the given value to the
   * QueryParameter base.
   */
  using Bratenix.Common.ServiceClient.Query;

  namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component.Link
  {
    public class ComponentLinkUrlParameter : QueryParameter
    {
      public const string ParamKey = "url";

      public ComponentLinkUrlParameter(string value) : base(ParamKey, value)
      {
      }
    }
  }
