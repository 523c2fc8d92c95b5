using Bentley.DgnPlatformNET;
using Bentley.DgnPlatformNET.XDataTree;
using Bentley.MstnPlatformNET.XDataTree;

using MSCommon64;

namespace Chaosfunc
{
    /// <summary>
    /// Styles, level and element template for component notes. The text style has the same name
    /// as the level (Komponent or Komponentkopia), and the template is "Chaosfunc\&lt;dimension style&gt;".
    /// Styles or a template that cannot be found are null.
    /// </summary>
    internal class NoteParameters
    {
        internal DgnTextStyle TextStyle { get; }
        internal DimensionStyle DimStyle { get; }
        internal LevelHandle Level { get; }
        internal XDataTreeNode Template { get; }

        internal NoteParameters(string dimStyleName, LevelHandle level)
        {
            Level = level;
            DimStyle = DgnHelper.GetDimensionStyleByName(dimStyleName);
            TextStyle = DgnHelper.GetTextStyleByName(level.Name);
            Template = ElementTemplateMgr.FindTemplateByPath("Chaosfunc" + "\\" + dimStyleName);
        }
    }
}
