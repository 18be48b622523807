/*
 * String constants naming metric fields, written as underscore-separated words; TotalScore here
 * differs in spelling from the preference key of the same name.
 */
using UnityEngine;

public class Ben10StringsMetrics
{
	public const string DeviceName = "Device_Name";
	public const string DeviceType = "Device_Type";
	public const string SessionID = "Session_ID";
	public const string Character = "Character";
	public const string TimeStamp = "Time_Stamp";
	public const string WaveID = "Wave_ID";
	public const string Attempt = "Attempt";
	public const string SkillLevel = "Skill_Level";
	public const string DamageTaken = "Damage_Taken";
	public const string TimeTaken = "Time_Taken";
	public const string BuildNumber = "Build_Number";
	public const string TotalScore = "Total_Score";
}
