  /*
   * Short-backed flags that select which extra component data to return. None is 0, and for
   * example Documents | Links = 5.
   */
  namespace Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component.Data
  {
    using System;

    [Flags]
    public enum ComponentReturnDataDto : short
    {
      None       = 0,
      Documents  = 0b001,
      Attributes = 0b010,
      Links      = 0b100
    }
  }
