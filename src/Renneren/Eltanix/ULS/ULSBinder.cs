/*
 * Singleton that chooses which CharacterBindData the ULSTracker on the same object uses. Start
 * caches that tracker. LoadBinding casts the current character index to Player.Character and
 * assigns the matching asset.
 */
using UnityEngine;
using Gamelogic.Extensions;

namespace Renneren.Eltanix.ULS
{
    public class ULSBinder : Singleton<ULSBinder>
    {
        private ULSTracker tracker;
        public bool configMode;
        public string bindingFolderName;

        public CharacterBindData DiamondheadBindData, HeatBlastBindData, StinkflyBindData, FourarmsBindData;

        // Use this for initialization
        void Start()
        {
            tracker = GetComponent<ULSTracker>();

            Debug.LogFormat("DiamondheadBindData is {0}", DiamondheadBindData);
        }

        public void LoadBinding()
        {
            // Uses the tracker cached in Start, so it must be called after Start has run.
            Player.Character character = (Player.Character)CharacterManager.Instance.currentCharacter;

            Debug.LogFormat("Loading binding for {0}", character);
            
            // A character that matches none of the four cases leaves the tracker's current binding
            // unchanged.
            switch(character)
            {
                case Player.Character.Diamondhead:
                    tracker.characterBindData = DiamondheadBindData;
                    break;
                case Player.Character.Heatblast:
                    tracker.characterBindData = HeatBlastBindData;
                    break;
                case Player.Character.Stinkfly:
                    tracker.characterBindData = StinkflyBindData;
                    break;
                case Player.Character.Fourarms:
                    tracker.characterBindData = FourarmsBindData;
                    break;
            }
        }
    }
    
}
