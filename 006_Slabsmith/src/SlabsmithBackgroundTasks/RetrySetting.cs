using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml;
using System.Xml.Serialization;
using SlabLib;
namespace SlabsmithBackgroundTasks
{
    /// <summary>
    /// One retry rule, read from and written to XML by XmlSerializer.
    /// </summary>
    public class RetrySetting
    {
        public string Action;
        public int RetryCount;
        /// <summary>
        /// TimeSpan has no XML serializer support, so it is ignored here and carried by the string
        /// property below.
        /// </summary>
        [XmlIgnore]
        public TimeSpan RetryInterval;
        /// <summary>
        /// Serialized as an xs:duration element named RetryInterval (e.g. PT30S) and hidden from
        /// property grids; it reads and writes RetryInterval.
        /// </summary>
        [Browsable(false)]
        [XmlElement(DataType = "duration", ElementName = "RetryInterval")]
        public string TimeSinceLastEventString
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return XmlConvert.ToString(RetryInterval);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                RetryInterval = XmlConvert.ToTimeSpan(value);
            }
        }
        /// <summary>
        /// XmlSerializer requires a public parameterless constructor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RetrySetting()
        {
        }
    }
}
