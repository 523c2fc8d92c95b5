  /*
   * Holds three service URL strings. Both DataContractSerializer and Json.NET can serialize them,
   * and each writes only the attributed members.
   */
  using System.Runtime.Serialization;
  using Newtonsoft.Json;

  namespace Bratenix.Chaos.WebServices.Common.Contract.Transfer.Settings
  {
    [DataContract]
    [JsonObject(MemberSerialization.OptIn)]
    public class ServiceSettingsDto
    {
      [DataMember]
      [JsonProperty]
      public string ComponentServiceUrl { get; set; }

      [DataMember]
      [JsonProperty]
      public string BcfServiceUrl { get; set; }

      [DataMember]
      [JsonProperty]
      public string DownloadServiceUrl { get; set; }
    }
  }
