  using System.Runtime.Serialization;

  namespace Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component.Data
  {
    /// <summary>
    /// Not marked Flags, so these values are meant to be used one at a time.
    /// </summary>
    [DataContract]
    public enum ComponentMetadataFlagsDto
    {
      NoValueList        = 0,
      NonForcedValueList = 0b001,
      ForcedValueList    = 0b010
    }
  }
