/*
 * Subclasses XmlSerializer; its Deserialize override only passes the reader to the base
 * implementation.
 */
using System.Xml.Serialization;

namespace Bratenix.Chaos.Common.Xml
{
    public class XmlSerializerEx : XmlSerializer
    {
        protected override object Deserialize(XmlSerializationReader reader)
        {
            return base.Deserialize(reader);
        }
    }
}
