// Stand-in for MicroStation: the element-set tool base class, locate, selection set, fence, view and
// dynamics types of Bentley.DgnPlatformNET that the add-in calls, written from the add-in's callers.
// Data points and resets come from the host's XY= and RESET key-ins.
using System.Collections.Generic;
using System.Linq;
using Bentley.DgnPlatformNET.Elements;
using Bentley.GeometryNET;
using MicroStationStandIn;

namespace Bentley.DgnPlatformNET
{
    public class DgnButtonEvent
    {
        internal DgnButtonEvent(DPoint3d point) { Point = point; }
        public DPoint3d Point { get; }
    }

    public class HitPath
    {
        private readonly Element element;
        internal HitPath(Element element) { this.element = element; }
        public Element GetHeadElement() => element;
    }

    public class ElementAgenda
    {
        internal readonly List<Element> Entries = new List<Element>();
        public int GetCount() => Entries.Count;
    }

    /// <summary>
    /// A tool that works on a set of elements: locate (or take the selection set), optionally wait for
    /// an accept point (or, with dynamics, for the point where the element goes), then call
    /// OnElementModify for each element of the agenda and restart. The add-in's tools modify nothing
    /// through the agenda (OnElementModify returns Error), so nothing is written back.
    /// </summary>
    public abstract class DgnElementSetTool : ITool
    {
        private readonly ElementAgenda agenda = new ElementAgenda();
        private ElementSource source = ElementSource.Pick;
        private DPoint3d? anchor;
        private bool dynamics;
        private HitPath located;
        private DgnButtonEvent locatedFor;

        protected DgnElementSetTool() { }

        protected ElementAgenda ElementAgenda => agenda;

        protected abstract string GetToolName();
        protected abstract void SetupAndPromptForNextAction();
        protected abstract bool OnResetButton(DgnButtonEvent ev);
        protected abstract void OnRestartTool();
        public abstract StatusInt OnElementModify(Element element);
        protected virtual bool IsModifyOriginal() => true;
        protected virtual bool NeedAcceptPoint() => true;
        protected virtual bool WantDynamics() => false;
        protected virtual bool OnInstall() => true;
        protected virtual UsesSelection AllowSelection() => UsesSelection.None;
        protected virtual bool DoGroups() => false;
        protected virtual bool NeedPointForSelection() => true;
        protected virtual void OnPostInstall() { }
        protected virtual void OnCleanup() { }
        protected virtual void OnDynamicFrame(DgnButtonEvent ev) { }
        protected virtual Element BuildLocateAgenda(HitPath path, DgnButtonEvent ev) => path.GetHeadElement();
        protected virtual void ExitTool() => Runtime.Uninstall(this);

        protected virtual bool OnPostLocate(HitPath path, out string cantAcceptReason)
        {
            cantAcceptReason = string.Empty;
            return true;
        }
        protected virtual void OnReinitialize() => OnRestartTool();

        protected virtual bool OnDataButton(DgnButtonEvent ev)
        {
            if (agenda.GetCount() == 0)
            {
                if (source == ElementSource.SelectionSet)
                {
                    agenda.Entries.AddRange(Runtime.SelectedElements().Where(e => OnPostLocate(new HitPath(e), out _)));
                    if (agenda.GetCount() == 0)
                        return false;
                }
                else
                {
                    var path = locatedFor == ev ? located : DoLocate(ev, true, 1);
                    var element = path == null ? null : BuildLocateAgenda(path, ev);
                    if (element == null)
                        return false;
                    agenda.Entries.Add(element);
                    if (NeedAcceptPoint() || WantDynamics())
                    {
                        SetupAndPromptForNextAction();
                        return true;
                    }
                }
            }
            ProcessAgenda(ev);
            OnModifyComplete(ev);
            return true;
        }

        protected virtual StatusInt ProcessAgenda(DgnButtonEvent ev)
        {
            var status = StatusInt.Error;
            foreach (var element in agenda.Entries.ToList())
                if (OnElementModify(element) == StatusInt.Success)
                    status = StatusInt.Success;
            return status;
        }

        protected virtual bool OnModifyComplete(DgnButtonEvent ev)
        {
            OnReinitialize();
            return true;
        }

        public StatusInt InstallTool()
        {
            if (!OnInstall())
                return StatusInt.Error;
            Runtime.Install(this);
            OnPostInstall();
            SetupAndPromptForNextAction();
            return StatusInt.Success;
        }

        /// <summary>
        /// An empty body in this stub; in MicroStation the call switches the cursor to or from the
        /// locate cursor.
        /// </summary>
        protected void SetLocateCursor(bool locate) { }
        protected void SetElementSource(ElementSource elementSource) => source = elementSource;
        /// <summary>
        /// Highlights nothing in this stub, whereas MicroStation draws the agenda's elements
        /// highlighted or clears that highlighting.
        /// </summary>
        protected void HiliteAgendaEntries(bool hilite) { }
        protected void SetWantGraphicGroupLock(bool wantLock) { }
        protected void SetAnchorPoint(DPoint3d point) => anchor = point;
        protected void BeginDynamics() => dynamics = true;

        protected bool GetAnchorPoint(ref DPoint3d point)
        {
            if (!anchor.HasValue)
                return false;
            point = anchor.Value;
            return true;
        }

        /// <summary>The nearest element within the locate tolerance that OnPostLocate accepts, or null.</summary>
        protected HitPath DoLocate(DgnButtonEvent ev, bool newSearch, int complexComponent)
        {
            string reason = null;
            locatedFor = ev;
            located = null;
            foreach (var element in Runtime.ElementsAt(ev.Point))
            {
                var path = new HitPath(element);
                if (OnPostLocate(path, out string why))
                    return located = path;
                reason = reason ?? why;
            }
            if (!string.IsNullOrEmpty(reason))
                Runtime.Write("[Info] " + reason);
            return null;
        }

        void ITool.Data(DPoint3d point)
        {
            var ev = new DgnButtonEvent(point);
            if (dynamics)
                OnDynamicFrame(ev);
            OnDataButton(ev);
        }

        void ITool.Reset() => OnResetButton(new DgnButtonEvent(new DPoint3d()));

        void ITool.Cleanup() => OnCleanup();
    }

    public static class AccuSnap
    {
        public static bool SnapEnabled { get; set; }
        public static bool LocateEnabled { get; set; }
    }

    /// <summary>Temporary drawing (dynamics); the stand-in has no graphics, so it draws nothing.</summary>
    public class RedrawElems
    {
        public DgnDrawMode DrawMode { get; set; }
        public DrawPurpose DrawPurpose { get; set; }
        public void SetDynamicsViewsFromActiveViewSet(Viewport viewport) { }
        public void DoRedraw(Element element) { }
    }

    public static class SelectionSetManager
    {
        public static int NumSelected() => Runtime.Selection.Count;

        public static void EmptyAll()
        {
            if (Runtime.Selection.Count == 0)
                return;
            Runtime.Selection.Clear();
            Runtime.SelectionChanged();
        }

        public static void AddElement(Element element, DgnModel model)
        {
            if (Runtime.Selection.Contains(element.Id))
                return;
            Runtime.Selection.Add(element.Id);
            Runtime.SelectionChanged();
        }
    }

    /// <summary>The fence: a block placed with PLACE FENCE BLOCK (points in UORs).</summary>
    public static class FenceManager
    {
        public static bool IsFenceActive => Runtime.Fence != null;
        /// <summary>
        /// Always false in this stub; MicroStation reports true when the fence was defined from an
        /// element.
        /// </summary>
        public static bool IsDefinedByElem => false;
        public static Element GetFenceElement() => new ShapeElement(Runtime.ActiveModel, null, Runtime.Fence);
        public static DPoint3d[] GetFencePoints() => Runtime.Fence;
    }

    /// <summary>View 0, the active view.</summary>
    public class Viewport
    {
        private readonly ViewInformation information = new ViewInformation();
        public int ViewNumber => 0;
        public ViewInformation GetViewInformation() => information;
        /// <summary>
        /// Always the identity in this stub; MicroStation returns the view's own rotation.
        /// </summary>
        public DMatrix3d GetRotation() => DMatrix3d.Identity;

        /// <summary>Centres the view on the point, scaling its size by the factor.</summary>
        public void Zoom(DPoint3d center, double factor, bool animate)
        {
            var delta = new DPoint3d(information.Delta.X * factor, information.Delta.Y * factor, information.Delta.Z * factor);
            information.SetGeometry(new DPoint3d(center.X - delta.X / 2, center.Y - delta.Y / 2, center.Z), delta, DMatrix3d.Identity);
        }
    }

    public class ViewInformation
    {
        public int ViewNumber => 0;
        public DPoint3d Origin { get; private set; } = new DPoint3d(0, 0, 0);
        public DPoint3d Delta { get; private set; } = new DPoint3d(1000 * ModelInfo.UorsPerMaster, 1000 * ModelInfo.UorsPerMaster, 0);

        public void SetGeometry(DPoint3d origin, DPoint3d delta, DMatrix3d rotation)
        {
            Origin = origin;
            Delta = delta;
            Runtime.Write("[View] " + Runtime.ToMaster(origin) + " - " + Runtime.ToMaster(DPoint3d.Add(origin, delta)));
        }
    }
}
