/*
 * Declares empty private nested classes inside AOTDummy, each deriving from one FlowCanvas node
 * type closed over a concrete type argument, so that every such constructed generic type is named
 * statically in the program. Nothing here is instantiated or called, and the classes add no
 * members; each exists only to reference its base type. This matters where generic types cannot be
 * built at runtime, as under ahead-of-time compilation, and value-type arguments in particular
 * each need their own instantiation. The declarations are grouped by node type, and most groups
 * repeat one list of twenty-four type arguments in the same order.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml.Serialization;
using System.Linq.Expressions;
using FlowCanvas;
using FlowCanvas.Nodes;
using ParadoxNotion;
using ParadoxNotion.Design;
namespace ParadoxNotion.Internal {
	internal partial class AOTDummy
	{
		/// <summary>
		/// Unlike the later groups, this base is written fully qualified, although the
		/// FlowCanvas.Nodes using directive would resolve it either way. A base must stay
		/// non-sealed, keep a constructor these classes can reach, and accept the type argument
		/// under its generic constraints, or the matching declaration stops compiling.
		/// </summary>
		class FlowCanvas_Nodes_RelayValueOutput_Eltanix_Upgrades_UpgradeLevel : FlowCanvas.Nodes.RelayValueOutput<Eltanix.Upgrades.UpgradeLevel> {}
		/// <summary>
		/// LayerMask is a struct, so its relay node is a separate value-type instantiation that
		/// needs its own reference here.
		/// </summary>
		class FlowCanvas_Nodes_RelayValueOutput_UnityEngine_LayerMask : FlowCanvas.Nodes.RelayValueOutput<UnityEngine.LayerMask> {}
		
		/// <summary>
		/// Names follow one pattern: the base's namespace and name with dots turned into
		/// underscores, then the argument's namespace-qualified name, so
		/// RemoveDictionaryKey&lt;bool&gt; becomes
		/// FlowCanvas_Nodes_RemoveDictionaryKey_System_Boolean, using the CLR name System.Boolean
		/// instead of the keyword. Every name must be unique within AOTDummy, so a repeated
		/// argument in a group fails to compile rather than being ignored. Nested classes with no
		/// modifier are private, so no code outside AOTDummy can refer to these.
		/// </summary>
		class FlowCanvas_Nodes_RemoveDictionaryKey_System_Boolean : RemoveDictionaryKey<bool> {}
		/// <summary>
		/// float and int appear under their CLR names, System.Single and System.Int32, in the class
		/// names.
		/// </summary>
		class FlowCanvas_Nodes_RemoveDictionaryKey_System_Single : RemoveDictionaryKey<float> {}
		class FlowCanvas_Nodes_RemoveDictionaryKey_System_Int32 : RemoveDictionaryKey<int> {}
		class FlowCanvas_Nodes_RemoveDictionaryKey_UnityEngine_Vector2 : RemoveDictionaryKey<UnityEngine.Vector2> {}
		class FlowCanvas_Nodes_RemoveDictionaryKey_UnityEngine_Vector3 : RemoveDictionaryKey<UnityEngine.Vector3> {}
		class FlowCanvas_Nodes_RemoveDictionaryKey_UnityEngine_Vector4 : RemoveDictionaryKey<UnityEngine.Vector4> {}
		class FlowCanvas_Nodes_RemoveDictionaryKey_UnityEngine_Quaternion : RemoveDictionaryKey<UnityEngine.Quaternion> {}
		/// <summary>
		/// Keyframe, like most arguments in this list, is a Unity struct, which is the case where a
		/// shared reference-type instantiation cannot be reused.
		/// </summary>
		class FlowCanvas_Nodes_RemoveDictionaryKey_UnityEngine_Keyframe : RemoveDictionaryKey<UnityEngine.Keyframe> {}
		class FlowCanvas_Nodes_RemoveDictionaryKey_UnityEngine_Bounds : RemoveDictionaryKey<UnityEngine.Bounds> {}
		class FlowCanvas_Nodes_RemoveDictionaryKey_UnityEngine_Color : RemoveDictionaryKey<UnityEngine.Color> {}
		class FlowCanvas_Nodes_RemoveDictionaryKey_UnityEngine_Rect : RemoveDictionaryKey<UnityEngine.Rect> {}
		/// <summary>
		/// ContactPoint and ContactPoint2D are Unity structs, each listed separately because the 2D
		/// and 3D types are unrelated.
		/// </summary>
		class FlowCanvas_Nodes_RemoveDictionaryKey_UnityEngine_ContactPoint : RemoveDictionaryKey<UnityEngine.ContactPoint> {}
		class FlowCanvas_Nodes_RemoveDictionaryKey_UnityEngine_ContactPoint2D : RemoveDictionaryKey<UnityEngine.ContactPoint2D> {}
		/// <summary>
		/// Collision and Collision2D are Unity classes rather than structs; they stay in the list
		/// so every group covers the same arguments.
		/// </summary>
		class FlowCanvas_Nodes_RemoveDictionaryKey_UnityEngine_Collision : RemoveDictionaryKey<UnityEngine.Collision> {}
		class FlowCanvas_Nodes_RemoveDictionaryKey_UnityEngine_Collision2D : RemoveDictionaryKey<UnityEngine.Collision2D> {}
		class FlowCanvas_Nodes_RemoveDictionaryKey_UnityEngine_RaycastHit : RemoveDictionaryKey<UnityEngine.RaycastHit> {}
		class FlowCanvas_Nodes_RemoveDictionaryKey_UnityEngine_RaycastHit2D : RemoveDictionaryKey<UnityEngine.RaycastHit2D> {}
		class FlowCanvas_Nodes_RemoveDictionaryKey_UnityEngine_Ray : RemoveDictionaryKey<UnityEngine.Ray> {}
		/// <summary>
		/// Space is a Unity enum, and an enum argument is its own value type, distinct from its
		/// underlying integer type.
		/// </summary>
		class FlowCanvas_Nodes_RemoveDictionaryKey_UnityEngine_Space : RemoveDictionaryKey<UnityEngine.Space> {}
		/// <summary>
		/// From here to UpgradeLevel the arguments are the project's own types; if one of them is
		/// renamed or moved, each group's class name and base argument must be updated together.
		/// </summary>
		class FlowCanvas_Nodes_RemoveDictionaryKey_Eltanix_Ads_AdType : RemoveDictionaryKey<Eltanix.Ads.AdType> {}
		class FlowCanvas_Nodes_RemoveDictionaryKey_Eltanix_Levels_Chapter : RemoveDictionaryKey<Eltanix.Levels.Chapter> {}
		class FlowCanvas_Nodes_RemoveDictionaryKey_Eltanix_Levels_LevelTypes : RemoveDictionaryKey<Eltanix.Levels.LevelTypes> {}
		class FlowCanvas_Nodes_RemoveDictionaryKey_Eltanix_Upgrades_UpgradeLevel : RemoveDictionaryKey<Eltanix.Upgrades.UpgradeLevel> {}
		/// <summary>
		/// LayerMask closes the twenty-four-entry list; a type added to the list belongs at the
		/// same position in every group so the groups can be compared line by line.
		/// </summary>
		class FlowCanvas_Nodes_RemoveDictionaryKey_UnityEngine_LayerMask : RemoveDictionaryKey<UnityEngine.LayerMask> {}
		
		/// <summary>
		/// Same twenty-four arguments in the same order, now closing RemoveListItem; a type added
		/// to one group usually needs a matching line in each of the others.
		/// </summary>
		class FlowCanvas_Nodes_RemoveListItem_System_Boolean : RemoveListItem<bool> {}
		class FlowCanvas_Nodes_RemoveListItem_System_Single : RemoveListItem<float> {}
		class FlowCanvas_Nodes_RemoveListItem_System_Int32 : RemoveListItem<int> {}
		class FlowCanvas_Nodes_RemoveListItem_UnityEngine_Vector2 : RemoveListItem<UnityEngine.Vector2> {}
		class FlowCanvas_Nodes_RemoveListItem_UnityEngine_Vector3 : RemoveListItem<UnityEngine.Vector3> {}
		class FlowCanvas_Nodes_RemoveListItem_UnityEngine_Vector4 : RemoveListItem<UnityEngine.Vector4> {}
		class FlowCanvas_Nodes_RemoveListItem_UnityEngine_Quaternion : RemoveListItem<UnityEngine.Quaternion> {}
		class FlowCanvas_Nodes_RemoveListItem_UnityEngine_Keyframe : RemoveListItem<UnityEngine.Keyframe> {}
		class FlowCanvas_Nodes_RemoveListItem_UnityEngine_Bounds : RemoveListItem<UnityEngine.Bounds> {}
		class FlowCanvas_Nodes_RemoveListItem_UnityEngine_Color : RemoveListItem<UnityEngine.Color> {}
		class FlowCanvas_Nodes_RemoveListItem_UnityEngine_Rect : RemoveListItem<UnityEngine.Rect> {}
		class FlowCanvas_Nodes_RemoveListItem_UnityEngine_ContactPoint : RemoveListItem<UnityEngine.ContactPoint> {}
		class FlowCanvas_Nodes_RemoveListItem_UnityEngine_ContactPoint2D : RemoveListItem<UnityEngine.ContactPoint2D> {}
		class FlowCanvas_Nodes_RemoveListItem_UnityEngine_Collision : RemoveListItem<UnityEngine.Collision> {}
		class FlowCanvas_Nodes_RemoveListItem_UnityEngine_Collision2D : RemoveListItem<UnityEngine.Collision2D> {}
		class FlowCanvas_Nodes_RemoveListItem_UnityEngine_RaycastHit : RemoveListItem<UnityEngine.RaycastHit> {}
		class FlowCanvas_Nodes_RemoveListItem_UnityEngine_RaycastHit2D : RemoveListItem<UnityEngine.RaycastHit2D> {}
		class FlowCanvas_Nodes_RemoveListItem_UnityEngine_Ray : RemoveListItem<UnityEngine.Ray> {}
		class FlowCanvas_Nodes_RemoveListItem_UnityEngine_Space : RemoveListItem<UnityEngine.Space> {}
		class FlowCanvas_Nodes_RemoveListItem_Eltanix_Ads_AdType : RemoveListItem<Eltanix.Ads.AdType> {}
		class FlowCanvas_Nodes_RemoveListItem_Eltanix_Levels_Chapter : RemoveListItem<Eltanix.Levels.Chapter> {}
		class FlowCanvas_Nodes_RemoveListItem_Eltanix_Levels_LevelTypes : RemoveListItem<Eltanix.Levels.LevelTypes> {}
		class FlowCanvas_Nodes_RemoveListItem_Eltanix_Upgrades_UpgradeLevel : RemoveListItem<Eltanix.Upgrades.UpgradeLevel> {}
		class FlowCanvas_Nodes_RemoveListItem_UnityEngine_LayerMask : RemoveListItem<UnityEngine.LayerMask> {}
		
		/// <summary>
		/// RemoveListItemAt gets the same list again, keeping its class names in step with the
		/// RemoveListItem group above.
		/// </summary>
		class FlowCanvas_Nodes_RemoveListItemAt_System_Boolean : RemoveListItemAt<bool> {}
		class FlowCanvas_Nodes_RemoveListItemAt_System_Single : RemoveListItemAt<float> {}
		class FlowCanvas_Nodes_RemoveListItemAt_System_Int32 : RemoveListItemAt<int> {}
		class FlowCanvas_Nodes_RemoveListItemAt_UnityEngine_Vector2 : RemoveListItemAt<UnityEngine.Vector2> {}
		class FlowCanvas_Nodes_RemoveListItemAt_UnityEngine_Vector3 : RemoveListItemAt<UnityEngine.Vector3> {}
		class FlowCanvas_Nodes_RemoveListItemAt_UnityEngine_Vector4 : RemoveListItemAt<UnityEngine.Vector4> {}
		class FlowCanvas_Nodes_RemoveListItemAt_UnityEngine_Quaternion : RemoveListItemAt<UnityEngine.Quaternion> {}
		class FlowCanvas_Nodes_RemoveListItemAt_UnityEngine_Keyframe : RemoveListItemAt<UnityEngine.Keyframe> {}
		class FlowCanvas_Nodes_RemoveListItemAt_UnityEngine_Bounds : RemoveListItemAt<UnityEngine.Bounds> {}
		class FlowCanvas_Nodes_RemoveListItemAt_UnityEngine_Color : RemoveListItemAt<UnityEngine.Color> {}
		class FlowCanvas_Nodes_RemoveListItemAt_UnityEngine_Rect : RemoveListItemAt<UnityEngine.Rect> {}
		class FlowCanvas_Nodes_RemoveListItemAt_UnityEngine_ContactPoint : RemoveListItemAt<UnityEngine.ContactPoint> {}
		class FlowCanvas_Nodes_RemoveListItemAt_UnityEngine_ContactPoint2D : RemoveListItemAt<UnityEngine.ContactPoint2D> {}
		class FlowCanvas_Nodes_RemoveListItemAt_UnityEngine_Collision : RemoveListItemAt<UnityEngine.Collision> {}
		class FlowCanvas_Nodes_RemoveListItemAt_UnityEngine_Collision2D : RemoveListItemAt<UnityEngine.Collision2D> {}
		class FlowCanvas_Nodes_RemoveListItemAt_UnityEngine_RaycastHit : RemoveListItemAt<UnityEngine.RaycastHit> {}
		class FlowCanvas_Nodes_RemoveListItemAt_UnityEngine_RaycastHit2D : RemoveListItemAt<UnityEngine.RaycastHit2D> {}
		class FlowCanvas_Nodes_RemoveListItemAt_UnityEngine_Ray : RemoveListItemAt<UnityEngine.Ray> {}
		class FlowCanvas_Nodes_RemoveListItemAt_UnityEngine_Space : RemoveListItemAt<UnityEngine.Space> {}
		class FlowCanvas_Nodes_RemoveListItemAt_Eltanix_Ads_AdType : RemoveListItemAt<Eltanix.Ads.AdType> {}
		class FlowCanvas_Nodes_RemoveListItemAt_Eltanix_Levels_Chapter : RemoveListItemAt<Eltanix.Levels.Chapter> {}
		class FlowCanvas_Nodes_RemoveListItemAt_Eltanix_Levels_LevelTypes : RemoveListItemAt<Eltanix.Levels.LevelTypes> {}
		class FlowCanvas_Nodes_RemoveListItemAt_Eltanix_Upgrades_UpgradeLevel : RemoveListItemAt<Eltanix.Upgrades.UpgradeLevel> {}
		class FlowCanvas_Nodes_RemoveListItemAt_UnityEngine_LayerMask : RemoveListItemAt<UnityEngine.LayerMask> {}
		
		/// <summary>
		/// SendEvent is closed over the same twenty-four arguments; a type that can travel in one
		/// of these events must also appear here.
		/// </summary>
		class FlowCanvas_Nodes_SendEvent_System_Boolean : SendEvent<bool> {}
		class FlowCanvas_Nodes_SendEvent_System_Single : SendEvent<float> {}
		class FlowCanvas_Nodes_SendEvent_System_Int32 : SendEvent<int> {}
		class FlowCanvas_Nodes_SendEvent_UnityEngine_Vector2 : SendEvent<UnityEngine.Vector2> {}
		class FlowCanvas_Nodes_SendEvent_UnityEngine_Vector3 : SendEvent<UnityEngine.Vector3> {}
		class FlowCanvas_Nodes_SendEvent_UnityEngine_Vector4 : SendEvent<UnityEngine.Vector4> {}
		class FlowCanvas_Nodes_SendEvent_UnityEngine_Quaternion : SendEvent<UnityEngine.Quaternion> {}
		class FlowCanvas_Nodes_SendEvent_UnityEngine_Keyframe : SendEvent<UnityEngine.Keyframe> {}
		class FlowCanvas_Nodes_SendEvent_UnityEngine_Bounds : SendEvent<UnityEngine.Bounds> {}
		class FlowCanvas_Nodes_SendEvent_UnityEngine_Color : SendEvent<UnityEngine.Color> {}
		class FlowCanvas_Nodes_SendEvent_UnityEngine_Rect : SendEvent<UnityEngine.Rect> {}
		class FlowCanvas_Nodes_SendEvent_UnityEngine_ContactPoint : SendEvent<UnityEngine.ContactPoint> {}
		class FlowCanvas_Nodes_SendEvent_UnityEngine_ContactPoint2D : SendEvent<UnityEngine.ContactPoint2D> {}
		class FlowCanvas_Nodes_SendEvent_UnityEngine_Collision : SendEvent<UnityEngine.Collision> {}
		class FlowCanvas_Nodes_SendEvent_UnityEngine_Collision2D : SendEvent<UnityEngine.Collision2D> {}
		class FlowCanvas_Nodes_SendEvent_UnityEngine_RaycastHit : SendEvent<UnityEngine.RaycastHit> {}
		class FlowCanvas_Nodes_SendEvent_UnityEngine_RaycastHit2D : SendEvent<UnityEngine.RaycastHit2D> {}
		class FlowCanvas_Nodes_SendEvent_UnityEngine_Ray : SendEvent<UnityEngine.Ray> {}
		class FlowCanvas_Nodes_SendEvent_UnityEngine_Space : SendEvent<UnityEngine.Space> {}
		class FlowCanvas_Nodes_SendEvent_Eltanix_Ads_AdType : SendEvent<Eltanix.Ads.AdType> {}
		class FlowCanvas_Nodes_SendEvent_Eltanix_Levels_Chapter : SendEvent<Eltanix.Levels.Chapter> {}
		class FlowCanvas_Nodes_SendEvent_Eltanix_Levels_LevelTypes : SendEvent<Eltanix.Levels.LevelTypes> {}
		class FlowCanvas_Nodes_SendEvent_Eltanix_Upgrades_UpgradeLevel : SendEvent<Eltanix.Upgrades.UpgradeLevel> {}
		class FlowCanvas_Nodes_SendEvent_UnityEngine_LayerMask : SendEvent<UnityEngine.LayerMask> {}
		
		/// <summary>
		/// The SendGlobalEvent group follows the same order but covers fourteen arguments, bool
		/// through Collision.
		/// </summary>
		class FlowCanvas_Nodes_SendGlobalEvent_System_Boolean : SendGlobalEvent<bool> {}
		class FlowCanvas_Nodes_SendGlobalEvent_System_Single : SendGlobalEvent<float> {}
		class FlowCanvas_Nodes_SendGlobalEvent_System_Int32 : SendGlobalEvent<int> {}
		class FlowCanvas_Nodes_SendGlobalEvent_UnityEngine_Vector2 : SendGlobalEvent<UnityEngine.Vector2> {}
		class FlowCanvas_Nodes_SendGlobalEvent_UnityEngine_Vector3 : SendGlobalEvent<UnityEngine.Vector3> {}
		class FlowCanvas_Nodes_SendGlobalEvent_UnityEngine_Vector4 : SendGlobalEvent<UnityEngine.Vector4> {}
		class FlowCanvas_Nodes_SendGlobalEvent_UnityEngine_Quaternion : SendGlobalEvent<UnityEngine.Quaternion> {}
		class FlowCanvas_Nodes_SendGlobalEvent_UnityEngine_Keyframe : SendGlobalEvent<UnityEngine.Keyframe> {}
		class FlowCanvas_Nodes_SendGlobalEvent_UnityEngine_Bounds : SendGlobalEvent<UnityEngine.Bounds> {}
		class FlowCanvas_Nodes_SendGlobalEvent_UnityEngine_Color : SendGlobalEvent<UnityEngine.Color> {}
		class FlowCanvas_Nodes_SendGlobalEvent_UnityEngine_Rect : SendGlobalEvent<UnityEngine.Rect> {}
		class FlowCanvas_Nodes_SendGlobalEvent_UnityEngine_ContactPoint : SendGlobalEvent<UnityEngine.ContactPoint> {}
		class FlowCanvas_Nodes_SendGlobalEvent_UnityEngine_ContactPoint2D : SendGlobalEvent<UnityEngine.ContactPoint2D> {}
		/// <summary>
		/// Collision ends this group; a type appended here keeps to the shared list's order and
		/// naming pattern.
		/// </summary>
		class FlowCanvas_Nodes_SendGlobalEvent_UnityEngine_Collision : SendGlobalEvent<UnityEngine.Collision> {}

	}
}
