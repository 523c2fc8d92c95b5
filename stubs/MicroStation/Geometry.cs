// Stand-in for MicroStation: the geometry types of Bentley.GeometryNET that the add-in calls,
// written from the add-in's callers (points, vectors, segments, ranges, transforms, curves).
using System;
using System.Collections;
using System.Collections.Generic;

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

    /// <summary>Rotation matrix, row major.</summary>
    public struct DMatrix3d
    {
        internal double[] M;

        public static DMatrix3d Identity => new DMatrix3d { M = new double[] { 1, 0, 0, 0, 1, 0, 0, 0, 1 } };

        public void ToAxisAndAngleOfRotation(out DVector3d axis, out Angle angle)
        {
            var m = M ?? Identity.M;
            double c = Math.Max(-1, Math.Min(1, (m[0] + m[4] + m[8] - 1) / 2));
            angle = Angle.FromRadians(Math.Acos(c));
            axis = new DVector3d(m[7] - m[5], m[2] - m[6], m[3] - m[1]);
            if (axis.Magnitude < 1e-12)
                axis = new DVector3d(0, 0, 1);
        }
    }

    public struct Angle
    {
        public double Radians { get; private set; }

        internal static Angle FromRadians(double r) => new Angle { Radians = r };

        public static double DegreesToRadians(double degrees) => degrees * Math.PI / 180.0;
        public static double RadiansToDegrees(double radians) => radians * 180.0 / Math.PI;
    }

    /// <summary>Affine transform: 3x3 matrix and translation, given row by row.</summary>
    public struct DTransform3d
    {
        internal double[] R; // 12 values: row0 (3 + tx), row1, row2

        public DTransform3d(double qxx, double qxy, double qxz, double tx,
                            double qyx, double qyy, double qyz, double ty,
                            double qzx, double qzy, double qzz, double tz)
        {
            R = new[] { qxx, qxy, qxz, tx, qyx, qyy, qyz, ty, qzx, qzy, qzz, tz };
        }

        internal DPoint3d Multiply(DPoint3d p) => new DPoint3d(
            R[0] * p.X + R[1] * p.Y + R[2] * p.Z + R[3],
            R[4] * p.X + R[5] * p.Y + R[6] * p.Z + R[7],
            R[8] * p.X + R[9] * p.Y + R[10] * p.Z + R[11]);

        public bool TryInvert(out DTransform3d inverse)
        {
            var a = R;
            double det = a[0] * (a[5] * a[10] - a[6] * a[9]) - a[1] * (a[4] * a[10] - a[6] * a[8]) + a[2] * (a[4] * a[9] - a[5] * a[8]);
            if (Math.Abs(det) < 1e-300)
            {
                inverse = this;
                return false;
            }
            double[] i = {
                (a[5] * a[10] - a[6] * a[9]) / det, (a[2] * a[9] - a[1] * a[10]) / det, (a[1] * a[6] - a[2] * a[5]) / det,
                (a[6] * a[8] - a[4] * a[10]) / det, (a[0] * a[10] - a[2] * a[8]) / det, (a[2] * a[4] - a[0] * a[6]) / det,
                (a[4] * a[9] - a[5] * a[8]) / det, (a[1] * a[8] - a[0] * a[9]) / det, (a[0] * a[5] - a[1] * a[4]) / det };
            inverse = new DTransform3d(
                i[0], i[1], i[2], -(i[0] * a[3] + i[1] * a[7] + i[2] * a[11]),
                i[3], i[4], i[5], -(i[3] * a[3] + i[4] * a[7] + i[5] * a[11]),
                i[6], i[7], i[8], -(i[6] * a[3] + i[7] * a[7] + i[8] * a[11]));
            return true;
        }

        /// <summary>Local frame at origin with the given z and x directions (unit length); y = z cross x.</summary>
        public static bool TryZProjectionWithInverse(DPoint3d origin, DVector3d zVector, DVector3d xVector,
            ref DTransform3d localToWorld, ref DTransform3d worldToLocal, out double scale)
        {
            scale = zVector.Magnitude;
            double xm = xVector.Magnitude;
            if (scale == 0 || xm == 0)
                return false;
            var z = new DVector3d(zVector.X / scale, zVector.Y / scale, zVector.Z / scale);
            var x = new DVector3d(xVector.X / xm, xVector.Y / xm, xVector.Z / xm);
            var y = new DVector3d(z.Y * x.Z - z.Z * x.Y, z.Z * x.X - z.X * x.Z, z.X * x.Y - z.Y * x.X);
            localToWorld = new DTransform3d(x.X, y.X, z.X, origin.X, x.Y, y.Y, z.Y, origin.Y, x.Z, y.Z, z.Z, origin.Z);
            return localToWorld.TryInvert(out worldToLocal);
        }
    }

    public class CurvePrimitive
    {
        private readonly List<DPoint3d> points;

        internal CurvePrimitive(IEnumerable<DPoint3d> points) { this.points = new List<DPoint3d>(points); }

        public bool TryGetLineString(List<DPoint3d> result)
        {
            result.Clear();
            result.AddRange(points);
            return true;
        }
    }

    public class CurveVector : IEnumerable<CurvePrimitive>
    {
        internal readonly List<CurvePrimitive> Primitives = new List<CurvePrimitive>();

        public IEnumerator<CurvePrimitive> GetEnumerator() => Primitives.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
