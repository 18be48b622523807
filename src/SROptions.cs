/*
 * Holds the settings and actions for the debug options panel as one shared object reached through
 * Current. Most properties read and write PlayerPrefs on every access, call PlayerPrefs.Save at
 * once and then raise PropertyChanged so views can refresh. Some also push the value into a live
 * game object such as DataCore, TouchInputManager or an overlay controller. The attributes nested
 * here carry panel metadata: ranges, steps, order and display names. The action methods switch
 * language, clear it, jump to a wave or load a test scene.
 */
using System;
using System.ComponentModel;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SROptions
{
	/// <summary>
	/// Backs CalibrationUI in memory only, so it starts false on every launch and is never written
	/// to PlayerPrefs.
	/// </summary>
	private bool _calibrationUI;
	
	/// <summary>
	/// Created once, when the class is first used; Current always returns this same object, so
	/// every caller shares its subscribers and its calibration flag.
	/// </summary>
	private static readonly SROptions _current = new SROptions();
	
	public static SROptions Current
	{
		get
		{
			return _current;
		}
	}
	
	
	public event SROptionsPropertyChanged PropertyChanged;
	
	/// <summary>
	/// Passes the given name to every PropertyChanged subscriber; the null check keeps a call from
	/// throwing when nobody has subscribed.
	/// </summary>
	public void OnPropertyChanged(string propertyName)
	{
		if (PropertyChanged != null)
		{
			PropertyChanged(this, propertyName);
		}
	}

	
	[Category("Localization")]
	public string LanguagePref
	{
		// Falls back to "ENGLISH" when the key has never been set or has been removed by
		// ClearLanguage.
		get { return PlayerPrefs.GetString("LanguagePref", "ENGLISH"); }
		set
		{
			// Save writes the value now rather than waiting for a normal quit, and the
			// notification is raised only after that write.
			PlayerPrefs.SetString("LanguagePref", value);
			PlayerPrefs.Save();
			OnPropertyChanged("LanguagePref");
		}
	}
	[Category("Localization")]
	[DisplayName("Set English")]
	public void SetLanguageEnglishTest()
	{
		// Stores the choice first and then reloads the text; the same string is both the stored
		// preference and the name given to LoadLocalizedText.
		string sEnglish = "ENGLISH";
		LanguagePref = sEnglish;
		Localization.LocalizationManager.Instance.LoadLocalizedText(sEnglish);
	}
	
	[Category("Localization")]
	[DisplayName("Set Spanish")]
	public void SetLanguageSpanishTest()
	{
		string sSpanish = "SPANISH (SPAIN)";
		LanguagePref = sSpanish;
		Localization.LocalizationManager.Instance.LoadLocalizedText(sSpanish);
	}
	
	[Category("Localization")]
	public void ClearLanguage()
	{
		// Removes only the key. It does not call Save, raise a notification or reload text, so the
		// text already shown stays as it is, while the getter now reports "ENGLISH".
		PlayerPrefs.DeleteKey("LanguagePref");
	}

	/// <summary>
	/// Declares a numeric property's minimum and maximum; TotalXP uses 0 to 1200. Nothing in
	/// SROptions enforces this, so a setter called from code accepts any value.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class NumberRangeAttribute : Attribute
	{
		/// <summary>The maximum allowable value</summary>
		public readonly double Max;
		/// <summary>The minimum allowable value</summary>
		public readonly double Min;
	
		public NumberRangeAttribute(double min, double max)
		{
			Min = min;
			Max = max;
		}
	}
	
	/// <summary>
	/// Gives the step size for a numeric control; TotalXP uses a step of 1.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class IncrementAttribute : Attribute
	{
		/// <summary>The increment amount</summary>
		public readonly double Increment;
	
		/// <summary>Initializes a new instance of the <see cref="IncrementAttribute" /> class.</summary>
		/// <param name="increment">The amount to increment by</param>
		public IncrementAttribute(double increment)
		{
			Increment = increment;
		}
	}
	
	/// <summary>
	/// Provides a unique identifier that controls the sorting priority of the control/action.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Method)]
	public sealed class SortAttribute : Attribute
	{
		/// <summary>The sorting priority</summary>
		public readonly int SortPriority;
	
		/// <summary>Initializes a new instance of the <see cref="SortAttribute"/> class.</summary>
		/// <param name="priority">The priority</param>
		public SortAttribute(int priority)
		{
			// The wave-jump actions below each use their wave number as their priority.
			SortPriority = priority;
		}
	}
	
	/// <summary>
	/// Sets the displayed name of the control/action in the options hub.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Method)]
	public sealed class DisplayNameAttribute : Attribute
	{
		/// <summary>The displayed name</summary>
		public readonly string Name;
	
		/// <summary>Initializes a new instance of the <see cref="DisplayNameAttribute"/> class.</summary>
		/// <param name="name">The name to display</param>
		public DisplayNameAttribute(string name)
		{
			// Because this type is nested in SROptions, [DisplayName] used inside the class binds
			// here and not to System.ComponentModel.DisplayNameAttribute, which the using also
			// brings in.
			Name = name;
		}
	}


	//===Cheats===
	[Category("Cheats")]
	[NumberRange(0, 1200)]
	[Increment(1)]
	public int TotalXP
	{
		get
		{
			// Each read reloads "totalScore" from PlayerPrefs and overwrites DataCore.totalScore,
			// so a score held only in memory and not yet saved is replaced by the stored one.
			DataCore.totalScore = PlayerPrefs.GetInt("totalScore", 0);
			return DataCore.totalScore;
		}
		set
		{
			// Writes and saves, then notifies, and only then sets DataCore.totalScore. A handler
			// that reads that field during the notification still sees the old value.
			PlayerPrefs.SetInt("totalScore", value);
			PlayerPrefs.Save();
			OnPropertyChanged("TotalXP");

			DataCore.totalScore = value;
		}
	}

	[Category("Config")]
	public bool CalibrationUI
	{
		get
		{
			return _calibrationUI;
		}
		set
		{
			// Only the in-memory field changes before the notification is raised.
			_calibrationUI = value;
			OnPropertyChanged("CalibrationUI");
		}
	}

	[Category("Config")]
	public bool UseFreewheel
	{
		get
		{
			// Passes true as the default, so freewheel stays on until it is turned off.
			return PlayerPrefsX.GetBool("useFreewheel", true);
		}
		set
		{
			PlayerPrefsX.SetBool("useFreewheel", value);
			PlayerPrefs.Save();
			OnPropertyChanged("UseFreewheel");
		}
	}

	public bool ShooterCheatOverlay
	{
		get
		{
			return PlayerPrefsX.GetBool("shooterCheatOverlay", false);
		}
		set
		{
			// Stores the flag, then opens or closes the overlay only if its controller exists;
			// otherwise only the stored flag changes. Reading the property never touches the
			// overlay.
			PlayerPrefsX.SetBool("shooterCheatOverlay", value);
			PlayerPrefs.Save();
			OnPropertyChanged("ShooterCheatOverlay");
			if (CheatOverlayController.Instance != null)
			{
				CheatOverlayController.Instance.ToggleMenu(value);
			}
		}
	}
	
	public bool GyroscopeDebug
	{
		get
		{
			return PlayerPrefsX.GetBool("gyroDebug", false);
		}
		set
		{
			// Follows the same pattern as the cheat overlay, but with DebugUIController; without
			// an instance only the stored flag changes.
			PlayerPrefsX.SetBool("gyroDebug", value);
			PlayerPrefs.Save();
			OnPropertyChanged("GyroscopeDebug");
			if (DebugUIController.Instance != null)
			{
				DebugUIController.Instance.ToggleMenu(value);
			}
		}
	}

	[Category("Input")]
	public bool useFallbackInput
	{
		get
		{
			// Each read copies the stored flag into TouchInputManager.useFallback, so reading the
			// property brings input back in line with PlayerPrefs. No default is passed to GetBool
			// here.
			TouchInputManager.useFallback = PlayerPrefsX.GetBool("useDeviceFallbacks");
			return TouchInputManager.useFallback;
		}
		set
		{
			PlayerPrefsX.SetBool("useDeviceFallbacks", value);
			PlayerPrefs.Save();
			OnPropertyChanged("useFallbackInput");
			// The value is applied through SetFallbackEnabled after saving, not through the field
			// that the getter writes.
			TouchInputManager.SetFallbackEnabled(value);
		}
	}

	//===Jump To Wave===
	[Category("Jump To Wave")]
	[DisplayName("1")]
	[Sort(1)]
	public void JumpToWave1()
	{
		// Each of the 25 wave actions passes its own number, from 1 to 25, to EnemyManager's
		// JumpToWave, and its Sort priority equals that number. Adding a wave means adding another
		// method with the same three attributes.
		PKit.Singleton<EnemyManager>.instance.JumpToWave(1);
	}
	[Category("Jump To Wave")]
	[DisplayName("2")]
	[Sort(2)]
	public void JumpToWave2()
	{
		PKit.Singleton<EnemyManager>.instance.JumpToWave(2);
	}
	[Category("Jump To Wave")]
	[DisplayName("3")]
	[Sort(3)]
	public void JumpToWave3()
	{
		PKit.Singleton<EnemyManager>.instance.JumpToWave(3);
	}
	[Category("Jump To Wave")]
	[DisplayName("4")]
	[Sort(4)]
	public void JumpToWave4()
	{
		PKit.Singleton<EnemyManager>.instance.JumpToWave(4);
	}
	[Category("Jump To Wave")]
	[DisplayName("5")]
	[Sort(5)]
	public void JumpToWave5()
	{
		PKit.Singleton<EnemyManager>.instance.JumpToWave(5);
	}
	[Category("Jump To Wave")]
	[DisplayName("6")]
	[Sort(6)]
	public void JumpToWave6()
	{
		PKit.Singleton<EnemyManager>.instance.JumpToWave(6);
	}
	[Category("Jump To Wave")]
	[DisplayName("7")]
	[Sort(7)]
	public void JumpToWave7()
	{
		PKit.Singleton<EnemyManager>.instance.JumpToWave(7);
	}
	[Category("Jump To Wave")]
	[DisplayName("8")]
	[Sort(8)]
	public void JumpToWave8()
	{
		PKit.Singleton<EnemyManager>.instance.JumpToWave(8);
	}
	[Category("Jump To Wave")]
	[DisplayName("9")]
	[Sort(9)]
	public void JumpToWave9()
	{
		PKit.Singleton<EnemyManager>.instance.JumpToWave(9);
	}
	[Category("Jump To Wave")]
	[DisplayName("10")]
	[Sort(10)]
	public void JumpToWave10()
	{
		PKit.Singleton<EnemyManager>.instance.JumpToWave(10);
	}
	[Category("Jump To Wave")]
	[DisplayName("11")]
	[Sort(11)]
	public void JumpToWave11()
	{
		PKit.Singleton<EnemyManager>.instance.JumpToWave(11);
	}
	[Category("Jump To Wave")]
	[DisplayName("12")]
	[Sort(12)]
	public void JumpToWave12()
	{
		PKit.Singleton<EnemyManager>.instance.JumpToWave(12);
	}
	[Category("Jump To Wave")]
	[DisplayName("13")]
	[Sort(13)]
	public void JumpToWave13()
	{
		PKit.Singleton<EnemyManager>.instance.JumpToWave(13);
	}
	[Category("Jump To Wave")]
	[DisplayName("14")]
	[Sort(14)]
	public void JumpToWave14()
	{
		PKit.Singleton<EnemyManager>.instance.JumpToWave(14);
	}
	[Category("Jump To Wave")]
	[DisplayName("15")]
	[Sort(15)]
	public void JumpToWave15()
	{
		PKit.Singleton<EnemyManager>.instance.JumpToWave(15);
	}
	[Category("Jump To Wave")]
	[DisplayName("16")]
	[Sort(16)]
	public void JumpToWave16()
	{
		PKit.Singleton<EnemyManager>.instance.JumpToWave(16);
	}
	[Category("Jump To Wave")]
	[DisplayName("17")]
	[Sort(17)]
	public void JumpToWave17()
	{
		PKit.Singleton<EnemyManager>.instance.JumpToWave(17);
	}
	[Category("Jump To Wave")]
	[DisplayName("18")]
	[Sort(18)]
	public void JumpToWave18()
	{
		PKit.Singleton<EnemyManager>.instance.JumpToWave(18);
	}
	[Category("Jump To Wave")]
	[DisplayName("19")]
	[Sort(19)]
	public void JumpToWave19()
	{
		PKit.Singleton<EnemyManager>.instance.JumpToWave(19);
	}
	[Category("Jump To Wave")]
	[DisplayName("20")]
	[Sort(20)]
	public void JumpToWave20()
	{
		PKit.Singleton<EnemyManager>.instance.JumpToWave(20);
	}
	[Category("Jump To Wave")]
	[DisplayName("21")]
	[Sort(21)]
	public void JumpToWave21()
	{
		PKit.Singleton<EnemyManager>.instance.JumpToWave(21);
	}
	[Category("Jump To Wave")]
	[DisplayName("22")]
	[Sort(22)]
	public void JumpToWave22()
	{
		PKit.Singleton<EnemyManager>.instance.JumpToWave(22);
	}
	[Category("Jump To Wave")]
	[DisplayName("23")]
	[Sort(23)]
	public void JumpToWave23()
	{
		PKit.Singleton<EnemyManager>.instance.JumpToWave(23);
	}
	[Category("Jump To Wave")]
	[DisplayName("24")]
	[Sort(24)]
	public void JumpToWave24()
	{
		PKit.Singleton<EnemyManager>.instance.JumpToWave(24);
	}
	[Category("Jump To Wave")]
	[DisplayName("25")]
	[Sort(25)]
	public void JumpToWave25()
	{
		PKit.Singleton<EnemyManager>.instance.JumpToWave(25);
	}

	[Category("TestScene")]
	public void LoadTestScene()
	{
		// Replaces the current scene with the one at build index 4, then hides the debug panel.
		SceneManager.LoadScene(4);
		SRDebug.Instance.HideDebugPanel();
	}
}
