/*
 * Stores an arc as XML-serializable fields and turns them back into an arc: the constructor copies
 * the arc's start, end, center and normal, and the implicit operator rebuilds the arc from them.
 */
using System.Xml.Serialization;

using GarviZo;
using GarviZo.Unit;
using FENDETOSystem;

namespace PririRen
{
    [XmlTypeAttribute("BasicArc")]
    public struct BasicArcSerialized
    {
        public BasicPointSerialized start, end, center;
        public BasicVectorSerialized normal;

        public BasicArcSerialized(BasicArc ba)
        {
            start = new BasicPointSerialized(ba.StartPoint);
            end = new BasicPointSerialized(ba.EndPoint);
            center = new BasicPointSerialized(ba.Center);
            normal = new BasicVectorSerialized(ba.Normal);
        }

        public static implicit operator BasicArc(BasicArcSerialized bas)
        {
            BasicArc ba = new BasicArc(bas.start, bas.center, bas.normal);
            // The arc is first built from start, center and normal only, so its extent comes from
            // extending it to the stored end point.
            ba = ba.BuildExtendTo(bas.end);
            return ba;
        }
    }
}
