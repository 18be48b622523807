/*
 * Forces a fixed set of closed generic condition task types into the compiled assembly by
 * declaring an empty private subclass of each one. An ahead-of-time compiler such as Unity's
 * IL2CPP only generates native code for generic instantiations it can find, so each declaration
 * here gives it one concrete pairing of a generic base and a type argument. Five generic bases are
 * covered, each closed over a mix of primitives, UnityEngine types and project types. The classes
 * hold no members, state or calls; their only job is to exist, and adding a line is how a new
 * pairing becomes available to ahead-of-time builds.
 */
namespace ParadoxNotion.Internal
{
    internal partial class AOTDummy
    {
        #region NodeCanvas.Tasks.Conditions.CheckStaticCSharpEvent

        /// <summary>
        /// Every entry follows one pattern: the class name is the base type's full name plus the
        /// type argument's full name, with dots turned into underscores. For example,
        /// CheckStaticCSharpEvent closed over UnityEngine.Color becomes
        /// NodeCanvas_Tasks_Conditions_CheckStaticCSharpEvent_UnityEngine_Color. Unlike the next
        /// three regions, this one starts at Color, so bool, float, int, the vector types,
        /// Quaternion, Keyframe and Bounds get no CheckStaticCSharpEvent instantiation from this
        /// class.
        /// </summary>
        private class NodeCanvas_Tasks_Conditions_CheckStaticCSharpEvent_UnityEngine_Color : NodeCanvas.Tasks.Conditions.CheckStaticCSharpEvent<UnityEngine.Color> { }
        private class NodeCanvas_Tasks_Conditions_CheckStaticCSharpEvent_UnityEngine_Rect : NodeCanvas.Tasks.Conditions.CheckStaticCSharpEvent<UnityEngine.Rect> { }
        private class NodeCanvas_Tasks_Conditions_CheckStaticCSharpEvent_UnityEngine_ContactPoint : NodeCanvas.Tasks.Conditions.CheckStaticCSharpEvent<UnityEngine.ContactPoint> { }
        private class NodeCanvas_Tasks_Conditions_CheckStaticCSharpEvent_UnityEngine_ContactPoint2D : NodeCanvas.Tasks.Conditions.CheckStaticCSharpEvent<UnityEngine.ContactPoint2D> { }
        /// <summary>
        /// Collision and Collision2D are classes in UnityEngine rather than structs, so these two
        /// entries close the generic over reference types; the declaration is written the same way
        /// either way.
        /// </summary>
        private class NodeCanvas_Tasks_Conditions_CheckStaticCSharpEvent_UnityEngine_Collision : NodeCanvas.Tasks.Conditions.CheckStaticCSharpEvent<UnityEngine.Collision> { }
        private class NodeCanvas_Tasks_Conditions_CheckStaticCSharpEvent_UnityEngine_Collision2D : NodeCanvas.Tasks.Conditions.CheckStaticCSharpEvent<UnityEngine.Collision2D> { }
        private class NodeCanvas_Tasks_Conditions_CheckStaticCSharpEvent_UnityEngine_RaycastHit : NodeCanvas.Tasks.Conditions.CheckStaticCSharpEvent<UnityEngine.RaycastHit> { }
        private class NodeCanvas_Tasks_Conditions_CheckStaticCSharpEvent_UnityEngine_RaycastHit2D : NodeCanvas.Tasks.Conditions.CheckStaticCSharpEvent<UnityEngine.RaycastHit2D> { }
        private class NodeCanvas_Tasks_Conditions_CheckStaticCSharpEvent_UnityEngine_Ray : NodeCanvas.Tasks.Conditions.CheckStaticCSharpEvent<UnityEngine.Ray> { }
        /// <summary>
        /// UnityEngine.Space is an enum, so this entry closes the generic over an enum value type
        /// rather than a struct with fields.
        /// </summary>
        private class NodeCanvas_Tasks_Conditions_CheckStaticCSharpEvent_UnityEngine_Space : NodeCanvas.Tasks.Conditions.CheckStaticCSharpEvent<UnityEngine.Space> { }

        /// <summary>
        /// The empty body compiles only while the base class is unsealed, has an accessible
        /// parameterless constructor and accepts the argument under any constraints it declares. If
        /// the base changes on any of these points, the affected lines stop compiling. These four
        /// arguments come from the project's own Ads, Levels and Upgrades namespaces, so moving or
        /// renaming one needs a matching change to both the type argument and the class name, here
        /// and in the same entry of the regions below.
        /// </summary>
        private class NodeCanvas_Tasks_Conditions_CheckStaticCSharpEvent_Eltanix_Ads_AdType : NodeCanvas.Tasks.Conditions.CheckStaticCSharpEvent<Eltanix.Ads.AdType> { }
        private class NodeCanvas_Tasks_Conditions_CheckStaticCSharpEvent_Eltanix_Levels_Chapter : NodeCanvas.Tasks.Conditions.CheckStaticCSharpEvent<Eltanix.Levels.Chapter> { }
        private class NodeCanvas_Tasks_Conditions_CheckStaticCSharpEvent_Eltanix_Levels_LevelTypes : NodeCanvas.Tasks.Conditions.CheckStaticCSharpEvent<Eltanix.Levels.LevelTypes> { }
        private class NodeCanvas_Tasks_Conditions_CheckStaticCSharpEvent_Eltanix_Upgrades_UpgradeLevel : NodeCanvas.Tasks.Conditions.CheckStaticCSharpEvent<Eltanix.Upgrades.UpgradeLevel> { }

        /// <summary>
        /// LayerMask sits apart from the UnityEngine block but is declared the same way. Its
        /// position has no effect, because only the existence of the closed type matters, not the
        /// order of declarations.
        /// </summary>
        private class NodeCanvas_Tasks_Conditions_CheckStaticCSharpEvent_UnityEngine_LayerMask : NodeCanvas.Tasks.Conditions.CheckStaticCSharpEvent<UnityEngine.LayerMask> { }

        #endregion NodeCanvas.Tasks.Conditions.CheckStaticCSharpEvent

        #region NodeCanvas.Tasks.Conditions.CheckUnityEvent

        /// <summary>
        /// CheckUnityEvent is closed over 24 arguments: the three primitives bool, float and int,
        /// sixteen UnityEngine types from Vector2 to Space, the four project types and LayerMask.
        /// The class name spells each primitive by its System name, so bool gives the suffix
        /// System_Boolean and float gives System_Single. The C# keyword and the System name denote
        /// the same type, so either spelling yields a single instantiation.
        /// </summary>
        private class NodeCanvas_Tasks_Conditions_CheckUnityEvent_System_Boolean : NodeCanvas.Tasks.Conditions.CheckUnityEvent<bool> { }
        private class NodeCanvas_Tasks_Conditions_CheckUnityEvent_System_Single : NodeCanvas.Tasks.Conditions.CheckUnityEvent<float> { }
        private class NodeCanvas_Tasks_Conditions_CheckUnityEvent_System_Int32 : NodeCanvas.Tasks.Conditions.CheckUnityEvent<int> { }
        private class NodeCanvas_Tasks_Conditions_CheckUnityEvent_UnityEngine_Vector2 : NodeCanvas.Tasks.Conditions.CheckUnityEvent<UnityEngine.Vector2> { }
        private class NodeCanvas_Tasks_Conditions_CheckUnityEvent_UnityEngine_Vector3 : NodeCanvas.Tasks.Conditions.CheckUnityEvent<UnityEngine.Vector3> { }
        private class NodeCanvas_Tasks_Conditions_CheckUnityEvent_UnityEngine_Vector4 : NodeCanvas.Tasks.Conditions.CheckUnityEvent<UnityEngine.Vector4> { }
        private class NodeCanvas_Tasks_Conditions_CheckUnityEvent_UnityEngine_Quaternion : NodeCanvas.Tasks.Conditions.CheckUnityEvent<UnityEngine.Quaternion> { }
        private class NodeCanvas_Tasks_Conditions_CheckUnityEvent_UnityEngine_Keyframe : NodeCanvas.Tasks.Conditions.CheckUnityEvent<UnityEngine.Keyframe> { }
        private class NodeCanvas_Tasks_Conditions_CheckUnityEvent_UnityEngine_Bounds : NodeCanvas.Tasks.Conditions.CheckUnityEvent<UnityEngine.Bounds> { }
        private class NodeCanvas_Tasks_Conditions_CheckUnityEvent_UnityEngine_Color : NodeCanvas.Tasks.Conditions.CheckUnityEvent<UnityEngine.Color> { }
        private class NodeCanvas_Tasks_Conditions_CheckUnityEvent_UnityEngine_Rect : NodeCanvas.Tasks.Conditions.CheckUnityEvent<UnityEngine.Rect> { }
        private class NodeCanvas_Tasks_Conditions_CheckUnityEvent_UnityEngine_ContactPoint : NodeCanvas.Tasks.Conditions.CheckUnityEvent<UnityEngine.ContactPoint> { }
        private class NodeCanvas_Tasks_Conditions_CheckUnityEvent_UnityEngine_ContactPoint2D : NodeCanvas.Tasks.Conditions.CheckUnityEvent<UnityEngine.ContactPoint2D> { }
        private class NodeCanvas_Tasks_Conditions_CheckUnityEvent_UnityEngine_Collision : NodeCanvas.Tasks.Conditions.CheckUnityEvent<UnityEngine.Collision> { }
        private class NodeCanvas_Tasks_Conditions_CheckUnityEvent_UnityEngine_Collision2D : NodeCanvas.Tasks.Conditions.CheckUnityEvent<UnityEngine.Collision2D> { }
        private class NodeCanvas_Tasks_Conditions_CheckUnityEvent_UnityEngine_RaycastHit : NodeCanvas.Tasks.Conditions.CheckUnityEvent<UnityEngine.RaycastHit> { }
        private class NodeCanvas_Tasks_Conditions_CheckUnityEvent_UnityEngine_RaycastHit2D : NodeCanvas.Tasks.Conditions.CheckUnityEvent<UnityEngine.RaycastHit2D> { }
        private class NodeCanvas_Tasks_Conditions_CheckUnityEvent_UnityEngine_Ray : NodeCanvas.Tasks.Conditions.CheckUnityEvent<UnityEngine.Ray> { }
        private class NodeCanvas_Tasks_Conditions_CheckUnityEvent_UnityEngine_Space : NodeCanvas.Tasks.Conditions.CheckUnityEvent<UnityEngine.Space> { }

        /// <summary>
        /// The same four project types appear in the CheckStaticCSharpEvent region. A new project
        /// type meant to work with these conditions needs its own line in each region where it
        /// should appear; one entry does not cover the other bases.
        /// </summary>
        private class NodeCanvas_Tasks_Conditions_CheckUnityEvent_Eltanix_Ads_AdType : NodeCanvas.Tasks.Conditions.CheckUnityEvent<Eltanix.Ads.AdType> { }
        private class NodeCanvas_Tasks_Conditions_CheckUnityEvent_Eltanix_Levels_Chapter : NodeCanvas.Tasks.Conditions.CheckUnityEvent<Eltanix.Levels.Chapter> { }
        private class NodeCanvas_Tasks_Conditions_CheckUnityEvent_Eltanix_Levels_LevelTypes : NodeCanvas.Tasks.Conditions.CheckUnityEvent<Eltanix.Levels.LevelTypes> { }
        private class NodeCanvas_Tasks_Conditions_CheckUnityEvent_Eltanix_Upgrades_UpgradeLevel : NodeCanvas.Tasks.Conditions.CheckUnityEvent<Eltanix.Upgrades.UpgradeLevel> { }

        /// <summary>
        /// All these classes are nested in one class, so their names must stay unique across it.
        /// The base-name prefix in each name is what keeps the same argument in different regions
        /// from colliding, for example the LayerMask entries of CheckUnityEvent and
        /// CheckUnityEventValue.
        /// </summary>
        private class NodeCanvas_Tasks_Conditions_CheckUnityEvent_UnityEngine_LayerMask : NodeCanvas.Tasks.Conditions.CheckUnityEvent<UnityEngine.LayerMask> { }

        #endregion NodeCanvas.Tasks.Conditions.CheckUnityEvent

        #region NodeCanvas.Tasks.Conditions.CheckUnityEventValue

        /// <summary>
        /// CheckUnityEventValue takes exactly the same 24 arguments, in the same order, as
        /// CheckUnityEvent above. The two regions can be kept in step by copying an entry and
        /// swapping the base name in both the class name and the base type.
        /// </summary>
        private class NodeCanvas_Tasks_Conditions_CheckUnityEventValue_System_Boolean : NodeCanvas.Tasks.Conditions.CheckUnityEventValue<bool> { }
        private class NodeCanvas_Tasks_Conditions_CheckUnityEventValue_System_Single : NodeCanvas.Tasks.Conditions.CheckUnityEventValue<float> { }
        private class NodeCanvas_Tasks_Conditions_CheckUnityEventValue_System_Int32 : NodeCanvas.Tasks.Conditions.CheckUnityEventValue<int> { }
        private class NodeCanvas_Tasks_Conditions_CheckUnityEventValue_UnityEngine_Vector2 : NodeCanvas.Tasks.Conditions.CheckUnityEventValue<UnityEngine.Vector2> { }
        private class NodeCanvas_Tasks_Conditions_CheckUnityEventValue_UnityEngine_Vector3 : NodeCanvas.Tasks.Conditions.CheckUnityEventValue<UnityEngine.Vector3> { }
        private class NodeCanvas_Tasks_Conditions_CheckUnityEventValue_UnityEngine_Vector4 : NodeCanvas.Tasks.Conditions.CheckUnityEventValue<UnityEngine.Vector4> { }
        private class NodeCanvas_Tasks_Conditions_CheckUnityEventValue_UnityEngine_Quaternion : NodeCanvas.Tasks.Conditions.CheckUnityEventValue<UnityEngine.Quaternion> { }
        private class NodeCanvas_Tasks_Conditions_CheckUnityEventValue_UnityEngine_Keyframe : NodeCanvas.Tasks.Conditions.CheckUnityEventValue<UnityEngine.Keyframe> { }
        private class NodeCanvas_Tasks_Conditions_CheckUnityEventValue_UnityEngine_Bounds : NodeCanvas.Tasks.Conditions.CheckUnityEventValue<UnityEngine.Bounds> { }
        private class NodeCanvas_Tasks_Conditions_CheckUnityEventValue_UnityEngine_Color : NodeCanvas.Tasks.Conditions.CheckUnityEventValue<UnityEngine.Color> { }
        private class NodeCanvas_Tasks_Conditions_CheckUnityEventValue_UnityEngine_Rect : NodeCanvas.Tasks.Conditions.CheckUnityEventValue<UnityEngine.Rect> { }
        private class NodeCanvas_Tasks_Conditions_CheckUnityEventValue_UnityEngine_ContactPoint : NodeCanvas.Tasks.Conditions.CheckUnityEventValue<UnityEngine.ContactPoint> { }
        private class NodeCanvas_Tasks_Conditions_CheckUnityEventValue_UnityEngine_ContactPoint2D : NodeCanvas.Tasks.Conditions.CheckUnityEventValue<UnityEngine.ContactPoint2D> { }
        private class NodeCanvas_Tasks_Conditions_CheckUnityEventValue_UnityEngine_Collision : NodeCanvas.Tasks.Conditions.CheckUnityEventValue<UnityEngine.Collision> { }
        private class NodeCanvas_Tasks_Conditions_CheckUnityEventValue_UnityEngine_Collision2D : NodeCanvas.Tasks.Conditions.CheckUnityEventValue<UnityEngine.Collision2D> { }
        private class NodeCanvas_Tasks_Conditions_CheckUnityEventValue_UnityEngine_RaycastHit : NodeCanvas.Tasks.Conditions.CheckUnityEventValue<UnityEngine.RaycastHit> { }
        private class NodeCanvas_Tasks_Conditions_CheckUnityEventValue_UnityEngine_RaycastHit2D : NodeCanvas.Tasks.Conditions.CheckUnityEventValue<UnityEngine.RaycastHit2D> { }
        private class NodeCanvas_Tasks_Conditions_CheckUnityEventValue_UnityEngine_Ray : NodeCanvas.Tasks.Conditions.CheckUnityEventValue<UnityEngine.Ray> { }
        private class NodeCanvas_Tasks_Conditions_CheckUnityEventValue_UnityEngine_Space : NodeCanvas.Tasks.Conditions.CheckUnityEventValue<UnityEngine.Space> { }

        /// <summary>
        /// As in the two regions above, these four project types follow the UnityEngine block and
        /// come before LayerMask; the grouping is only for reading and has no effect on the result.
        /// </summary>
        private class NodeCanvas_Tasks_Conditions_CheckUnityEventValue_Eltanix_Ads_AdType : NodeCanvas.Tasks.Conditions.CheckUnityEventValue<Eltanix.Ads.AdType> { }
        private class NodeCanvas_Tasks_Conditions_CheckUnityEventValue_Eltanix_Levels_Chapter : NodeCanvas.Tasks.Conditions.CheckUnityEventValue<Eltanix.Levels.Chapter> { }
        private class NodeCanvas_Tasks_Conditions_CheckUnityEventValue_Eltanix_Levels_LevelTypes : NodeCanvas.Tasks.Conditions.CheckUnityEventValue<Eltanix.Levels.LevelTypes> { }
        private class NodeCanvas_Tasks_Conditions_CheckUnityEventValue_Eltanix_Upgrades_UpgradeLevel : NodeCanvas.Tasks.Conditions.CheckUnityEventValue<Eltanix.Upgrades.UpgradeLevel> { }

        private class NodeCanvas_Tasks_Conditions_CheckUnityEventValue_UnityEngine_LayerMask : NodeCanvas.Tasks.Conditions.CheckUnityEventValue<UnityEngine.LayerMask> { }

        #endregion NodeCanvas.Tasks.Conditions.CheckUnityEventValue

        #region NodeCanvas.Tasks.Conditions.CheckVariable

        /// <summary>
        /// CheckVariable repeats the same 24-argument set once more. The compiler instantiates only
        /// the base type written after the colon; the class name is just a unique label. A copied
        /// line whose name was updated but whose base was not would therefore instantiate the wrong
        /// generic without any error.
        /// </summary>
        private class NodeCanvas_Tasks_Conditions_CheckVariable_System_Boolean : NodeCanvas.Tasks.Conditions.CheckVariable<bool> { }
        private class NodeCanvas_Tasks_Conditions_CheckVariable_System_Single : NodeCanvas.Tasks.Conditions.CheckVariable<float> { }
        private class NodeCanvas_Tasks_Conditions_CheckVariable_System_Int32 : NodeCanvas.Tasks.Conditions.CheckVariable<int> { }
        private class NodeCanvas_Tasks_Conditions_CheckVariable_UnityEngine_Vector2 : NodeCanvas.Tasks.Conditions.CheckVariable<UnityEngine.Vector2> { }
        private class NodeCanvas_Tasks_Conditions_CheckVariable_UnityEngine_Vector3 : NodeCanvas.Tasks.Conditions.CheckVariable<UnityEngine.Vector3> { }
        private class NodeCanvas_Tasks_Conditions_CheckVariable_UnityEngine_Vector4 : NodeCanvas.Tasks.Conditions.CheckVariable<UnityEngine.Vector4> { }
        private class NodeCanvas_Tasks_Conditions_CheckVariable_UnityEngine_Quaternion : NodeCanvas.Tasks.Conditions.CheckVariable<UnityEngine.Quaternion> { }
        private class NodeCanvas_Tasks_Conditions_CheckVariable_UnityEngine_Keyframe : NodeCanvas.Tasks.Conditions.CheckVariable<UnityEngine.Keyframe> { }
        private class NodeCanvas_Tasks_Conditions_CheckVariable_UnityEngine_Bounds : NodeCanvas.Tasks.Conditions.CheckVariable<UnityEngine.Bounds> { }
        private class NodeCanvas_Tasks_Conditions_CheckVariable_UnityEngine_Color : NodeCanvas.Tasks.Conditions.CheckVariable<UnityEngine.Color> { }
        private class NodeCanvas_Tasks_Conditions_CheckVariable_UnityEngine_Rect : NodeCanvas.Tasks.Conditions.CheckVariable<UnityEngine.Rect> { }
        private class NodeCanvas_Tasks_Conditions_CheckVariable_UnityEngine_ContactPoint : NodeCanvas.Tasks.Conditions.CheckVariable<UnityEngine.ContactPoint> { }
        private class NodeCanvas_Tasks_Conditions_CheckVariable_UnityEngine_ContactPoint2D : NodeCanvas.Tasks.Conditions.CheckVariable<UnityEngine.ContactPoint2D> { }
        private class NodeCanvas_Tasks_Conditions_CheckVariable_UnityEngine_Collision : NodeCanvas.Tasks.Conditions.CheckVariable<UnityEngine.Collision> { }
        private class NodeCanvas_Tasks_Conditions_CheckVariable_UnityEngine_Collision2D : NodeCanvas.Tasks.Conditions.CheckVariable<UnityEngine.Collision2D> { }
        private class NodeCanvas_Tasks_Conditions_CheckVariable_UnityEngine_RaycastHit : NodeCanvas.Tasks.Conditions.CheckVariable<UnityEngine.RaycastHit> { }
        private class NodeCanvas_Tasks_Conditions_CheckVariable_UnityEngine_RaycastHit2D : NodeCanvas.Tasks.Conditions.CheckVariable<UnityEngine.RaycastHit2D> { }
        private class NodeCanvas_Tasks_Conditions_CheckVariable_UnityEngine_Ray : NodeCanvas.Tasks.Conditions.CheckVariable<UnityEngine.Ray> { }
        private class NodeCanvas_Tasks_Conditions_CheckVariable_UnityEngine_Space : NodeCanvas.Tasks.Conditions.CheckVariable<UnityEngine.Space> { }

        /// <summary>
        /// These four lines close CheckVariable over the project types, matching the entries of the
        /// two event regions above one for one.
        /// </summary>
        private class NodeCanvas_Tasks_Conditions_CheckVariable_Eltanix_Ads_AdType : NodeCanvas.Tasks.Conditions.CheckVariable<Eltanix.Ads.AdType> { }
        private class NodeCanvas_Tasks_Conditions_CheckVariable_Eltanix_Levels_Chapter : NodeCanvas.Tasks.Conditions.CheckVariable<Eltanix.Levels.Chapter> { }
        private class NodeCanvas_Tasks_Conditions_CheckVariable_Eltanix_Levels_LevelTypes : NodeCanvas.Tasks.Conditions.CheckVariable<Eltanix.Levels.LevelTypes> { }
        private class NodeCanvas_Tasks_Conditions_CheckVariable_Eltanix_Upgrades_UpgradeLevel : NodeCanvas.Tasks.Conditions.CheckVariable<Eltanix.Upgrades.UpgradeLevel> { }

        private class NodeCanvas_Tasks_Conditions_CheckVariable_UnityEngine_LayerMask : NodeCanvas.Tasks.Conditions.CheckVariable<UnityEngine.LayerMask> { }

        #endregion NodeCanvas.Tasks.Conditions.CheckVariable

        #region NodeCanvas.Tasks.Conditions.ListContainsElement

        /// <summary>
        /// ListContainsElement writes its arguments as System.Boolean, System.Single and
        /// System.Int32 rather than bool, float and int. These are the same types, so the resulting
        /// instantiations are identical to those the keyword spelling would give. Its set is
        /// smaller, with 11 entries: the three primitives and the UnityEngine types from Vector2
        /// through Rect.
        /// </summary>
        private class NodeCanvas_Tasks_Conditions_ListContainsElement_System_Boolean : NodeCanvas.Tasks.Conditions.ListContainsElement<System.Boolean> { }
        private class NodeCanvas_Tasks_Conditions_ListContainsElement_System_Single : NodeCanvas.Tasks.Conditions.ListContainsElement<System.Single> { }
        private class NodeCanvas_Tasks_Conditions_ListContainsElement_System_Int32 : NodeCanvas.Tasks.Conditions.ListContainsElement<System.Int32> { }
        private class NodeCanvas_Tasks_Conditions_ListContainsElement_UnityEngine_Vector2 : NodeCanvas.Tasks.Conditions.ListContainsElement<UnityEngine.Vector2> { }
        private class NodeCanvas_Tasks_Conditions_ListContainsElement_UnityEngine_Vector3 : NodeCanvas.Tasks.Conditions.ListContainsElement<UnityEngine.Vector3> { }
        private class NodeCanvas_Tasks_Conditions_ListContainsElement_UnityEngine_Vector4 : NodeCanvas.Tasks.Conditions.ListContainsElement<UnityEngine.Vector4> { }
        private class NodeCanvas_Tasks_Conditions_ListContainsElement_UnityEngine_Quaternion : NodeCanvas.Tasks.Conditions.ListContainsElement<UnityEngine.Quaternion> { }
        private class NodeCanvas_Tasks_Conditions_ListContainsElement_UnityEngine_Keyframe : NodeCanvas.Tasks.Conditions.ListContainsElement<UnityEngine.Keyframe> { }
        private class NodeCanvas_Tasks_Conditions_ListContainsElement_UnityEngine_Bounds : NodeCanvas.Tasks.Conditions.ListContainsElement<UnityEngine.Bounds> { }
        private class NodeCanvas_Tasks_Conditions_ListContainsElement_UnityEngine_Color : NodeCanvas.Tasks.Conditions.ListContainsElement<UnityEngine.Color> { }
        /// <summary>
        /// Rect is the last argument covered for ListContainsElement. ContactPoint, the collision,
        /// raycast and ray types, Space, LayerMask and the project types get no instantiation of
        /// this condition from this class.
        /// </summary>
        private class NodeCanvas_Tasks_Conditions_ListContainsElement_UnityEngine_Rect : NodeCanvas.Tasks.Conditions.ListContainsElement<UnityEngine.Rect> { }

        #endregion NodeCanvas.Tasks.Conditions.ListContainsElement
    }
}
