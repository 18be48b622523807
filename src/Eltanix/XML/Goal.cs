/*
 * Describes one mission objective as a goal type, one target count and a reward, mapped to XML
 * elements and also built in code through static factories. Every factory funnels into one private
 * constructor, which reads the goal type to choose which of the three nullable count fields
 * receives the number, leaving the other two null. The entity and alien-form factories first
 * translate a gameplay enum into the matching goal type, with a fallback for any value they do not
 * list.
 */
using System.Xml.Serialization;
using Eltanix.Gameplay;

namespace Eltanix.XML
{
    public class Goal
    {
        /// <summary>
        /// Decides which count field holds the target: tokens for COLLECT_OMNITRIX_TOKENS, combo
        /// for REACH_NUM_COMBO, enemies for every other type.
        /// </summary>
        [XmlElement(ElementName = "MISSION_TYPE")]
        public GoalType GoalType;
        
        /// <summary>
        /// Target for all defeat goals, including per-enemy and per-character ones; null on goals
        /// built for token or combo types.
        /// </summary>
        [XmlElement(ElementName = "NUM_ENEMIES_TO_DEFEAT")]
        public int? NumEnemiesToDefeat;
        
        [XmlElement(ElementName = "NUM_OMNITRIX_TOKENS_TO_COLLECT")]
        public int? NumOmnitrixTokensToCollect;
        
        [XmlElement(ElementName = "COMBO_MULTIPLIER_TO_REACH")]
        public int? ComboMultiplierToReach;
        
        /// <summary>
        /// Stored unchanged from whatever the factory was given, including null.
        /// </summary>
        [XmlElement(ElementName = "REWARD")]
        public Reward Reward;

        /// <summary>
        /// Parameterless constructor needed by XmlSerializer; it sets nothing, so GoalType keeps
        /// its zero value and counts and Reward stay null.
        /// </summary>
        public Goal()
        {
        }

        /// <summary>
        /// Stores value with no range check, so zero or negative targets pass straight through.
        /// </summary>
        private Goal(GoalType missionType, int value, Reward reward)
        {
            GoalType = missionType;

            // Example: (DEFEAT_NUM_VILGAX, 3, r) falls to default, giving NumEnemiesToDefeat = 3
            // while the token and combo counts stay null.
            switch (missionType)
            {
                case GoalType.COLLECT_OMNITRIX_TOKENS:
                    NumOmnitrixTokensToCollect = value;
                    break;

                case GoalType.REACH_NUM_COMBO:
                    ComboMultiplierToReach = value;
                    break;

                // Every defeat goal type lands here, so a new non-defeat goal type needs its own
                // case or its value would be stored as an enemy count.
                default:
                    NumEnemiesToDefeat = value;
                    break;
            }

            Reward = reward;
        }

        public static Goal MakeCollectOmnitrixTokensGoal(int numOmnitrixTokensToCollect, Reward reward)
        {
            return new Goal(GoalType.COLLECT_OMNITRIX_TOKENS, numOmnitrixTokensToCollect, reward);
        }

        public static Goal MakeDefeatEnemiesGoal(int numEnemiesToDefeat, Reward reward)
        {
            return new Goal(GoalType.DEFEAT_NUM_ENEMIES, numEnemiesToDefeat, reward);
        }
        
        /// <summary>
        /// Maps each listed EntityType to its own DEFEAT_NUM_* goal type; group values such as
        /// MELEE_ENEMIES and RANGED_ENEMIES map to group goals the same way.
        /// </summary>
        public static Goal MakeDefeatEnemiesOfTypeGoal(EntityType entityType, int numEnemiesToDefeat, Reward reward)
        {
            switch (entityType)
            {
                case EntityType.MELEE_CLOWN:
                    return new Goal(GoalType.DEFEAT_NUM_MELEE_CLOWNS, numEnemiesToDefeat, reward);
                    
                case EntityType.RANGED_CLOWN:
                    return new Goal(GoalType.DEFEAT_NUM_RANGED_CLOWNS, numEnemiesToDefeat, reward);
                    
                case EntityType.SHIELDER_CLOWN:
                    return new Goal(GoalType.DEFEAT_NUM_SHIELDER_CLOWNS, numEnemiesToDefeat, reward);
                    
                case EntityType.SWARM_MELEE_CLOWN:
                    return new Goal(GoalType.DEFEAT_NUM_SWARM_MELEE_CLOWNS, numEnemiesToDefeat, reward);
                    
                case EntityType.MELEE_BEE:
                    return new Goal(GoalType.DEFEAT_NUM_MELEE_BEES, numEnemiesToDefeat, reward);

                case EntityType.MELEE_ENEMIES:
                    return new Goal(GoalType.DEFEAT_NUM_MELEE_ENEMIES, numEnemiesToDefeat, reward);

                case EntityType.ZOMBOZO:
                    return new Goal(GoalType.DEFEAT_NUM_ZOMBOZO, numEnemiesToDefeat, reward);

                case EntityType.RANGED_BEE:
                    return new Goal(GoalType.DEFEAT_NUM_RANGED_BEES, numEnemiesToDefeat, reward);
                    
                case EntityType.SHIELDER_BEE:
                    return new Goal(GoalType.DEFEAT_NUM_SHIELDER_BEES, numEnemiesToDefeat, reward);
                    
                case EntityType.SWARM_MELEE_BEE:
                    return new Goal(GoalType.DEFEAT_NUM_SWARM_MELEE_BEES, numEnemiesToDefeat, reward);
                    
                case EntityType.QUEEN_BEE:
                    return new Goal(GoalType.DEFEAT_NUM_QUEEN_BEE, numEnemiesToDefeat, reward);
                    
                case EntityType.RANGED_BOT:
                    return new Goal(GoalType.DEFEAT_NUM_RANGED_BOTS, numEnemiesToDefeat, reward);
                    
                case EntityType.SUMMON_BOT:
                    return new Goal(GoalType.DEFEAT_NUM_SUMMON_BOTS, numEnemiesToDefeat, reward);
                    
                case EntityType.HEAVY_RANGED_BOT:
                    return new Goal(GoalType.DEFEAT_NUM_HEAVY_RANGED_BOTS, numEnemiesToDefeat, reward);
                    
                case EntityType.DAMAGE_BOOST_BOT:
                    return new Goal(GoalType.DEFEAT_NUM_DAMAGE_BOOST_BOTS, numEnemiesToDefeat, reward);
                    
                case EntityType.VILGAX:
                    return new Goal(GoalType.DEFEAT_NUM_VILGAX, numEnemiesToDefeat, reward);

                case EntityType.RANGED_ENEMIES:
                    return new Goal(GoalType.DEFEAT_NUM_RANGED_ENEMIES, numEnemiesToDefeat, reward);

                case EntityType.SHIELDER_ENEMIES:
                    return new Goal(GoalType.DEFEAT_NUM_SHIELDER_ENEMIES, numEnemiesToDefeat, reward);

                // Any EntityType without a case above, including ones added later, becomes a
                // swarm-melee-enemies goal, so a new enemy type needs its own case here.
                default:
                    return new Goal(GoalType.DEFEAT_NUM_SWARM_MELEE_ENEMIES, numEnemiesToDefeat, reward);
            }
        }

        /// <summary>
        /// Same pattern keyed on AlienFormType, selecting the DEFEAT_NUM_ENEMIES_AS_* type that
        /// matches the form.
        /// </summary>
        public static Goal MakeDefeatEnemiesAsCharacterGoal(AlienFormType alienFormType, int numEnemiesToDefeat, Reward reward)
        {
            switch (alienFormType)
            {
                case AlienFormType.BEN:
                    return new Goal(GoalType.DEFEAT_NUM_ENEMIES_AS_BEN, numEnemiesToDefeat, reward);
                    
                case AlienFormType.CANNONBOLT:
                    return new Goal(GoalType.DEFEAT_NUM_ENEMIES_AS_CANNONBOLT, numEnemiesToDefeat, reward);
                    
                case AlienFormType.DIAMONDHEAD:
                    return new Goal(GoalType.DEFEAT_NUM_ENEMIES_AS_DIAMONDHEAD, numEnemiesToDefeat, reward);
                    
                case AlienFormType.FOUR_ARMS:
                    return new Goal(GoalType.DEFEAT_NUM_ENEMIES_AS_FOUR_ARMS, numEnemiesToDefeat, reward);
                    
                case AlienFormType.GREY_MATTER:
                    return new Goal(GoalType.DEFEAT_NUM_ENEMIES_AS_GREY_MATTER, numEnemiesToDefeat, reward);
                    
                case AlienFormType.HEATBLAST:
                    return new Goal(GoalType.DEFEAT_NUM_ENEMIES_AS_HEATBLAST, numEnemiesToDefeat, reward);
                    
                case AlienFormType.OVERFLOW:
                    return new Goal(GoalType.DEFEAT_NUM_ENEMIES_AS_OVERFLOW, numEnemiesToDefeat, reward);
                    
                case AlienFormType.SHOCK_ROCK:
                    return new Goal(GoalType.DEFEAT_NUM_ENEMIES_AS_SHOCK_ROCK, numEnemiesToDefeat, reward);
                    
                case AlienFormType.STINKFLY:
                    return new Goal(GoalType.DEFEAT_NUM_ENEMIES_AS_STINKFLY, numEnemiesToDefeat, reward);
                    
                case AlienFormType.WILDVINE:
                    return new Goal(GoalType.DEFEAT_NUM_ENEMIES_AS_WILDVINE, numEnemiesToDefeat, reward);
                    
                // Any form not listed above ends up as the XLR8 goal, so a new form needs its own
                // case.
                default:
                    return new Goal(GoalType.DEFEAT_NUM_ENEMIES_AS_XLR8, numEnemiesToDefeat, reward);
            }
        }
    }
}
