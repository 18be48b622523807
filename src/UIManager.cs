/*
 * Drives the game's heads-up display, end-of-wave panels, settings panel and character-selection
 * panel. It reacts to game-state changes, player health and power events and equip-item progress.
 * Awake wires the settings toggles to their saved preferences and subscribes to state changes.
 * Start subscribes to the player's stat events once the player exists and refreshes every meter.
 * On End, ShowScore runs two DOTween sequences on the same start delay: one counts the three
 * result values up on screen, the other broadcasts ScoreStart/ScoreStop messages timed to those
 * count-ups. OnDisable removes every subscription added in Awake and Start.
 */
using DG.Tweening;
using Renneren.Eltanix;
using Renneren.EventSystem;
using Localization;
using PKit;

using System;
using UnityEngine;
using UnityEngine.UI;

public class UIManager : PKit.Singleton<UIManager>
{
    /// <summary>
    /// Every panel here is activated in Start, so panels hidden in the scene are still switched on
    /// before play.
    /// </summary>
    public GameObject[] allPanels;
    public Image lifeMeterImage;
    public FlickerBehaviorUI lifeMeterFlicker;
    public Image powerMeterImage;
    public Text scoreField;
    [Header("Unlock Panel Selection")]
    public Image unlockPanel_selectedAlienGlowImage;
    public Sprite unlockPanel_selectedAlien_WaveCompleted_Glow;
    public Sprite unlockPanel_selectedAlien_WaveFailed_Glow;
    public MoveTargetOnClick[] unlockPanel_alienSelectionButtons;
    [Header("Buttons")]
    public Button instructionPanel_playButton;
    public Button endPanel_homeButton;
    public Button endPanel_nextButton;
    public Button unlockPanel_homeButton;
    public Button unlockPanel_playAgainButton_Win;
    public Button unlockPanel_playAgainButton_Lose;
    public Button powerButton;
    public Animator powerButtonAnimator;
    public ParticleSystem powerFX;
    [Header("Canvas Group Faders")]
    public CanvasGroupFader reticleFader;
    public CanvasGroupFader characterSpecificUI_Fader;
    public CanvasGroupFader winPanelFader;
    public CanvasGroupFader losePanelFader;
    public CanvasGroupFader winUnlockPanelFader;
    public CanvasGroupFader loseUnlockPanelFader;
    public CanvasGroupFader damageOverlayFader;
    [Header("Texts")]
    public Text enemiesDestroyedText;
    public Text damageTakenText;
    public Text timeTakenText;
    public Text settingsTitleText;
    public Text waveNumText;
    public Text waveNumTextUnlock;
    [Header("Settings Panel")]
    public Button pauseButton;
    public Button settingsCloseButton;
    public Toggle musicToggle;
    public Toggle sfxToggle;
    public Toggle arToggle;
    public Dropdown languageDropdown;
    /// <summary>
    /// Set from Time.time when the state becomes Play; ShowScore subtracts it to get the wave's
    /// duration.
    /// </summary>
    public float waveStartTime = 0f;
    [Header("Character-Specific")]
    public UnityEngine.UI.Toggle diamondheadChargeToggle;
    public UnityEngine.UI.Toggle heatBlastChargeToggle;
    public UnityEngine.UI.Toggle stinkflySlimeMeterToggle;
    public UnityEngine.UI.Toggle fourArmsPunchReadyToggle;
    public UnityEngine.UI.Image characterSpecificProgressBar;
    [Header("Character Selection")]
    public Transform diamondHead_selectionPanel;
    public Transform heatblast_selectionPanel;
    public Transform stinkfly_selectionPanel;
    public Transform fourArms_selectionPanel;
    /// <summary>
    /// Panel that last received the enlarged scale, so SetCharacterSelectionUI can skip re-tweening
    /// when the selection has not changed.
    /// </summary>
    Transform lastSelected_SelectionPanel;

    bool initialized = false;

    [Header("StateHelper")]
    public bool isQuitting;

    void Awake()
    {
        isQuitting = false;
        GameController.state.OnChanged += HandleStateChanged;

        // Each preference defaults to true when it has never been saved, so a first launch starts
        // with music, SFX and AR on.
        musicToggle.isOn = PlayerPrefsX.GetBool("musicEnabled", true);
        sfxToggle.isOn = PlayerPrefsX.GetBool("sfxEnabled", true);
        arToggle.isOn = PlayerPrefsX.GetBool("augmentedRealityEnabled", true);

        // All three toggles share UpdateSettings, which ignores the bool it receives and re-reads
        // every toggle, so any single change re-saves and re-applies all three.
        musicToggle.onValueChanged.AddListener(UpdateSettings);
        sfxToggle.onValueChanged.AddListener(UpdateSettings);
        arToggle.onValueChanged.AddListener(UpdateSettings);
        EquipItem.floatAction += UpdateCharacterUI;

        // The settings rows get the normal order unless the saved LanguagePref is exactly
        // "ARABIC", which selects the right-to-left order.
        ConfigureSettingsLayout(!(PlayerPrefs.GetString("LanguagePref") == "ARABIC"));
    }

    void Start()
    {
        foreach(GameObject obj in allPanels)
        {
            obj.SetActive(true);
        }
        // Player subscriptions are made here rather than in Awake because they go through
        // Player.instance; OnDisable removes them only if that instance still exists.
        Player.instance.health.OnValueDecrease += HandlePlayerDamage;
        Player.instance.health.OnValueChanged += UpdatePlayerUI;
        Player.instance.health.OnValueBelowHalf += HandlePlayerHealthCritical;
        Player.instance.power.OnValueChanged += UpdatePlayerUI;
        Player.instance.power.OnValueIncrease += HandlePlayerPowerIncrase;
        Player.score.OnValueChanged += UpdatePlayerUI;
        Player.instance.onUsePower += HandlePlayerPower;
        // Initial refresh so the meters and score show current values before any change event
        // fires.
        UpdatePlayerUI();
        UpdateSettings();

        // The saved character index, default 0, selects an entry of
        // unlockPanel_alienSelectionButtons directly, so the array order must match the stored
        // character numbers.
        unlockPanel_alienSelectionButtons[PlayerPrefs.GetInt("currentCharacter",0)].SetTargetPosition();
        initialized = true;

        InitializeCharacterSelectionUI();
    }

    void HandleStateChanged(GameController.State newState)
    {
        switch (newState)
        {
            // Start hides both result panels, shows only the current character's widget and stops
            // the low-health flicker left from a previous wave.
            case GameController.State.Start:
                winPanelFader.FadeOut();
                losePanelFader.FadeOut();

                SetCharacterSpecific_UI();

                lifeMeterFlicker.enabled = false;
                lifeMeterFlicker.ResetImageColor(0);
                break;


            case GameController.State.Play:
                // Marks the wave's start time for the Time Taken value and refreshes meters that
                // may have changed between waves.
                waveStartTime = Time.time;
                UpdatePlayerUI();
                break;

            case GameController.State.End:
                // Stops the low-health cue begun in HandlePlayerHealthCritical whatever the
                // outcome.
                Messenger.Broadcast ("LowHealthStop");
                if(!isQuitting)
                    ShowScore();

                // A wave counts as won when any health remains; exactly zero percent selects the
                // lose panels.
                if (Player.instance.health.percentage > 0f)
                {
                    winPanelFader.FadeIn();
                    winUnlockPanelFader.FadeIn();
                    loseUnlockPanelFader.FadeOut();
                    string targetString = $"{LocalizationManager.Instance.GetLocalizedString("Wave Complete",!LocalizationManager.Instance.UseSentenceCase())} {EnemyManager.instance.waveSet.currentWaveIndex}";
                    // In the right-to-left case the text is handed to the RTLConverterDynamic
                    // component instead of being set directly.
                    bool isRTL = PlayerPrefs.GetString("LanguagePref") == "ARABIC";
                    RTLConverterDynamic waveNumRTLConverter = waveNumText.GetComponent<RTLConverterDynamic>();
                    RTLConverterDynamic waveNumRTLConverterUnlock = waveNumTextUnlock.GetComponent<RTLConverterDynamic>();
                    if (isRTL)
                    {
                        waveNumRTLConverter.Convert(targetString);
                        waveNumRTLConverterUnlock.Convert(targetString);
                    }
                    else
                    {
                        waveNumText.text = targetString;
                        waveNumTextUnlock.text = targetString;
                        Debug.LogFormat("TargetString is {0}", targetString);
                    }

                    unlockPanel_selectedAlienGlowImage.sprite = unlockPanel_selectedAlien_WaveCompleted_Glow;
                }
                else
                {
                    losePanelFader.FadeIn();
                    winUnlockPanelFader.FadeOut();
                    loseUnlockPanelFader.FadeIn();
                    // The failed label adds 1 to currentWaveIndex, the completed label does not;
                    // with an index of 2, the lose panel reads "Wave Failed 3" and the win panel
                    // "Wave Complete 2".
                    string targetString = $"{LocalizationManager.Instance.GetLocalizedString("Wave Failed",!LocalizationManager.Instance.UseSentenceCase())} {EnemyManager.instance.waveSet.currentWaveIndex+1}";
                    bool isRTL = PlayerPrefs.GetString("LanguagePref") == "ARABIC";
                    RTLConverterDynamic waveNumRTLConverter = waveNumText.GetComponent<RTLConverterDynamic>();
                     RTLConverterDynamic waveNumRTLConverterUnlock = waveNumTextUnlock.GetComponent<RTLConverterDynamic>();
                    if (isRTL)
                    {
                        waveNumRTLConverter.Convert(targetString);
                        waveNumRTLConverterUnlock.Convert(targetString);
                    }
                    else
                    {
                        waveNumText.text = targetString;
                        waveNumTextUnlock.text = targetString;
                        Debug.LogFormat("TargetString is {0}", targetString);
                    }
                    unlockPanel_selectedAlienGlowImage.sprite = unlockPanel_selectedAlien_WaveFailed_Glow;
                }
                break;
        }
    }

    private void ShowScore()
    {
        // Elapsed seconds since the Play state; damage is health max minus current value, so 100
        // max and 35 left gives 65.
        float timeTakenValue = Time.time - waveStartTime;
        float damageTakenValue = Player.instance.health.max - Player.instance.health.value;
        float enemiesDestroyedValue = Player.instance.enemiesDestroyed;


        string damageTakenStringStart = LocalizationManager.Instance.GetLocalizedString("Damage Taken",!LocalizationManager.Instance.UseSentenceCase());
        string enemiesDestroyedStringStart = LocalizationManager.Instance.GetLocalizedString("Enemies Destroyed",!LocalizationManager.Instance.UseSentenceCase());
        string timeTakenStringStart = LocalizationManager.Instance.GetLocalizedString("Time Taken",!LocalizationManager.Instance.UseSentenceCase());

        // Each label first shows only its localized heading; the number is appended frame by frame
        // by the count-up tweens below.
        enemiesDestroyedText.text = $"{enemiesDestroyedStringStart}";
        damageTakenText.text = $"{damageTakenStringStart}";
        timeTakenText.text = $"{timeTakenStringStart}";

        LocalizedText enemiesDestroyedTextlLoc = enemiesDestroyedText.GetComponent<LocalizedText>();
        LocalizedText damageTakenTextLoc = damageTakenText.GetComponent<LocalizedText>();
        LocalizedText timeTakenTextLoc = timeTakenText.GetComponent<LocalizedText>();
        enemiesDestroyedTextlLoc.isDirty = true;
        damageTakenTextLoc.isDirty = true;
        timeTakenTextLoc.isDirty = true;

        RTLConverterDynamic enemiesDestroyedRTLDynamic = enemiesDestroyedText.GetComponent<RTLConverterDynamic>();
        RTLConverterDynamic damageTakenRTLDynamic = damageTakenText.GetComponent<RTLConverterDynamic>();
        RTLConverterDynamic timeTakenRTLDynamic = timeTakenText.GetComponent<RTLConverterDynamic>();

        // Start values for the three DOTween.To count-ups; the closures read and write these
        // locals, so each tween counts from 0.
        float tweenEnemiesDestroyedValue = 0f;
        float tweenDamageTakenValue = 0f;
        float tweenTimeTakenValue = 0f;


        float transitionInDuration = DataCore.AnimationParameters.scoreTransitionInDuration;
        float pauseDuration = DataCore.AnimationParameters.scorePauseDuration;

        Ease easeType = DataCore.AnimationParameters.scoreEaseType;

        // The enemy count-up lasts longer with more kills: a per-enemy duration of 0.1 s and 12
        // enemies gives 1.2 s, and 0 enemies gives a zero-length phase.
        float enemiesDestroyedDuration = DataCore.AnimationParameters.scoreDurationPerEnemyDestroyed * enemiesDestroyedValue;


        // Cue sequence: its phases mirror the count-up sequence below (start delay, enemies phase,
        // pause, damage phase, pause, time phase, pause), so ScoreStart and ScoreStop bracket each
        // number as it counts.
        DG.Tweening.DOTween.Sequence().SetDelay(DataCore.AnimationParameters.scoreTransitionStartDelay)


        .AppendCallback(() =>
        {
            // For 3 or fewer enemies a nested sequence plays a fixed 0.5 s start/stop burst
            // instead of leaving the cue running for the whole phase.
            if (enemiesDestroyedValue <= 3f)
            {
                DG.Tweening.DOTween.Sequence()
         .AppendCallback(() =>
         {
                    Renneren.EventSystem.Messenger.Broadcast("ScoreStart");
                }).AppendInterval(0.5f)
         .AppendCallback(() =>
         {
             Renneren.EventSystem.Messenger.Broadcast("ScoreStop");
         });
            }
            else
            {
                Renneren.EventSystem.Messenger.Broadcast("ScoreStart");
            }
        })
        .AppendInterval(enemiesDestroyedDuration)
        .AppendCallback(() =>
        {
            Renneren.EventSystem.Messenger.Broadcast("ScoreStop");
        })

            .AppendInterval(pauseDuration)
            .AppendCallback(() =>
            {
                // Same short-burst rule for damage, using the damage value; the time phase below
                // has no such branch and always broadcasts ScoreStart.
                if (damageTakenValue <= 3f)
                {
                    DG.Tweening.DOTween.Sequence()
             .AppendCallback(() =>
             {
                        Renneren.EventSystem.Messenger.Broadcast("ScoreStart");
                    }).AppendInterval(0.5f)
             .AppendCallback(() =>
             {
                 Renneren.EventSystem.Messenger.Broadcast("ScoreStop");
             });
                }
                else
                {
                    Renneren.EventSystem.Messenger.Broadcast("ScoreStart");
                }
            })
        .AppendInterval(transitionInDuration)
        .AppendCallback(() =>
        {
            Renneren.EventSystem.Messenger.Broadcast("ScoreStop");
        })

            .AppendInterval(pauseDuration)
            .AppendCallback(() =>
            {
                Renneren.EventSystem.Messenger.Broadcast("ScoreStart");
            })
        .AppendInterval(transitionInDuration)
        .AppendCallback(() =>
        {
            Renneren.EventSystem.Messenger.Broadcast("ScoreStop");
        })

             .AppendInterval(pauseDuration)
        ;



        // Read once and captured by every OnUpdate closure, so a language change during the
        // count-up does not switch text paths mid-animation.
        bool isRTL = PlayerPrefs.GetString("LanguagePref") == "ARABIC";

        // Count-up sequence: each DOTween.To eases a local from 0 to its target, and OnUpdate
        // rewrites the label with the rounded current value on every tween update.
        DG.Tweening.DOTween.Sequence().AppendInterval(DataCore.AnimationParameters.scoreTransitionStartDelay)
        .Append(
            DG.Tweening.DOTween.To(
                () => { return tweenEnemiesDestroyedValue; },
                x => tweenEnemiesDestroyedValue = x,
                enemiesDestroyedValue,
                enemiesDestroyedDuration)
            .OnStart(() => { })
            .SetEase(easeType)
            .OnUpdate(() =>
            {
                // Rounded rather than truncated, so an eased value of 6.6 shows as 7.
                string targetString = $"{enemiesDestroyedStringStart} {Mathf.RoundToInt(tweenEnemiesDestroyedValue)}";
                if (isRTL)
                {
                    enemiesDestroyedRTLDynamic.Convert(targetString);
                    
                }
                else
                {
                    enemiesDestroyedText.text = targetString;
                }
            })
            .OnComplete(() =>
            {
            }))
        .AppendInterval(pauseDuration)
        .Append(
            DG.Tweening.DOTween.To(
                () => { return tweenDamageTakenValue; },
                x => tweenDamageTakenValue = x,
                damageTakenValue,
                transitionInDuration)
            .OnStart(() => { })
            .SetEase(easeType)
            .OnUpdate(() =>
            {
                // Damage uses transitionInDuration, a fixed length, unlike the enemy phase whose
                // length scales with the count.
                string targetString = $"{damageTakenStringStart} {Mathf.RoundToInt(tweenDamageTakenValue)}";
                if (isRTL)
                {
                    damageTakenRTLDynamic.Convert(targetString);
                    
                }
                else
                {
                    damageTakenText.text = targetString;
                }
            })
            .OnComplete(() =>
            {
            }))
            .AppendInterval(pauseDuration)
        .Append(
                    DG.Tweening.DOTween.To(
                        () => { return tweenTimeTakenValue; },
                        x => tweenTimeTakenValue = x,
                        timeTakenValue,
                        transitionInDuration)
                    .OnStart(() => { })
                    .SetEase(easeType)
                    .OnUpdate(() =>
                    {
                        // Time is shown as minutes and seconds through GetTimeTakenFromSeconds
                        // rather than as a rounded number.
                        var targetString = $"{timeTakenStringStart} {GetTimeTakenFromSeconds(tweenTimeTakenValue)}";
                        if (isRTL)
                        {
                            timeTakenRTLDynamic.Convert(targetString);
                            
                        }
                        else
                        {
                            timeTakenText.text = targetString;
                        }
                    })
                    .OnComplete(() =>
                    {
                    }))
        .SetId("ScoreSequence");

    }

    string GetTimeTakenFromSeconds(float seconds)
    {
        // Truncates to whole seconds, then splits into minutes and zero-padded seconds: 125.7
        // becomes 125, shown as "2:05".
        return $"{((int)seconds) / 60}:{((int)seconds) % 60:00}";
    }

    void UpdateSettings(bool value = true)
    {
        PlayerPrefsX.SetBool("musicEnabled", musicToggle.isOn);
        PlayerPrefsX.SetBool("sfxEnabled", sfxToggle.isOn);
        PlayerPrefsX.SetBool("augmentedRealityEnabled", arToggle.isOn);

        // When the useDeviceFallbacks preference is set, the AR toggle is locked at whatever value
        // it already has, but that value is still applied below.
        if(PlayerPrefsX.GetBool("useDeviceFallbacks"))
        {
            arToggle.interactable = false;
        }

        PKit.Singleton<AudioManagementHelper>.instance.OnToggleMusic(musicToggle.isOn);
        PKit.Singleton<AudioManagementHelper>.instance.OnToggleSFX(sfxToggle.isOn);

        Messenger.Broadcast ("OmniClick");

        // Applying the AR value on every settings change keeps the camera's clear mode in step
        // with the toggle.
        Set_AR_Mode(arToggle.isOn);
    }

    void HandlePlayerHealthCritical()
    {
        // Resets the meter colour before enabling the flicker so it starts from a known state.
        lifeMeterFlicker.ResetImageColor(0);
        lifeMeterFlicker.enabled = true;
        Messenger.Broadcast ("LowHealthStart");
    }

    void UpdatePlayerUI()
    {
        lifeMeterImage.fillAmount = Player.instance.health.percentage;
        // Health is set instantly while power animates over 0.5 s through DOFillAmount.
        powerMeterImage.DOFillAmount(Player.instance.power.percentage, 0.5f);
        Messenger.Broadcast<float>("Health", Player.instance.health.percentage);
        scoreField.text = Player.score.value.ToString();
        // The power button is usable only when power is exactly 100 percent; 0.99 leaves it
        // disabled, and the animator's Ready flag mirrors that state.
        powerButton.interactable = Player.instance.power.percentage == 1f;
        powerButtonAnimator.SetBool("Ready", powerButton.interactable);
    }

    void HandlePlayerPowerIncrase()
    {
        // Clearing a pending Flash trigger before setting it keeps rapid increases from queuing a
        // second flash.
        powerButtonAnimator.ResetTrigger("Flash");
        powerButtonAnimator.SetTrigger("Flash");
        if (Player.instance.power.percentage == 1f)
        {
            Messenger.Broadcast ("SuperReady");
        }
    }

    void HandlePlayerPower()
    {
        powerFX.Play();
    }

    void HandlePlayerDamage()
    {
        // Jumping to full opacity and then fading gives a brief flash on each health decrease,
        // even if the previous fade had not finished.
        damageOverlayFader.SetToMax();
        damageOverlayFader.FadeOut();
    }

    public void Pause()
    {
        GameController.instance.Pause();
        Messenger.Broadcast ("OmniClick");
    }

    public void Set_AR_Mode(bool value)
    {
        // Depth clears only the depth buffer, so whatever was drawn behind this camera shows
        // through; Skybox draws the skybox instead.
        Camera.main.clearFlags = value ? CameraClearFlags.Depth : CameraClearFlags.Skybox;
    }

    void SetCharacterSpecific_UI()
    {
        // Only the current character's widget is shown; UpdateCharacterUI updates all four, but
        // the hidden ones are not visible.
        diamondheadChargeToggle.gameObject.SetActive(Player.instance.character == Player.Character.Diamondhead);
        heatBlastChargeToggle.gameObject.SetActive(Player.instance.character == Player.Character.Heatblast);
        stinkflySlimeMeterToggle.gameObject.SetActive(Player.instance.character == Player.Character.Stinkfly);
        fourArmsPunchReadyToggle.gameObject.SetActive(Player.instance.character == Player.Character.Fourarms);

        characterSpecificProgressBar.gameObject.SetActive(true);
	}

    void UpdateCharacterUI(float value)
    {
        characterSpecificProgressBar.fillAmount = value;
        // Every toggle turns on once the equip progress reaches 1 or more; 0.8 fills the bar to 80
        // percent with the toggles off.
        diamondheadChargeToggle.isOn = value >= 1f;
        heatBlastChargeToggle.isOn = value >= 1f;
        stinkflySlimeMeterToggle.isOn = value >= 1f;
        fourArmsPunchReadyToggle.isOn = value >= 1f;
    }

    public void SelectCharacter(int character)
    {
        // Locked characters are ignored: no selection change, no panel animation and no click
        // broadcast.
        if(DataCore.IsCharacterUnlocked(character))
        {
            Player.instance.SelectCharacter(character);
            SetCharacterSelectionUI();
            Messenger.Broadcast ("OmniClick");
        }
        
    }

    public void ConfigureSettingsLayout(bool isNormalLayout)
    {
        if(isNormalLayout)
        {
            // Moving each control to the same index in turn leaves them in reverse call order
            // within their parent: dropdown, AR, music, SFX. Index 1 keeps whatever child is first
            // ahead of them, while index 0 places them before it.
            sfxToggle.transform.SetSiblingIndex(1);
            musicToggle.transform.SetSiblingIndex(1);
            arToggle.transform.SetSiblingIndex(1);
            languageDropdown.transform.SetSiblingIndex(1);
        }
        else
        {
            sfxToggle.transform.SetSiblingIndex(0);
            musicToggle.transform.SetSiblingIndex(0);
            arToggle.transform.SetSiblingIndex(0);
            languageDropdown.transform.SetSiblingIndex(0);
        }
    }

    void InitializeCharacterSelectionUI()
    {
        // Falls back to the first panel if the character matches none of the four cases.
        Transform selectedTransform = diamondHead_selectionPanel;
        switch (Player.instance.character)
        {
            case Player.Character.Diamondhead: selectedTransform = diamondHead_selectionPanel; break;
            case Player.Character.Heatblast: selectedTransform = heatblast_selectionPanel; break;
            case Player.Character.Stinkfly: selectedTransform = stinkfly_selectionPanel; break;
            case Player.Character.Fourarms: selectedTransform = fourArms_selectionPanel; break;
            default:
                break;
        }

        // Array order must match the character enum's integer values, because the loop compares
        // each array index with (int)Player.instance.character.
        Transform[] transforms = new Transform[]
            {
            diamondHead_selectionPanel,
        heatblast_selectionPanel, stinkfly_selectionPanel, fourArms_selectionPanel,
            };

        for (int i = 0; i < transforms.Length; i++)
        {
            if(i==(int)Player.instance.character)
            {
                // The selected panel grows to 1.1 and the others shrink to 0.9 over 0.5 s; tweens
                // run even when the scale is already at its target.
                transforms[i].DOScale(1.1f, 0.5f);
            }
            else
            {
                transforms[i].DOScale(0.9f, 0.5f);
            }
        }

        lastSelected_SelectionPanel = selectedTransform;
    }

    void SetCharacterSelectionUI()
    {
        // Starts as null, so a character outside the four cases never matches a stored panel and
        // always re-runs the scale tweens.
        Transform selectedTransform = null;
        switch (Player.instance.character)
        {
            case Player.Character.Diamondhead: selectedTransform = diamondHead_selectionPanel; break;
            case Player.Character.Heatblast: selectedTransform = heatblast_selectionPanel; break;
            case Player.Character.Stinkfly: selectedTransform = stinkfly_selectionPanel; break;
            case Player.Character.Fourarms: selectedTransform = fourArms_selectionPanel; break;
            default:
                break;
        }

        // Re-selecting the current character returns before any tween, which avoids restarting the
        // scale animations.
        if(selectedTransform == lastSelected_SelectionPanel)
        {
            return;
        }

        Transform[] transforms = new Transform[]
            {
            diamondHead_selectionPanel,
        heatblast_selectionPanel, stinkfly_selectionPanel, fourArms_selectionPanel,
            };

        for (int i = 0; i < transforms.Length; i++)
        {
            if (i == (int)Player.instance.character)
            {
                transforms[i].DOScale(1.1f, 0.5f);
            }
            else
            {
                transforms[i].DOScale(0.9f, 0.5f);
            }
        }

        lastSelected_SelectionPanel = selectedTransform;
    }

    public void OnWaveEndNextButton()
    {
	}

    public void ClickAudio()
    {
        // Public so UI elements can broadcast the shared OmniClick message directly.
        Messenger.Broadcast("OmniClick");
    }

    void OnDisable()
    {
        // Static event sources are detached before the null check so they are removed even when
        // the Player instance is already gone.
        GameController.state.OnChanged -= HandleStateChanged;
        Player.score.OnValueChanged -= UpdatePlayerUI;
        EquipItem.floatAction -= UpdateCharacterUI;
        if (Player.instance == null)
        {
            return;
        }
        Player.instance.health.OnValueDecrease -= HandlePlayerDamage;
        Player.instance.health.OnValueChanged -= UpdatePlayerUI;
        Player.instance.health.OnValueBelowHalf -= HandlePlayerHealthCritical;
        Player.instance.power.OnValueChanged -= UpdatePlayerUI;
        Player.instance.power.OnValueIncrease -= HandlePlayerPowerIncrase;
        Player.instance.onUsePower -= HandlePlayerPower;
    }
}
