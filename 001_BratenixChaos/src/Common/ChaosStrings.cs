using Bratenix.Chaos.BLL.Common.Enums;

namespace Bratenix.Chaos.Common
{
    /// <summary>
    /// Namespace for defining strings used by Chaos
    /// </summary>
    public sealed class ChaosStrings
    {
        // Document addon extensions
        public const string AddonExtensionMd = @"MD";
        public const string AddonExtensionLr = @"LR";
        public const string AddonExtensionLx = @"LX";
        public const string AddonExtensionXr = @"XR";

        // Project types
        public const string ProjectDrawing = @"RITNING";
        public const string ProjectImage = @"BILD";

        // Document type accociated file extensions
        /// <summary>
        /// Associated with Drawing / Modell and Bilder.
        /// </summary>

        public const string DefaultDrawingDefinitionExtension = @"dwg";

        // string array with directory names, same order as enum DocumentType
        private static readonly string[] DocumentTypeDirectories =
            {
                @"Ritning",     // Drawing
                @"RitDef",      // DrawingDefinition
                @"Modell",      // Model
                @"",            // Sketch
                @"Bilder"       // Images
            };

        public static string DirectoryName(int documenttype)
        {
            // Only the upper bound is checked; a negative documenttype throws. Index 3 (Sketch)
            // maps to an empty name, as do values above 4.
            return documenttype <= 4
                       ? DocumentTypeDirectories[documenttype]
                       : @"";
        }
    }
}
