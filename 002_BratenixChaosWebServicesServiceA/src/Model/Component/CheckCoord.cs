/*
 * A short-backed on/off switch, with Off as the zero default.
 */
namespace Bratenix.Chaos.WebServices.Service.Api.Model.Component
{
 public enum CheckCoord : short
 {
  Off = 0,
  On = 1
 }
}
