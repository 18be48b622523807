// Stand-in for the face-tracker samples' Movement base: the head/root bones, offsets and filter settings its subclasses use.
using UnityEngine;

public class Movement : MonoBehaviour
{
    public Transform HeadBone;
    public Transform RootBone;
    public Vector3 TranslationOffset;
    public Vector3 TranslationScale = Vector3.one;
    public Vector3 HeadRootOffset;
    public Vector3 HeadToRoot;
    public int TranslationFilterWindowSize = 1;
    public int RotationFilterWindowSize = 1;
    public Vector3[] translationHistory;
    public Vector3[] rotationHistory;
}
