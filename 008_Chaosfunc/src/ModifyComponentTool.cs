/*
 * Interactive MicroStation tool that moves a component's note. The user picks the note's leader
 * dimension and sees a preview line from the cursor to the note's fixed anchor; a second click
 * away from any element rebuilds the note there. BuildLocateAgenda stores the note in
 * originalElement and its snap origin as the tool's anchor point, OnDynamicFrame draws the
 * preview, and OnDataButton creates the new note, deletes the old one and updates the component
 * coordinates in Chaos. After a move, a failure or a reset, the tool installs a fresh instance, so
 * no state carries over.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using Bentley.DgnPlatformNET;
using Bentley.DgnPlatformNET.Elements;
using Bentley.GeometryNET;
using Bentley.MicroStation;
using Bentley.MstnPlatformNET;
using Bentley.ECObjects.Instance;
using Bentley.DgnPlatformNET.DgnEC;

using MSCommon64;

namespace Chaosfunc
    {
    /// <summary>
    /// Modify component - moves the note of a component to a new point.
    /// Use Modify style.
    /// </summary>
    internal class ModifyComponentTool : DgnElementSetTool
        {
        /// <summary>
        /// Set in BuildLocateAgenda once a note is found from the picked leader. Null means the
        /// tool is still waiting for the first pick; SetupForLocate and OnDataButton branch on it.
        /// </summary>
        private Bentley.DgnPlatformNET.Elements.NoteCellHeaderElement originalElement = null;

        /// <summary>
        /// Private, so instances come only from InstallNewInstance.
        /// </summary>
        private ModifyComponentTool()
            {
            }

        protected override string GetToolName()
            {
            return "Flytta Komponent";
            }

        protected override bool IsModifyOriginal()
            {
            return true;      // Modify instead of creating copy
            }
        protected override bool NeedAcceptPoint()
            {
            return false;     // Click once
            }

        /// <summary>
        /// Enables the per-frame preview that OnDynamicFrame draws after BeginDynamics.
        /// </summary>
        protected override bool WantDynamics()
            {
            return true;
            }

        protected override void SetupAndPromptForNextAction()
            {
            SetupForLocate();
            }

        protected void SetupForLocate()
            {
            Debug.Print ("SetupForLocate");
            String strPrompt = string.Empty;
            bool   locate = true;


            // Before a pick, the prompt asks for the leader and locating stays on. Once
            // originalElement is set, it asks for the end point and locating is switched off.
            if (originalElement == null)
                {
                strPrompt = "Identifiera annoteringslinjen...";
                locate = true;
                }
            else
                {
                strPrompt = "Ange slutpunkt...";
                locate = false;
                }

            // Snapping is off while picking the leader and on while giving the end point; the
            // locate cursor works the other way round.
            AccuSnap.SnapEnabled = !locate;
            SetLocateCursor(locate);
            NotificationManager.OutputPrompt(strPrompt);
            }

        protected override bool OnPostLocate(HitPath hitPath, out string cantAcceptReason)
            {
            Element    elm = hitPath.GetHeadElement();

            // Only the head element's type is checked here. BuildLocateAgenda then looks for the
            // note attached to that dimension.
            if (elm.ElementType == MSElementType.Dimension)
                {
                cantAcceptReason = String.Empty;  // Tomma strängen = OK
                return true;
                }

            cantAcceptReason = "Endast annoteringslinjer är tillåtna";
            return false;
            }

        /// <summary>
        /// Called when the operator clicks the "secondary" mouse key, which is
        /// virtually always right mouse button.
        /// </summary>
        protected override bool OnResetButton(DgnButtonEvent ev)
			{
			Debug.Print("OnResetButton");

            // A new instance starts with originalElement null, so a reset drops any picked note
            // and goes back to the first prompt.
            InstallNewInstance();   // for another round.

            return true;
            }

        protected override bool OnDataButton(DgnButtonEvent ev)
            {
            Debug.Print("OnDataButton");

            // The click counts as the end point only when it hits no element. A click on an
            // element, or any click before a note is picked, reprompts through SetupForLocate and
            // the base handling.
            HitPath hitPath = DoLocate(ev, true, 1);

            if (hitPath != null)
                {
                Debug.Print("  On Element");
                }
            else if(this.originalElement != null)
                {
                Debug.Print("  Missed Element");

                bool isSuccess = false;
                // Reads the name, leader line, Chaos data and level of the picked note. If this
                // fails, nothing is changed and the error below is shown.
                if (DgnChaosHelper.TryGetNoteComponents(this.originalElement, out string name, out DSegment3d line, out ChaosInfo info, out LevelHandle level))
                    {
                    DPoint3d fixedAnchorPt = new DPoint3d();
                    this.GetAnchorPoint(ref fixedAnchorPt);

                    // The new leader runs from the clicked point to the unchanged anchor, both
                    // converted with DgnHelper.FromUor. The start point is also the coordinate
                    // sent to Chaos.
                    line.StartPoint = DgnHelper.FromUor(ev.Point);
                    line.EndPoint   = DgnHelper.FromUor(fixedAnchorPt);

                    NoteParameters noteParam = new NoteParameters(info.flagSettings.GetDimensionStyleName(), level);
                    // The new note uses the dimension style chosen by the stored flag settings, on
                    // the original level.
                    Element note = DgnChaosHelper.CreateComponentNoteElement(name, line, info, noteParam, false);
                    if (note != null)
                        {
                        // The steps stop at the first failure. The old note is deleted only after
                        // the new one exists, and Chaos is updated only after that delete
                        // succeeds.
                        if (DgnChaosHelper.DeleteNoteElement(this.originalElement))
                            if(ChaosFuncHelper.UpdateComponentXY(info.ObjectId, info.ComponentId, line.StartPoint) != null)
                                isSuccess = true;
                        }
                    }
                if(!isSuccess)
                    DgnHelper.ShowMessage(OutputMessagePriority.Error, $"Förflyttningen av komponenten {info?.ComponentName} misslyckades.", "", OutputMessageAlert.None);

                // Reinstalling after both success and failure clears originalElement for the next
                // move.
                InstallNewInstance();   // for another round.

                return true;
                }

            SetupForLocate();

            return base.OnDataButton(ev);
            }

        protected override Element BuildLocateAgenda(HitPath path, DgnButtonEvent ev)
            {
            Debug.Print("BuildLocateAgenda()");
            // The cast gives null when the head element is not a DimensionElement. That value is
            // still passed on and returned.
            DimensionElement dimElm = path.GetHeadElement() as DimensionElement;

            if (DgnChaosHelper.TryGetNoteFromLeaderElement(dimElm, out NoteCellHeaderElement noteHeader))
                {
                // The note's snap origin becomes the fixed anchor that both the preview and the
                // final leader end at.
                noteHeader.GetSnapOrigin(out DPoint3d anchorPt);
                this.SetAnchorPoint(anchorPt);
                this.originalElement = noteHeader;
                // Dynamics start only when a note was found. Otherwise originalElement stays null
                // and the tool keeps asking for a leader.
                BeginDynamics();
                }
            return dimElm;
            }

        public override StatusInt OnElementModify(Element element)
            {
            Debug.Print("OnElementModify");
            // The move is done in OnDataButton, not through this element-set modify path, which
            // returns Error for every element it is given.
            return StatusInt.Error;
            }

        protected override void OnDynamicFrame(DgnButtonEvent ev)
            {
            RedrawElems redraw = new RedrawElems();

            // The preview is drawn temporarily in the dynamics views of the active view set, so
            // nothing is written to the model.
            redraw.SetDynamicsViewsFromActiveViewSet(Session.GetActiveViewport());
            redraw.DrawMode = DgnDrawMode.TempDraw;
            redraw.DrawPurpose = DrawPurpose.Dynamics;
            // Null until an anchor point is set, so nothing is drawn before a note is picked.
            Element el = this.CreateDynamicElement(ev.Point);
            if (el != null)
                {
                redraw.DoRedraw(el);
                }
            }

        protected override StatusInt ProcessAgenda(DgnButtonEvent ev)
            {
            Debug.Print("ProcessAgenda: n=" + ElementAgenda.GetCount().ToString());
            return base.ProcessAgenda(ev);
            }

        protected override bool OnModifyComplete(DgnButtonEvent ev)
            {
            Debug.Print("OnModifyComplete");
            return base.OnModifyComplete(ev);
            }

        protected override void OnRestartTool()
            {
            Debug.Print("OnRestartTool");
            // Restarting also begins again with a fresh instance and no picked note.
            InstallNewInstance();
            }

        protected override void OnReinitialize()
            {
            Debug.Print("OnReinitialize");
            base.OnReinitialize();
            }

        protected override void OnCleanup()
            {
            Debug.Print("OnCleanup");
            base.OnCleanup();
            }

        protected override void OnPostInstall()
            {
            Debug.Print("OnPostInstall");
            // Both snapping and locating are on at install; SetupForLocate then switches them for
            // each step.
            AccuSnap.SnapEnabled = true;
            AccuSnap.LocateEnabled = true;
            SetElementSource(ElementSource.Locate);
            base.OnPostInstall();
            }

        protected override bool OnInstall()
            {
            Debug.Print("OnInstall");
            return true;   // Start tool
            }

        public static void InstallNewInstance()
            {
            Debug.Print("...InstallNewInstance...");

            ModifyComponentTool tool = new ModifyComponentTool();
            tool.InstallTool();
            }

        /// <summary>
        /// Created dynamic element.
        /// </summary>
        /// <param name="point"></param>
        /// <returns>A temporary LineElement.</returns>
        private Element CreateDynamicElement(DPoint3d point)
            {
            Debug.Print("CreateDynamicElement");

            LineElement line = null;
            DPoint3d fixedAnchorPt = new DPoint3d();

            // GetAnchorPoint returns false until BuildLocateAgenda has set an anchor, and the
            // method then returns null.
            if (this.GetAnchorPoint(ref fixedAnchorPt))
                {
                DgnModel dgnModel = Session.Instance.GetActiveDgnModel();
                // Unlike the final leader, this line uses the cursor point as given, without
                // DgnHelper.FromUor.
                line = new LineElement(dgnModel, null, new DSegment3d(point, fixedAnchorPt));
                }
            return line;
            }
        }
    }
