/*
 * Moves a character's head bone from the tracker's output. Start logs any missing inspector
 * references, sizes the inherited filter history arrays, and records HeadToRoot, the offset from a
 * head-relative root position to the actual root bone. Update copies the tracker's translation,
 * Euler rotation and scale onto the head bone's local transform, but only while the tracker status
 * is Ok.
 */
using ULSTrackerForUnity;
using UnityEngine;

namespace Renneren.Eltanix
{
    public class MovementULS : Movement 
    {
        

        // Inspector fields
        public ULSTracker ulsTracker;

        // Use this for initialization
        void Start()
        {
            if (ulsTracker == null) { Debug.LogError("Assign a tracker", this); }
            if (HeadBone == null) { Debug.LogError("Assign a head bone transform", this); }
            if (RootBone == null) { Debug.LogError("Assign the root bone transform", this); }

            translationHistory = new Vector3[TranslationFilterWindowSize];
            rotationHistory = new Vector3[RotationFilterWindowSize];

            // HeadRootOffset is applied along the head bone's own right, up and forward axes, not
            // along world axes.
            Vector3 canonicalRootPosition = HeadBone.position 
                + HeadBone.right * HeadRootOffset.x 
                + HeadBone.up * HeadRootOffset.y
                + HeadBone.forward * HeadRootOffset.z;
            
            HeadToRoot = RootBone.position - canonicalRootPosition;
        }
        
        // Update is called once per frame
        void Update()
        {
            // Any status other than Ok leaves the head bone at its last pose.
            if (ulsTracker.TrackerStatus != TrackStatus.Ok) { return; }

            HeadBone.localPosition = ulsTracker.Translation;
            HeadBone.localRotation = Quaternion.Euler(ulsTracker.Rotation);
            HeadBone.localScale = ulsTracker.Scale;
        }
    }
}
