/*
 * Converts a goal read from XML into a runtime trigger by switching on its GoalType. Token and
 * combo goals become threshold triggers, each DEFEAT_NUM_ENEMIES_AS_ goal becomes a kill counter
 * tied to one alien form, and the other defeat goals become kill counters filtered by an
 * EntityType value. Every goal field read here is nullable and falls back to 0. The resulting
 * trigger is then satisfied from the start, because each of these triggers checks count >= target.
 * Designer-made assets reach the same trigger classes through their Make methods instead.
 */
namespace Eltanix.Triggers
{
    public static class BaseTriggerFactory
    {
        // NOTE: Make sure to update these functions any time we add a GoalType to Goal.cs.
        public static BaseTrigger MakeFromXml(XML.Goal goal)
        {
            // This switch is the only mapping from GoalType to trigger class and arguments. goal
            // is dereferenced without a null check, so callers must pass a parsed goal.
            switch (goal.GoalType)
            {
                // Token goals read NumOmnitrixTokensToCollect. A missing value gives a target of
                // 0, which OmnitrixTokenTrigger reports as met at once.
                case XML.GoalType.COLLECT_OMNITRIX_TOKENS:
                    return new OmnitrixTokenTrigger(goal.NumOmnitrixTokensToCollect ?? 0);
                // ComboMultiplierToReach is the peak combo-meter value the player must hit at any
                // moment while the trigger is listening.
                case XML.GoalType.REACH_NUM_COMBO:
                    return new ComboTrigger(goal.ComboMultiplierToReach ?? 0);

                // Plain defeat goals count every enemy that the wave manager's EnemyTracker
                // reports as removed, with no type filter.
                case XML.GoalType.DEFEAT_NUM_ENEMIES:
                    return new EnemiesDefeatedTrigger(goal.NumEnemiesToDefeat ?? 0);
                // Each alien goal type maps one-to-one to an AlienFormType and shares
                // NumEnemiesToDefeat. Only removals that happen while the Omnitrix shows that form
                // are counted.
                case XML.GoalType.DEFEAT_NUM_ENEMIES_AS_CANNONBOLT:
                    return new EnemiesDefeatedAsAlienTrigger(goal.NumEnemiesToDefeat ?? 0, Gameplay.AlienFormType.CANNONBOLT);
                case XML.GoalType.DEFEAT_NUM_ENEMIES_AS_DIAMONDHEAD:
                    return new EnemiesDefeatedAsAlienTrigger(goal.NumEnemiesToDefeat ?? 0, Gameplay.AlienFormType.DIAMONDHEAD);
                case XML.GoalType.DEFEAT_NUM_ENEMIES_AS_FOUR_ARMS:
                    return new EnemiesDefeatedAsAlienTrigger(goal.NumEnemiesToDefeat ?? 0, Gameplay.AlienFormType.FOUR_ARMS);
                case XML.GoalType.DEFEAT_NUM_ENEMIES_AS_GREY_MATTER:
                    return new EnemiesDefeatedAsAlienTrigger(goal.NumEnemiesToDefeat ?? 0, Gameplay.AlienFormType.GREY_MATTER);
                case XML.GoalType.DEFEAT_NUM_ENEMIES_AS_HEATBLAST:
                    return new EnemiesDefeatedAsAlienTrigger(goal.NumEnemiesToDefeat ?? 0, Gameplay.AlienFormType.HEATBLAST);
                case XML.GoalType.DEFEAT_NUM_ENEMIES_AS_OVERFLOW:
                    return new EnemiesDefeatedAsAlienTrigger(goal.NumEnemiesToDefeat ?? 0, Gameplay.AlienFormType.OVERFLOW);
                case XML.GoalType.DEFEAT_NUM_ENEMIES_AS_SHOCK_ROCK:
                    return new EnemiesDefeatedAsAlienTrigger(goal.NumEnemiesToDefeat ?? 0, Gameplay.AlienFormType.SHOCK_ROCK);
                case XML.GoalType.DEFEAT_NUM_ENEMIES_AS_STINKFLY:
                    return new EnemiesDefeatedAsAlienTrigger(goal.NumEnemiesToDefeat ?? 0, Gameplay.AlienFormType.STINKFLY);
                case XML.GoalType.DEFEAT_NUM_ENEMIES_AS_WILDVINE:
                    return new EnemiesDefeatedAsAlienTrigger(goal.NumEnemiesToDefeat ?? 0, Gameplay.AlienFormType.WILDVINE);
                case XML.GoalType.DEFEAT_NUM_ENEMIES_AS_XLR8:
                    return new EnemiesDefeatedAsAlienTrigger(goal.NumEnemiesToDefeat ?? 0, Gameplay.AlienFormType.XLR8);
                // BEN is handled like the alien forms, so kills count only while the Omnitrix's
                // current type is BEN.
                case XML.GoalType.DEFEAT_NUM_ENEMIES_AS_BEN:
                    return new EnemiesDefeatedAsAlienTrigger(goal.NumEnemiesToDefeat ?? 0, Gameplay.AlienFormType.BEN);

                // From here on, goals filter by EntityType. A removal counts when the enemy's
                // EntityInfo type shares any bit with the value passed.
                case XML.GoalType.DEFEAT_NUM_MELEE_CLOWNS:
                    return new SpecificEnemiesDefeatedTrigger(goal.NumEnemiesToDefeat ?? 0, Gameplay.EntityType.MELEE_CLOWN);
                case XML.GoalType.DEFEAT_NUM_RANGED_CLOWNS:
                    return new SpecificEnemiesDefeatedTrigger(goal.NumEnemiesToDefeat ?? 0, Gameplay.EntityType.RANGED_CLOWN);
                case XML.GoalType.DEFEAT_NUM_SHIELDER_CLOWNS:
                    return new SpecificEnemiesDefeatedTrigger(goal.NumEnemiesToDefeat ?? 0, Gameplay.EntityType.SHIELDER_CLOWN);
                case XML.GoalType.DEFEAT_NUM_SWARM_MELEE_CLOWNS:
                    return new SpecificEnemiesDefeatedTrigger(goal.NumEnemiesToDefeat ?? 0, Gameplay.EntityType.SWARM_MELEE_CLOWN);
                // Boss goals use the same count field, so a count of 1 means defeating that boss
                // once.
                case XML.GoalType.DEFEAT_NUM_ZOMBOZO:
                    return new SpecificEnemiesDefeatedTrigger(goal.NumEnemiesToDefeat ?? 0, Gameplay.EntityType.ZOMBOZO);

                case XML.GoalType.DEFEAT_NUM_MELEE_BEES:
                    return new SpecificEnemiesDefeatedTrigger(goal.NumEnemiesToDefeat ?? 0, Gameplay.EntityType.MELEE_BEE);
                case XML.GoalType.DEFEAT_NUM_RANGED_BEES:
                    return new SpecificEnemiesDefeatedTrigger(goal.NumEnemiesToDefeat ?? 0, Gameplay.EntityType.RANGED_BEE);
                case XML.GoalType.DEFEAT_NUM_SHIELDER_BEES:
                    return new SpecificEnemiesDefeatedTrigger(goal.NumEnemiesToDefeat ?? 0, Gameplay.EntityType.SHIELDER_BEE);
                case XML.GoalType.DEFEAT_NUM_SWARM_MELEE_BEES:
                    return new SpecificEnemiesDefeatedTrigger(goal.NumEnemiesToDefeat ?? 0, Gameplay.EntityType.SWARM_MELEE_BEE);
                case XML.GoalType.DEFEAT_NUM_QUEEN_BEE:
                    return new SpecificEnemiesDefeatedTrigger(goal.NumEnemiesToDefeat ?? 0, Gameplay.EntityType.QUEEN_BEE);

                case XML.GoalType.DEFEAT_NUM_RANGED_BOTS:
                    return new SpecificEnemiesDefeatedTrigger(goal.NumEnemiesToDefeat ?? 0, Gameplay.EntityType.RANGED_BOT);
                case XML.GoalType.DEFEAT_NUM_SUMMON_BOTS:
                    return new SpecificEnemiesDefeatedTrigger(goal.NumEnemiesToDefeat ?? 0, Gameplay.EntityType.SUMMON_BOT);
                case XML.GoalType.DEFEAT_NUM_VILGAX:
                    return new SpecificEnemiesDefeatedTrigger(goal.NumEnemiesToDefeat ?? 0, Gameplay.EntityType.VILGAX);

                // Category values are passed the same way as single types. Any overlap between
                // their bits and an enemy's type counts.
                case XML.GoalType.DEFEAT_NUM_MELEE_ENEMIES:
                    return new SpecificEnemiesDefeatedTrigger(goal.NumEnemiesToDefeat ?? 0, Gameplay.EntityType.MELEE_ENEMIES);
                case XML.GoalType.DEFEAT_NUM_RANGED_ENEMIES:
                    return new SpecificEnemiesDefeatedTrigger(goal.NumEnemiesToDefeat ?? 0, Gameplay.EntityType.RANGED_ENEMIES);
                case XML.GoalType.DEFEAT_NUM_SHIELDER_ENEMIES:
                    return new SpecificEnemiesDefeatedTrigger(goal.NumEnemiesToDefeat ?? 0, Gameplay.EntityType.SHIELDER_ENEMIES);
                case XML.GoalType.DEFEAT_NUM_SWARM_MELEE_ENEMIES:
                    return new SpecificEnemiesDefeatedTrigger(goal.NumEnemiesToDefeat ?? 0, Gameplay.EntityType.SWARM_MELEE_ENEMIES);
                case XML.GoalType.DEFEAT_NUM_HEAVY_RANGED_BOTS:
                    return new SpecificEnemiesDefeatedTrigger(goal.NumEnemiesToDefeat ?? 0, Gameplay.EntityType.HEAVY_RANGED_BOT);

                // A GoalType without a case above, including one added later, yields a
                // DAMAGE_BOOST_BOT counter instead of raising an error.
                default:
                    return new SpecificEnemiesDefeatedTrigger(goal.NumEnemiesToDefeat ?? 0, Gameplay.EntityType.DAMAGE_BOOST_BOT);
            }
        }
    }
}
