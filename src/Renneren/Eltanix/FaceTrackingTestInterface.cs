/*
 * Singleton with no behaviour of its own. It holds inspector references to the buttons, media
 * player and instruct state of the home, select, playback, states and settings screens, grouped
 * under headers.
 */
using UnityEngine;
using UnityEngine.UI;
using RenderHeads.Media.AVProVideo;

namespace Renneren.Eltanix
{
    public class FaceTrackingTestInterface : Gamelogic.Extensions.Singleton<FaceTrackingTestInterface>
    {
        [Header("Home")]
        public Button homeTransformButton;
        public Button homePlayGameButton;
        public Button homeSettingsButton;

        [Header("Select")]
        public Button selectPreviousCharacterButton;
        public Button selectNextCharacterButton;
        public Button omnitrixTransformButton;
        public Button selectBackButton;


        [Header("Playback")]
        public Button playbackBackButton;
        public Button playbackSaveButton;
        public Button playbackPlayGameButton;
        /// <summary>
        /// The AVPro Video player that belongs to the playback screen.
        /// </summary>
        public MediaPlayer playbackMediaPlayer;

        [Header("States")]
        public InstructState instructState;


        [Header("Settings")]
        public Button settingsCloseButton;
        public Button privacyTermsButton;
        public Button termsButton;
        public Button privacyPolicyButton;
        public Button termsModalCloseButton;
    }
}
