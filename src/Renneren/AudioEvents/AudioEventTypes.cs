/*
 * Names of sound events, grouped by what triggers them, as string constants that audio code passes
 * in place of literal text. Each group is a nested static class, reached as
 * AudioEventTypes.DroneAudioEvent.Hit and so on. Only the string value is passed along, not the
 * field name, so a field can be renamed freely, but changing a value breaks the match with the
 * event it names.
 */
namespace Renneren.AudioEvents
{
    public static class AudioEventTypes
    {
        public static class DroneAudioEvent
        {
            /// <summary>
            /// Drone values carry a Drone prefix, and several differ from their field: Laser sends
            /// DroneLaserFire, SpawnWeapon sends DroneLaserOpen, and RetractWeapon sends
            /// DroneLaserClose.
            /// </summary>
            public const string Idle = "DroneIdle";
            public const string Punch = "DronePunch";
            public const string Laser = "DroneLaserFire";
            public const string SpawnWeapon = "DroneLaserOpen";
            public const string RetractWeapon = "DroneLaserClose";
            public const string Hit = "DroneHit";
            public const string Death = "DroneDeath";
        }

        public static class GenericEvent
        {
            /// <summary>
            /// Engine-wide events that are not tied to one object; suspend and resume come as a
            /// pair.
            /// </summary>
            public const string StopAllExceptMusic = "StopAllExceptMusic";
            public const string SuspendAudioEngine = "SuspendAudioEngine";
            public const string ResumeAudioEngine = "ResumeAudioEngine";
        }

        public static class HeroAudioEvent
        {
            /// <summary>
            /// Hero values have no prefix, so Hit here is plain Hit, distinct from DroneHit and
            /// ZombozoHit.
            /// </summary>
            public const string Charge = "Charge";
            public const string Release = "Release";
            public const string Hit = "Hit";
            public const string SnapchatStart = "SnapchatStart";
            public const string SnapchatStop = "SnapchatStop";
            public const string Cannonbolt = "Cannonbolt";
        }

        public static class MusicEvent
        {
            public const string MenuMusicStart = "MenuMusicStart";
            public const string TrackingMusicStart = "TrackingMusicStart";
            public const string CombatMusicStart = "CombatMusicStart";
            public const string ScoreMusicStart = "ScoreMusicStart";
        }

        public static class RTPCEvent
        {
            public const string MusicVolume = "MusicVolume";
            public const string SFXVolume = "SFXVolume";
            public const string Health = "Health";
            public const string HeroAttackCharge = "HeroAttackCharge";
            /// <summary>
            /// The field is Pause, but the value is PauseAudio.
            /// </summary>
            public const string Pause = "PauseAudio";
        }

        public static class SwitchEvent
        {
            public const string CurrentHero = "SwitchCurrentHero";
        }

        public static class UI
        {
            /// <summary>
            /// Several UI sounds come in start/stop pairs (LowHealth, RadarWarning, Score, and
            /// PlayRave/StopRave), and each started sound has its own stop name.
            /// </summary>
            public const string EnergyGain = "EnergyGain";
            public const string LowHealthStart = "LowHealthStart";
            public const string LowHealthStop = "LowHealthStop";
            public const string RadarWarningStart = "RadarWarningStart";
            public const string RadarWarningStop = "RadarWarningStop";
            public const string SuperReady = "SuperReady";
            public const string OmniSelect = "OmniSelect";
            public const string OmniGlitch = "OmniGlitch";
            public const string ScoreStart = "ScoreStart";
            public const string ScoreStop = "ScoreStop";
            public const string OmniClick = "OmniClick";
            public const string OmniTransform = "OmniTransform";
            public const string OmniTransformDissolve = "OmniTransformDissolve";
            public const string PlayRave = "PlayRave";
            public const string StopRave = "StopRave";
        }

        public static class ZombozoAudioEvent
        {
            public const string Death = "ZombozoDeath";
            public const string Idle = "ZombozoIdle";
            /// <summary>
            /// Bite sends ZombozoMouthClose, not a name built from Bite.
            /// </summary>
            public const string Bite = "ZombozoMouthClose";
            public const string Hit = "ZombozoHit";
            public const string SpawnDrone = "ZombozoSpawnDrone";
        }
    }
}
