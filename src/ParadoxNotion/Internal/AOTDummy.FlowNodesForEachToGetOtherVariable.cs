/*
 * Declares one empty private subclass for each of a fixed set of closed generic FlowCanvas node
 * types, nested in the partial class AOTDummy. Nothing here creates, calls or refers to these
 * subclasses, and they have no fields or methods. Their only effect is that each base, such as
 * ForEach<RaycastHit> or GetListItem<Vector3>, exists as a concrete constructed type in the
 * assembly. Ahead-of-time compilation needs such a concrete type to produce code for a generic
 * closed over a given type argument. The declarations are grouped by node kind, and every group
 * follows one shared order of type arguments. The ForEach group holds only the last nine entries
 * of that order, and the GetOtherVariable group holds only the first ten.
 */
using System;
using UnityEngine;
using FlowCanvas.Nodes;


namespace ParadoxNotion.Internal{
    partial class AOTDummy
    {
        #region forEach
        /// <summary>
        /// Every line follows one pattern. The class name joins the base's namespace, its generic
        /// name and the type argument's full name with underscores, and the body stays empty. Names
        /// must stay unique inside AOTDummy across all groups, so the node kind in the name is what
        /// keeps, for example, the RaycastHit entries of ForEach and GetListItem apart. Each type
        /// argument must also satisfy whatever constraints the generic base declares, or the line
        /// will not compile.
        /// </summary>
        class FlowCanvas_Nodes_ForEach_UnityEngine_RaycastHit:FlowCanvas.Nodes.ForEach<UnityEngine.RaycastHit>{ }
        /// <summary>
        /// Without a written constructor, each of these classes gets the implicit parameterless
        /// one, which calls the base's parameterless constructor. Each base must therefore stay
        /// unsealed and keep such a constructor accessible to a nested class of AOTDummy.
        /// </summary>
        class FlowCanvas_Nodes_ForEach_UnityEngine_RaycastHit2D:FlowCanvas.Nodes.ForEach<UnityEngine.RaycastHit2D>{ }
        class FlowCanvas_Nodes_ForEach_UnityEngine_Ray:FlowCanvas.Nodes.ForEach<UnityEngine.Ray>{ }
        class FlowCanvas_Nodes_ForEach_UnityEngine_Space:FlowCanvas.Nodes.ForEach<UnityEngine.Space>{ }
        /// <summary>
        /// These Eltanix types come from the game's own namespaces, and each of them appears once
        /// in every group except GetOtherVariable. Renaming, moving or deleting one of them breaks
        /// the matching line in the ForEach group and in each of the four list and dictionary
        /// groups, so such a change has to be carried through all of them together.
        /// </summary>
        class FlowCanvas_Nodes_ForEach_Eltanix_Ads_AdType:FlowCanvas.Nodes.ForEach<Eltanix.Ads.AdType>{ }
        class FlowCanvas_Nodes_ForEach_Eltanix_Levels_Chapter:FlowCanvas.Nodes.ForEach<Eltanix.Levels.Chapter>{ }
        class FlowCanvas_Nodes_ForEach_Eltanix_Levels_LevelTypes:FlowCanvas.Nodes.ForEach<Eltanix.Levels.LevelTypes>{ }
        class FlowCanvas_Nodes_ForEach_Eltanix_Upgrades_UpgradeLevel:FlowCanvas.Nodes.ForEach<Eltanix.Upgrades.UpgradeLevel>{ }
        /// <summary>
        /// LayerMask is the last entry of the shared order. A type appended after it in each group
        /// keeps the positions aligned, so the same row can be found in every group.
        /// </summary>
        class FlowCanvas_Nodes_ForEach_UnityEngine_LayerMask:FlowCanvas.Nodes.ForEach<UnityEngine.LayerMask>{ }	
        #endregion
    
        #region Dictionary
        /// <summary>
        /// GetDictionaryItem takes a single type argument, so each line fixes only that one. This
        /// group covers the full shared order of 24 types, from bool through LayerMask. That
        /// includes the primitive, vector, quaternion, keyframe, bounds, colour, rect, contact and
        /// collision types that the ForEach group above does not list.
        /// </summary>
        class FlowCanvas_Nodes_GetDictionaryItem_System_Boolean:FlowCanvas.Nodes.GetDictionaryItem<System.Boolean>{ }
        class FlowCanvas_Nodes_GetDictionaryItem_System_Single:FlowCanvas.Nodes.GetDictionaryItem<System.Single>{ }
        class FlowCanvas_Nodes_GetDictionaryItem_System_Int32:FlowCanvas.Nodes.GetDictionaryItem<System.Int32>{ }
        class FlowCanvas_Nodes_GetDictionaryItem_UnityEngine_Vector2:FlowCanvas.Nodes.GetDictionaryItem<UnityEngine.Vector2>{ }
        class FlowCanvas_Nodes_GetDictionaryItem_UnityEngine_Vector3:FlowCanvas.Nodes.GetDictionaryItem<UnityEngine.Vector3>{ }
        class FlowCanvas_Nodes_GetDictionaryItem_UnityEngine_Vector4:FlowCanvas.Nodes.GetDictionaryItem<UnityEngine.Vector4>{ }
        class FlowCanvas_Nodes_GetDictionaryItem_UnityEngine_Quaternion:FlowCanvas.Nodes.GetDictionaryItem<UnityEngine.Quaternion>{ }
        class FlowCanvas_Nodes_GetDictionaryItem_UnityEngine_Keyframe:FlowCanvas.Nodes.GetDictionaryItem<UnityEngine.Keyframe>{ }
        class FlowCanvas_Nodes_GetDictionaryItem_UnityEngine_Bounds:FlowCanvas.Nodes.GetDictionaryItem<UnityEngine.Bounds>{ }
        class FlowCanvas_Nodes_GetDictionaryItem_UnityEngine_Color:FlowCanvas.Nodes.GetDictionaryItem<UnityEngine.Color>{ }
        class FlowCanvas_Nodes_GetDictionaryItem_UnityEngine_Rect:FlowCanvas.Nodes.GetDictionaryItem<UnityEngine.Rect>{ }
        class FlowCanvas_Nodes_GetDictionaryItem_UnityEngine_ContactPoint:FlowCanvas.Nodes.GetDictionaryItem<UnityEngine.ContactPoint>{ }
        class FlowCanvas_Nodes_GetDictionaryItem_UnityEngine_ContactPoint2D:FlowCanvas.Nodes.GetDictionaryItem<UnityEngine.ContactPoint2D>{ }
        /// <summary>
        /// Collision and Collision2D are Unity classes, not structs. These two rows therefore close
        /// the generic over reference types, unlike neighbours such as Vector3, Bounds or
        /// ContactPoint2D. They still follow the same naming and empty-body pattern.
        /// </summary>
        class FlowCanvas_Nodes_GetDictionaryItem_UnityEngine_Collision:FlowCanvas.Nodes.GetDictionaryItem<UnityEngine.Collision>{ }
        class FlowCanvas_Nodes_GetDictionaryItem_UnityEngine_Collision2D:FlowCanvas.Nodes.GetDictionaryItem<UnityEngine.Collision2D>{ }
        class FlowCanvas_Nodes_GetDictionaryItem_UnityEngine_RaycastHit:FlowCanvas.Nodes.GetDictionaryItem<UnityEngine.RaycastHit>{ }
        class FlowCanvas_Nodes_GetDictionaryItem_UnityEngine_RaycastHit2D:FlowCanvas.Nodes.GetDictionaryItem<UnityEngine.RaycastHit2D>{ }
        class FlowCanvas_Nodes_GetDictionaryItem_UnityEngine_Ray:FlowCanvas.Nodes.GetDictionaryItem<UnityEngine.Ray>{ }
        class FlowCanvas_Nodes_GetDictionaryItem_UnityEngine_Space:FlowCanvas.Nodes.GetDictionaryItem<UnityEngine.Space>{ }
        class FlowCanvas_Nodes_GetDictionaryItem_Eltanix_Ads_AdType:FlowCanvas.Nodes.GetDictionaryItem<Eltanix.Ads.AdType>{ }
        class FlowCanvas_Nodes_GetDictionaryItem_Eltanix_Levels_Chapter:FlowCanvas.Nodes.GetDictionaryItem<Eltanix.Levels.Chapter>{ }
        class FlowCanvas_Nodes_GetDictionaryItem_Eltanix_Levels_LevelTypes:FlowCanvas.Nodes.GetDictionaryItem<Eltanix.Levels.LevelTypes>{ }
        class FlowCanvas_Nodes_GetDictionaryItem_Eltanix_Upgrades_UpgradeLevel:FlowCanvas.Nodes.GetDictionaryItem<Eltanix.Upgrades.UpgradeLevel>{ }
        class FlowCanvas_Nodes_GetDictionaryItem_UnityEngine_LayerMask:FlowCanvas.Nodes.GetDictionaryItem<UnityEngine.LayerMask>{ }	
        #endregion


        #region GetFirstListItem
        /// <summary>
        /// This group repeats the dictionary group's 24 type arguments in the same order. The
        /// GetLastListItem and GetListItem groups below repeat the same order again, so reading the
        /// four groups side by side shows at once whether a type is present in one but absent from
        /// another.
        /// </summary>
        class FlowCanvas_Nodes_GetFirstListItem_System_Boolean:FlowCanvas.Nodes.GetFirstListItem<System.Boolean>{ }
        class FlowCanvas_Nodes_GetFirstListItem_System_Single:FlowCanvas.Nodes.GetFirstListItem<System.Single>{ }
        class FlowCanvas_Nodes_GetFirstListItem_System_Int32:FlowCanvas.Nodes.GetFirstListItem<System.Int32>{ }
        class FlowCanvas_Nodes_GetFirstListItem_UnityEngine_Vector2:FlowCanvas.Nodes.GetFirstListItem<UnityEngine.Vector2>{ }
        class FlowCanvas_Nodes_GetFirstListItem_UnityEngine_Vector3:FlowCanvas.Nodes.GetFirstListItem<UnityEngine.Vector3>{ }
        class FlowCanvas_Nodes_GetFirstListItem_UnityEngine_Vector4:FlowCanvas.Nodes.GetFirstListItem<UnityEngine.Vector4>{ }
        class FlowCanvas_Nodes_GetFirstListItem_UnityEngine_Quaternion:FlowCanvas.Nodes.GetFirstListItem<UnityEngine.Quaternion>{ }
        class FlowCanvas_Nodes_GetFirstListItem_UnityEngine_Keyframe:FlowCanvas.Nodes.GetFirstListItem<UnityEngine.Keyframe>{ }
        class FlowCanvas_Nodes_GetFirstListItem_UnityEngine_Bounds:FlowCanvas.Nodes.GetFirstListItem<UnityEngine.Bounds>{ }
        class FlowCanvas_Nodes_GetFirstListItem_UnityEngine_Color:FlowCanvas.Nodes.GetFirstListItem<UnityEngine.Color>{ }
        class FlowCanvas_Nodes_GetFirstListItem_UnityEngine_Rect:FlowCanvas.Nodes.GetFirstListItem<UnityEngine.Rect>{ }
        class FlowCanvas_Nodes_GetFirstListItem_UnityEngine_ContactPoint:FlowCanvas.Nodes.GetFirstListItem<UnityEngine.ContactPoint>{ }
        class FlowCanvas_Nodes_GetFirstListItem_UnityEngine_ContactPoint2D:FlowCanvas.Nodes.GetFirstListItem<UnityEngine.ContactPoint2D>{ }
        class FlowCanvas_Nodes_GetFirstListItem_UnityEngine_Collision:FlowCanvas.Nodes.GetFirstListItem<UnityEngine.Collision>{ }
        class FlowCanvas_Nodes_GetFirstListItem_UnityEngine_Collision2D:FlowCanvas.Nodes.GetFirstListItem<UnityEngine.Collision2D>{ }
        class FlowCanvas_Nodes_GetFirstListItem_UnityEngine_RaycastHit:FlowCanvas.Nodes.GetFirstListItem<UnityEngine.RaycastHit>{ }
        class FlowCanvas_Nodes_GetFirstListItem_UnityEngine_RaycastHit2D:FlowCanvas.Nodes.GetFirstListItem<UnityEngine.RaycastHit2D>{ }
        class FlowCanvas_Nodes_GetFirstListItem_UnityEngine_Ray:FlowCanvas.Nodes.GetFirstListItem<UnityEngine.Ray>{ }
        class FlowCanvas_Nodes_GetFirstListItem_UnityEngine_Space:FlowCanvas.Nodes.GetFirstListItem<UnityEngine.Space>{ }
        class FlowCanvas_Nodes_GetFirstListItem_Eltanix_Ads_AdType:FlowCanvas.Nodes.GetFirstListItem<Eltanix.Ads.AdType>{ }
        class FlowCanvas_Nodes_GetFirstListItem_Eltanix_Levels_Chapter:FlowCanvas.Nodes.GetFirstListItem<Eltanix.Levels.Chapter>{ }
        class FlowCanvas_Nodes_GetFirstListItem_Eltanix_Levels_LevelTypes:FlowCanvas.Nodes.GetFirstListItem<Eltanix.Levels.LevelTypes>{ }
        class FlowCanvas_Nodes_GetFirstListItem_Eltanix_Upgrades_UpgradeLevel:FlowCanvas.Nodes.GetFirstListItem<Eltanix.Upgrades.UpgradeLevel>{ }
        class FlowCanvas_Nodes_GetFirstListItem_UnityEngine_LayerMask:FlowCanvas.Nodes.GetFirstListItem<UnityEngine.LayerMask>{ }	
        #endregion

        #region GetLastListItem
        /// <summary>
        /// Like the GetFirstListItem group, this group lists all 24 entries in the shared order.
        /// Only the base changes, to GetLastListItem, and with it the middle part of each class
        /// name.
        /// </summary>
        class FlowCanvas_Nodes_GetLastListItem_System_Boolean:FlowCanvas.Nodes.GetLastListItem<System.Boolean>{ }
        class FlowCanvas_Nodes_GetLastListItem_System_Single:FlowCanvas.Nodes.GetLastListItem<System.Single>{ }
        class FlowCanvas_Nodes_GetLastListItem_System_Int32:FlowCanvas.Nodes.GetLastListItem<System.Int32>{ }
        class FlowCanvas_Nodes_GetLastListItem_UnityEngine_Vector2:FlowCanvas.Nodes.GetLastListItem<UnityEngine.Vector2>{ }
        class FlowCanvas_Nodes_GetLastListItem_UnityEngine_Vector3:FlowCanvas.Nodes.GetLastListItem<UnityEngine.Vector3>{ }
        class FlowCanvas_Nodes_GetLastListItem_UnityEngine_Vector4:FlowCanvas.Nodes.GetLastListItem<UnityEngine.Vector4>{ }
        class FlowCanvas_Nodes_GetLastListItem_UnityEngine_Quaternion:FlowCanvas.Nodes.GetLastListItem<UnityEngine.Quaternion>{ }
        class FlowCanvas_Nodes_GetLastListItem_UnityEngine_Keyframe:FlowCanvas.Nodes.GetLastListItem<UnityEngine.Keyframe>{ }
        class FlowCanvas_Nodes_GetLastListItem_UnityEngine_Bounds:FlowCanvas.Nodes.GetLastListItem<UnityEngine.Bounds>{ }
        class FlowCanvas_Nodes_GetLastListItem_UnityEngine_Color:FlowCanvas.Nodes.GetLastListItem<UnityEngine.Color>{ }
        class FlowCanvas_Nodes_GetLastListItem_UnityEngine_Rect:FlowCanvas.Nodes.GetLastListItem<UnityEngine.Rect>{ }
        class FlowCanvas_Nodes_GetLastListItem_UnityEngine_ContactPoint:FlowCanvas.Nodes.GetLastListItem<UnityEngine.ContactPoint>{ }
        class FlowCanvas_Nodes_GetLastListItem_UnityEngine_ContactPoint2D:FlowCanvas.Nodes.GetLastListItem<UnityEngine.ContactPoint2D>{ }
        class FlowCanvas_Nodes_GetLastListItem_UnityEngine_Collision:FlowCanvas.Nodes.GetLastListItem<UnityEngine.Collision>{ }
        class FlowCanvas_Nodes_GetLastListItem_UnityEngine_Collision2D:FlowCanvas.Nodes.GetLastListItem<UnityEngine.Collision2D>{ }
        class FlowCanvas_Nodes_GetLastListItem_UnityEngine_RaycastHit:FlowCanvas.Nodes.GetLastListItem<UnityEngine.RaycastHit>{ }
        class FlowCanvas_Nodes_GetLastListItem_UnityEngine_RaycastHit2D:FlowCanvas.Nodes.GetLastListItem<UnityEngine.RaycastHit2D>{ }
        class FlowCanvas_Nodes_GetLastListItem_UnityEngine_Ray:FlowCanvas.Nodes.GetLastListItem<UnityEngine.Ray>{ }
        class FlowCanvas_Nodes_GetLastListItem_UnityEngine_Space:FlowCanvas.Nodes.GetLastListItem<UnityEngine.Space>{ }
        class FlowCanvas_Nodes_GetLastListItem_Eltanix_Ads_AdType:FlowCanvas.Nodes.GetLastListItem<Eltanix.Ads.AdType>{ }
        class FlowCanvas_Nodes_GetLastListItem_Eltanix_Levels_Chapter:FlowCanvas.Nodes.GetLastListItem<Eltanix.Levels.Chapter>{ }
        class FlowCanvas_Nodes_GetLastListItem_Eltanix_Levels_LevelTypes:FlowCanvas.Nodes.GetLastListItem<Eltanix.Levels.LevelTypes>{ }
        class FlowCanvas_Nodes_GetLastListItem_Eltanix_Upgrades_UpgradeLevel:FlowCanvas.Nodes.GetLastListItem<Eltanix.Upgrades.UpgradeLevel>{ }
        class FlowCanvas_Nodes_GetLastListItem_UnityEngine_LayerMask:FlowCanvas.Nodes.GetLastListItem<UnityEngine.LayerMask>{ }	
        #endregion

        #region GetListItem
        /// <summary>
        /// GetListItem completes the four full-length groups. Each line pairs the GetListItem base
        /// with one of the 24 shared type arguments, in the same order used by GetDictionaryItem,
        /// GetFirstListItem and GetLastListItem.
        /// </summary>
        class FlowCanvas_Nodes_GetListItem_System_Boolean:FlowCanvas.Nodes.GetListItem<System.Boolean>{ }
        class FlowCanvas_Nodes_GetListItem_System_Single:FlowCanvas.Nodes.GetListItem<System.Single>{ }
        class FlowCanvas_Nodes_GetListItem_System_Int32:FlowCanvas.Nodes.GetListItem<System.Int32>{ }
        class FlowCanvas_Nodes_GetListItem_UnityEngine_Vector2:FlowCanvas.Nodes.GetListItem<UnityEngine.Vector2>{ }
        class FlowCanvas_Nodes_GetListItem_UnityEngine_Vector3:FlowCanvas.Nodes.GetListItem<UnityEngine.Vector3>{ }
        class FlowCanvas_Nodes_GetListItem_UnityEngine_Vector4:FlowCanvas.Nodes.GetListItem<UnityEngine.Vector4>{ }
        class FlowCanvas_Nodes_GetListItem_UnityEngine_Quaternion:FlowCanvas.Nodes.GetListItem<UnityEngine.Quaternion>{ }
        class FlowCanvas_Nodes_GetListItem_UnityEngine_Keyframe:FlowCanvas.Nodes.GetListItem<UnityEngine.Keyframe>{ }
        class FlowCanvas_Nodes_GetListItem_UnityEngine_Bounds:FlowCanvas.Nodes.GetListItem<UnityEngine.Bounds>{ }
        class FlowCanvas_Nodes_GetListItem_UnityEngine_Color:FlowCanvas.Nodes.GetListItem<UnityEngine.Color>{ }
        class FlowCanvas_Nodes_GetListItem_UnityEngine_Rect:FlowCanvas.Nodes.GetListItem<UnityEngine.Rect>{ }
        class FlowCanvas_Nodes_GetListItem_UnityEngine_ContactPoint:FlowCanvas.Nodes.GetListItem<UnityEngine.ContactPoint>{ }
        class FlowCanvas_Nodes_GetListItem_UnityEngine_ContactPoint2D:FlowCanvas.Nodes.GetListItem<UnityEngine.ContactPoint2D>{ }
        class FlowCanvas_Nodes_GetListItem_UnityEngine_Collision:FlowCanvas.Nodes.GetListItem<UnityEngine.Collision>{ }
        class FlowCanvas_Nodes_GetListItem_UnityEngine_Collision2D:FlowCanvas.Nodes.GetListItem<UnityEngine.Collision2D>{ }
        class FlowCanvas_Nodes_GetListItem_UnityEngine_RaycastHit:FlowCanvas.Nodes.GetListItem<UnityEngine.RaycastHit>{ }
        class FlowCanvas_Nodes_GetListItem_UnityEngine_RaycastHit2D:FlowCanvas.Nodes.GetListItem<UnityEngine.RaycastHit2D>{ }
        class FlowCanvas_Nodes_GetListItem_UnityEngine_Ray:FlowCanvas.Nodes.GetListItem<UnityEngine.Ray>{ }
        class FlowCanvas_Nodes_GetListItem_UnityEngine_Space:FlowCanvas.Nodes.GetListItem<UnityEngine.Space>{ }
        class FlowCanvas_Nodes_GetListItem_Eltanix_Ads_AdType:FlowCanvas.Nodes.GetListItem<Eltanix.Ads.AdType>{ }
        class FlowCanvas_Nodes_GetListItem_Eltanix_Levels_Chapter:FlowCanvas.Nodes.GetListItem<Eltanix.Levels.Chapter>{ }
        class FlowCanvas_Nodes_GetListItem_Eltanix_Levels_LevelTypes:FlowCanvas.Nodes.GetListItem<Eltanix.Levels.LevelTypes>{ }
        class FlowCanvas_Nodes_GetListItem_Eltanix_Upgrades_UpgradeLevel:FlowCanvas.Nodes.GetListItem<Eltanix.Upgrades.UpgradeLevel>{ }
        class FlowCanvas_Nodes_GetListItem_UnityEngine_LayerMask:FlowCanvas.Nodes.GetListItem<UnityEngine.LayerMask>{ }	
        #endregion

        #region GetOtherVariable
        /// <summary>
        /// GetOtherVariable is closed here over the first ten entries of the shared order, bool
        /// through Color. Rect and the types after it in the order have no GetOtherVariable line.
        /// </summary>
        class FlowCanvas_Nodes_GetOtherVariable_System_Boolean:FlowCanvas.Nodes.GetOtherVariable<System.Boolean>{ }
        class FlowCanvas_Nodes_GetOtherVariable_System_Single:FlowCanvas.Nodes.GetOtherVariable<System.Single>{ }
        class FlowCanvas_Nodes_GetOtherVariable_System_Int32:FlowCanvas.Nodes.GetOtherVariable<System.Int32>{ }
        class FlowCanvas_Nodes_GetOtherVariable_UnityEngine_Vector2:FlowCanvas.Nodes.GetOtherVariable<UnityEngine.Vector2>{ }
        class FlowCanvas_Nodes_GetOtherVariable_UnityEngine_Vector3:FlowCanvas.Nodes.GetOtherVariable<UnityEngine.Vector3>{ }
        class FlowCanvas_Nodes_GetOtherVariable_UnityEngine_Vector4:FlowCanvas.Nodes.GetOtherVariable<UnityEngine.Vector4>{ }
        class FlowCanvas_Nodes_GetOtherVariable_UnityEngine_Quaternion:FlowCanvas.Nodes.GetOtherVariable<UnityEngine.Quaternion>{ }
        class FlowCanvas_Nodes_GetOtherVariable_UnityEngine_Keyframe:FlowCanvas.Nodes.GetOtherVariable<UnityEngine.Keyframe>{ }
        class FlowCanvas_Nodes_GetOtherVariable_UnityEngine_Bounds:FlowCanvas.Nodes.GetOtherVariable<UnityEngine.Bounds>{ }
        /// <summary>
        /// An empty body compiles only while the base leaves no abstract member unimplemented. If
        /// an abstract member were added to GetOtherVariable or to any of the other generic bases,
        /// every subclass of that base in this class would stop compiling at once.
        /// </summary>
        class FlowCanvas_Nodes_GetOtherVariable_UnityEngine_Color:FlowCanvas.Nodes.GetOtherVariable<UnityEngine.Color>{ }

        #endregion
    }
}
