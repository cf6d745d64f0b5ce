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
        /// Serialized as an xs:duration element named RetryInterval and hidden from property grids;
        /// as shown the getter returns null and the setter stores nothing.
        /// </summary>
        [Browsable(false)]
        [XmlElement(DataType = "duration", ElementName = "RetryInterval")]
        public string TimeSinceLastEventString
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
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
