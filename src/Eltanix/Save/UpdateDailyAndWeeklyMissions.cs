/*
 * Picks the current daily and weekly mission, then moves on to the next scene. Awake loads saved
 * progress into Globals.SaveData. Start runs one coroutine that handles the daily set and then the
 * weekly set. For each set it takes the mission XML from disk or the embedded default, swaps in a
 * downloaded copy when that copy differs and validates, and picks a mission by counting days or
 * weeks from the set's StartDate. The chosen missions sit only in Globals.SaveData until
 * SceneChanger saves them, which it does only when its save flag is set.
 */
using Eltanix.Boosters;
using Eltanix.Loading;
using Eltanix.Missions;
using Eltanix.Rewards;
using Eltanix.XML;
using System;
using System.Collections;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.Networking;

namespace Eltanix.Save
{
	[RequireComponent( typeof( SceneChanger ) )]
	public class UpdateDailyAndWeeklyMissions : MonoBehaviour
	{
		[Tooltip( "URL of the daily mission XML" )]
		[SerializeField]	string					m_dailyMissionUrl			= "https://config.example/mobile/games/config/eltanix/ar-experience-2/Daily.xml";
		[Tooltip( "URL of the weekly mission XML" )]
		[SerializeField]	string					m_weeklyMissionUrl			= "https://config.example/mobile/games/config/eltanix/ar-experience-2/Weekly.xml";
		[Tooltip( "The time (in seconds) before the XML download attempt times out" )]
		[SerializeField]	int						m_downloadTimeout			= 60;
		[Tooltip( "Reference to the XML TextAsset containing the daily missions" )]
		[SerializeField]	TextAsset				m_defaultDailyMissions		= null;
		[Tooltip( "Reference to the XML TextAsset containing the weekly missions" )]
		[SerializeField]	TextAsset				m_defaultWeeklyMissions		= null;
		[Tooltip( "The scene to load after the XML has been updated" )]
		[SerializeField]	string					m_nextScene;
							SceneChanger			m_sceneChanger				= null;
		private const		string					DAILY_MISSIONS_XML			= "Daily.xml";
		private const		string					WEEKLY_MISSIONS_XML			= "Weekly.xml";

		private void Awake()
		{
			m_sceneChanger = GetComponent<SceneChanger>();

			// The save provider is a sibling component; when Load reports failure,
			// Globals.SaveData keeps whatever value it already had.
			if ( GetComponent<ISaveInterface>().Load( out SaveData saveData ) )
			{
				Globals.SaveData = saveData;
			}
		}

		private void Start()
		{
			StartCoroutine( UpdateMission() );
		}

		/// <summary>
		/// Returns false with a null result both for a missing file and for a read that throws, so
		/// callers fall back to the default text either way.
		/// </summary>
		private bool TryReadFile( string path, out string xml )
		{
			if ( !File.Exists( path ) )
			{
				xml = null;
				return false;
			}

			try
			{
				xml = File.ReadAllText( path );
			}
			catch ( Exception exception )
			{
				Debug.LogError( "Failed to read file!" );
				Debug.LogError( exception );
				xml = null;
				return false;
			}

			return true;
		}

		/// <summary>
		/// Failures are only logged and callers ignore the result, so a failed write means the next
		/// run reads the old file or the default again.
		/// </summary>
		private bool TryWriteFile( string path, string xml )
		{
			try
			{
				File.WriteAllText( path, xml );
			}
			catch ( Exception exception )
			{
				Debug.LogError( "Failed to write file!" );
				Debug.LogError( exception );
				return false;
			}

			return true;
		}


		/// <summary>
		/// Rejects text that fails to parse, has no missions, or lacks the field its goal or reward
		/// type needs; after a post-parse rejection, collection is still set and must not be used.
		/// </summary>
		private bool TryDeserializeMissionCollection( string xml, out MissionCollection collection )
		{
			XmlSerializer xmlSerializer = new XmlSerializer(typeof(MissionCollection));

			try
			{
				using (StringReader stringReader = new StringReader(xml))
				{
					collection = xmlSerializer.Deserialize(stringReader) as MissionCollection;
				}
			}
			catch (Exception exception)
			{
				Debug.LogError("Failed to deserialize XmlMissionCollection!");
				Debug.LogError(exception);
				collection = null;
				return false;
			}

			if (collection.Missions.Length <= 0)
			{
				Debug.LogError("No missions!");
				return false;
			}

			for (int i = 0; i < collection.Missions.Length; i++)
			{
				XML.Mission mission = collection.Missions[i];

				// Goal types other than the two named cases all fall to the default branch and
				// must carry NumEnemiesToDefeat.
				switch (mission.Goal.GoalType)
				{
				case GoalType.COLLECT_OMNITRIX_TOKENS:
					if (mission.Goal.NumOmnitrixTokensToCollect == null)
					{
						Debug.LogError("No Omnitrix tokens to collect!");
						return false;
					}

					break;

				case GoalType.REACH_NUM_COMBO:
					if (mission.Goal.ComboMultiplierToReach == null)
					{
						Debug.LogError("No combo to reach!");
						return false;
					}

					break;

				default:
					if (mission.Goal.NumEnemiesToDefeat == null)
					{
						Debug.LogError("No enemies to defeat!");
						return false;
					}

					break;
				}

				// Reward types other than the two listed pass without any field check.
				switch (mission.Reward.RewardType)
				{
				case RewardType.NUM_BOOSTERS:
					if (mission.Reward.NumBoosters == null || mission.Reward.BoosterType == null)
					{
						Debug.LogError("No boosters to reward!");
						return false;
					}

					break;

				case RewardType.NUM_OMNITRIX_TOKENS:
					if (mission.Reward.NumOmnitrixTokens == null)
					{
						Debug.LogError("No Omnitrix tokens to reward!");
						return false;
					}

					break;
				}
			}

			return true;
		}

		private IEnumerator UpdateMission()
		{
			DateTime currentDateTime = DateTime.UtcNow.Date;

			int currentDay = currentDateTime.DayOfYear;
			// Integer division, so day 15 gives week 2. This value is only stored; the weekly
			// choice below counts from StartDate instead.
			int currentWeek = currentDay / 7;

			int lastDayPlayed = Globals.SaveData.LastDayPlayed;
			// Save data keeps only a day of year, so a stored day later than today is taken as
			// last year: last day 360 with today day 5 rebuilds a date in the previous December.
			int lastYearPlayed = lastDayPlayed > currentDay ? currentDateTime.Year - 1 : currentDateTime.Year;
			DateTime lastDatePlayed = new DateTime(lastYearPlayed, 1, 1).AddDays(lastDayPlayed - 1);

			// The previous day was copied out above for isNewDay and lastDatePlayed, so this
			// overwrite must stay after those reads.
			Globals.SaveData.LastDayPlayed = currentDay;
			Globals.SaveData.LastWeekPlayed = currentWeek;

			string dailyMissionsXml = m_defaultDailyMissions.text;
			string dailyMissionsPath = Path.Combine(Application.persistentDataPath, DAILY_MISSIONS_XML);

			if (TryReadFile(dailyMissionsPath, out string dailyMissionsXmlOnDisk))
			{
				dailyMissionsXml = dailyMissionsXmlOnDisk;
			}
			else
			{
				// With no cached file, the default is written to disk only if it validates, so an
				// invalid default never becomes the cache.
				if (TryDeserializeMissionCollection(dailyMissionsXml, out MissionCollection dailyMissionCollection))
				{
					TryWriteFile(dailyMissionsPath, dailyMissionsXml);
				}
			}

			bool isDailyXmlDifferent = false;

			using (var dailyMissionsRequest = UnityWebRequest.Get(m_dailyMissionUrl))
			{
				dailyMissionsRequest.timeout = m_downloadTimeout;
				yield return dailyMissionsRequest.Send();

				bool noSystemErrors = !dailyMissionsRequest.isError;
				bool isResponseOkay = dailyMissionsRequest.responseCode == 200;

				if (noSystemErrors && isResponseOkay)
				{
					// Texts are compared by string hash code; when the hashes match, the download
					// is ignored and isDailyXmlDifferent stays false.
					int localDailyHash = dailyMissionsXml.GetHashCode();
					int remoteDailyHash = dailyMissionsRequest.downloadHandler.text.GetHashCode();

					if (localDailyHash != remoteDailyHash && TryDeserializeMissionCollection(dailyMissionsRequest.downloadHandler.text, out MissionCollection dailyMissionCollection))
					{
						isDailyXmlDifferent = true;
						dailyMissionsXml = dailyMissionsRequest.downloadHandler.text;
						TryWriteFile(dailyMissionsPath, dailyMissionsXml);
					}
				}
			}

			bool isNewDay = currentDay != lastDayPlayed;
			bool noDailyStored = Globals.SaveData.DailyMission == null;
			// A new daily is chosen on a new UTC day, when the XML changed, or when none is saved;
			// otherwise the stored mission is kept.
			bool shouldUpdateDaily = isNewDay || isDailyXmlDifferent || noDailyStored;

			if (shouldUpdateDaily && TryDeserializeMissionCollection(dailyMissionsXml, out MissionCollection dailyMissions))
			{
				// Index is whole days since StartDate, clamped to 0 before the start, modulo the
				// mission count: 10 days in with 3 missions gives 10 % 3 = 1, the second mission.
				TimeSpan daysFromStart = DateTime.UtcNow.Date - dailyMissions.StartDate;
				int totalDays = Mathf.Max(daysFromStart.Days, 0);
				int currentDaily = totalDays % dailyMissions.Missions.Length;

				Globals.SaveData.DailyMission = XmlMission.MakeFromXml(dailyMissions.Missions[currentDaily]);
			}

			string weeklyMissionsXml = m_defaultWeeklyMissions.text;
			string weeklyMissionsPath = Path.Combine(Application.persistentDataPath, WEEKLY_MISSIONS_XML);

			if (TryReadFile(weeklyMissionsPath, out string weeklyMissionsXmlOnDisk))
			{
				weeklyMissionsXml = weeklyMissionsXmlOnDisk;
			}
			else
			{
				if (TryDeserializeMissionCollection(weeklyMissionsXml, out MissionCollection weeklyMissionCollection))
				{
					TryWriteFile(weeklyMissionsPath, weeklyMissionsXml);
				}
			}

			bool isWeeklyXmlDifferent = false;

			using (var weeklyMissionsRequest = UnityWebRequest.Get(m_weeklyMissionUrl))
			{
				weeklyMissionsRequest.timeout = m_downloadTimeout;
				yield return weeklyMissionsRequest.Send();


				bool noSystemErrors = !weeklyMissionsRequest.isError;
				bool isResponseOkay = weeklyMissionsRequest.responseCode == 200;

				if (noSystemErrors && isResponseOkay)
				{
					int localWeeklyHash = weeklyMissionsXml.GetHashCode();
					int remoteWeeklyHash = weeklyMissionsRequest.downloadHandler.text.GetHashCode();

					if (localWeeklyHash != remoteWeeklyHash && TryDeserializeMissionCollection(weeklyMissionsRequest.downloadHandler.text, out MissionCollection weeklyMissionCollection))
					{
						isWeeklyXmlDifferent = true;
						weeklyMissionsXml = weeklyMissionsRequest.downloadHandler.text;
						TryWriteFile(weeklyMissionsPath, weeklyMissionsXml);
					}
				}
			}

			bool isWeeklyXmlReadable = TryDeserializeMissionCollection(weeklyMissionsXml, out MissionCollection weeklyMissions);
			// A new week means today and the last played date fall in different 7-day buckets
			// counted from StartDate. For example, 5 / 7 = 0 and 8 / 7 = 1 differ. Unreadable XML
			// leaves this false.
			bool isNewWeek = isWeeklyXmlReadable
				&& (currentDateTime - weeklyMissions.StartDate).Days / 7 != (lastDatePlayed - weeklyMissions.StartDate).Days / 7;
			bool noWeeklyStored = Globals.SaveData.WeeklyMission == null;
			bool shouldUpdateWeekly = isNewWeek || isWeeklyXmlDifferent || noWeeklyStored;		

			if (shouldUpdateWeekly && isWeeklyXmlReadable)
			{
				TimeSpan weeksFromStart = DateTime.UtcNow.Date - weeklyMissions.StartDate;
				// Whole weeks since StartDate, clamped to 0, rotate through the missions: 23 days
				// with 2 missions gives 23 / 7 = 3 and 3 % 2 = 1.
				int totalWeeks = Mathf.Max(weeksFromStart.Days / 7, 0);
				int currentWeekly = totalWeeks % weeklyMissions.Missions.Length;

				Globals.SaveData.WeeklyMission = XmlMission.MakeFromXml(weeklyMissions.Missions[currentWeekly]);
			}

			m_sceneChanger.loadLevel( m_nextScene );
		}
	}
}
