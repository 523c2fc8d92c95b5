  /*
   * Chooses among three value-list modes numbered 0, 1 and 2. NoValueList is the zero default that
   * an unset field takes.
   */
  using System.Runtime.Serialization;

  namespace Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component.Data
  {
    [DataContract]
    public enum ComponentMetadataFlagsDto
    {
      [EnumMember] NoValueList        = 0,
      [EnumMember] NonForcedValueList = 0b001,
      [EnumMember] ForcedValueList    = 0b010
    }
  }
