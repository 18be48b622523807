/*
 * Serializable callback that sends MethodName to Target's GameObject, doing nothing outside Play
 * Mode or when either is unset.
 */
using System;
using UnityEngine;

namespace I2.Loc
{
	#region Events

	[Serializable]
	public class EventCallback
	{
		public MonoBehaviour Target;
		public string MethodName = string.Empty;

		public void Execute (UnityEngine.Object Sender=null)
		{
			if (HasCallback() && Application.isPlaying)
				Target.gameObject.SendMessage(MethodName, Sender, SendMessageOptions.DontRequireReceiver );
		}

		public bool HasCallback() {return Target!=null && !string.IsNullOrEmpty(MethodName);}
	}

	#endregion
}
