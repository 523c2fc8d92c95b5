/*
 * Wraps a DGN note cell and shows it by the first line of its first text part, prefixed with "*"
 * when the note's file differs from the active model's file.
 */
using Bentley.DgnPlatformNET;
using Bentley.DgnPlatformNET.Elements;
using System;

namespace Chaosfunc.FormDataWrappers
{
    class DgnNoteElementWrapper
    {
        public DgnNoteElementWrapper(NoteCellHeaderElement element)
        {
            NoteElement = element;
        }

        public NoteCellHeaderElement NoteElement { get; }

        public override string ToString()
        {
            var textPartIds = NoteElement.GetTextPartIds(default(TextQueryOptions));
            // This line needs at least one text part, because index 0 throws on a note with none.
            var textBlock = NoteElement.GetTextPart(textPartIds[0]);
            // Only the text before the first newline is shown.
            var subStr = textBlock.ToString().Split(new[] { "\n" }, StringSplitOptions.None);

            string _activeFileName = MSCommon64.DgnHelper.GetActiveModel().GetDgnFile().GetFileName();
            string _fileName = NoteElement.DgnModel.GetDgnFile().GetFileName();

            // File names are compared by exact, case-sensitive string equality.
            bool fromAttached = _activeFileName.Equals(_fileName) ? false : true;
            string fileLabel = fromAttached ? "*" : "";
            
            return fileLabel + subStr[0];
        }
    }
}
