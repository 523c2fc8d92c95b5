/*
 * Gathers the drawing-side operations for Chaos components, which are placed as note cells with a
 * dimension leader and tagged with a ChaosInfo item type. VerifyWorkSpace checks that the required
 * item type library, levels, text styles and dimension styles exist, and adds the styles it finds
 * to the active design file. Notes and leaders are linked through GetDependants in both
 * directions. TryGetComponentOrigin takes the leader's point 0 as the component position, and
 * TryGetNoteComponents and GetComponentsInFile build on it. CreateComponentNoteElement and
 * CreateComponentElement build new notes from a text block made by TextBlockFromFlagSettings,
 * which UpdateTextElement also uses to rewrite an existing note.
 */
namespace Chaosfunc
{
    using Bentley.DgnPlatformNET;
    using Bentley.DgnPlatformNET.Elements;
    using Bentley.GeometryNET;
	using Bentley.MstnPlatformNET;
    using Bentley.MstnPlatformNET.XDataTree;
    using MSCommon64;
    using FormDataWrappers;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    static class DgnChaosHelper
    {
        /// <summary>
        /// Every check runs even after an earlier one fails, so each missing resource gets its own
        /// warning before the single summary dialog. The method returns false if any resource is
        /// missing.
        /// </summary>
        public static bool VerifyWorkSpace()
        {
            var bSuccess = true; // Deklarera och tilldela ett värde direkt

            if (MSCommon64.DgnHelper.GetItemTypeLibraryByName("ChaosFunc") == null)
            {
                MSCommon64.DgnHelper.ShowMessage(OutputMessagePriority.Warning, "Kan inte hitta ItemType <ChaosFunc>", "");
                bSuccess = false;
            }

            LevelHandle lhLevel = MSCommon64.DgnHelper.GetLevelByName("Komponent");
            if (lhLevel == null)
            {
                MSCommon64.DgnHelper.ShowMessage(OutputMessagePriority.Warning, "Kan inte hitta lagret <" + "Komponent" + ">", "");
                bSuccess = false;
            }
            lhLevel = MSCommon64.DgnHelper.GetLevelByName("Komponentkopia");
            if (lhLevel == null)
            {
                MSCommon64.DgnHelper.ShowMessage(OutputMessagePriority.Warning, "Kan inte hitta lagret <" + "Komponentkopia" + ">", "");
                bSuccess = false;
            }

            DgnTextStyle tsStyle = MSCommon64.DgnHelper.GetTextStyleByName("Komponent");
            if (tsStyle == null)
            {
                MSCommon64.DgnHelper.ShowMessage(OutputMessagePriority.Warning, "Kan inte hitta TextStyle <" + "Komponent" + ">", "");
                bSuccess = false;
            }
            else
            {
                // A style that is found is added to the active design file. A missing one only
                // clears bSuccess and is skipped.
                tsStyle.Add(MSCommon64.DgnHelper.GetActiveDesignFile());
            }
            tsStyle = MSCommon64.DgnHelper.GetTextStyleByName("Komponentkopia");
            if (tsStyle == null)
            {
                MSCommon64.DgnHelper.ShowMessage(OutputMessagePriority.Warning, "Kan inte hitta TextStyle <" + "Komponentkopia" + ">", "");
                bSuccess = false;
            }
            else
            {
                tsStyle.Add(MSCommon64.DgnHelper.GetActiveDesignFile());
            }

            DimensionStyle dimStyle = MSCommon64.DgnHelper.GetDimensionStyleByName("Component_Left");
            if (dimStyle == null)
            {
                MSCommon64.DgnHelper.ShowMessage(OutputMessagePriority.Warning, "Kan inte hitta DimensionStyle <" + "Component_Left" + ">", "");
                bSuccess = false;
            }
            else
            {
                dimStyle.Add(MSCommon64.DgnHelper.GetActiveDesignFile());
            }
            dimStyle = MSCommon64.DgnHelper.GetDimensionStyleByName("Component_Center");
            if (dimStyle == null)
            {
                MSCommon64.DgnHelper.ShowMessage(OutputMessagePriority.Warning, "Kan inte hitta DimensionStyle <" + "Component_Center" + ">", "");
                bSuccess = false;
            }
            else
            {
                dimStyle.Add(MSCommon64.DgnHelper.GetActiveDesignFile());
            }
            dimStyle = MSCommon64.DgnHelper.GetDimensionStyleByName("Component_Right");
            if (dimStyle == null)
            {
                MSCommon64.DgnHelper.ShowMessage(OutputMessagePriority.Warning, "Kan inte hitta DimensionStyle <" + "Component_Right" + ">", "");
                bSuccess = false;
            }
            else
            {
                dimStyle.Add(MSCommon64.DgnHelper.GetActiveDesignFile());
            }

            if (!bSuccess)
            {
                string strMessage = "Kan inte hitta nödvändiga lager eller andra resurser." + Environment.NewLine +
                                    "Kontrollera felmeddelanden i MessageCenter.";
                MSCommon64.DgnHelper.ShowMessage(OutputMessagePriority.Warning, strMessage, "Filen ChaosFunc_settings.dgnlib måste finnas i sökvägen MS_DGNLIBLIST", OutputMessageAlert.Dialog);
            }

            return bSuccess; // Returnera värdet direkt
        }



        /// <summary>
        /// Only elements carrying ChaosInfo are searched. Each visible dimension among the
        /// dependants overwrites leaderElement, so with several matches the last one in
        /// GetDependants order is returned. Invisible dimensions are never chosen.
        /// </summary>
        internal static bool TryGetLeaderFromNoteElement(Element element, out Element leaderElement)
        {
            bool bSuccess = false;
            leaderElement = null;

            if (element == null || !element.HasItemTypeAttached("ChaosInfo"))
                return false;

            List<Element> linkedElements = element.GetDependants();
            foreach (Element el in linkedElements)
            {
                if (el.ElementType == MSElementType.Dimension && !el.IsInvisible)
                {
                    leaderElement = el;
                    bSuccess = true;
                }
            }

            return bSuccess;
        }
        /// <summary>
        /// Works the opposite way from TryGetLeaderFromNoteElement: it starts from a dimension and
        /// keeps the last dependant whose TypeName is Note and that carries ChaosInfo. The cast
        /// assumes the type name Note always means a NoteCellHeaderElement.
        /// </summary>
        internal static bool TryGetNoteFromLeaderElement(Element element, out NoteCellHeaderElement noteElement)
        {
            bool success = false;
            noteElement = null;

            if (element != null && element.ElementType == MSElementType.Dimension)
            {
                List<Element> dependants = element.GetDependants();
                foreach (Element de in dependants)
                {
                    if (de.TypeName.Equals("Note") && de.HasItemTypeAttached("ChaosInfo"))
                    {
                        noteElement = (NoteCellHeaderElement)de;
                        success = true;
                    }
                }
            }
            return success;
        }

        internal static bool TryGetNoteComponents(NoteCellHeaderElement noteElement, 
                                                  out string noteText, 
                                                  out DSegment3d segment, 
                                                  out ChaosInfo chaosInfo, 
                                                  out LevelHandle levelHandle)
        {
            // Every out value is assigned even when the method returns false, so callers can still
            // read partial results.
            chaosInfo = ItemTypesHelper.GetChaosInfoFromElement(noteElement);

            // A note without ChaosInfo or component name gets no label, so the check below returns
            // false.
            var componentLabel = chaosInfo?.ComponentName == null ? null : new ComponentLabel(chaosInfo.ComponentName);
              
            // GetLabel is called only when a label exists, and it formats the name with the label
            // format from ChaosInfo's flag settings. Without a label, noteText stays null.
            noteText = componentLabel?.GetLabel(chaosInfo.flagSettings.LabelFormat);

            // On failure componentPoint is the origin (0,0,0) converted from UORs, and the check below
            // returns false.
            bool hasOrigin = TryGetComponentOrigin(noteElement, out DPoint3d componentPoint);
            (noteElement as DisplayableElement).GetSnapOrigin(out DPoint3d snapOrigin);
            // Snap origin comes back in UORs and is converted so both ends are in the same units
            // as componentPoint.
            segment = new DSegment3d(componentPoint, snapOrigin.FromUor());

            var levelName = noteElement.GetLevelName();
            // The level is resolved by name in the active design file's level cache. A note whose
            // level name is absent from that cache makes the method return false.
            levelHandle = MSCommon64.DgnHelper.GetActiveDesignFile().GetLevelCache().GetLevelByName(levelName);
            
            // All five conditions must hold: ChaosInfo is present, a label was produced, a leader
            // point was read, the segment has nonzero length (the leader point differs from the
            // note's snap origin), and the level was resolved.
            if (chaosInfo != null && noteText != null && hasOrigin && segment.Length > 0 && levelHandle != null)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Returns false together with the origin (0,0,0) in three cases: the element lacks
        /// ChaosInfo, it has no visible dimension dependant, or point 0 of that dimension cannot be
        /// extracted. The point is converted from UORs in every case.
        /// </summary>
        internal static bool TryGetComponentOrigin(Element element, out DPoint3d componentPoint)
        {
            Element leaderElement = null;
            var origin = new DPoint3d();
            var bStatus = false;
            if (TryGetLeaderFromNoteElement(element, out leaderElement))
            {
                if ((leaderElement as DimensionElement).ExtractPoint(ref origin, 0) == BentleyStatus.Success)
                {
                    bStatus = true;
                }
            }
            componentPoint = DgnHelper.FromUor(origin);
            return bStatus;
        }

        /// <summary>
        /// Walks every graphic element of the active model, so the cost grows with model size.
        /// Returns the first element whose ChaosInfo matches both ids. Returns null when none
        /// matches or when an exception was caught and shown.
        /// </summary>
        internal static Element FindComponentElement(int objectId, int componentId)
        {
            try
            {
                ModelElementsCollection elements = DgnHelper.GetActiveModel().GetGraphicElements();

                foreach (Element el in elements)
                {
                    if (el.HasItemTypeAttached("ChaosInfo"))
                    {
                        ChaosInfo chaosInfo = ItemTypesHelper.GetChaosInfoFromElement(el);
                        if (chaosInfo.ObjectId == objectId && chaosInfo.ComponentId == componentId)
                            return el;
                    }
                }
            }
            catch (System.Exception ex)
            {
                DgnHelper.ShowMessage(OutputMessagePriority.Error, "FindComponent: " + ex.Message, "");
            }
            return null;
        }

        /// <summary>
        /// The leader is looked up before the note is deleted, because the lookup goes through the
        /// note's dependants. The result is true only when the note is deleted and a leader that is
        /// not yet IsDeleted is deleted too. With no leader, or one already marked deleted, the
        /// result is false even though the note is gone.
        /// </summary>
        internal static bool DeleteNoteElement(Element noteElement)
        {
            var bSuccess = false;
            Element leaderElement = null;

            if (noteElement != null)
            {
                TryGetLeaderFromNoteElement(noteElement, out leaderElement);

                if (noteElement.DeleteFromModel() != StatusInt.Success)
                {
                    DgnHelper.ShowMessage(OutputMessagePriority.Error,
                                          "Kan inte radera annoteringstexten (" + noteElement.Description + ")", "");
                }
                else
                {
                    if (leaderElement != null && !leaderElement.IsDeleted)
                    {
                        if (leaderElement.DeleteFromModel() != StatusInt.Success)
                        {
                            DgnHelper.ShowMessage(OutputMessagePriority.Error,
                                                  "Kan inte radera annoteringslinjen (" + leaderElement.Description + ")", "");
                        }
                        else
                            bSuccess = true;
                    }
                }
            }

            return bSuccess;
        }

        /// <summary>
        /// Returns the longest common prefix of the ids of all notes. The ids come either from
        /// ChaosInfo.ComponentName or from DgnNoteElementWrapper.ToString. Example: A1-200-3,
        /// A1-200-7 and A1-21 narrow the prefix to A1-200- and then A1-2. An empty list returns
        /// null straight away.
        /// </summary>
        internal static string GetCommonIDString(List<NoteCellHeaderElement> list, bool useItemTypeValue=false)
        {
            string id0 = null;
            string id = "";
            int i = 0;

            if (list.Count < 1)
                return null;
            try
            {
                if (useItemTypeValue)
                {
                    ChaosInfo chaosInfo = ItemTypesHelper.GetChaosInfoFromElement(list[0]);

                    id0 = chaosInfo.ComponentName;
                }
                else
                {
                    DgnNoteElementWrapper dnew = new DgnNoteElementWrapper(list[0]);

                    id0 = dnew.ToString();
                }

                for (i = 1; i < list.Count; i++)
                {
                    if (useItemTypeValue)
                    {
                        ChaosInfo chaosInfo = ItemTypesHelper.GetChaosInfoFromElement(list[i]);
                        // When a later note has no ChaosInfo, only an error is shown and id keeps
                        // its previous value. That value is still empty if this is the second
                        // note.
                        if(chaosInfo!= null)
                            id = chaosInfo.ComponentName;
                        else
                            DgnHelper.ShowMessage(OutputMessagePriority.Error, "GetChaosInfoFromElement(list[" + i.ToString() + "] return null", "");
                    }
                    else
                    {
                        DgnNoteElementWrapper dnew = new DgnNoteElementWrapper(list[i]);

                        id = dnew.ToString();
                    }

                    // TakeWhile keeps characters of id0 while the index lies within id and both
                    // characters agree. Once id0 is empty, it stays empty for the remaining notes.
                    id0 = new string(id0.TakeWhile((c, j) => j < id.Length && c == id[j]).ToArray());
                }
            }
            catch (Exception x)
            {
                // An exception ends the loop. The message carries the index reached, and the
                // prefix built so far is still returned.
                DgnHelper.ShowMessage(OutputMessagePriority.Error, "GetCommonIDString: " + x.Message, "list[" + i.ToString() + "]:");
            }

            return Globals.EnsureNullIfEmptyOrSpaceString(id0);
        }

        internal static void ParseComponentName(string componentName,
            out string lan,
            out string @object,
            out string area,
            out string location,
            out string system,
            out string subsystem)
        {
            // All six outputs stay null when GetComponentParts returns null. Otherwise each is
            // copied from its matching part.
            var componentParts = global::Chaosfunc.ChaosFuncHelper.GetComponentParts(componentName);

            lan = null;
            @object = null;
            area = null;
            location = null;
            system = null;
            subsystem = null;

            if (componentParts != null)
            {
                lan = componentParts.Lan;
                @object = componentParts.Anlaggning;
                area = componentParts.Delomr;
                location = componentParts.AnlDel;
                system = componentParts.MainSystem;
                subsystem = componentParts.SubSystem;
            }
        }

        internal static Element CreateComponentNoteElement(string noteText, DSegment3d segment, ChaosInfo chaosInfo, NoteParameters noteParameters, bool addTemplate = false)
        {
            // The segment arrives in the units that FromUor produces, as in TryGetNoteComponents,
            // and is converted back to UORs here. The start point becomes leader point 0, the
            // component position.
            DPoint3d startPoint = segment.StartPoint.ToUor();
            DPoint3d mousePoint = segment.EndPoint.ToUor();

            var element = CreateComponentElement(startPoint, mousePoint, noteText, chaosInfo, noteParameters, addTemplate);
            // ChaosInfo is attached only for a nonzero ObjectId. A note without it is not found by
            // FindComponentElement, GetComponentsInFile or the change handler.
            if (chaosInfo.ObjectId != 0)
            {
                ItemTypesHelper.AttachChaosInfo(element, chaosInfo);
            }

            return element;
        }

        /// <summary>
        /// startPoint becomes leader point 0, which TryGetComponentOrigin and the modify handler
        /// later read back as the component position. With addToModel false, the note is only built
        /// in memory, and no level or template is applied. On an exception, the error is shown and
        /// the note is returned as far as it got, possibly null.
        /// </summary>
        internal static Element CreateComponentElement(DPoint3d startPoint, DPoint3d mousePoint, string text, ChaosInfo chaosInfo, NoteParameters noteParameters, bool addTemplate = false, bool addToModel = true)
        {
            NoteCellHeaderElement noteCellHeaderElement = null;

            DgnModel dgnModel = Session.Instance.GetActiveDgnModel();

            try
            {
                DPoint3d[] leaderPoints = new DPoint3d[] 
                {
                    startPoint,
                    mousePoint
                };
                // The text lines come from TextBlockFromFlagSettings, using the flag settings in
                // chaosInfo. A null text becomes a fixed placeholder.
                var textBlock = TextBlockFromFlagSettings(text ?? "Debug Component", chaosInfo.flagSettings, noteParameters.TextStyle);
                Element leaderElement = null;

                noteCellHeaderElement = new NoteCellHeaderElement(out leaderElement, textBlock, noteParameters.DimStyle, dgnModel, leaderPoints);
                if (addToModel)
                {
                    if (leaderElement != null)
                    {
                        var elementPropertiesSetter = new ElementPropertiesSetter();

                        // The level is applied to the whole of both the leader and the note, and
                        // only when a leader was produced.
                        elementPropertiesSetter.SetChangeEntireElement(true);
                        elementPropertiesSetter.SetLevel(noteParameters.Level.LevelId);
                        elementPropertiesSetter.Apply(leaderElement);
                        elementPropertiesSetter.Apply(noteCellHeaderElement);
                    }

                    if (addTemplate)
                    {
                        // The template is applied only to notes on the level named Komponent, even
                        // when addTemplate is true.
                        if (noteParameters.Level.Name.Equals("Komponent"))
                        {
                            var el = (Element)noteCellHeaderElement;
                            DgnHelper.ApplyElementTemplate(noteParameters.Template, ref el, true);
                        }
                    }
                    noteCellHeaderElement.AddToModel(out leaderElement, dgnModel);
                }
            }
            catch (System.Exception ex)
            {
                DgnHelper.ShowMessage(OutputMessagePriority.Error, "CreateComponentelement: " + ex.Message, "");
            }
            return noteCellHeaderElement;
        }

        internal static Element MyNoteCellHeaderElement(out Element leaderElement, TextBlock textBlock, DimensionStyle dimStyle, DgnModel dgnModel,
            DPoint3d[] leaderPoints) 
        { 
            // Builds a note as a plain cell: a text element placed at leaderPoints[1], plus a
            // solid-filled shape covering the text's range. The leader is a separate LineElement
            // that is returned through the out parameter and is not part of the cell.
            textBlock.SetUserOrigin(leaderPoints[1]);
            Element element = TextHandlerBase.CreateElement(null, textBlock);
            DRange3d range3d;

            (element as DisplayableElement).CalcElementRange(out range3d);
           
            // The corners are listed low-left, high-left, high-right, low-right of the text range
            // in XY, which closes the box around the text.
            DPoint3d[] vertices = new DPoint3d[4]
            {
                range3d.Low,
                new DPoint3d{X=range3d.Low.X, Y=range3d.High.Y},
                range3d.High,
                new DPoint3d{X=range3d.High.X, Y=range3d.Low.Y}
            };
            ShapeElement fillElement = new ShapeElement(dgnModel, null, vertices);
            fillElement.AddSolidFill(DgnHelper.GetRawColorFromString("0xFEFEFE"), true);

            // The leader ends at the box's left edge, halfway up. For example, a range from Y 10
            // to Y 14 puts the end at Y 12.
            DPoint3d textOrigin = new DPoint3d(vertices[0].X, vertices[0].Y + (vertices[1].Y - vertices[0].Y) / 2);
            Element lead = new LineElement(dgnModel, null, new DSegment3d(leaderPoints[0], textOrigin));
            IList<Element> elementList = new List<Element>();
            elementList.Add(fillElement);
            elementList.Add(element);

            // The cell is placed at the leader start with no rotation.
            Element noteCellHeaderElement = new CellHeaderElement(dgnModel, "Komponent", leaderPoints[0], DMatrix3d.Identity, elementList);

            leaderElement = lead;
            return noteCellHeaderElement;
        }

        /// <summary>
        /// The text becomes the first line, and each FlagTextList value follows on its own line. A
        /// null or empty value becomes one space, so every flag keeps its line. Example: Pump1 with
        /// values A, empty and C gives Pump1, A, a space and C on four lines.
        /// </summary>
        internal static TextBlock TextBlockFromFlagSettings(string text, FlagSettings flag, DgnTextStyle textStyle)
        {
            DgnModel dgnModel = Session.Instance.GetActiveDgnModel();
            TextBlockProperties textBlockProperties = new TextBlockProperties(dgnModel);
            ParagraphProperties paragraphProperties = new ParagraphProperties(dgnModel);
            RunProperties runProperties = new RunProperties(textStyle, dgnModel);
            TextBlock textBlock = new TextBlock(textBlockProperties, paragraphProperties, runProperties, dgnModel);
            
            var sflagtext = text;
            foreach (var item in flag.FlagTextList)
            {
                sflagtext += "\n";
                sflagtext += (item.Value?.Length > 0 ? item.Value : " ");
            }
            textBlock.AppendText(sflagtext);
            return textBlock;
        }

        /// <summary>
        /// Rewrites the first text part of an existing note, with empty parts excluded from the
        /// search, and keeps that part's text style. It then writes the edit into the model,
        /// applies the template Chaosfunc\ plus the dimension style name if that template exists,
        /// and updates ChaosInfo. Any exception, including a failed cast when the element is not a
        /// note, is only shown as an error.
        /// </summary>
        internal static void UpdateTextElement(Element element, string komponentNamn, FlagSettings flagSettings)
        {
            try
            {
                var noteCellHeaderElement = (NoteCellHeaderElement)element;
                TextEdit textEdit = noteCellHeaderElement.AsTextEdit();
                TextQueryOptions textQueryOptions = new TextQueryOptions
                {
                    ShouldIncludeEmptyParts = false,
                    ShouldRequireFieldSupport = false
                };
                TextPartIdCollection textPartIdCollection = textEdit.GetTextPartIds(textQueryOptions);
                TextPartId textPartId = textPartIdCollection[0];
                TextBlock resultText = textEdit.GetTextPart(textPartId);

                uint textStyleId = resultText.GetProperties().TextStyleId;
                DgnTextStyle textStyle = DgnTextStyle.GetById(textStyleId, DgnHelper.GetActiveDesignFile());

                TextBlock textBlock = TextBlockFromFlagSettings(komponentNamn, flagSettings, textStyle);

                TextReplaceStatus textReplaceStatus = textEdit.ReplaceTextPart(textPartId, textBlock);
                if (textReplaceStatus == TextReplaceStatus.Success)
                {
                    // ReplaceInModel targets the element read again from its native ref, not the
                    // object that was passed in.
                    noteCellHeaderElement = (NoteCellHeaderElement)Element.GetFromElementRef(element.GetNativeElementRef());
                    textEdit.ReplaceInModel(noteCellHeaderElement);

                    string dimStyle = flagSettings.GetDimensionStyleName();

                    Bentley.DgnPlatformNET.XDataTree.XDataTreeNode node = Bentley.MstnPlatformNET.XDataTree.ElementTemplateMgr.FindTemplateByPath("Chaosfunc" + "\\" + dimStyle);
                    if (node != null)
                    {
                        // The template is applied to the element object that was passed in, not to
                        // the one read again.
                        DgnHelper.ApplyElementTemplate(node, ref element, true);
                    }

                    // ChaosInfo is updated through the TextEdit only after a successful replace. A
                    // failed replace leaves the text, the template and ChaosInfo untouched.
                    ItemTypesHelper.UpdateChaosInfo(textEdit, flagSettings);
                }
            }
            catch (Exception ex)
            {
                DgnHelper.ShowMessage(OutputMessagePriority.Error, "UpdateTextElement: " + ex.Message, "");
            }
        }

        /// <summary>
        /// Maps an attribute display name to a form data field, and unknown names give null. The
        /// sixteen names must match those in the component overload, because
        /// GetValueFromMetadataViaFormData lets a caller reach either mapping for the same
        /// component.
        /// </summary>
        internal static string GetValueFromMetadata(string attributeName, ComponentFormData data)
        {
            switch (attributeName)
            {
                case "Anläggning": return data.Object.Metadata.Lan;
                case "Beskrivning": return data.Beskrivning;
                case "Driftområde": return data.Driftomrade;
                case "Entreprenad": return data.Entreprenad;
                case "Entreprenör": return data.Entreprenor;
                case "Kommun": return data.KommunName;
                case "Märkning": return data.Markning;
                case "Placering vägområde": return data.PlaceringVagomradeName;
                case "Rumsbeteckning": return data.Rumsbeteckning;
                case "Vägnummer": return data.VagnummerName;
                case "Valfri 1": return data.Valfri1;
                case "Valfri 2": return data.Valfri2;
                case "Valfri 3": return data.Valfri3;
                case "Valfri 4": return data.Valfri4;
                case "Valfri 5": return data.Valfri5;
                case "Underlittra": return data.SubKType;
            }
            return null;
        }

        /// <summary>
        /// Reads the same sixteen names directly from the component's Metadata, and an unknown name
        /// gives null.
        /// </summary>
        internal static string GetValueFromMetadata(string attributeName, Bratenix.Chaos.WebServices.Service.Api.Model.Component.IComponent component)
        {
            switch (attributeName)
            {
                case "Anläggning": return component.Metadata.Lansbokstav;
                case "Beskrivning": return component.Metadata.Beskrivning;
                case "Driftområde": return component.Metadata.Driftomrade;
                case "Entreprenad": return component.Metadata.Entreprenad;
                case "Entreprenör": return component.Metadata.Entreprenor;
                case "Kommun": return component.Metadata.Kommun;
                case "Märkning": return component.Metadata.Markning;
                case "Placering vägområde": return component.Metadata.PlaceringVagomr;
                case "Rumsbeteckning": return component.Metadata.Rumsbeteckning;
                case "Vägnummer": return component.Metadata.Vagnr;
                case "Valfri 1": return component.Metadata.Valfri1;
                case "Valfri 2": return component.Metadata.Valfri2;
                case "Valfri 3": return component.Metadata.Valfri3;
                case "Valfri 4": return component.Metadata.Valfri4;
                case "Valfri 5": return component.Metadata.Valfri5;
                case "Underlittra": return component.Metadata.Underlitt;
            }
            return null;
        }

        /// <summary>
        /// Goes through the ComponentFormData wrapper, so each value comes from that wrapper's
        /// field rather than straight from Metadata.
        /// </summary>
        internal static string GetValueFromMetadataViaFormData(string attributeName, Bratenix.Chaos.WebServices.Service.Api.Model.Component.IComponent component)
        {
            var data = new ComponentFormData(component);

            return GetValueFromMetadata(attributeName, data);
        }

        /// <summary>
        /// pts[0] and pts[1] are converted to UORs in place, so the caller's array holds UORs
        /// afterwards. The text uses the file's active text style, and the leader returned by the
        /// note constructor is discarded.
        /// </summary>
        internal static Element CreatePlainNoteElement(string text, FlagSettings flagSettings, NoteParameters noteParameters, DPoint3d[] pts)
        {
            DgnModel dgnModel = Session.Instance.GetActiveDgnModel();
            DgnFile dgnFile = dgnModel.GetDgnFile();
            DgnTextStyle activeTextStyle = DgnTextStyle.GetSettings(dgnFile);
            TextBlockProperties textBlockProperties = new TextBlockProperties(dgnModel);
            ParagraphProperties paragraphProperties = new ParagraphProperties(dgnModel);
            RunProperties runProperties = new RunProperties(activeTextStyle, dgnModel);
            TextBlock textBlock = new TextBlock(textBlockProperties, paragraphProperties, runProperties, dgnModel);
            textBlock.AppendText(text);
            DimensionStyle activeDimensionStyle = DimensionStyle.GetSettings(dgnFile);
            pts[0] = pts[0].ToUor();
            pts[1] = pts[1].ToUor();
            NoteCellHeaderElement noteCellHeaderElement = new NoteCellHeaderElement(out Element _, textBlock, noteParameters.DimStyle, dgnModel, pts);
            noteCellHeaderElement.AddToModel(out Element _, dgnModel);
            return noteCellHeaderElement;
        }

        
        /// <summary>
        /// Every note of the active model that carries ChaosInfo, and the range of their component
        /// points in master units (an empty range when there are none). Attached models are not
        /// searched, whatever includeAttachments says.
        /// </summary>
        internal static List<NoteCellHeaderElement> GetComponentsInFile(bool includeAttachments, out DRange3d range)
        {
            var notes = new List<NoteCellHeaderElement>();
            range = new DRange3d();

            foreach (Element el in DgnHelper.GetActiveModel().GetGraphicElements())
            {
                if (el.TypeName.Equals("Note") && el.HasItemTypeAttached("ChaosInfo"))
                {
                    var note = (NoteCellHeaderElement)el;
                    // The return value is ignored, so a note without a readable leader point
                    // widens the range with (0,0,0).
                    TryGetComponentOrigin(note, out DPoint3d point);
                    // The first note seeds the range with its own point, and each later one widens
                    // it per axis. Example: points (1,5) and then (3,2) give Low (1,2) and High
                    // (3,5).
                    range = notes.Count == 0
                        ? new DRange3d { Low = point, High = point }
                        : new DRange3d
                        {
                            Low = new DPoint3d(Math.Min(range.Low.X, point.X), Math.Min(range.Low.Y, point.Y), Math.Min(range.Low.Z, point.Z)),
                            High = new DPoint3d(Math.Max(range.High.X, point.X), Math.Max(range.High.Y, point.Y), Math.Max(range.High.Z, point.Z))
                        };
                    notes.Add(note);
                }
            }

            return notes;
        }
    }
}
