/*
 * Wraps a single point as geometry that can stand wherever IBasicGeometry is expected, with zero
 * length and the same point as start and end. Operations that would change a curve's length,
 * offset, direction or pieces return copies of the location. Constructors and conversions copy
 * coordinates into a new BasicPoint rather than keeping the caller's instance. StartPoint,
 * EndPoint, ParametricPoint and GetExtentPoint return the stored point itself. For test capture,
 * the location is written and read through a binary writer and reader, either directly or through
 * a temporary file.
 */
using System.Collections.Generic;

using GarviZo;
using GarviZo.Unit;
using FENDETOSystem;
namespace PririRen
{
    public class BasicLocation : IBasicGeometry, ITestCaptureSupport
    {
        /// <summary>
        /// The only state of the location.
        /// </summary>
        private BasicPoint point;

        /// <summary>
        /// Also used by BinarySerializeFrom as the instance handed to the file reader.
        /// </summary>
        public BasicLocation()
        {
            point = new BasicPoint();
        }

        public BasicLocation(BasicPoint p)
        {
            point = new BasicPoint(p.x, p.y, p.z);
        }

        public BasicLocation(BasicLocation bl)
        {
            point = new BasicPoint(bl.point.x, bl.point.y, bl.point.z);
        }

        public BasicLocation(double xval, double yval)
        {
            point = new BasicPoint(xval, yval);
        }

        public BasicLocation(double xval, double yval, double zval)
        {
            point = new BasicPoint(xval, yval, zval);
        }

        public BasicLocation(Millimeter xval, Millimeter yval, Millimeter zval)
        {
            point = new BasicPoint(xval.Value, yval.Value, zval.Value);
        }

        /// <summary>
        /// Reads two or three coordinates, invariant culture, in the form BasicPoint.ToString gives
        /// ("(1, 2, 3)") or separated by white space; parentheses are optional.
        /// </summary>
        public BasicLocation(string s, ParseStyle parse)
        {
            // Any style other than CommaSeparated splits on spaces and tabs, and
            // RemoveEmptyEntries drops doubled separators.
            char[] separators = parse == ParseStyle.CommaSeparated ? new[] { ',' } : new[] { ' ', '\t' };
            // "(1, 2, 3)" with commas becomes "1", " 2" and " 3"; double.Parse accepts the leading
            // spaces by default.
            string[] parts = s.Trim().TrimStart('(').TrimEnd(')').Split(separators, System.StringSplitOptions.RemoveEmptyEntries);
            // The array starts zeroed, so with only two parts, such as "1 2", z stays 0.
            double[] v = new double[3];
            for (int i = 0; i < parts.Length; i++)
            {
                v[i] = double.Parse(parts[i], System.Globalization.CultureInfo.InvariantCulture);
            }
            point = new BasicPoint(v[0], v[1], v[2]);
        }

        /// <summary>
        /// A location has no length to change: every length-building overload returns a copy.
        /// </summary>
        public IBasicGeometry BuildWithLength(double finalLength, PtToMove ptToChange)
        {
            return Clone();
        }

        public IBasicGeometry BuildWithLength(double finalLength, PtToMove ptToChange, TParameter growFrom)
        {
            return Clone();
        }

        public IBasicGeometry BuildWithLength(double length)
        {
            return Clone();
        }

        /// <summary>
        /// Both conversions between BasicPoint and BasicLocation copy the point; null stays null.
        /// </summary>
        public static implicit operator BasicLocation(BasicPoint p)
        {
            return ReferenceEquals(p, null) ? null : new BasicLocation(p);
        }

        /// <summary>
        /// Transforming a location by a matrix moves its point; null stays null.
        /// </summary>
        public static BasicLocation operator *(BasicMatrix m, BasicLocation l)
        {
            // BasicLocation has no == overload, so this is a reference check; the transformed
            // point is copied again by the BasicPoint constructor.
            return l == null ? null : new BasicLocation(m * l.point);
        }

        public static implicit operator BasicPoint(BasicLocation bl)
        {
            return bl == null ? null : new BasicPoint(bl.point.x, bl.point.y, bl.point.z);
        }

        /// <summary>
        /// Contributes a path of exactly one point.
        /// </summary>
        public void Tessellate(BasicTesselation target)
        {
            target.AddPath(new List<BasicPoint> { point });
        }

        public IBasicGeometry GetOffset(double dist, ref BasicVector zView)
        {
            return Clone();
        }

        public void AddToBounds(BoundingBox b)
        {
            b.AddSafe(point);
        }

        public IBasicGeometry BuildTransformed(BasicMatrix m)
        {
            // Delegates to the matrix operator, so the result is a new location and never null
            // here.
            return m * this;
        }

        public IBasicGeometry BuildReversed()
        {
            return Clone();
        }

        public IBasicGeometry Clone()
        {
            return new BasicLocation(this);
        }

        /// <summary>
        /// Start and end are both the location's point.
        /// </summary>
        public BasicPoint StartPoint
        {
            get { return point; }
        }

        public BasicPoint EndPoint
        {
            get { return point; }
        }

        /// <summary>
        /// Both vectors return the point as a position vector rather than a direction.
        /// </summary>
        public BasicVector StartVector
        {
            get { return point.ToBasicVector; }
        }

        public BasicVector EndVector
        {
            get { return point.ToBasicVector; }
        }

        public BasicPoint ParametricPoint(TParameter t)
        {
            return point;
        }

        public BasicVector ParametricVector(TParameter t)
        {
            return point.ToBasicVector;
        }

        /// <summary>
        /// Always zero; the setter ignores the value.
        /// </summary>
        public double Length
        {
            get { return 0; }
            set { }
        }

        public TParameter GetParameter(BasicPoint p, bool clamped)
        {
            return GetParameter(ref p, clamped);
        }

        public TParameter GetParameter(ref BasicPoint p, bool clamped)
        {
            // Gives 0 when p matches the point under Config.EqualsBPoints and -1 otherwise,
            // whatever clamped is.
            return new TParameter(Config.EqualsBPoints(ref p, ref point) ? 0.0 : -1.0);
        }

        public bool Valid
        {
            // Validity depends only on the point's isInvalid flag.
            get { return !point.isInvalid; }
        }

        /// <summary>
        /// Breaking by parameters or by points gives a list holding one copy of the location.
        /// </summary>
        public List<IBasicGeometry> Break(List<TParameter> t)
        {
            return Break();
        }

        public List<IBasicGeometry> Break(List<BasicPoint> p)
        {
            return Break();
        }

        private List<IBasicGeometry> Break()
        {
            return new List<IBasicGeometry> { Clone() };
        }

        /// <summary>
        /// Uses current-culture formatting; Dictionary.Add throws ArgumentException if info already
        /// holds any of these keys.
        /// </summary>
        public void GetInfo(ref Dictionary<string, object> info)
        {
            info.Add("nX", point.x.ToString());
            info.Add("nY", point.y.ToString());
            info.Add("nZ", point.z.ToString());
        }

        public IBasicGeometry BuildCombined(IBasicGeometry extendWith)
        {
            BasicLocation other = extendWith as BasicLocation;
            // Combining works only with another location whose point is equal under BasicPoint's
            // == operator; any other geometry, or a different point, yields null.
            return other != null && other.point == point ? Clone() : null;
        }

        public BasicPoint GetExtentPoint(BasicVector direction)
        {
            return point;
        }

        /// <summary>
        /// Test capture writes and reads the point's three coordinates.
        /// </summary>
        public ITestCaptureSupport CreateFrom(System.IO.BinaryReader reader)
        {
            // The reader must be positioned at data written by BinarySerializeOut(BinaryWriter).
            return new BasicLocation(new BasicPoint(reader));
        }

        public void BinarySerializeOut(System.IO.BinaryWriter writer)
        {
            point.BinarySerializeOut(writer);
        }

        /// <summary>
        /// Writes this location to a new temporary .bin file and returns its path;
        /// BinarySerializeFrom reads such a file back.
        /// </summary>
        public string BinarySerializeOut()
        {
            string tmpFilename = FileTools.GetTempFileNameExtended(".bin");
            FileTools.WriteFileTempAsBinary(tmpFilename, this);
            return tmpFilename;
        }

        public static BasicLocation BinarySerializeFrom(string sourceFilename)
        {
            return (BasicLocation)FileTools.ReadFileTempAsBinary(sourceFilename, new BasicLocation());
        }

        public string AsTestConstructor()
        {
            // Invariant culture keeps '.' as the decimal mark, so a point (1.5, 2, 0) gives "new
            // BasicLocation(1.5,2,0)".
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "new BasicLocation({0},{1},{2})", point.x, point.y, point.z);
        }
    }
}
