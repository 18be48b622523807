/*
 * Each press of the button on this object calls SetActive on the chosen object with the configured
 * value. The click handler is attached in Start and detached in OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Eltanix.UI
{
	[RequireComponent( typeof( Button ) )]
	public class SetActiveOnClick : MonoBehaviour
	{
		[Tooltip( "The GameObject that will be updated on click" )]
		[SerializeField]
		private GameObject m_object;

		[Tooltip( "The value SetActive() will be invoked with" )]
		[SerializeField]
		private bool m_valueToSet;

		private Button m_button;

		private void Awake()
		{
			m_button = GetComponent<Button>();
		}

		private void Start()
		{
			m_button.onClick.AddListener( OnClick );
		}

		private void OnDestroy()
		{
			m_button.onClick.RemoveListener( OnClick );
		}

		private void OnClick()
		{
			// Repeat clicks just apply the same state again.
			m_object.SetActive( m_valueToSet );
		}
	}
}
