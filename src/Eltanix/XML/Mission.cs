/*
 * Pairs one Goal with a Reward; MakeMission stores both references as given, and the parameterless
 * constructor serves XmlSerializer and leaves both null.
 */
using System.Xml.Serialization;

namespace Eltanix.XML
{
    public class Mission
    {
        [XmlElement(ElementName = "GOAL")]
        public Goal Goal;
        
        [XmlElement(ElementName = "REWARD")]
        public Reward Reward;

        public Mission()
        {
        }

        private Mission(Goal goal, Reward reward)
        {
            Goal = goal;
            Reward = reward;
        }

        public static Mission MakeMission(Goal goal, Reward reward)
        {
            return new Mission(goal, reward);
        }
    }
}
