/*
 * Asset that binds a character's tracked facial features to its blend shapes. Each feature maps to
 * a blend shape index, a filter amount and a weight range. ULSBinder selects one of these per
 * character and gives it to the tracker.
 */
using UnityEngine;
using System;
using Gamelogic.Extensions;

namespace Renneren.Eltanix.ULS
{
    [Serializable]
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

    }

    [Serializable]
    public class CharacterBlendshapeData
    {
        public int blendShapeIndex;
        public float filterAmount;
        /// <summary>
        /// The weight range defaults to 0–100 unless it is set in the asset.
        /// </summary>
        public Vector2 limits = new Vector2(0, 100);
    }
    
}
