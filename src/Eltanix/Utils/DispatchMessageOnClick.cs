/*
 * Wraps each click of the required Button in a new Message built from the configured GameEvents
 * value and passes it to Globals.EventDispatcher.
 */
using Eltanix.Events;
using UnityEngine;
using UnityEngine.UI;

namespace Eltanix.Utils
{
	[RequireComponent ( typeof ( Button ) )]
	public class DispatchMessageOnClick : MonoBehaviour
	{
		[SerializeField]
		[Tooltip("The GameEvents that will be dispatched on click")]
		private GameEvents m_messageToDispatch;
		
		Button m_button;

		void Awake ()
		{
			m_button = GetComponent<Button>();
		}

		void Start ()
		{
			// Subscribing here relies on Awake having already cached m_button.
			m_button.onClick.AddListener ( OnClick );
		}

		void OnDestroy ()
		{
			m_button.onClick.RemoveListener ( OnClick );
		}

		void OnClick ()
		{
			Message message = new Message ( m_messageToDispatch );
			Globals.EventDispatcher.DispatchEvent ( message );
		}
	}
}
