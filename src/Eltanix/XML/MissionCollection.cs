/*
 * Root of a mission XML file: START_DATE is read as an xs:date, date only without time, and
 * MISSIONS holds MISSION items.
 */
using System;
using System.Xml.Serialization;

namespace Eltanix.XML
{
    [XmlRoot("MISSION_COLLECTION")]
    public class MissionCollection
    {
        [XmlElement(ElementName = "START_DATE", DataType = "date")]
        public DateTime StartDate;

        [XmlArray("MISSIONS")]
        [XmlArrayItem(ElementName = "MISSION")]
        public Mission[] Missions;

        public MissionCollection()
        {
        }
    }
}
