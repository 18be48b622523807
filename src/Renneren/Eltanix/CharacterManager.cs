/*
 * Singleton that tracks the selected character index and wraps it at both ends of
 * characterFacePrefabs when the arrow keys or the public Next and Previous methods switch it. In
 * config mode a switch only swaps the active face and resets the tracker bindings. Otherwise it
 * updates the icon manager, broadcasts "SwitchCurrentHero" with the index cast to
 * Player.Character, and calls ShowCharacter. ShowCharacter activates one face and points the ULS
 * tracker at its mesh. It applies the normal or silhouette look and the lock icon by unlock state,
 * and saves unlocked choices to PlayerPrefs. characterFacePrefabs and characterRendererAssists
 * share the same index.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using Renneren.Eltanix.ULS;
using Renneren.EventSystem;

namespace Renneren.Eltanix
{
    public class CharacterManager : Gamelogic.Extensions.Singleton<CharacterManager>
    {
        public bool isConfigMode;

        RennerenVisageTracker rennerenVisageTracker;
        ULSTracker ulsTracker;

        public UserTrackingAssist trackingAssist;

        public string[] characterNames;

        public List<GameObject> characterFacePrefabs;
        public List<RendererAssist> characterRendererAssists;
        
        public Text characterNameText;
        public int currentCharacter;
        public CharacterIconManager iconManager;
        public OmnitrixAssetManager omnitrixManager;

        public GameObject lockIcon;

        public Material silhouetteMaterial;
        public Material mainMaterial;

        public float previousXpCache;

        void Awake()
        {
            // Either tracker may be absent from the scene; later uses check each reference for
            // null first.
            rennerenVisageTracker = FindObjectOfType<RennerenVisageTracker>();
            ulsTracker = FindObjectOfType<ULSTracker>();
            Screen.orientation = ScreenOrientation.Portrait;
        }

        void Start()
        {
            InitializeCharacters();

            // Only config mode shows a face at start; otherwise every face stays hidden until a
            // switch or an outside ShowCharacter call.
            if (isConfigMode)
            {
                ShowCharacter();
            }
        }

        public void InitializeCharacters()
        {
            for (int i = 0; i < characterFacePrefabs.Count; i++)
            {
                characterFacePrefabs[i].SetActive(false);
            }
        }

        public void HideCharacters()
        {
            for (int i = 0; i < characterFacePrefabs.Count; i++)
            {
                characterFacePrefabs[i].SetActive(false);
            }
        }

        void Update()
        {
            if(Input.GetKeyDown(KeyCode.RightArrow))
            {
                NextCharacter();
            }

            if(Input.GetKeyDown(KeyCode.LeftArrow))
            {
                PreviousCharacter();
            }
        }

        public void PreviousCharacter()
        {
            if (isConfigMode)
            {
                // Config mode hides just the outgoing face here; the other path hides all faces
                // inside ShowCharacter instead.
                characterFacePrefabs[currentCharacter].SetActive(false);
            }
            
            currentCharacter--;
            // Wraps from 0 to the last index, e.g. with 5 faces, 0 becomes 4.
            if (currentCharacter < 0)
            {
                currentCharacter = characterFacePrefabs.Count - 1;
            }

            if(isConfigMode)
            {
                characterFacePrefabs[currentCharacter].SetActive(true);
                ResetBindings();
            }
            else
            {
                iconManager.ToggleCharacterIcon(currentCharacter);
                Messenger.Broadcast<Player.Character>("SwitchCurrentHero", (Player.Character)currentCharacter);

                ShowCharacter();
            }
        }

        void ResetBindings()
        {
            if(rennerenVisageTracker != null) { rennerenVisageTracker.ResetBindings(); }
            // The ULSBinder reload depends on the ULSTracker found in Awake, not on the binder
            // itself.
            if(ulsTracker != null) { ULSBinder.Instance.LoadBinding(); }
        }

        public void NextCharacter()
        {
            if (isConfigMode)
            {
                characterFacePrefabs[currentCharacter].SetActive(false);
            }
            currentCharacter++;
            // Wraps past the last face back to index 0.
            if (currentCharacter >= characterFacePrefabs.Count)
            {
                currentCharacter = 0;
            }

            if(isConfigMode)
            {
                characterFacePrefabs[currentCharacter].SetActive(true);
                ResetBindings();
            }
            else
            {
                iconManager.ToggleCharacterIcon(currentCharacter);
                Messenger.Broadcast<Player.Character>("SwitchCurrentHero", (Player.Character)currentCharacter);

                ShowCharacter();
            }
        }

        public void ShowCharacter()
        {
            HideCharacters();

            // HideCharacters runs first, so only the selected face is left active.
            characterFacePrefabs[currentCharacter].SetActive(true);

            ResetBindings();
            
            SkinnedMeshRenderer smr = characterRendererAssists[currentCharacter].smr;

            // A null mesh leaves the tracker pointing at its previous character.
            if(ulsTracker != null && smr != null) { ulsTracker.character = smr; }

            if (DataCore.IsCharacterUnlocked(currentCharacter))
            {
                characterRendererAssists[currentCharacter].SetMain();
                lockIcon.SetActive(false);

                // In the Record state the omnitrix look is left unchanged.
                if (StateManager.Instance.stateMachine.CurrentState != StateManager.States.Record)
                {
                    omnitrixManager.SetUnlocked();
                }
            }
            else
            {
                characterRendererAssists[currentCharacter].SetSilhouette();

                // While tracking has failed, the lock icon is neither shown nor hidden here, so an
                // icon already showing stays visible.
                if (!trackingAssist.trackingFailed) { lockIcon.SetActive(true); }
                
                if (StateManager.Instance.stateMachine.CurrentState != StateManager.States.Record)
                {
                    omnitrixManager.SetLocked();
                }
            }

            if (DataCore.IsCharacterUnlocked(currentCharacter))
            {
                // Only unlocked characters are saved, so viewing a locked one keeps the last
                // unlocked choice stored.
                PlayerPrefs.SetInt("currentCharacter", currentCharacter);
            }
        }

        public GameObject GetCharacterFace()
        {
            // An index outside the list returns null instead of throwing.
            if(characterFacePrefabs.Count > currentCharacter && currentCharacter > -1)
            {
                return characterFacePrefabs[currentCharacter];
            }

            return null;
        }
    }
}
