// Stand-in for MicroStation: the element classes of Bentley.DgnPlatformNET.Elements that the add-in
// calls (notes with their leader dimension, lines, shapes, cells, text edits), written from the
// add-in's callers. An Element object is a handle holding its own copy of the element's data;
// AddToModel / ReplaceInModel / DeleteFromModel change the model's stored copy.
using System;
using System.Collections.Generic;
using System.Linq;
using Bentley.DgnPlatformNET.DgnEC;
using Bentley.GeometryNET;
using MicroStationStandIn;

namespace Bentley.DgnPlatformNET.Elements
{
    public abstract class Element
    {
        internal long Id;
        internal DgnModel Model;
        internal uint LevelId;
        internal DPoint3d[] Points = new DPoint3d[0]; // UORs
        internal List<ItemInstance> Items = new List<ItemInstance>();
        internal long PartnerId; // note <-> leader

        internal Element(DgnModel model)
        {
            Model = model;
            LevelId = model.File.ActiveLevelId;
        }

        public static Element GetFromElementRef(IntPtr elementRef) => Runtime.ActiveModel.Get(elementRef.ToInt64());

        public IntPtr GetNativeElementRef() => new IntPtr(Id);
        public long ElementId => Id;
        public abstract MSElementType ElementType { get; }
        public abstract string TypeName { get; }
        public string Description => TypeName;
        /// <summary>
        /// IsInvisible is always false in this stub, while the real property reflects the element's
        /// invisible display flag.
        /// </summary>
        public bool IsInvisible => false;
        public bool IsDeleted => Model.IsDeleted(Id);
        public DgnModel DgnModel => Model;

        public bool HasItemTypeAttached(string itemTypeName) => Items.Exists(i => i.Type.Name.Equals(itemTypeName, StringComparison.OrdinalIgnoreCase));

        public List<Element> GetDependants()
        {
            var list = new List<Element>();
            var partner = Model.GetLive(PartnerId);
            if (partner != null)
                list.Add(partner);
            return list;
        }

        public StatusInt DeleteFromModel() => Model.Delete(this);

        public StatusInt ReplaceInModel(Element original) => original.Model.Replace(this, original);

        /// <summary>
        /// In this stub, ApplyTransform throws NotSupportedException, whereas the real method
        /// transforms the element's geometry and returns a status.
        /// </summary>
        public StatusInt ApplyTransform(TransformInfo transform) => throw new NotSupportedException();

        public string GetLevelName() => Model.File.LevelName(LevelId);

        internal Element Copy()
        {
            var copy = (Element)MemberwiseClone();
            copy.Points = (DPoint3d[])Points.Clone();
            copy.Items = Items.ConvertAll(i => i.Copy());
            return copy;
        }

        /// <summary>The form the model stores when this element is added or replaces another.</summary>
        internal virtual Element StoredForm() => Copy();

        internal virtual string Text => null;

        internal virtual DRange3d Range => DRange3d.Of(Points);

        /// <summary>Distance (UORs, in XY) from a point to the element's outline.</summary>
        internal virtual double DistanceTo(DPoint3d p)
        {
            if (Points.Length == 1)
                return Points[0].DistanceXY(p);
            double best = double.MaxValue;
            for (int i = 0; i + 1 < Points.Length; i++)
                best = Math.Min(best, SegmentDistance(Points[i], Points[i + 1], p));
            return best;
        }

        private static double SegmentDistance(DPoint3d a, DPoint3d b, DPoint3d p)
        {
            double dx = b.X - a.X, dy = b.Y - a.Y, len2 = dx * dx + dy * dy;
            double t = len2 == 0 ? 0 : Math.Max(0, Math.Min(1, ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / len2));
            return new DPoint3d(a.X + t * dx, a.Y + t * dy).DistanceXY(p);
        }

        /// <summary>One line for the host's output: id, type, level, text, points in master units, item values.</summary>
        internal string Describe()
        {
            string line = Id + " " + TypeName + " level=" + (GetLevelName() ?? LevelId.ToString());
            if (Text != null)
                line += " text=\"" + Text.Replace("\n", "\\n") + "\"";
            line += " points=" + string.Join(" ", Points.Select(p => Runtime.ToMaster(p).ToString()));
            foreach (var item in Items)
                line += " " + item;
            return line;
        }
    }

    public abstract class DisplayableElement : Element
    {
        internal DisplayableElement(DgnModel model) : base(model) { }

        public void GetSnapOrigin(out DPoint3d origin) => origin = Points[0];

        public void CalcElementRange(out DRange3d range) => range = Range;
    }

    /// <summary>A note: text placed at the end of its leader dimension, which is its dependant and vice versa.</summary>
    public class NoteCellHeaderElement : DisplayableElement
    {
        internal string Content;
        internal DgnTextStyle TextStyle;
        internal string Justification;
        private readonly DimensionElement leader;

        public NoteCellHeaderElement(out Element leaderElement, TextBlock text, DimensionStyle dimStyle, DgnModel model, DPoint3d[] leaderPoints) : base(model)
        {
            Content = text.ToString();
            TextStyle = text.Style;
            Justification = dimStyle?.Justification ?? "Left";
            Points = new[] { leaderPoints[leaderPoints.Length - 1] };
            leaderElement = leader = new DimensionElement(model, leaderPoints);
        }

        public override MSElementType ElementType => MSElementType.CellHeader;
        public override string TypeName => "Note";
        internal override string Text => Content;

        /// <summary>Adds the note and its leader to the model.</summary>
        public StatusInt AddToModel(out Element leaderElement, DgnModel model)
        {
            leaderElement = leader;
            Id = model.NextId();
            leader.Id = model.NextId();
            PartnerId = leader.Id;
            leader.PartnerId = Id;
            model.Store(this);
            model.Store(leader);
            return StatusInt.Success;
        }

        public TextEdit AsTextEdit() => new TextEdit(this);

        /// <summary>
        /// This stub ignores the options and always returns an empty collection, while the real
        /// call lists the text parts of the note.
        /// </summary>
        public TextPartIdCollection GetTextPartIds(TextQueryOptions options) => new TextPartIdCollection();

        /// <summary>
        /// The part id is ignored here and the whole note content is returned, whereas the real
        /// call returns the text of the part the id names.
        /// </summary>
        public TextBlock GetTextPart(TextPartId id) => new TextBlock(Content, TextStyle);

        /// <summary>The text box: the text sits beside the origin as the justification says.</summary>
        internal override DRange3d Range
        {
            get
            {
                var lines = Content.Split('\n');
                double h = TextStyle?.Height ?? ModelInfo.UorsPerMaster;
                double width = lines.Max(l => l.Length) * h * 0.6, height = lines.Length * h * 1.5;
                var o = Points[0];
                double x0 = Justification == "Right" ? o.X - width : Justification == "Center" ? o.X - width / 2 : o.X;
                return new DRange3d { Low = new DPoint3d(x0, o.Y - height / 2, o.Z), High = new DPoint3d(x0 + width, o.Y + height / 2, o.Z) };
            }
        }

        internal override double DistanceTo(DPoint3d p)
        {
            var r = Range;
            double dx = Math.Max(0, Math.Max(r.Low.X - p.X, p.X - r.High.X));
            double dy = Math.Max(0, Math.Max(r.Low.Y - p.Y, p.Y - r.High.Y));
            return Math.Sqrt(dx * dx + dy * dy);
        }
    }

    /// <summary>An edit of a note's text and items; replacing it in the model stores the note with the new text.</summary>
    public class TextEdit : Element
    {
        private readonly NoteCellHeaderElement note;

        internal TextEdit(NoteCellHeaderElement note) : base(note.Model)
        {
            this.note = (NoteCellHeaderElement)note.Copy();
            Id = note.Id;
            Items = this.note.Items;
        }

        public override MSElementType ElementType => MSElementType.CellHeader;
        public override string TypeName => "Note";

        public TextPartIdCollection GetTextPartIds(TextQueryOptions options) => note.GetTextPartIds(options);

        public TextBlock GetTextPart(TextPartId id) => note.GetTextPart(id);

        public TextReplaceStatus ReplaceTextPart(TextPartId id, TextBlock text)
        {
            note.Content = text.ToString();
            note.TextStyle = text.Style ?? note.TextStyle;
            return TextReplaceStatus.Success;
        }

        internal override Element StoredForm()
        {
            var stored = note.Copy();
            stored.Id = Id;
            return stored;
        }
    }

    /// <summary>The leader of a note: point 0 is the component position, the last point the note origin.</summary>
    public class DimensionElement : DisplayableElement
    {
        internal DimensionElement(DgnModel model, DPoint3d[] points) : base(model) { Points = (DPoint3d[])points.Clone(); }

        public override MSElementType ElementType => MSElementType.Dimension;
        public override string TypeName => "Dimension";

        public BentleyStatus ExtractPoint(ref DPoint3d point, int index)
        {
            point = Points[index];
            return BentleyStatus.Success;
        }
    }

    public class LineElement : DisplayableElement
    {
        /// <summary>
        /// The template is ignored in this stub, while the real constructor takes the new line's
        /// symbology from it.
        /// </summary>
        public LineElement(DgnModel model, Element template, DSegment3d segment) : base(model)
        {
            Points = new[] { segment.StartPoint, segment.EndPoint };
        }

        public override MSElementType ElementType => MSElementType.Line;
        public override string TypeName => "Line";
    }

    public class ShapeElement : DisplayableElement
    {
        public ShapeElement(DgnModel model, Element template, DPoint3d[] points) : base(model) { Points = (DPoint3d[])points.Clone(); }

        public override MSElementType ElementType => MSElementType.Shape;
        public override string TypeName => "Shape";

        /// <summary>
        /// The body is empty, so no fill is recorded, unlike the real method, which adds a solid
        /// fill to the closed element.
        /// </summary>
        public void AddSolidFill(uint fillColor, bool alwaysUseFillColor) { }
    }

    public class CellHeaderElement : DisplayableElement
    {
        /// <summary>
        /// The cell name, rotation and children are ignored and only the origin is kept, whereas
        /// the real constructor builds a cell holding the children.
        /// </summary>
        public CellHeaderElement(DgnModel model, string cellName, DPoint3d origin, DMatrix3d rotation, IList<Element> children) : base(model)
        {
            Points = new[] { origin };
        }

        public override MSElementType ElementType => MSElementType.CellHeader;
        public override string TypeName => "Cell";
    }

    internal class TextElement : DisplayableElement
    {
        internal TextElement(DgnModel model, TextBlock text) : base(model) { Points = new[] { text.UserOrigin }; }

        public override MSElementType ElementType => MSElementType.Text;
        public override string TypeName => "Text";
    }

    public static class TextHandlerBase
    {
        public static Element CreateElement(Element template, TextBlock text) => new TextElement(Runtime.ActiveModel, text);
    }

    public static class CurvePathQuery
    {
        public static CurveVector ElementToCurveVector(Element element) => new CurveVector(new CurvePrimitive(element.Points));
    }
}
