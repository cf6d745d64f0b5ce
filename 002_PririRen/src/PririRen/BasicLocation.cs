using System.Collections.Generic;

using GarviZo;
using GarviZo.Unit;
using FENDETOSystem;
namespace PririRen
{
    /// <summary>
    /// A single point location exposed through the general geometry interface so it can pass
    /// through the same transform, measure, split and test-capture paths as curves.
    /// </summary>
    public class BasicLocation : IBasicGeometry, ITestCaptureSupport
    {
        public BasicLocation()
        {
        }

        public BasicLocation(BasicPoint p)
        {
        }

        public BasicLocation(BasicLocation bl)
        {
        }

        public BasicLocation(double xval, double yval)
        {
        }

        public BasicLocation(double xval, double yval, double zval)
        {
        }

        public BasicLocation(Millimeter xval, Millimeter yval, Millimeter zval)
        {
        }

        public BasicLocation(string s, ParseStyle parse)
        {
        }

        /// <summary>
        /// Every length-building overload returns null here, so callers must handle a null result.
        /// </summary>
        public IBasicGeometry BuildWithLength(double finalLength, PtToMove ptToChange)
        {
            return null;
        }

        public IBasicGeometry BuildWithLength(double finalLength, PtToMove ptToChange, TParameter growFrom)
        {
            return null;
        }

        public IBasicGeometry BuildWithLength(double length)
        {
            return null;
        }

        /// <summary>
        /// Both conversions between BasicPoint and BasicLocation return null, whatever the input.
        /// </summary>
        public static implicit operator BasicLocation(BasicPoint p)
        {
            return null;
        }

        /// <summary>
        /// Transforming a location by a matrix yields null rather than a moved location.
        /// </summary>
        public static BasicLocation operator *(BasicMatrix m, BasicLocation l)
        {
            return null;
        }

        public static implicit operator BasicPoint(BasicLocation bl)
        {
            return null;
        }

        public void Tessellate(BasicTesselation target)
        {
        }

        public IBasicGeometry GetOffset(double dist, ref BasicVector zView)
        {
            return null;
        }

        public void AddToBounds(BoundingBox b)
        {
        }

        public IBasicGeometry BuildTransformed(BasicMatrix m)
        {
            return null;
        }

        public IBasicGeometry BuildReversed()
        {
            return null;
        }

        public IBasicGeometry Clone()
        {
            return null;
        }

        /// <summary>
        /// Start and end points and vectors are all null, so code reading them needs a null check.
        /// </summary>
        public BasicPoint StartPoint
        {
            get { return null; }
        }

        public BasicPoint EndPoint
        {
            get { return null; }
        }

        public BasicVector StartVector
        {
            get { return null; }
        }

        public BasicVector EndVector
        {
            get { return null; }
        }

        public BasicPoint ParametricPoint(TParameter t)
        {
            return null;
        }

        public BasicVector ParametricVector(TParameter t)
        {
            return null;
        }

        /// <summary>
        /// Length is always 0 and assigning to it has no effect.
        /// </summary>
        public double Length
        {
            get { return 0; }
            set { }
        }

        public TParameter GetParameter(BasicPoint p, bool clamped)
        {
            return null;
        }

        public TParameter GetParameter(ref BasicPoint p, bool clamped)
        {
            return null;
        }

        /// <summary>
        /// Always true, even though most members return null.
        /// </summary>
        public bool Valid
        {
            get { return true; }
        }

        /// <summary>
        /// Breaking by parameters or by points returns null, not an empty list.
        /// </summary>
        public List<IBasicGeometry> Break(List<TParameter> t)
        {
            return null;
        }

        public List<IBasicGeometry> Break(List<BasicPoint> p)
        {
            return null;
        }

        private List<IBasicGeometry> Break()
        {
            return null;
        }

        public void GetInfo(ref Dictionary<string, object> info)
        {
        }

        public IBasicGeometry BuildCombined(IBasicGeometry extendWith)
        {
            return null;
        }

        public BasicPoint GetExtentPoint(BasicVector direction)
        {
            return null;
        }

        /// <summary>
        /// Test-capture reading and writing return null and write nothing.
        /// </summary>
        public ITestCaptureSupport CreateFrom(System.IO.BinaryReader reader)
        {
            return null;
        }

        public void BinarySerializeOut(System.IO.BinaryWriter writer)
        {
        }

        public string BinarySerializeOut()
        {
            return null;
        }

        public static BasicLocation BinarySerializeFrom(string sourceFilename)
        {
            return null;
        }

        public string AsTestConstructor()
        {
            return null;
        }
    }
}
