/*
 * Stores a triangle as three corner points and derives edges, area, normal, bounds and shape tests
 * from them. Most results are built from V1 and V2, the edge vectors leaving p0, so p0 acts as the
 * origin of the triangle's local frame. GetBarycentricCoordinate and GetCartesianCoordinate
 * convert between world points and (u, v) weights on V1 and V2, and each reverses the other for
 * points in the triangle's plane.
 */
using System;
using System.Diagnostics.Contracts;
using System.Runtime.CompilerServices;
using GarviZo;

namespace PririRen
{
    public struct BasicTriangle
    {
        private BasicPoint p0;
        private BasicPoint p1;
        private BasicPoint p2;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BasicTriangle (BasicPoint bp0, BasicPoint bp1, BasicPoint bp2) {
            p0 = bp0;
            p1 = bp1;
            p2 = bp2;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BasicTriangle (BasicTriangle t) {
            p0 = t.p0;
            p1 = t.p1;
            p2 = t.p2;
        }    

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static BasicTriangle operator* (BasicMatrix m, BasicTriangle bt) {
            return new BasicTriangle(m * bt.p0, m * bt.p1, m * bt.p2);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BasicLine Edge01() {
            return new BasicLine(p0, p1);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BasicLine Edge02() {
            return new BasicLine(p0, p2);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BasicLine Edge12() {
            return new BasicLine(p1, p2);
        }
        
        public BasicVector V1 {[MethodImpl(MethodImplOptions.NoInlining)] get {return BasicVector.Delta(ref p0, ref p1);}}
        public BasicVector V2 {[MethodImpl(MethodImplOptions.NoInlining)] get {return BasicVector.Delta(ref p0, ref p2);}}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BasicPoint Centroid() {
            return (p0 + p1 + p2) / 3.0f;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsDegenerate() {
            // Exact comparison with zero, so nearly collinear corners still count as
            // non-degenerate.
            return Area() == 0.0;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double Area () {
            // The cross product's length is the parallelogram area on V1 and V2; half of it is the
            // triangle's area.
            return V1.Cross(V2).Length / 2.0;
        }
        
        public BoundingBox Bounds {[MethodImpl(MethodImplOptions.NoInlining)] get {
            BoundingBox ret = new BoundingBox();
            ret.AddSafe(p0);
            ret.AddSafe(p1);
            ret.AddSafe(p2);
            return ret;
        }}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool HasAspectMax (double aspect, bool flat = false) {
            BoundingBox bounds = this.Bounds;
            BasicPoint pMax = bounds.Max, pMin = bounds.Min;
            // The three values are the box extents along x, y and z. Adding 0.0001 keeps each
            // ratio finite when the triangle is flat on an axis.
            double xy = Math.Abs(pMin.x - pMax.x) + 0.0001, yZ = Math.Abs(pMin.y - pMax.y) + 0.0001, zX = Math.Abs(pMin.z - pMax.z) + 0.0001;
            if (flat == false) {
                // Example: extents x=2, y=1, z=0 give ratios about 2, 10001 and 0.00005. With
                // aspect 3, every ratio must pass, so this returns false. The flat variant needs
                // only one ratio to pass and returns true.
                return xy / yZ < aspect && yZ / zX < aspect && zX / xy < aspect;
            }
            return xy / yZ < aspect || yZ / zX < aspect || zX / xy < aspect;
        }
        
        public bool IsRectangular {[MethodImpl(MethodImplOptions.NoInlining)] get {
            return V1.IsSquaredTo(V2);
        }}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetBarycentricCoordinate (BasicPoint p, out double u, out double v) {
            // Solves p - p0 = u*V1 + v*V2 by least squares; u2 is the Gram determinant and is zero
            // for a degenerate triangle. Example: p0 (0,0,0), p1 (1,0,0), p2 (0,1,0), p
            // (0.25,0.5,0) gives u = 0.25 and v = 0.5.
            double u0 = V2.LengthSq * V1.Dot(p - p0) - V1.Dot(V2) * V2.Dot(p - p0);
            double u1 = V1.LengthSq * V2.Dot(p - p0) - V1.Dot(V2) * V1.Dot(p - p0);
            double u2 = V1.LengthSq * V2.LengthSq - V1.Dot(V2) * V1.Dot(V2);
            u = u0 / u2;
            v = u1 / u2;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BasicPoint GetBarycentricCoordinate (BasicPoint p) {
            double u, v;
            GetBarycentricCoordinate (p, out u, out v);
            return new BasicPoint(u, v, 0.0);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BasicPoint GetCartesianCoordinate (BasicPoint p) {
            // p.x and p.y are read as the u and v weights from GetBarycentricCoordinate; p.z is
            // ignored.
            return p0 + (V1 * p.x) + (V2 * p.y);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BasicTriangle Reversed () {
            // Swapping p1 and p2 reverses the winding, which flips the sign of Normal.
            return new BasicTriangle(p0, p2, p1);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BasicVector Normal () {
            return (V1.Cross(V2) * 0.5).GetNormalize();
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BasicTriangle Transformed (BasicMatrix m) {
            return new BasicTriangle(m * p0, m * p1, m * p2);
        }
        
        public bool Valid {[MethodImpl(MethodImplOptions.NoInlining)] get {return (p0.Valid && p1.Valid && p2.Valid);}}
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString() {
            return string.Format("({0} {1} {2})", p0.ToString(), p1.ToString(), p2.ToString());
        }

        /// <summary>
        /// Built from three invalid points, so Valid is false for it.
        /// </summary>
        public static readonly BasicTriangle Invalid;
        [MethodImpl(MethodImplOptions.NoInlining)]
        static BasicTriangle () {
            Invalid = new BasicTriangle(BasicPoint.InvalidPoint, BasicPoint.InvalidPoint, BasicPoint.InvalidPoint);
        }
    }
}
