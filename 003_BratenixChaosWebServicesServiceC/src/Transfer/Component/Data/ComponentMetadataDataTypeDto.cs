  using System.Runtime.Serialization;

  namespace Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component.Data
  {
    /// <summary>
    /// Explicit numbers keep values stable; reordering members would otherwise change the integers
    /// sent over the wire.
    /// </summary>
    [DataContract]
    public enum ComponentMetadataDataTypeDto
    {
      Integer  = 0,
      Double   = 1,
      String   = 2,
      DateTime = 3,
      Date     = 4,
      Time     = 5
    }
  }
