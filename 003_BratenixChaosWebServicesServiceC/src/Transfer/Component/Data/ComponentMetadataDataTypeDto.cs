  /*
   * Lists the metadata value types with explicit numbers 0 to 5. Because the numbers are explicit,
   * each type's integer stays the same even if the members are reordered.
   */
  using System.Runtime.Serialization;

  namespace Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component.Data
  {
    [DataContract]
    public enum ComponentMetadataDataTypeDto
    {
      [EnumMember] Integer  = 0,
      [EnumMember] Double   = 1,
      [EnumMember] String   = 2,
      [EnumMember] DateTime = 3,
      [EnumMember] Date     = 4,
      [EnumMember] Time     = 5
    }
  }
