/*
 * A serializable blendshape binding: the index, a filter amount and limits that default to 0–100.
 */
using System;
using UnityEngine;

namespace Eltanix.SelfieMode
{
	[Serializable]
	public class CharacterBlendshapeData 
	{
		public int blendShapeIndex;
		public float filterAmount;
		public Vector2 limits = new Vector2(0, 100);
	}
}
