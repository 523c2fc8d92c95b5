/*
 * Splits a full component label into a project part starting at its first '+' and a system part
 * starting at its first '=', each running to the end of the label, and returns one of them or the
 * whole label on request.
 */
using System;
using System.Linq;

namespace Chaosfunc {
  class ComponentLabel {
    string completeLabel;
    string project;
    string system;
    /// <summary>
    /// The label must not be null. For "=A1+B2" project is "+B2" and system is "=A1+B2"; a part
    /// whose sign is absent stays null.
    /// </summary>
    public ComponentLabel(string fullComponentLabel) {
      completeLabel = fullComponentLabel;

      if(completeLabel.Contains("+")) {
        project = completeLabel.Substring(completeLabel.IndexOf('+'));
      }
      if(completeLabel.Contains("=")) {
        system = completeLabel.Substring(completeLabel.IndexOf('='));
      }
    }

    public string GetLabel(FlagSettings.ComponentLabelFormat labelFormat) {
      if (labelFormat == FlagSettings.ComponentLabelFormat.Project) {
        return project;
      } else if ( labelFormat == FlagSettings.ComponentLabelFormat.System) {
        return system;
      } else {
        return completeLabel;
      }
    }
  }
}
