/*
 * Asset, creatable from the editor Create menu, that holds one blendshape binding for each tracked
 * facial feature: jaw, eyes, inner, outer and lowered brows, lip stretchers and nose wrinkle.
 */
using UnityEngine;

namespace Eltanix.SelfieMode
{
	[CreateAssetMenu]
	public class CharacterBindData : ScriptableObject 
	{
		public CharacterBlendshapeData jaw;
		public CharacterBlendshapeData eyeRight;
		public CharacterBlendshapeData eyeLeft;
		public CharacterBlendshapeData browLeftOuter;
		public CharacterBlendshapeData browLeftInner;
		public CharacterBlendshapeData browRightOuter;
		public CharacterBlendshapeData browRightInner;
		public CharacterBlendshapeData browLeftLowerer;
		public CharacterBlendshapeData browRightLowerer;
		public CharacterBlendshapeData lipStretcherLeft;
		public CharacterBlendshapeData lipStretcherRight;
		public CharacterBlendshapeData noseWrinkle;
	}
}
