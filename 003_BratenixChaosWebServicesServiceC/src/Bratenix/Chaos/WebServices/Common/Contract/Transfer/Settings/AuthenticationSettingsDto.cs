  /*
   * Holds the two authentication endpoint strings. The opt-in JSON setting and DataContract mean
   * each serializer writes only the attributed properties.
   */
  using System.Runtime.Serialization;
  using Newtonsoft.Json;

  namespace Bratenix.Chaos.WebServices.Common.Contract.Transfer.Settings
  {
    [DataContract]
    [JsonObject(MemberSerialization.OptIn)]
    public class AuthenticationSettingsDto
    {
      [DataMember]
      [JsonProperty]
      public string AuthenticationEndpoint { get; set; }

      [DataMember]
      [JsonProperty]
      public string CookieAuthenticationEndpoint { get; set; }
    }
  }
