// Stand-in for MicroStation: the geometry types of Bentley.GeometryNET that the add-in calls,
// written from the add-in's callers (points, vectors, segments, ranges, transforms, curves).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Bentley.GeometryNET
{
    public struct DPoint3d
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public DPoint3d(double x, double y) : this(x, y, 0) { }
        public DPoint3d(double x, double y, double z) { X = x; Y = y; Z = z; }
        public DPoint3d(DPoint3d p) : this(p.X, p.Y, p.Z) { }

        public static DPoint3d Add(DPoint3d a, DPoint3d b) => new DPoint3d(a.X + b.X, a.Y + b.Y, a.Z + b.Z);

        internal double DistanceXY(DPoint3d p) => Math.Sqrt((X - p.X) * (X - p.X) + (Y - p.Y) * (Y - p.Y));

        public override string ToString() => FormattableString.Invariant($"({X:0.###},{Y:0.###},{Z:0.###})");
    }

    public struct DVector3d
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public DVector3d(double x, double y, double z) { X = x; Y = y; Z = z; }

        public double Magnitude => Math.Sqrt(X * X + Y * Y + Z * Z);

        public DVector3d Rotate90CCWXY() => new DVector3d(-Y, X, Z);
    }

    public struct DSegment3d
    {
        public DPoint3d StartPoint { get; set; }
        public DPoint3d EndPoint { get; set; }

        public DSegment3d(DPoint3d start, DPoint3d end) { StartPoint = start; EndPoint = end; }
        public DSegment3d(double x0, double y0, double x1, double y1) : this(new DPoint3d(x0, y0), new DPoint3d(x1, y1)) { }

        public double Length
        {
            get
            {
                double dx = EndPoint.X - StartPoint.X, dy = EndPoint.Y - StartPoint.Y, dz = EndPoint.Z - StartPoint.Z;
                return Math.Sqrt(dx * dx + dy * dy + dz * dz);
            }
        }
    }

    public struct DRange3d
    {
        public DPoint3d Low { get; set; }
        public DPoint3d High { get; set; }

        public DVector3d DiagonalVector => new DVector3d(High.X - Low.X, High.Y - Low.Y, High.Z - Low.Z);

        internal static DRange3d Of(IEnumerable<DPoint3d> points)
        {
            double x0 = double.MaxValue, y0 = double.MaxValue, z0 = double.MaxValue;
            double x1 = double.MinValue, y1 = double.MinValue, z1 = double.MinValue;
            foreach (var p in points)
            {
                x0 = Math.Min(x0, p.X); y0 = Math.Min(y0, p.Y); z0 = Math.Min(z0, p.Z);
                x1 = Math.Max(x1, p.X); y1 = Math.Max(y1, p.Y); z1 = Math.Max(z1, p.Z);
            }
            return new DRange3d { Low = new DPoint3d(x0, y0, z0), High = new DPoint3d(x1, y1, z1) };
        }
    }

    /// <summary>A rotation; the stand-in's views are never rotated, so every matrix is the identity.</summary>
    public struct DMatrix3d
    {
        public static DMatrix3d Identity => new DMatrix3d();

        /// <summary>
        /// This stub always gives the Z axis and a default Angle, while GeometryNET derives both
        /// from the matrix.
        /// </summary>
        public void ToAxisAndAngleOfRotation(out DVector3d axis, out Angle angle)
        {
            axis = new DVector3d(0, 0, 1);
            angle = new Angle();
        }
    }

    public struct Angle
    {
        public static double DegreesToRadians(double degrees) => degrees * Math.PI / 180.0;
        public static double RadiansToDegrees(double radians) => radians * 180.0 / Math.PI;
    }

    /// <summary>Affine transform; only the add-in's compile-only code uses it, so it is not computed.</summary>
    public struct DTransform3d
    {
        /// <summary>
        /// All twelve coefficients are dropped, so every DTransform3d holds no data, unlike
        /// GeometryNET's, which stores them.
        /// </summary>
        public DTransform3d(double qxx, double qxy, double qxz, double tx,
                            double qyx, double qyy, double qyz, double ty,
                            double qzx, double qzy, double qzz, double tz) { }

        /// <summary>
        /// Throws NotSupportedException instead of computing the inverse as GeometryNET does.
        /// </summary>
        public bool TryInvert(out DTransform3d inverse) => throw new NotSupportedException();

        public static bool TryZProjectionWithInverse(DPoint3d origin, DVector3d zVector, DVector3d xVector,
            ref DTransform3d localToWorld, ref DTransform3d worldToLocal, out double scale) => throw new NotSupportedException();
    }

    public class CurvePrimitive
    {
        private readonly DPoint3d[] points;

        internal CurvePrimitive(DPoint3d[] points) { this.points = points; }

        public bool TryGetLineString(List<DPoint3d> result)
        {
            result.AddRange(points);
            return true;
        }
    }

    public class CurveVector : ReadOnlyCollection<CurvePrimitive>
    {
        internal CurveVector(params CurvePrimitive[] primitives) : base(primitives) { }
    }
}
