/*
 * Base class that gives a MonoBehaviour type T a single shared instance. Instance creates a
 * GameObject named "_" plus the type name on first access in play mode, and Awake records the
 * first T that wakes.
 */
using System.Diagnostics;
using UnityEngine;

namespace Renneren.Utilities
{
/// <summary>
/// AutoSingleton.
/// </summary>
/// <typeparam name="T">The typed parameter.</typeparam>
public abstract class AutoSingleton<T> : MonoBehaviour where T : AutoSingleton<T> 
{
	/// <summary>
	/// The instance.
	/// </summary>
	private static T _instance;

	protected AutoSingleton() {}

	/// <summary>
	/// Gets the instance.
	/// </summary>
	/// <value>The instance.</value>
	public static T Instance
	{
		[DebuggerStepThrough]
		get
		{
				// AddComponent runs Awake at once, which sets _instance, so the new object is
				// returned in the same call. Outside play mode this returns null when no instance
				// exists.
				if (_instance == null && Application.isPlaying)
				{
					// Create a new GameObject holding the component
					GameObject go = new GameObject("_" + typeof(T).Name);
					go.AddComponent<T>();
				}
				return _instance;
		}
	}

	/// <summary>
	/// Gets a value indicating whether this instance has instance.
	/// </summary>
	/// <value><c>true</c> if this instance has instance; otherwise, <c>false</c>.</value>
	public static bool HasInstance
	{
		get { return _instance != null; }
	}

	/// <summary>
	/// Raises the awake event.
	/// </summary>
	protected virtual void Awake()
	{
		// A subclass that overrides Awake must call base.Awake. Otherwise _instance stays null and
		// every access creates another object.
		if (_instance != null)
		{
			UnityEngine.Debug.LogWarningFormat ("More than one singleton object of type {0} exists", typeof(T).Name);
			return;
		}

		_instance = (T)this;
	}

	/// <summary>
	/// Raises the application quit event.
	/// </summary>
	private void OnApplicationQuit()
	{
		_instance = null;
	}
}
}
