  /*
   * Flag set of component object options. Each member occupies its own bit, so they combine with
   * OR; for example, AlfaNo | ConstructionId = 0b101, which is 5.
   */
  using System;
  using System.Runtime.Serialization;

  namespace Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component
  {
    [DataContract]
    [Flags]
    public enum ComponentObjectFlagsDto
    {
      [EnumMember] AlfaNo         = 0b001,
      [EnumMember] SubComponents  = 0b010,
      [EnumMember] ConstructionId = 0b100
    }
  }
