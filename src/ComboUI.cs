/*
 * Shows the combo count as text, fades it as the combo window runs out, and adds a new style,
 * particles and an optional sound at each multiple of the step size. In Start it finds the
 * ComboMeter on the object tagged MainCamera and subscribes to its value changes. Update reads the
 * same meter each frame to fade the text.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using Eltanix.Gameplay;

/// <summary>
/// Style for one combo step: text size and colour, particle start colour and an optional sound.
/// </summary>
[System.Serializable]
public class ComboUIElements
{
	public AudioClip soundClip; 

	public int fontSize = 60;
		
	public Color fontColor = Color.cyan;

	public Color particleColor = Color.cyan;
}

[RequireComponent(typeof(Text))]
[RequireComponent(typeof(CanvasGroup))]
public class ComboUI : MonoBehaviour
{
	/// <summary>
	/// The AudioSource that will be used to play AudioClips
	/// </summary>
    [SerializeField]
    [Tooltip("The AudioSource that will be used to play AudioClips")]
    private AudioSource m_audioSource = null;

	[SerializeField]
	private ParticleSystem m_particles = null;
	
	/// <summary>
    /// The 'step size' of how often we get VFX on the score text
    /// </summary>
    [SerializeField]
    [Tooltip("The 'step size' of how often we get VFX on the score text")]
    private int m_stepSize;
	
	[SerializeField]
	private List<ComboUIElements> stepValues;

	private Text m_comboText;

	private CanvasGroup m_canvasGroup;

	private ComboMeter m_comboMeter;

	private void Awake()
	{
		m_comboText = GetComponent<Text>();
		m_canvasGroup = GetComponent<CanvasGroup>();
	}

	private void Start()
	{
		// Without a tagged camera or a ComboMeter on it, nothing subscribes and Update does no
		// fading.
		GameObject mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
		if(mainCamera)
		{
		 m_comboMeter = mainCamera.GetComponent<ComboMeter>();
		}

		if(m_comboMeter)
		{
			m_comboMeter.OnValueChanged.AddListener(OnValueChanged);
		}
	}

	private void OnDestroy()
	{
		if(m_comboMeter)
		{
			m_comboMeter.OnValueChanged.RemoveListener(OnValueChanged);
		}
	}

	private void Update()
	{
		if(m_comboMeter)
		{
			// Lerp clamps t to 0..1. With a 2 second expiry and 1 second gone, alpha is 0.5; it
			// stays 0 after the window.
			float normalizedTime = (Time.time - m_comboMeter.TimeSinceLastEnemyDefeated) / m_comboMeter.ExpirationTimeInSeconds;
			m_canvasGroup.alpha = Mathf.Lerp(1f, 0f, normalizedTime);
		}
	}

	public void OnValueChanged(int newVal, int oldVal)
	{
		// A zero or negative count blanks the text and restores the style of the first entry.
		if(newVal <= 0)
		{
			m_comboText.text = string.Empty;
		    ComboUIElements stepValue = stepValues[0];
			m_comboText.color = stepValue.fontColor;
			m_comboText.fontSize = stepValue.fontSize;
		     
		}
		else
		{
			m_canvasGroup.alpha = 1;
			m_comboText.text = "x " + newVal.ToString();
			if(newVal % m_stepSize == 0)
			{			
				// With step size 5 and four styles, a count of 10 picks index 2, while 25 is
				// capped at index 3.
				int index = Mathf.Min((newVal / m_stepSize), stepValues.Count - 1);
				ComboUIElements stepValue = stepValues[index];
				m_comboText.color = stepValue.fontColor;
			    m_comboText.fontSize = stepValue.fontSize;
				ParticleSystem.MainModule main = m_particles.main;
				main.startColor = stepValue.particleColor;
			    m_particles.Play();
			    
		            
				// A step without a clip changes only style and particles.
				if(stepValues[index].soundClip)  
				{
					 m_audioSource.clip = stepValues[index].soundClip;
			            m_audioSource.Play();
				}
			}
		}
	}
}
