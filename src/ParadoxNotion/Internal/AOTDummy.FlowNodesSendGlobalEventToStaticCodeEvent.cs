/*
 * Declares empty nested subclasses of FlowCanvas generic node types. Each one closes a single
 * generic base over a single concrete type argument, such as bool, Vector3, Collision or one of
 * the Eltanix types. The classes add no members, so they matter only because they are declared:
 * each listed closed generic type is spelled out in compiled code, which gives an ahead-of-time
 * compiler a concrete instantiation to generate. They have no access modifier, so they are private
 * to AOTDummy. As a partial class, AOTDummy can be spread across several files. The directive
 * turns off warning CS0219, which flags locals that are assigned but never read, for the rest of
 * this file.
 */
#pragma warning disable 219

namespace ParadoxNotion.Internal {

	partial class AOTDummy {

		/// <summary>
		/// Every line follows one pattern. The class name is the base type's full name followed by
		/// the argument's full name, with dots turned into underscores, and the class inherits the
		/// base closed over that argument. Names must stay unique inside AOTDummy across all its
		/// partial files, or the build fails with a duplicate member error. An empty non-abstract
		/// subclass compiles only while the base is not sealed, leaves no abstract member
		/// unimplemented and offers an accessible parameterless constructor for the implicit one to
		/// call. A change to the base on any of these points breaks every line in that group at
		/// once.
		/// </summary>
		class FlowCanvas_Nodes_SendGlobalEvent_UnityEngine_Collision2D : FlowCanvas.Nodes.SendGlobalEvent<UnityEngine.Collision2D> { }
		class FlowCanvas_Nodes_SendGlobalEvent_UnityEngine_RaycastHit : FlowCanvas.Nodes.SendGlobalEvent<UnityEngine.RaycastHit> { }
		class FlowCanvas_Nodes_SendGlobalEvent_UnityEngine_RaycastHit2D : FlowCanvas.Nodes.SendGlobalEvent<UnityEngine.RaycastHit2D> { }
		class FlowCanvas_Nodes_SendGlobalEvent_UnityEngine_Ray : FlowCanvas.Nodes.SendGlobalEvent<UnityEngine.Ray> { }
		/// <summary>
		/// Space is an enum in UnityEngine. It is still a distinct type argument from int, so
		/// SendGlobalEvent&lt;Space&gt; and an int closing are separate instantiations and each
		/// needs its own line.
		/// </summary>
		class FlowCanvas_Nodes_SendGlobalEvent_UnityEngine_Space : FlowCanvas.Nodes.SendGlobalEvent<UnityEngine.Space> { }
		/// <summary>
		/// The Eltanix arguments are project types, and they sit in the same lists as the engine
		/// types. A project type that should get the same treatment has to appear here once per
		/// node group. If it is renamed or moved to another namespace, both the base argument and
		/// the class name on each of its lines must change, or the build breaks.
		/// </summary>
		class FlowCanvas_Nodes_SendGlobalEvent_Eltanix_Ads_AdType : FlowCanvas.Nodes.SendGlobalEvent<Eltanix.Ads.AdType> { }
		class FlowCanvas_Nodes_SendGlobalEvent_Eltanix_Levels_Chapter : FlowCanvas.Nodes.SendGlobalEvent<Eltanix.Levels.Chapter> { }
		class FlowCanvas_Nodes_SendGlobalEvent_Eltanix_Levels_LevelTypes : FlowCanvas.Nodes.SendGlobalEvent<Eltanix.Levels.LevelTypes> { }
		class FlowCanvas_Nodes_SendGlobalEvent_Eltanix_Upgrades_UpgradeLevel : FlowCanvas.Nodes.SendGlobalEvent<Eltanix.Upgrades.UpgradeLevel> { }
		/// <summary>
		/// LayerMask, like Vector3, Quaternion, Ray and RaycastHit, is a struct in UnityEngine.
		/// Ahead-of-time runtimes that share one compiled body among reference-type arguments
		/// cannot reuse it for value-type arguments. Each struct or enum closing is therefore what
		/// gives that argument its own compiled form.
		/// </summary>
		class FlowCanvas_Nodes_SendGlobalEvent_UnityEngine_LayerMask : FlowCanvas.Nodes.SendGlobalEvent<UnityEngine.LayerMask> { }

		/// <summary>
		/// The SetListItem group lists 24 arguments, from bool to LayerMask. The SetOtherVariable,
		/// SetVariable and ShuffleList groups below repeat the same order. Keeping the four lists
		/// parallel lets a missing or misspelled entry show up by comparing neighbouring groups.
		/// Each argument must also satisfy any constraint the base places on its type parameter, or
		/// that line alone fails to compile.
		/// </summary>
		class FlowCanvas_Nodes_SetListItem_System_Boolean : FlowCanvas.Nodes.SetListItem<System.Boolean> { }
		class FlowCanvas_Nodes_SetListItem_System_Single : FlowCanvas.Nodes.SetListItem<System.Single> { }
		class FlowCanvas_Nodes_SetListItem_System_Int32 : FlowCanvas.Nodes.SetListItem<System.Int32> { }
		class FlowCanvas_Nodes_SetListItem_UnityEngine_Vector2 : FlowCanvas.Nodes.SetListItem<UnityEngine.Vector2> { }
		class FlowCanvas_Nodes_SetListItem_UnityEngine_Vector3 : FlowCanvas.Nodes.SetListItem<UnityEngine.Vector3> { }
		class FlowCanvas_Nodes_SetListItem_UnityEngine_Vector4 : FlowCanvas.Nodes.SetListItem<UnityEngine.Vector4> { }
		class FlowCanvas_Nodes_SetListItem_UnityEngine_Quaternion : FlowCanvas.Nodes.SetListItem<UnityEngine.Quaternion> { }
		/// <summary>
		/// Keyframe is a struct from UnityEngine's animation curve API. Its presence here makes
		/// SetListItem&lt;Keyframe&gt; a compiled instantiation like the vector and colour closings
		/// around it.
		/// </summary>
		class FlowCanvas_Nodes_SetListItem_UnityEngine_Keyframe : FlowCanvas.Nodes.SetListItem<UnityEngine.Keyframe> { }
		class FlowCanvas_Nodes_SetListItem_UnityEngine_Bounds : FlowCanvas.Nodes.SetListItem<UnityEngine.Bounds> { }
		class FlowCanvas_Nodes_SetListItem_UnityEngine_Color : FlowCanvas.Nodes.SetListItem<UnityEngine.Color> { }
		class FlowCanvas_Nodes_SetListItem_UnityEngine_Rect : FlowCanvas.Nodes.SetListItem<UnityEngine.Rect> { }
		class FlowCanvas_Nodes_SetListItem_UnityEngine_ContactPoint : FlowCanvas.Nodes.SetListItem<UnityEngine.ContactPoint> { }
		class FlowCanvas_Nodes_SetListItem_UnityEngine_ContactPoint2D : FlowCanvas.Nodes.SetListItem<UnityEngine.ContactPoint2D> { }
		/// <summary>
		/// Collision and Collision2D are classes in UnityEngine, unlike the structs and enums
		/// around them. Their lines close the base over a reference type, which shared generic code
		/// can usually serve. They are listed anyway so that the list is complete and matches the
		/// other groups.
		/// </summary>
		class FlowCanvas_Nodes_SetListItem_UnityEngine_Collision : FlowCanvas.Nodes.SetListItem<UnityEngine.Collision> { }
		class FlowCanvas_Nodes_SetListItem_UnityEngine_Collision2D : FlowCanvas.Nodes.SetListItem<UnityEngine.Collision2D> { }
		class FlowCanvas_Nodes_SetListItem_UnityEngine_RaycastHit : FlowCanvas.Nodes.SetListItem<UnityEngine.RaycastHit> { }
		class FlowCanvas_Nodes_SetListItem_UnityEngine_RaycastHit2D : FlowCanvas.Nodes.SetListItem<UnityEngine.RaycastHit2D> { }
		class FlowCanvas_Nodes_SetListItem_UnityEngine_Ray : FlowCanvas.Nodes.SetListItem<UnityEngine.Ray> { }
		class FlowCanvas_Nodes_SetListItem_UnityEngine_Space : FlowCanvas.Nodes.SetListItem<UnityEngine.Space> { }
		class FlowCanvas_Nodes_SetListItem_Eltanix_Ads_AdType : FlowCanvas.Nodes.SetListItem<Eltanix.Ads.AdType> { }
		class FlowCanvas_Nodes_SetListItem_Eltanix_Levels_Chapter : FlowCanvas.Nodes.SetListItem<Eltanix.Levels.Chapter> { }
		class FlowCanvas_Nodes_SetListItem_Eltanix_Levels_LevelTypes : FlowCanvas.Nodes.SetListItem<Eltanix.Levels.LevelTypes> { }
		class FlowCanvas_Nodes_SetListItem_Eltanix_Upgrades_UpgradeLevel : FlowCanvas.Nodes.SetListItem<Eltanix.Upgrades.UpgradeLevel> { }
		class FlowCanvas_Nodes_SetListItem_UnityEngine_LayerMask : FlowCanvas.Nodes.SetListItem<UnityEngine.LayerMask> { }

		/// <summary>
		/// SetOtherVariable closings follow the SetListItem list one for one: the same 24 arguments
		/// in the same order. A type added to one group without the others leaves that node
		/// uncovered for that type only.
		/// </summary>
		class FlowCanvas_Nodes_SetOtherVariable_System_Boolean : FlowCanvas.Nodes.SetOtherVariable<System.Boolean> { }
		class FlowCanvas_Nodes_SetOtherVariable_System_Single : FlowCanvas.Nodes.SetOtherVariable<System.Single> { }
		class FlowCanvas_Nodes_SetOtherVariable_System_Int32 : FlowCanvas.Nodes.SetOtherVariable<System.Int32> { }
		class FlowCanvas_Nodes_SetOtherVariable_UnityEngine_Vector2 : FlowCanvas.Nodes.SetOtherVariable<UnityEngine.Vector2> { }
		class FlowCanvas_Nodes_SetOtherVariable_UnityEngine_Vector3 : FlowCanvas.Nodes.SetOtherVariable<UnityEngine.Vector3> { }
		class FlowCanvas_Nodes_SetOtherVariable_UnityEngine_Vector4 : FlowCanvas.Nodes.SetOtherVariable<UnityEngine.Vector4> { }
		class FlowCanvas_Nodes_SetOtherVariable_UnityEngine_Quaternion : FlowCanvas.Nodes.SetOtherVariable<UnityEngine.Quaternion> { }
		class FlowCanvas_Nodes_SetOtherVariable_UnityEngine_Keyframe : FlowCanvas.Nodes.SetOtherVariable<UnityEngine.Keyframe> { }
		class FlowCanvas_Nodes_SetOtherVariable_UnityEngine_Bounds : FlowCanvas.Nodes.SetOtherVariable<UnityEngine.Bounds> { }
		class FlowCanvas_Nodes_SetOtherVariable_UnityEngine_Color : FlowCanvas.Nodes.SetOtherVariable<UnityEngine.Color> { }
		class FlowCanvas_Nodes_SetOtherVariable_UnityEngine_Rect : FlowCanvas.Nodes.SetOtherVariable<UnityEngine.Rect> { }
		class FlowCanvas_Nodes_SetOtherVariable_UnityEngine_ContactPoint : FlowCanvas.Nodes.SetOtherVariable<UnityEngine.ContactPoint> { }
		class FlowCanvas_Nodes_SetOtherVariable_UnityEngine_ContactPoint2D : FlowCanvas.Nodes.SetOtherVariable<UnityEngine.ContactPoint2D> { }
		/// <summary>
		/// The class name and the generic argument must both change if this argument is ever
		/// replaced. The name is only a label, so a mismatch still compiles but misleads whoever
		/// reads the list later.
		/// </summary>
		class FlowCanvas_Nodes_SetOtherVariable_UnityEngine_Collision : FlowCanvas.Nodes.SetOtherVariable<UnityEngine.Collision> { }
		class FlowCanvas_Nodes_SetOtherVariable_UnityEngine_Collision2D : FlowCanvas.Nodes.SetOtherVariable<UnityEngine.Collision2D> { }
		class FlowCanvas_Nodes_SetOtherVariable_UnityEngine_RaycastHit : FlowCanvas.Nodes.SetOtherVariable<UnityEngine.RaycastHit> { }
		class FlowCanvas_Nodes_SetOtherVariable_UnityEngine_RaycastHit2D : FlowCanvas.Nodes.SetOtherVariable<UnityEngine.RaycastHit2D> { }
		class FlowCanvas_Nodes_SetOtherVariable_UnityEngine_Ray : FlowCanvas.Nodes.SetOtherVariable<UnityEngine.Ray> { }
		class FlowCanvas_Nodes_SetOtherVariable_UnityEngine_Space : FlowCanvas.Nodes.SetOtherVariable<UnityEngine.Space> { }
		class FlowCanvas_Nodes_SetOtherVariable_Eltanix_Ads_AdType : FlowCanvas.Nodes.SetOtherVariable<Eltanix.Ads.AdType> { }
		class FlowCanvas_Nodes_SetOtherVariable_Eltanix_Levels_Chapter : FlowCanvas.Nodes.SetOtherVariable<Eltanix.Levels.Chapter> { }
		class FlowCanvas_Nodes_SetOtherVariable_Eltanix_Levels_LevelTypes : FlowCanvas.Nodes.SetOtherVariable<Eltanix.Levels.LevelTypes> { }
		class FlowCanvas_Nodes_SetOtherVariable_Eltanix_Upgrades_UpgradeLevel : FlowCanvas.Nodes.SetOtherVariable<Eltanix.Upgrades.UpgradeLevel> { }
		class FlowCanvas_Nodes_SetOtherVariable_UnityEngine_LayerMask : FlowCanvas.Nodes.SetOtherVariable<UnityEngine.LayerMask> { }

		/// <summary>
		/// SetVariable closings repeat the same 24 arguments in the same order. This keeps this
		/// node's set of instantiations identical to those of the SetListItem and SetOtherVariable
		/// groups above.
		/// </summary>
		class FlowCanvas_Nodes_SetVariable_System_Boolean : FlowCanvas.Nodes.SetVariable<System.Boolean> { }
		class FlowCanvas_Nodes_SetVariable_System_Single : FlowCanvas.Nodes.SetVariable<System.Single> { }
		class FlowCanvas_Nodes_SetVariable_System_Int32 : FlowCanvas.Nodes.SetVariable<System.Int32> { }
		class FlowCanvas_Nodes_SetVariable_UnityEngine_Vector2 : FlowCanvas.Nodes.SetVariable<UnityEngine.Vector2> { }
		class FlowCanvas_Nodes_SetVariable_UnityEngine_Vector3 : FlowCanvas.Nodes.SetVariable<UnityEngine.Vector3> { }
		class FlowCanvas_Nodes_SetVariable_UnityEngine_Vector4 : FlowCanvas.Nodes.SetVariable<UnityEngine.Vector4> { }
		class FlowCanvas_Nodes_SetVariable_UnityEngine_Quaternion : FlowCanvas.Nodes.SetVariable<UnityEngine.Quaternion> { }
		class FlowCanvas_Nodes_SetVariable_UnityEngine_Keyframe : FlowCanvas.Nodes.SetVariable<UnityEngine.Keyframe> { }
		class FlowCanvas_Nodes_SetVariable_UnityEngine_Bounds : FlowCanvas.Nodes.SetVariable<UnityEngine.Bounds> { }
		class FlowCanvas_Nodes_SetVariable_UnityEngine_Color : FlowCanvas.Nodes.SetVariable<UnityEngine.Color> { }
		class FlowCanvas_Nodes_SetVariable_UnityEngine_Rect : FlowCanvas.Nodes.SetVariable<UnityEngine.Rect> { }
		class FlowCanvas_Nodes_SetVariable_UnityEngine_ContactPoint : FlowCanvas.Nodes.SetVariable<UnityEngine.ContactPoint> { }
		class FlowCanvas_Nodes_SetVariable_UnityEngine_ContactPoint2D : FlowCanvas.Nodes.SetVariable<UnityEngine.ContactPoint2D> { }
		class FlowCanvas_Nodes_SetVariable_UnityEngine_Collision : FlowCanvas.Nodes.SetVariable<UnityEngine.Collision> { }
		class FlowCanvas_Nodes_SetVariable_UnityEngine_Collision2D : FlowCanvas.Nodes.SetVariable<UnityEngine.Collision2D> { }
		class FlowCanvas_Nodes_SetVariable_UnityEngine_RaycastHit : FlowCanvas.Nodes.SetVariable<UnityEngine.RaycastHit> { }
		class FlowCanvas_Nodes_SetVariable_UnityEngine_RaycastHit2D : FlowCanvas.Nodes.SetVariable<UnityEngine.RaycastHit2D> { }
		class FlowCanvas_Nodes_SetVariable_UnityEngine_Ray : FlowCanvas.Nodes.SetVariable<UnityEngine.Ray> { }
		class FlowCanvas_Nodes_SetVariable_UnityEngine_Space : FlowCanvas.Nodes.SetVariable<UnityEngine.Space> { }
		class FlowCanvas_Nodes_SetVariable_Eltanix_Ads_AdType : FlowCanvas.Nodes.SetVariable<Eltanix.Ads.AdType> { }
		class FlowCanvas_Nodes_SetVariable_Eltanix_Levels_Chapter : FlowCanvas.Nodes.SetVariable<Eltanix.Levels.Chapter> { }
		class FlowCanvas_Nodes_SetVariable_Eltanix_Levels_LevelTypes : FlowCanvas.Nodes.SetVariable<Eltanix.Levels.LevelTypes> { }
		class FlowCanvas_Nodes_SetVariable_Eltanix_Upgrades_UpgradeLevel : FlowCanvas.Nodes.SetVariable<Eltanix.Upgrades.UpgradeLevel> { }
		class FlowCanvas_Nodes_SetVariable_UnityEngine_LayerMask : FlowCanvas.Nodes.SetVariable<UnityEngine.LayerMask> { }

		/// <summary>
		/// ShuffleList closings cover the same 24 arguments. The order of nested class declarations
		/// has no effect on the compiled types, so sorting or regrouping these lines changes
		/// nothing at run time. Only adding or removing a line changes which instantiations exist.
		/// </summary>
		class FlowCanvas_Nodes_ShuffleList_System_Boolean : FlowCanvas.Nodes.ShuffleList<System.Boolean> { }
		class FlowCanvas_Nodes_ShuffleList_System_Single : FlowCanvas.Nodes.ShuffleList<System.Single> { }
		class FlowCanvas_Nodes_ShuffleList_System_Int32 : FlowCanvas.Nodes.ShuffleList<System.Int32> { }
		class FlowCanvas_Nodes_ShuffleList_UnityEngine_Vector2 : FlowCanvas.Nodes.ShuffleList<UnityEngine.Vector2> { }
		class FlowCanvas_Nodes_ShuffleList_UnityEngine_Vector3 : FlowCanvas.Nodes.ShuffleList<UnityEngine.Vector3> { }
		class FlowCanvas_Nodes_ShuffleList_UnityEngine_Vector4 : FlowCanvas.Nodes.ShuffleList<UnityEngine.Vector4> { }
		class FlowCanvas_Nodes_ShuffleList_UnityEngine_Quaternion : FlowCanvas.Nodes.ShuffleList<UnityEngine.Quaternion> { }
		class FlowCanvas_Nodes_ShuffleList_UnityEngine_Keyframe : FlowCanvas.Nodes.ShuffleList<UnityEngine.Keyframe> { }
		class FlowCanvas_Nodes_ShuffleList_UnityEngine_Bounds : FlowCanvas.Nodes.ShuffleList<UnityEngine.Bounds> { }
		class FlowCanvas_Nodes_ShuffleList_UnityEngine_Color : FlowCanvas.Nodes.ShuffleList<UnityEngine.Color> { }
		class FlowCanvas_Nodes_ShuffleList_UnityEngine_Rect : FlowCanvas.Nodes.ShuffleList<UnityEngine.Rect> { }
		class FlowCanvas_Nodes_ShuffleList_UnityEngine_ContactPoint : FlowCanvas.Nodes.ShuffleList<UnityEngine.ContactPoint> { }
		class FlowCanvas_Nodes_ShuffleList_UnityEngine_ContactPoint2D : FlowCanvas.Nodes.ShuffleList<UnityEngine.ContactPoint2D> { }
		class FlowCanvas_Nodes_ShuffleList_UnityEngine_Collision : FlowCanvas.Nodes.ShuffleList<UnityEngine.Collision> { }
		class FlowCanvas_Nodes_ShuffleList_UnityEngine_Collision2D : FlowCanvas.Nodes.ShuffleList<UnityEngine.Collision2D> { }
		class FlowCanvas_Nodes_ShuffleList_UnityEngine_RaycastHit : FlowCanvas.Nodes.ShuffleList<UnityEngine.RaycastHit> { }
		class FlowCanvas_Nodes_ShuffleList_UnityEngine_RaycastHit2D : FlowCanvas.Nodes.ShuffleList<UnityEngine.RaycastHit2D> { }
		class FlowCanvas_Nodes_ShuffleList_UnityEngine_Ray : FlowCanvas.Nodes.ShuffleList<UnityEngine.Ray> { }
		class FlowCanvas_Nodes_ShuffleList_UnityEngine_Space : FlowCanvas.Nodes.ShuffleList<UnityEngine.Space> { }
		/// <summary>
		/// AdType is closed here like the other Eltanix arguments. The class name carries its
		/// namespace path Eltanix_Ads, so two project types with the same short name in different
		/// namespaces still get distinct class names.
		/// </summary>
		class FlowCanvas_Nodes_ShuffleList_Eltanix_Ads_AdType : FlowCanvas.Nodes.ShuffleList<Eltanix.Ads.AdType> { }
		class FlowCanvas_Nodes_ShuffleList_Eltanix_Levels_Chapter : FlowCanvas.Nodes.ShuffleList<Eltanix.Levels.Chapter> { }
		class FlowCanvas_Nodes_ShuffleList_Eltanix_Levels_LevelTypes : FlowCanvas.Nodes.ShuffleList<Eltanix.Levels.LevelTypes> { }
		class FlowCanvas_Nodes_ShuffleList_Eltanix_Upgrades_UpgradeLevel : FlowCanvas.Nodes.ShuffleList<Eltanix.Upgrades.UpgradeLevel> { }
		class FlowCanvas_Nodes_ShuffleList_UnityEngine_LayerMask : FlowCanvas.Nodes.ShuffleList<UnityEngine.LayerMask> { }

		/// <summary>
		/// StaticCodeEvent closings cover 11 arguments, from bool through Rect. They match the
		/// first 11 entries of the other groups in the same order, so a later entry from those
		/// groups, such as ContactPoint or LayerMask, has no StaticCodeEvent closing here.
		/// </summary>
		class FlowCanvas_Nodes_StaticCodeEvent_System_Boolean : FlowCanvas.Nodes.StaticCodeEvent<System.Boolean> { }
		class FlowCanvas_Nodes_StaticCodeEvent_System_Single : FlowCanvas.Nodes.StaticCodeEvent<System.Single> { }
		class FlowCanvas_Nodes_StaticCodeEvent_System_Int32 : FlowCanvas.Nodes.StaticCodeEvent<System.Int32> { }
		class FlowCanvas_Nodes_StaticCodeEvent_UnityEngine_Vector2 : FlowCanvas.Nodes.StaticCodeEvent<UnityEngine.Vector2> { }
		class FlowCanvas_Nodes_StaticCodeEvent_UnityEngine_Vector3 : FlowCanvas.Nodes.StaticCodeEvent<UnityEngine.Vector3> { }
		class FlowCanvas_Nodes_StaticCodeEvent_UnityEngine_Vector4 : FlowCanvas.Nodes.StaticCodeEvent<UnityEngine.Vector4> { }
		/// <summary>
		/// Quaternion is a struct, so this closing gives StaticCodeEvent&lt;Quaternion&gt; its own
		/// compiled form rather than relying on a shared reference-type body.
		/// </summary>
		class FlowCanvas_Nodes_StaticCodeEvent_UnityEngine_Quaternion : FlowCanvas.Nodes.StaticCodeEvent<UnityEngine.Quaternion> { }
		class FlowCanvas_Nodes_StaticCodeEvent_UnityEngine_Keyframe : FlowCanvas.Nodes.StaticCodeEvent<UnityEngine.Keyframe> { }
		class FlowCanvas_Nodes_StaticCodeEvent_UnityEngine_Bounds : FlowCanvas.Nodes.StaticCodeEvent<UnityEngine.Bounds> { }
		class FlowCanvas_Nodes_StaticCodeEvent_UnityEngine_Color : FlowCanvas.Nodes.StaticCodeEvent<UnityEngine.Color> { }
		class FlowCanvas_Nodes_StaticCodeEvent_UnityEngine_Rect : FlowCanvas.Nodes.StaticCodeEvent<UnityEngine.Rect> { }
	}

}
