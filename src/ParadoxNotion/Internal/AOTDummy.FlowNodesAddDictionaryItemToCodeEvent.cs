using System;
using Eltanix;
using Eltanix.Ads;
using Eltanix.Levels;
using Eltanix.Upgrades;
using FlowCanvas;
using FlowCanvas.Nodes;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using UnityEngine.EventSystems;
using UnityEngine.Audio;
using ParadoxNotion;
using ParadoxNotion.Serialization;

#pragma warning disable 219, 414

namespace ParadoxNotion.Internal
{
    /// <summary>
    /// AOTDummmy classes. Put all uses of generics here so that AOT compilers produce code for them.
    /// General Information: http://docs.unity3d.com/Manual/PlatformDependentCompilation.html
    /// </summary>
    internal partial class AOTDummy
    {
        #region Required Flow Classes

        //FlowCanvas_ValueOutput
        #pragma warning disable 169
        private class FlowCanvas_ValueOutput_UnityEngine_Space       : FlowCanvas.ValueOutput<UnityEngine.Space>            {}
        /// <summary>
        /// Ads type argument for ValueOutput. Each entry follows one pattern: the base type's full
        /// name with dots turned into underscores, then the argument's full name the same way. That
        /// keeps every nested class name unique inside AOTDummy.
        /// </summary>
        private class FlowCanvas_ValueOutput_Eltanix_Ads_AdType        : FlowCanvas.ValueOutput<Eltanix.Ads.AdType>             {}
        private class FlowCanvas_ValueOutput_Eltanix_Levels_Chapter    : FlowCanvas.ValueOutput<Eltanix.Levels.Chapter>         {}
        private class FlowCanvas_ValueOutput_Eltanix_Levels_LevelTypes : FlowCanvas.ValueOutput<Eltanix.Levels.LevelTypes>      {}
        /// <summary>
        /// Deriving from a closed generic makes that exact instantiation appear in the compiled
        /// assembly. An ahead-of-time build can then emit its methods even if other code never
        /// names it directly.
        /// </summary>
        private class FlowCanvas_ValueOutput_Eltanix_Upgrades_UpgradeLevel : FlowCanvas.ValueOutput<Eltanix.Upgrades.UpgradeLevel> {}
        /// <summary>
        /// LayerMask is a struct. A value-type instantiation cannot reuse shared reference-type
        /// code, so it needs its own generated body. That is why structs and enums like this one
        /// have their own entries.
        /// </summary>
        private class FlowCanvas_ValueOutput_UnityEngine_LayerMask   : FlowCanvas.ValueOutput<UnityEngine.LayerMask>        {}
        #pragma warning restore 169

        
        //FlowCanvas_Nodes_AddDictionaryItem
        #pragma warning disable 169
        private class FlowCanvas_Nodes_AddDictionaryItem_System_Boolean          : FlowCanvas.Nodes.AddDictionaryItem<System.Boolean>          {}
        /// <summary>
        /// Float version of the dictionary-item node. The base has no explicit constructor call
        /// here, so it must keep an accessible parameterless constructor. If it lost one, every
        /// subclass in this group would fail to compile.
        /// </summary>
        private class FlowCanvas_Nodes_AddDictionaryItem_System_Single           : FlowCanvas.Nodes.AddDictionaryItem<System.Single>           {}
        private class FlowCanvas_Nodes_AddDictionaryItem_System_Int32            : FlowCanvas.Nodes.AddDictionaryItem<System.Int32>            {}
        private class FlowCanvas_Nodes_AddDictionaryItem_UnityEngine_Vector2     : FlowCanvas.Nodes.AddDictionaryItem<UnityEngine.Vector2>     {}
        private class FlowCanvas_Nodes_AddDictionaryItem_UnityEngine_Vector3     : FlowCanvas.Nodes.AddDictionaryItem<UnityEngine.Vector3>     {}
        private class FlowCanvas_Nodes_AddDictionaryItem_UnityEngine_Vector4     : FlowCanvas.Nodes.AddDictionaryItem<UnityEngine.Vector4>     {}
        private class FlowCanvas_Nodes_AddDictionaryItem_UnityEngine_Quaternion  : FlowCanvas.Nodes.AddDictionaryItem<UnityEngine.Quaternion>  {}
        /// <summary>
        /// Keyframe, like Vector2 through Quaternion above, is a Unity struct. Each struct type
        /// argument yields a separate closed type that must be listed by itself.
        /// </summary>
        private class FlowCanvas_Nodes_AddDictionaryItem_UnityEngine_Keyframe    : FlowCanvas.Nodes.AddDictionaryItem<UnityEngine.Keyframe>    {}
        private class FlowCanvas_Nodes_AddDictionaryItem_UnityEngine_Bounds      : FlowCanvas.Nodes.AddDictionaryItem<UnityEngine.Bounds>      {}
        private class FlowCanvas_Nodes_AddDictionaryItem_UnityEngine_Color       : FlowCanvas.Nodes.AddDictionaryItem<UnityEngine.Color>       {}
        private class FlowCanvas_Nodes_AddDictionaryItem_UnityEngine_Rect        : FlowCanvas.Nodes.AddDictionaryItem<UnityEngine.Rect>        {}
        /// <summary>
        /// ContactPoint and ContactPoint2D are listed separately because a 3D instantiation does
        /// not cover the 2D one. Every closed type is distinct, even when the arguments look alike.
        /// </summary>
        private class FlowCanvas_Nodes_AddDictionaryItem_UnityEngine_ContactPoint  : FlowCanvas.Nodes.AddDictionaryItem<UnityEngine.ContactPoint>  {}
        private class FlowCanvas_Nodes_AddDictionaryItem_UnityEngine_ContactPoint2D: FlowCanvas.Nodes.AddDictionaryItem<UnityEngine.ContactPoint2D>{}
        /// <summary>
        /// Collision and Collision2D are Unity classes rather than structs. They are still listed
        /// with their own entries, matching the other groups, which follow the same type list.
        /// </summary>
        private class FlowCanvas_Nodes_AddDictionaryItem_UnityEngine_Collision     : FlowCanvas.Nodes.AddDictionaryItem<UnityEngine.Collision>     {}
        private class FlowCanvas_Nodes_AddDictionaryItem_UnityEngine_Collision2D   : FlowCanvas.Nodes.AddDictionaryItem<UnityEngine.Collision2D>   {}
        private class FlowCanvas_Nodes_AddDictionaryItem_UnityEngine_RaycastHit    : FlowCanvas.Nodes.AddDictionaryItem<UnityEngine.RaycastHit>    {}
        private class FlowCanvas_Nodes_AddDictionaryItem_UnityEngine_RaycastHit2D  : FlowCanvas.Nodes.AddDictionaryItem<UnityEngine.RaycastHit2D>  {}
        private class FlowCanvas_Nodes_AddDictionaryItem_UnityEngine_Ray           : FlowCanvas.Nodes.AddDictionaryItem<UnityEngine.Ray>           {}
        private class FlowCanvas_Nodes_AddDictionaryItem_UnityEngine_Space         : FlowCanvas.Nodes.AddDictionaryItem<UnityEngine.Space>         {}
        /// <summary>
        /// Project types from the Ads, Levels and Upgrades namespaces close out the list. Any
        /// generic constraint on AddDictionaryItem must accept each of them, or this line stops
        /// compiling.
        /// </summary>
        private class FlowCanvas_Nodes_AddDictionaryItem_Eltanix_Ads_AdType          : FlowCanvas.Nodes.AddDictionaryItem<Eltanix.Ads.AdType>          {}
        private class FlowCanvas_Nodes_AddDictionaryItem_Eltanix_Levels_Chapter      : FlowCanvas.Nodes.AddDictionaryItem<Eltanix.Levels.Chapter>      {}
        private class FlowCanvas_Nodes_AddDictionaryItem_Eltanix_Levels_LevelTypes   : FlowCanvas.Nodes.AddDictionaryItem<Eltanix.Levels.LevelTypes>   {}
        /// <summary>
        /// UpgradeLevel entry for the dictionary node, named by the same underscore pattern as the
        /// rest.
        /// </summary>
        private class FlowCanvas_Nodes_AddDictionaryItem_Eltanix_Upgrades_UpgradeLevel: FlowCanvas.Nodes.AddDictionaryItem<Eltanix.Upgrades.UpgradeLevel>{}
        /// <summary>
        /// Last of the 24 AddDictionaryItem entries. The AddListItem, Cache and CastTo groups below
        /// repeat the same 24 type arguments in the same order, which makes a gap easy to spot when
        /// comparing groups.
        /// </summary>
        private class FlowCanvas_Nodes_AddDictionaryItem_UnityEngine_LayerMask     : FlowCanvas.Nodes.AddDictionaryItem<UnityEngine.LayerMask>     {}
        #pragma warning restore 169
        
        //FlowCanvas_Nodes_AddListItem
        #pragma warning disable 169
        private class FlowCanvas_Nodes_AddListItem_System_Boolean          : FlowCanvas.Nodes.AddListItem<System.Boolean>          {}
        /// <summary>
        /// Same type list as the dictionary group, here closing AddListItem. A new type argument
        /// added to one group has to be added to each group that should support it.
        /// </summary>
        private class FlowCanvas_Nodes_AddListItem_System_Single           : FlowCanvas.Nodes.AddListItem<System.Single>           {}
        private class FlowCanvas_Nodes_AddListItem_System_Int32            : FlowCanvas.Nodes.AddListItem<System.Int32>            {}
        private class FlowCanvas_Nodes_AddListItem_UnityEngine_Vector2     : FlowCanvas.Nodes.AddListItem<UnityEngine.Vector2>     {}
        private class FlowCanvas_Nodes_AddListItem_UnityEngine_Vector3     : FlowCanvas.Nodes.AddListItem<UnityEngine.Vector3>     {}
        private class FlowCanvas_Nodes_AddListItem_UnityEngine_Vector4     : FlowCanvas.Nodes.AddListItem<UnityEngine.Vector4>     {}
        private class FlowCanvas_Nodes_AddListItem_UnityEngine_Quaternion  : FlowCanvas.Nodes.AddListItem<UnityEngine.Quaternion>  {}
        private class FlowCanvas_Nodes_AddListItem_UnityEngine_Keyframe    : FlowCanvas.Nodes.AddListItem<UnityEngine.Keyframe>    {}
        private class FlowCanvas_Nodes_AddListItem_UnityEngine_Bounds      : FlowCanvas.Nodes.AddListItem<UnityEngine.Bounds>      {}
        private class FlowCanvas_Nodes_AddListItem_UnityEngine_Color       : FlowCanvas.Nodes.AddListItem<UnityEngine.Color>       {}
        private class FlowCanvas_Nodes_AddListItem_UnityEngine_Rect        : FlowCanvas.Nodes.AddListItem<UnityEngine.Rect>        {}
        /// <summary>
        /// Struct contact data gets its own list-item instantiation, as Keyframe and Bounds do
        /// above.
        /// </summary>
        private class FlowCanvas_Nodes_AddListItem_UnityEngine_ContactPoint  : FlowCanvas.Nodes.AddListItem<UnityEngine.ContactPoint>  {}
        private class FlowCanvas_Nodes_AddListItem_UnityEngine_ContactPoint2D: FlowCanvas.Nodes.AddListItem<UnityEngine.ContactPoint2D>{}
        private class FlowCanvas_Nodes_AddListItem_UnityEngine_Collision     : FlowCanvas.Nodes.AddListItem<UnityEngine.Collision>     {}
        private class FlowCanvas_Nodes_AddListItem_UnityEngine_Collision2D   : FlowCanvas.Nodes.AddListItem<UnityEngine.Collision2D>   {}
        private class FlowCanvas_Nodes_AddListItem_UnityEngine_RaycastHit    : FlowCanvas.Nodes.AddListItem<UnityEngine.RaycastHit>    {}
        private class FlowCanvas_Nodes_AddListItem_UnityEngine_RaycastHit2D  : FlowCanvas.Nodes.AddListItem<UnityEngine.RaycastHit2D>  {}
        private class FlowCanvas_Nodes_AddListItem_UnityEngine_Ray           : FlowCanvas.Nodes.AddListItem<UnityEngine.Ray>           {}
        private class FlowCanvas_Nodes_AddListItem_UnityEngine_Space         : FlowCanvas.Nodes.AddListItem<UnityEngine.Space>         {}
        /// <summary>
        /// Ads type argument for the list-item node. Both its base and its type argument come
        /// through the using directives at the top, which is why those namespaces are imported.
        /// </summary>
        private class FlowCanvas_Nodes_AddListItem_Eltanix_Ads_AdType          : FlowCanvas.Nodes.AddListItem<Eltanix.Ads.AdType>          {}
        private class FlowCanvas_Nodes_AddListItem_Eltanix_Levels_Chapter      : FlowCanvas.Nodes.AddListItem<Eltanix.Levels.Chapter>      {}
        private class FlowCanvas_Nodes_AddListItem_Eltanix_Levels_LevelTypes   : FlowCanvas.Nodes.AddListItem<Eltanix.Levels.LevelTypes>   {}
        private class FlowCanvas_Nodes_AddListItem_Eltanix_Upgrades_UpgradeLevel: FlowCanvas.Nodes.AddListItem<Eltanix.Upgrades.UpgradeLevel>{}
        /// <summary>
        /// Last AddListItem entry. Like every class in this group, it is only declared and never
        /// instantiated.
        /// </summary>
        private class FlowCanvas_Nodes_AddListItem_UnityEngine_LayerMask     : FlowCanvas.Nodes.AddListItem<UnityEngine.LayerMask>     {}
        #pragma warning restore 169
        
        //FlowCanvas_Nodes_Cache
        #pragma warning disable 169
        private class FlowCanvas_Nodes_Cache_System_Boolean          : FlowCanvas.Nodes.Cache<System.Boolean>          {}
        /// <summary>
        /// The Cache group follows the same order: Boolean, Single, Int32, then Unity value types.
        /// With one entry per argument, each Cache over a listed type has its own closed type in
        /// the build.
        /// </summary>
        private class FlowCanvas_Nodes_Cache_System_Single           : FlowCanvas.Nodes.Cache<System.Single>           {}
        private class FlowCanvas_Nodes_Cache_System_Int32            : FlowCanvas.Nodes.Cache<System.Int32>            {}
        private class FlowCanvas_Nodes_Cache_UnityEngine_Vector2     : FlowCanvas.Nodes.Cache<UnityEngine.Vector2>     {}
        private class FlowCanvas_Nodes_Cache_UnityEngine_Vector3     : FlowCanvas.Nodes.Cache<UnityEngine.Vector3>     {}
        private class FlowCanvas_Nodes_Cache_UnityEngine_Vector4     : FlowCanvas.Nodes.Cache<UnityEngine.Vector4>     {}
        private class FlowCanvas_Nodes_Cache_UnityEngine_Quaternion  : FlowCanvas.Nodes.Cache<UnityEngine.Quaternion>  {}
        private class FlowCanvas_Nodes_Cache_UnityEngine_Keyframe    : FlowCanvas.Nodes.Cache<UnityEngine.Keyframe>    {}
        private class FlowCanvas_Nodes_Cache_UnityEngine_Bounds      : FlowCanvas.Nodes.Cache<UnityEngine.Bounds>      {}
        private class FlowCanvas_Nodes_Cache_UnityEngine_Color       : FlowCanvas.Nodes.Cache<UnityEngine.Color>       {}
        private class FlowCanvas_Nodes_Cache_UnityEngine_Rect        : FlowCanvas.Nodes.Cache<UnityEngine.Rect>        {}
        /// <summary>
        /// ContactPoint struct entry for Cache. The 2D counterpart on the next line is a separate
        /// instantiation.
        /// </summary>
        private class FlowCanvas_Nodes_Cache_UnityEngine_ContactPoint  : FlowCanvas.Nodes.Cache<UnityEngine.ContactPoint>  {}
        private class FlowCanvas_Nodes_Cache_UnityEngine_ContactPoint2D: FlowCanvas.Nodes.Cache<UnityEngine.ContactPoint2D>{}
        private class FlowCanvas_Nodes_Cache_UnityEngine_Collision     : FlowCanvas.Nodes.Cache<UnityEngine.Collision>     {}
        private class FlowCanvas_Nodes_Cache_UnityEngine_Collision2D   : FlowCanvas.Nodes.Cache<UnityEngine.Collision2D>   {}
        private class FlowCanvas_Nodes_Cache_UnityEngine_RaycastHit    : FlowCanvas.Nodes.Cache<UnityEngine.RaycastHit>    {}
        private class FlowCanvas_Nodes_Cache_UnityEngine_RaycastHit2D  : FlowCanvas.Nodes.Cache<UnityEngine.RaycastHit2D>  {}
        private class FlowCanvas_Nodes_Cache_UnityEngine_Ray           : FlowCanvas.Nodes.Cache<UnityEngine.Ray>           {}
        private class FlowCanvas_Nodes_Cache_UnityEngine_Space         : FlowCanvas.Nodes.Cache<UnityEngine.Space>         {}
        /// <summary>
        /// Project types again follow the Unity types. Renaming or moving any of them means
        /// updating both the type argument and the class name here.
        /// </summary>
        private class FlowCanvas_Nodes_Cache_Eltanix_Ads_AdType          : FlowCanvas.Nodes.Cache<Eltanix.Ads.AdType>          {}
        private class FlowCanvas_Nodes_Cache_Eltanix_Levels_Chapter      : FlowCanvas.Nodes.Cache<Eltanix.Levels.Chapter>      {}
        private class FlowCanvas_Nodes_Cache_Eltanix_Levels_LevelTypes   : FlowCanvas.Nodes.Cache<Eltanix.Levels.LevelTypes>   {}
        private class FlowCanvas_Nodes_Cache_Eltanix_Upgrades_UpgradeLevel: FlowCanvas.Nodes.Cache<Eltanix.Upgrades.UpgradeLevel>{}
        /// <summary>
        /// Closes the Cache group with LayerMask, giving the same 24 arguments as the two groups
        /// above.
        /// </summary>
        private class FlowCanvas_Nodes_Cache_UnityEngine_LayerMask     : FlowCanvas.Nodes.Cache<UnityEngine.LayerMask>     {}
        #pragma warning restore 169
        
        //FlowCanvas_Nodes_CastTo
        #pragma warning disable 169
        private class FlowCanvas_Nodes_CastTo_System_Boolean          : FlowCanvas.Nodes.CastTo<System.Boolean>          {}
        /// <summary>
        /// CastTo repeats the same list. Each line closes the generic on its target type, so the
        /// build holds a cast node for every listed type.
        /// </summary>
        private class FlowCanvas_Nodes_CastTo_System_Single           : FlowCanvas.Nodes.CastTo<System.Single>           {}
        private class FlowCanvas_Nodes_CastTo_System_Int32            : FlowCanvas.Nodes.CastTo<System.Int32>            {}
        private class FlowCanvas_Nodes_CastTo_UnityEngine_Vector2     : FlowCanvas.Nodes.CastTo<UnityEngine.Vector2>     {}
        private class FlowCanvas_Nodes_CastTo_UnityEngine_Vector3     : FlowCanvas.Nodes.CastTo<UnityEngine.Vector3>     {}
        private class FlowCanvas_Nodes_CastTo_UnityEngine_Vector4     : FlowCanvas.Nodes.CastTo<UnityEngine.Vector4>     {}
        private class FlowCanvas_Nodes_CastTo_UnityEngine_Quaternion  : FlowCanvas.Nodes.CastTo<UnityEngine.Quaternion>  {}
        private class FlowCanvas_Nodes_CastTo_UnityEngine_Keyframe    : FlowCanvas.Nodes.CastTo<UnityEngine.Keyframe>    {}
        private class FlowCanvas_Nodes_CastTo_UnityEngine_Bounds      : FlowCanvas.Nodes.CastTo<UnityEngine.Bounds>      {}
        private class FlowCanvas_Nodes_CastTo_UnityEngine_Color       : FlowCanvas.Nodes.CastTo<UnityEngine.Color>       {}
        private class FlowCanvas_Nodes_CastTo_UnityEngine_Rect        : FlowCanvas.Nodes.CastTo<UnityEngine.Rect>        {}
        /// <summary>
        /// Contact struct entry for CastTo, kept in the same position as in the other groups.
        /// </summary>
        private class FlowCanvas_Nodes_CastTo_UnityEngine_ContactPoint  : FlowCanvas.Nodes.CastTo<UnityEngine.ContactPoint>  {}
        private class FlowCanvas_Nodes_CastTo_UnityEngine_ContactPoint2D: FlowCanvas.Nodes.CastTo<UnityEngine.ContactPoint2D>{}
        private class FlowCanvas_Nodes_CastTo_UnityEngine_Collision     : FlowCanvas.Nodes.CastTo<UnityEngine.Collision>     {}
        private class FlowCanvas_Nodes_CastTo_UnityEngine_Collision2D   : FlowCanvas.Nodes.CastTo<UnityEngine.Collision2D>   {}
        private class FlowCanvas_Nodes_CastTo_UnityEngine_RaycastHit    : FlowCanvas.Nodes.CastTo<UnityEngine.RaycastHit>    {}
        private class FlowCanvas_Nodes_CastTo_UnityEngine_RaycastHit2D  : FlowCanvas.Nodes.CastTo<UnityEngine.RaycastHit2D>  {}
        private class FlowCanvas_Nodes_CastTo_UnityEngine_Ray           : FlowCanvas.Nodes.CastTo<UnityEngine.Ray>           {}
        private class FlowCanvas_Nodes_CastTo_UnityEngine_Space         : FlowCanvas.Nodes.CastTo<UnityEngine.Space>         {}
        /// <summary>
        /// Project Ads type for CastTo. If this type argument fails a constraint declared on
        /// CastTo, compilation fails here rather than when the build runs.
        /// </summary>
        private class FlowCanvas_Nodes_CastTo_Eltanix_Ads_AdType          : FlowCanvas.Nodes.CastTo<Eltanix.Ads.AdType>          {}
        private class FlowCanvas_Nodes_CastTo_Eltanix_Levels_Chapter      : FlowCanvas.Nodes.CastTo<Eltanix.Levels.Chapter>      {}
        private class FlowCanvas_Nodes_CastTo_Eltanix_Levels_LevelTypes   : FlowCanvas.Nodes.CastTo<Eltanix.Levels.LevelTypes>   {}
        private class FlowCanvas_Nodes_CastTo_Eltanix_Upgrades_UpgradeLevel: FlowCanvas.Nodes.CastTo<Eltanix.Upgrades.UpgradeLevel>{}
        /// <summary>
        /// Final CastTo entry, completing 24 entries, the same count as the AddDictionaryItem,
        /// AddListItem and Cache groups.
        /// </summary>
        private class FlowCanvas_Nodes_CastTo_UnityEngine_LayerMask     : FlowCanvas.Nodes.CastTo<UnityEngine.LayerMask>     {}
        #pragma warning restore 169
        
        //FlowCanvas_Nodes_CodeEvent
        #pragma warning disable 169
        private class FlowCanvas_Nodes_CodeEvent_System_Boolean          : FlowCanvas.Nodes.CodeEvent<System.Boolean>          {}
        /// <summary>
        /// CodeEvent uses the same order as the other groups, but its list ends at Space. That
        /// makes 19 entries, starting with the Boolean class declared just above this one.
        /// </summary>
        private class FlowCanvas_Nodes_CodeEvent_System_Single           : FlowCanvas.Nodes.CodeEvent<System.Single>           {}
        private class FlowCanvas_Nodes_CodeEvent_System_Int32            : FlowCanvas.Nodes.CodeEvent<System.Int32>            {}
        private class FlowCanvas_Nodes_CodeEvent_UnityEngine_Vector2     : FlowCanvas.Nodes.CodeEvent<UnityEngine.Vector2>     {}
        private class FlowCanvas_Nodes_CodeEvent_UnityEngine_Vector3     : FlowCanvas.Nodes.CodeEvent<UnityEngine.Vector3>     {}
        private class FlowCanvas_Nodes_CodeEvent_UnityEngine_Vector4     : FlowCanvas.Nodes.CodeEvent<UnityEngine.Vector4>     {}
        private class FlowCanvas_Nodes_CodeEvent_UnityEngine_Quaternion  : FlowCanvas.Nodes.CodeEvent<UnityEngine.Quaternion>  {}
        private class FlowCanvas_Nodes_CodeEvent_UnityEngine_Keyframe    : FlowCanvas.Nodes.CodeEvent<UnityEngine.Keyframe>    {}
        private class FlowCanvas_Nodes_CodeEvent_UnityEngine_Bounds      : FlowCanvas.Nodes.CodeEvent<UnityEngine.Bounds>      {}
        private class FlowCanvas_Nodes_CodeEvent_UnityEngine_Color       : FlowCanvas.Nodes.CodeEvent<UnityEngine.Color>       {}
        private class FlowCanvas_Nodes_CodeEvent_UnityEngine_Rect        : FlowCanvas.Nodes.CodeEvent<UnityEngine.Rect>        {}
        /// <summary>
        /// ContactPoint entry for CodeEvent, in the same relative position as in the groups above.
        /// </summary>
        private class FlowCanvas_Nodes_CodeEvent_UnityEngine_ContactPoint  : FlowCanvas.Nodes.CodeEvent<UnityEngine.ContactPoint>  {}
        private class FlowCanvas_Nodes_CodeEvent_UnityEngine_ContactPoint2D: FlowCanvas.Nodes.CodeEvent<UnityEngine.ContactPoint2D>{}
        private class FlowCanvas_Nodes_CodeEvent_UnityEngine_Collision     : FlowCanvas.Nodes.CodeEvent<UnityEngine.Collision>     {}
        private class FlowCanvas_Nodes_CodeEvent_UnityEngine_Collision2D   : FlowCanvas.Nodes.CodeEvent<UnityEngine.Collision2D>   {}
        private class FlowCanvas_Nodes_CodeEvent_UnityEngine_RaycastHit    : FlowCanvas.Nodes.CodeEvent<UnityEngine.RaycastHit>    {}
        private class FlowCanvas_Nodes_CodeEvent_UnityEngine_RaycastHit2D  : FlowCanvas.Nodes.CodeEvent<UnityEngine.RaycastHit2D>  {}
        private class FlowCanvas_Nodes_CodeEvent_UnityEngine_Ray           : FlowCanvas.Nodes.CodeEvent<UnityEngine.Ray>           {}
        /// <summary>
        /// Space is the last CodeEvent entry. The project types and LayerMask do not appear in this
        /// group, so they get no CodeEvent instantiation from this class.
        /// </summary>
        private class FlowCanvas_Nodes_CodeEvent_UnityEngine_Space         : FlowCanvas.Nodes.CodeEvent<UnityEngine.Space>         {}
        #pragma warning restore 169
        
        #endregion
    }
}
