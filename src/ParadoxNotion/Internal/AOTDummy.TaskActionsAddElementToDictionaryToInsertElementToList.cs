#pragma warning disable
using UnityEngine;
using NodeCanvas.Framework;
using ParadoxNotion;
using ParadoxNotion.Design;
using Logger = ParadoxNotion.Services.Logger;

namespace ParadoxNotion.Internal 
{
    // Force generation of necessary generics with IL2CPP compiler
	internal partial class AOTDummy
	{
	// DICTIONARY START
        // DICTIONARY BOOLEAN
        class NodeCanvas_Tasks_Actions_GetDictionaryElement_System_Boolean: NodeCanvas.Tasks.Actions.GetDictionaryElement<bool>{ }

        // DICTIONARY FLOAT
        class NodeCanvas_Tasks_Actions_GetDictionaryElement_System_Single: NodeCanvas.Tasks.Actions.GetDictionaryElement<float>{ }

        // DICTIONARY INTEGER
        class NodeCanvas_Tasks_Actions_GetDictionaryElement_System_Int32: NodeCanvas.Tasks.Actions.GetDictionaryElement<int>{ }

        // DICTIONARY VECTOR2
        class NodeCanvas_Tasks_Actions_GetDictionaryElement_UnityEngine_Vector2: NodeCanvas.Tasks.Actions.GetDictionaryElement<UnityEngine.Vector2>{ }

        // DICTIONARY VECTOR3
        class NodeCanvas_Tasks_Actions_GetDictionaryElement_UnityEngine_Vector3: NodeCanvas.Tasks.Actions.GetDictionaryElement<UnityEngine.Vector3>{ }

        // DICTIONARY VECTOR4
        class NodeCanvas_Tasks_Actions_AddElementToDictionary_UnityEngine_Vector4: NodeCanvas.Tasks.Actions.AddElementToDictionary<UnityEngine.Vector4>{ }
        /// <summary>
        /// Vector4 is the first dictionary type here with both the Add and Get tasks declared; the
        /// five types above declare only GetDictionaryElement in this file.
        /// </summary>
        class NodeCanvas_Tasks_Actions_GetDictionaryElement_UnityEngine_Vector4: NodeCanvas.Tasks.Actions.GetDictionaryElement<UnityEngine.Vector4>{ }

        // DICTIONARY QUATERNION
        class NodeCanvas_Tasks_Actions_AddElementToDictionary_UnityEngine_Quaternion: NodeCanvas.Tasks.Actions.AddElementToDictionary<UnityEngine.Quaternion>{ }
        /// <summary>
        /// Quaternion is a struct, so its instantiation cannot reuse the code IL2CPP shares between
        /// reference-type arguments and has to be listed by name.
        /// </summary>
        class NodeCanvas_Tasks_Actions_GetDictionaryElement_UnityEngine_Quaternion: NodeCanvas.Tasks.Actions.GetDictionaryElement<UnityEngine.Quaternion>{ }


        // DICTIONARY KEYFRAME
        class NodeCanvas_Tasks_Actions_AddElementToDictionary_UnityEngine_Keyframe: NodeCanvas.Tasks.Actions.AddElementToDictionary<UnityEngine.Keyframe>{ }
        /// <summary>
        /// Deleting a line like this still compiles and still runs in the editor, which uses a JIT;
        /// a missing instantiation shows up only in an IL2CPP build that uses this task with this
        /// type.
        /// </summary>
        class NodeCanvas_Tasks_Actions_GetDictionaryElement_UnityEngine_Keyframe: NodeCanvas.Tasks.Actions.GetDictionaryElement<UnityEngine.Keyframe>{ }


        // DICTIONARY BOUNDS
        class NodeCanvas_Tasks_Actions_AddElementToDictionary_UnityEngine_Bounds: NodeCanvas.Tasks.Actions.AddElementToDictionary<UnityEngine.Bounds>{ }
        /// <summary>
        /// The empty body adds nothing to the base task; the declaration exists only to pin the
        /// type argument to Bounds.
        /// </summary>
        class NodeCanvas_Tasks_Actions_GetDictionaryElement_UnityEngine_Bounds: NodeCanvas.Tasks.Actions.GetDictionaryElement<UnityEngine.Bounds>{ }


        // DICTIONARY COLOR
        class NodeCanvas_Tasks_Actions_AddElementToDictionary_UnityEngine_Color: NodeCanvas.Tasks.Actions.AddElementToDictionary<UnityEngine.Color>{ }
        /// <summary>
        /// These nested classes have no access modifier, so they default to private inside AOTDummy
        /// and cannot collide with the NodeCanvas task types they derive from.
        /// </summary>
        class NodeCanvas_Tasks_Actions_GetDictionaryElement_UnityEngine_Color: NodeCanvas.Tasks.Actions.GetDictionaryElement<UnityEngine.Color>{ }


        // DICTIONARY RECT
        class NodeCanvas_Tasks_Actions_AddElementToDictionary_UnityEngine_Rect: NodeCanvas.Tasks.Actions.AddElementToDictionary<UnityEngine.Rect>{ }
        /// <summary>
        /// Names keep the full namespace and type with dots turned into underscores, so
        /// UnityEngine.Rect becomes UnityEngine_Rect; this keeps each nested name unique per task
        /// and type.
        /// </summary>
        class NodeCanvas_Tasks_Actions_GetDictionaryElement_UnityEngine_Rect: NodeCanvas.Tasks.Actions.GetDictionaryElement<UnityEngine.Rect>{ }


        // DICTIONARY CONTACTPOINT
        class NodeCanvas_Tasks_Actions_AddElementToDictionary_UnityEngine_ContactPoint: NodeCanvas.Tasks.Actions.AddElementToDictionary<UnityEngine.ContactPoint>{ }
        /// <summary>
        /// ContactPoint is a struct, so it follows the same rule as the vectors: one explicit line
        /// for each task that uses it.
        /// </summary>
        class NodeCanvas_Tasks_Actions_GetDictionaryElement_UnityEngine_ContactPoint: NodeCanvas.Tasks.Actions.GetDictionaryElement<UnityEngine.ContactPoint>{ }


        // DICTIONARY CONTACTPOINT2D
        class NodeCanvas_Tasks_Actions_AddElementToDictionary_UnityEngine_ContactPoint2D: NodeCanvas.Tasks.Actions.AddElementToDictionary<UnityEngine.ContactPoint2D>{ }
        /// <summary>
        /// The 2D physics struct is declared separately from the 3D one because each distinct type
        /// argument is its own closed generic.
        /// </summary>
        class NodeCanvas_Tasks_Actions_GetDictionaryElement_UnityEngine_ContactPoint2D: NodeCanvas.Tasks.Actions.GetDictionaryElement<UnityEngine.ContactPoint2D>{ }


        // DICTIONARY COLLISION
        class NodeCanvas_Tasks_Actions_AddElementToDictionary_UnityEngine_Collision: NodeCanvas.Tasks.Actions.AddElementToDictionary<UnityEngine.Collision>{ }
        /// <summary>
        /// Collision is a class rather than a struct, unlike most arguments above, and it is still
        /// spelled out for both dictionary tasks.
        /// </summary>
        class NodeCanvas_Tasks_Actions_GetDictionaryElement_UnityEngine_Collision: NodeCanvas.Tasks.Actions.GetDictionaryElement<UnityEngine.Collision>{ }


        // DICTIONARY COLLISION2D
        class NodeCanvas_Tasks_Actions_AddElementToDictionary_UnityEngine_Collision2D: NodeCanvas.Tasks.Actions.AddElementToDictionary<UnityEngine.Collision2D>{ }
        /// <summary>
        /// Collision2D is also a class and is declared the same way as Collision, one line for Add
        /// and one for Get.
        /// </summary>
        class NodeCanvas_Tasks_Actions_GetDictionaryElement_UnityEngine_Collision2D: NodeCanvas.Tasks.Actions.GetDictionaryElement<UnityEngine.Collision2D>{ }


        // DICTIONARY RAYCASTHIT
        class NodeCanvas_Tasks_Actions_AddElementToDictionary_UnityEngine_RaycastHit: NodeCanvas.Tasks.Actions.AddElementToDictionary<UnityEngine.RaycastHit>{ }
        /// <summary>
        /// RaycastHit is a struct, so without this line the Get task over it would have no
        /// generated code in the AOT build.
        /// </summary>
        class NodeCanvas_Tasks_Actions_GetDictionaryElement_UnityEngine_RaycastHit: NodeCanvas.Tasks.Actions.GetDictionaryElement<UnityEngine.RaycastHit>{ }


        // DICTIONARY RAYCASTHIT2D
        class NodeCanvas_Tasks_Actions_AddElementToDictionary_UnityEngine_RaycastHit2D: NodeCanvas.Tasks.Actions.AddElementToDictionary<UnityEngine.RaycastHit2D>{ }
        /// <summary>
        /// The pair for RaycastHit2D mirrors the RaycastHit pair; a type added to one physics
        /// family gets no entry in the other unless it is written out.
        /// </summary>
        class NodeCanvas_Tasks_Actions_GetDictionaryElement_UnityEngine_RaycastHit2D: NodeCanvas.Tasks.Actions.GetDictionaryElement<UnityEngine.RaycastHit2D>{ }


        // DICTIONARY RAY
        class NodeCanvas_Tasks_Actions_AddElementToDictionary_UnityEngine_Ray: NodeCanvas.Tasks.Actions.AddElementToDictionary<UnityEngine.Ray>{ }
        /// <summary>
        /// Ray is a struct, so the same value-type rule applies: the closed type must appear
        /// somewhere in source.
        /// </summary>
        class NodeCanvas_Tasks_Actions_GetDictionaryElement_UnityEngine_Ray: NodeCanvas.Tasks.Actions.GetDictionaryElement<UnityEngine.Ray>{ }


		// DICTIONARY SPACE
		class NodeCanvas_Tasks_Actions_AddElementToDictionary_UnityEngine_Space: NodeCanvas.Tasks.Actions.AddElementToDictionary<UnityEngine.Space>{ }
		/// <summary>
		/// UnityEngine.Space is an enum; enums are value types as type arguments, so each enum
		/// needs its own instantiation just as the structs do.
		/// </summary>
		class NodeCanvas_Tasks_Actions_GetDictionaryElement_UnityEngine_Space: NodeCanvas.Tasks.Actions.GetDictionaryElement<UnityEngine.Space>{ }

    // DICTIONARY END

    // DICTIONARY CUSTOM START

        // DICTIONARY ADTYPE
        class NodeCanvas_Tasks_Actions_AddElementToDictionary_Eltanix_Ads_AdType: NodeCanvas.Tasks.Actions.AddElementToDictionary<Eltanix.Ads.AdType>{ }
        /// <summary>
        /// From here the type arguments are project types plus LayerMask, kept apart from the stock
        /// Unity block; a new type for dictionary tasks gets its Add and Get pair in this block.
        /// </summary>
        class NodeCanvas_Tasks_Actions_GetDictionaryElement_Eltanix_Ads_AdType: NodeCanvas.Tasks.Actions.GetDictionaryElement<Eltanix.Ads.AdType>{ }

        // DICTIONARY CHAPTER
        class NodeCanvas_Tasks_Actions_AddElementToDictionary_Eltanix_Levels_Chapter: NodeCanvas.Tasks.Actions.AddElementToDictionary<Eltanix.Levels.Chapter>{ }
        /// <summary>
        /// Add and Get are listed together for each custom type, so a graph can both store and read
        /// that type through the dictionary tasks in an IL2CPP build.
        /// </summary>
        class NodeCanvas_Tasks_Actions_GetDictionaryElement_Eltanix_Levels_Chapter: NodeCanvas.Tasks.Actions.GetDictionaryElement<Eltanix.Levels.Chapter>{ }

        // DICTIONARY LEVELTYPES
        class NodeCanvas_Tasks_Actions_AddElementToDictionary_Eltanix_Levels_LevelTypes: NodeCanvas.Tasks.Actions.AddElementToDictionary<Eltanix.Levels.LevelTypes>{ }
        /// <summary>
        /// The nested name keeps the full namespace path of its argument, the same scheme used for
        /// the Unity types above.
        /// </summary>
        class NodeCanvas_Tasks_Actions_GetDictionaryElement_Eltanix_Levels_LevelTypes: NodeCanvas.Tasks.Actions.GetDictionaryElement<Eltanix.Levels.LevelTypes>{ }

        // DICTIONARY UPGRADELEVEL
        class NodeCanvas_Tasks_Actions_AddElementToDictionary_Eltanix_Upgrades_UpgradeLevel: NodeCanvas.Tasks.Actions.AddElementToDictionary<Eltanix.Upgrades.UpgradeLevel>{ }
        /// <summary>
        /// Each custom type takes exactly two lines in this block, one for each dictionary task.
        /// </summary>
        class NodeCanvas_Tasks_Actions_GetDictionaryElement_Eltanix_Upgrades_UpgradeLevel: NodeCanvas.Tasks.Actions.GetDictionaryElement<Eltanix.Upgrades.UpgradeLevel>{ }

        // DICTIONARY LayerMask
        class NodeCanvas_Tasks_Actions_AddElementToDictionary_UnityEngine_LayerMask: NodeCanvas.Tasks.Actions.AddElementToDictionary<UnityEngine.LayerMask>{ }
        /// <summary>
        /// LayerMask is a Unity struct that wraps an integer mask; it sits in the custom block
        /// rather than the stock one but is closed the same way.
        /// </summary>
        class NodeCanvas_Tasks_Actions_GetDictionaryElement_UnityEngine_LayerMask: NodeCanvas.Tasks.Actions.GetDictionaryElement<UnityEngine.LayerMask>{ }

	// DICTIONARY CUSTOM END


	// LIST START
        // LIST BOOLEAN
        class NodeCanvas_Tasks_Actions_AddElementToList_System_Boolean: NodeCanvas.Tasks.Actions.AddElementToList<bool>{ }
        /// <summary>
        /// In the stock list block, each type from bool through Rect is closed over three tasks:
        /// add, index lookup, and insert.
        /// </summary>
        class NodeCanvas_Tasks_Actions_GetIndexOfElement_System_Boolean: NodeCanvas.Tasks.Actions.GetIndexOfElement<bool>{ }
        /// <summary>
        /// Insert is a separate generic class from add, so closing AddElementToList&lt;bool&gt;
        /// does not bring InsertElementToList&lt;bool&gt; into the build.
        /// </summary>
        class NodeCanvas_Tasks_Actions_InsertElementToList_System_Boolean: NodeCanvas.Tasks.Actions.InsertElementToList<bool>{ }


        // LIST FLOAT
        class NodeCanvas_Tasks_Actions_AddElementToList_System_Single: NodeCanvas.Tasks.Actions.AddElementToList<float>{ }
        /// <summary>
        /// float is Single in the nested name, taken from the System type name rather than the C#
        /// keyword.
        /// </summary>
        class NodeCanvas_Tasks_Actions_GetIndexOfElement_System_Single: NodeCanvas.Tasks.Actions.GetIndexOfElement<float>{ }
        /// <summary>
        /// The insert task over float gets its own line because each task and type pair is its own
        /// closed generic.
        /// </summary>
        class NodeCanvas_Tasks_Actions_InsertElementToList_System_Single: NodeCanvas.Tasks.Actions.InsertElementToList<float>{ }


        // LIST INTEGER
        class NodeCanvas_Tasks_Actions_AddElementToList_System_Int32: NodeCanvas.Tasks.Actions.AddElementToList<int>{ }
        /// <summary>
        /// int appears as Int32 in the name, following the same System-name rule as Boolean and
        /// Single.
        /// </summary>
        class NodeCanvas_Tasks_Actions_GetIndexOfElement_System_Int32: NodeCanvas.Tasks.Actions.GetIndexOfElement<int>{ }
        /// <summary>
        /// Dropping this line removes only the insert task for int; the add and index tasks above
        /// keep their own declarations.
        /// </summary>
        class NodeCanvas_Tasks_Actions_InsertElementToList_System_Int32: NodeCanvas.Tasks.Actions.InsertElementToList<int>{ }


        // LIST VECTOR2
        class NodeCanvas_Tasks_Actions_AddElementToList_UnityEngine_Vector2: NodeCanvas.Tasks.Actions.AddElementToList<UnityEngine.Vector2>{ }
        /// <summary>
        /// Vector2 is a struct, so the index lookup over it needs generated code of its own.
        /// </summary>
        class NodeCanvas_Tasks_Actions_GetIndexOfElement_UnityEngine_Vector2: NodeCanvas.Tasks.Actions.GetIndexOfElement<UnityEngine.Vector2>{ }
        /// <summary>
        /// The insert task is paired with add and index for each stock type through Rect.
        /// </summary>
        class NodeCanvas_Tasks_Actions_InsertElementToList_UnityEngine_Vector2: NodeCanvas.Tasks.Actions.InsertElementToList<UnityEngine.Vector2>{ }


        // LIST VECTOR3
        class NodeCanvas_Tasks_Actions_AddElementToList_UnityEngine_Vector3: NodeCanvas.Tasks.Actions.AddElementToList<UnityEngine.Vector3>{ }
        /// <summary>
        /// The Vector3 list tasks are spelled out here for the same reason as the dictionary ones:
        /// a value-type argument cannot reuse shared code.
        /// </summary>
        class NodeCanvas_Tasks_Actions_GetIndexOfElement_UnityEngine_Vector3: NodeCanvas.Tasks.Actions.GetIndexOfElement<UnityEngine.Vector3>{ }
        /// <summary>
        /// Insert over Vector3 is closed here, in the third line of this group.
        /// </summary>
        class NodeCanvas_Tasks_Actions_InsertElementToList_UnityEngine_Vector3: NodeCanvas.Tasks.Actions.InsertElementToList<UnityEngine.Vector3>{ }


        // LIST VECTOR4
        class NodeCanvas_Tasks_Actions_AddElementToList_UnityEngine_Vector4: NodeCanvas.Tasks.Actions.AddElementToList<UnityEngine.Vector4>{ }
        /// <summary>
        /// The list block declares add, index and insert for Vector4.
        /// </summary>
        class NodeCanvas_Tasks_Actions_GetIndexOfElement_UnityEngine_Vector4: NodeCanvas.Tasks.Actions.GetIndexOfElement<UnityEngine.Vector4>{ }
        /// <summary>
        /// This line closes the third task, insert, over Vector4.
        /// </summary>
        class NodeCanvas_Tasks_Actions_InsertElementToList_UnityEngine_Vector4: NodeCanvas.Tasks.Actions.InsertElementToList<UnityEngine.Vector4>{ }


        // LIST QUATERNION
        class NodeCanvas_Tasks_Actions_AddElementToList_UnityEngine_Quaternion: NodeCanvas.Tasks.Actions.AddElementToList<UnityEngine.Quaternion>{ }
        /// <summary>
        /// Index lookup over Quaternion needs its own closed type, separate from the dictionary Get
        /// over Quaternion declared earlier.
        /// </summary>
        class NodeCanvas_Tasks_Actions_GetIndexOfElement_UnityEngine_Quaternion: NodeCanvas.Tasks.Actions.GetIndexOfElement<UnityEngine.Quaternion>{ }
        /// <summary>
        /// Insert over Quaternion is declared alongside add and index, following the three-line
        /// pattern.
        /// </summary>
        class NodeCanvas_Tasks_Actions_InsertElementToList_UnityEngine_Quaternion: NodeCanvas.Tasks.Actions.InsertElementToList<UnityEngine.Quaternion>{ }


        // LIST KEYFRAME
        class NodeCanvas_Tasks_Actions_AddElementToList_UnityEngine_Keyframe: NodeCanvas.Tasks.Actions.AddElementToList<UnityEngine.Keyframe>{ }
        /// <summary>
        /// Keyframe is a struct, so the list index task over it is listed explicitly.
        /// </summary>
        class NodeCanvas_Tasks_Actions_GetIndexOfElement_UnityEngine_Keyframe: NodeCanvas.Tasks.Actions.GetIndexOfElement<UnityEngine.Keyframe>{ }
        /// <summary>
        /// This is the insert task's line for Keyframe, following the same three-task pattern.
        /// </summary>
        class NodeCanvas_Tasks_Actions_InsertElementToList_UnityEngine_Keyframe: NodeCanvas.Tasks.Actions.InsertElementToList<UnityEngine.Keyframe>{ }


        // LIST BOUNDS
        class NodeCanvas_Tasks_Actions_AddElementToList_UnityEngine_Bounds: NodeCanvas.Tasks.Actions.AddElementToList<UnityEngine.Bounds>{ }
        /// <summary>
        /// Bounds follows the same three-task list pattern as the vector types.
        /// </summary>
        class NodeCanvas_Tasks_Actions_GetIndexOfElement_UnityEngine_Bounds: NodeCanvas.Tasks.Actions.GetIndexOfElement<UnityEngine.Bounds>{ }
        /// <summary>
        /// This is the insert line for Bounds in the list block.
        /// </summary>
        class NodeCanvas_Tasks_Actions_InsertElementToList_UnityEngine_Bounds: NodeCanvas.Tasks.Actions.InsertElementToList<UnityEngine.Bounds>{ }


        // LIST COLOR
        class NodeCanvas_Tasks_Actions_AddElementToList_UnityEngine_Color: NodeCanvas.Tasks.Actions.AddElementToList<UnityEngine.Color>{ }
        /// <summary>
        /// The index lookup for Color is closed separately from the dictionary Get over Color
        /// declared above.
        /// </summary>
        class NodeCanvas_Tasks_Actions_GetIndexOfElement_UnityEngine_Color: NodeCanvas.Tasks.Actions.GetIndexOfElement<UnityEngine.Color>{ }
        /// <summary>
        /// Insert over Color is declared here as the third line of its group.
        /// </summary>
        class NodeCanvas_Tasks_Actions_InsertElementToList_UnityEngine_Color: NodeCanvas.Tasks.Actions.InsertElementToList<UnityEngine.Color>{ }


        // LIST RECT
        class NodeCanvas_Tasks_Actions_AddElementToList_UnityEngine_Rect: NodeCanvas.Tasks.Actions.AddElementToList<UnityEngine.Rect>{ }
        /// <summary>
        /// Rect is the last stock type in this block with all three list tasks declared.
        /// </summary>
        class NodeCanvas_Tasks_Actions_GetIndexOfElement_UnityEngine_Rect: NodeCanvas.Tasks.Actions.GetIndexOfElement<UnityEngine.Rect>{ }
        /// <summary>
        /// This is the final InsertElementToList line in the file; no insert task follows for any
        /// later type.
        /// </summary>
        class NodeCanvas_Tasks_Actions_InsertElementToList_UnityEngine_Rect: NodeCanvas.Tasks.Actions.InsertElementToList<UnityEngine.Rect>{ }


        // LIST CONTACTPOINT
        class NodeCanvas_Tasks_Actions_AddElementToList_UnityEngine_ContactPoint: NodeCanvas.Tasks.Actions.AddElementToList<UnityEngine.ContactPoint>{ }
        /// <summary>
        /// From ContactPoint on, both the stock and custom list groups declare only the add and
        /// index tasks for each type.
        /// </summary>
        class NodeCanvas_Tasks_Actions_GetIndexOfElement_UnityEngine_ContactPoint: NodeCanvas.Tasks.Actions.GetIndexOfElement<UnityEngine.ContactPoint>{ }


        // LIST CONTACTPOINT2D
        class NodeCanvas_Tasks_Actions_AddElementToList_UnityEngine_ContactPoint2D: NodeCanvas.Tasks.Actions.AddElementToList<UnityEngine.ContactPoint2D>{ }
        /// <summary>
        /// Index lookup over ContactPoint2D gets its own line, separate from the 3D variant.
        /// </summary>
        class NodeCanvas_Tasks_Actions_GetIndexOfElement_UnityEngine_ContactPoint2D: NodeCanvas.Tasks.Actions.GetIndexOfElement<UnityEngine.ContactPoint2D>{ }


        // LIST COLLISION
        class NodeCanvas_Tasks_Actions_AddElementToList_UnityEngine_Collision: NodeCanvas.Tasks.Actions.AddElementToList<UnityEngine.Collision>{ }
        /// <summary>
        /// Collision is a class; it is still declared explicitly for the list tasks, as it was for
        /// the dictionary ones.
        /// </summary>
        class NodeCanvas_Tasks_Actions_GetIndexOfElement_UnityEngine_Collision: NodeCanvas.Tasks.Actions.GetIndexOfElement<UnityEngine.Collision>{ }


        // LIST COLLISION2D
        class NodeCanvas_Tasks_Actions_AddElementToList_UnityEngine_Collision2D: NodeCanvas.Tasks.Actions.AddElementToList<UnityEngine.Collision2D>{ }
        /// <summary>
        /// The Collision2D index task follows the same two-line pattern as Collision.
        /// </summary>
        class NodeCanvas_Tasks_Actions_GetIndexOfElement_UnityEngine_Collision2D: NodeCanvas.Tasks.Actions.GetIndexOfElement<UnityEngine.Collision2D>{ }


        // LIST RAYCASTHIT
        class NodeCanvas_Tasks_Actions_AddElementToList_UnityEngine_RaycastHit: NodeCanvas.Tasks.Actions.AddElementToList<UnityEngine.RaycastHit>{ }
        /// <summary>
        /// RaycastHit is a struct, so its index task needs this explicit closed type.
        /// </summary>
        class NodeCanvas_Tasks_Actions_GetIndexOfElement_UnityEngine_RaycastHit: NodeCanvas.Tasks.Actions.GetIndexOfElement<UnityEngine.RaycastHit>{ }


        // LIST RAYCASTHIT2D
        class NodeCanvas_Tasks_Actions_AddElementToList_UnityEngine_RaycastHit2D: NodeCanvas.Tasks.Actions.AddElementToList<UnityEngine.RaycastHit2D>{ }
        /// <summary>
        /// The 2D raycast struct is its own type argument and needs its own line.
        /// </summary>
        class NodeCanvas_Tasks_Actions_GetIndexOfElement_UnityEngine_RaycastHit2D: NodeCanvas.Tasks.Actions.GetIndexOfElement<UnityEngine.RaycastHit2D>{ }


        // LIST RAY
        class NodeCanvas_Tasks_Actions_AddElementToList_UnityEngine_Ray: NodeCanvas.Tasks.Actions.AddElementToList<UnityEngine.Ray>{ }
        /// <summary>
        /// This line closes the index task over Ray, a struct like the other stock types.
        /// </summary>
        class NodeCanvas_Tasks_Actions_GetIndexOfElement_UnityEngine_Ray: NodeCanvas.Tasks.Actions.GetIndexOfElement<UnityEngine.Ray>{ }


		// LIST SPACE
		class NodeCanvas_Tasks_Actions_AddElementToList_UnityEngine_Space: NodeCanvas.Tasks.Actions.AddElementToList<UnityEngine.Space>{ }
		/// <summary>
		/// As an enum, Space is a value-type argument, so its list index task must be listed just
		/// like the structs.
		/// </summary>
		class NodeCanvas_Tasks_Actions_GetIndexOfElement_UnityEngine_Space: NodeCanvas.Tasks.Actions.GetIndexOfElement<UnityEngine.Space>{ }
    // LIST END

	// LIST CUSTOM BEGIN	
        // LIST ADTYPE
        class NodeCanvas_Tasks_Actions_AddElementToList_Eltanix_Ads_AdType: NodeCanvas.Tasks.Actions.AddElementToList<Eltanix.Ads.AdType>{ }
        /// <summary>
        /// The custom list block mirrors the custom dictionary block, with two lines per type for
        /// add and index lookup.
        /// </summary>
        class NodeCanvas_Tasks_Actions_GetIndexOfElement_Eltanix_Ads_AdType: NodeCanvas.Tasks.Actions.GetIndexOfElement<Eltanix.Ads.AdType>{ }

        // LIST CHAPTER
        class NodeCanvas_Tasks_Actions_AddElementToList_Eltanix_Levels_Chapter: NodeCanvas.Tasks.Actions.AddElementToList<Eltanix.Levels.Chapter>{ }
        /// <summary>
        /// Chapter is closed over both list tasks here, separately from its dictionary pair above.
        /// </summary>
        class NodeCanvas_Tasks_Actions_GetIndexOfElement_Eltanix_Levels_Chapter: NodeCanvas.Tasks.Actions.GetIndexOfElement<Eltanix.Levels.Chapter>{ }

        // LIST LEVELTYPES
        class NodeCanvas_Tasks_Actions_AddElementToList_Eltanix_Levels_LevelTypes: NodeCanvas.Tasks.Actions.AddElementToList<Eltanix.Levels.LevelTypes>{ }
        /// <summary>
        /// LevelTypes gets the same two list lines as the other custom types.
        /// </summary>
        class NodeCanvas_Tasks_Actions_GetIndexOfElement_Eltanix_Levels_LevelTypes: NodeCanvas.Tasks.Actions.GetIndexOfElement<Eltanix.Levels.LevelTypes>{ }

        // LIST UPGRADELEVEL
        class NodeCanvas_Tasks_Actions_AddElementToList_Eltanix_Upgrades_UpgradeLevel: NodeCanvas.Tasks.Actions.AddElementToList<Eltanix.Upgrades.UpgradeLevel>{ }
        /// <summary>
        /// UpgradeLevel follows the same add and index pair; a new custom type for list tasks is
        /// added here the same way.
        /// </summary>
        class NodeCanvas_Tasks_Actions_GetIndexOfElement_Eltanix_Upgrades_UpgradeLevel: NodeCanvas.Tasks.Actions.GetIndexOfElement<Eltanix.Upgrades.UpgradeLevel>{ }

        // LIST LayerMask
        class NodeCanvas_Tasks_Actions_AddElementToList_UnityEngine_LayerMask: NodeCanvas.Tasks.Actions.AddElementToList<UnityEngine.LayerMask>{ }
        /// <summary>
        /// LayerMask closes the custom list block, matching its entry in the custom dictionary
        /// block.
        /// </summary>
        class NodeCanvas_Tasks_Actions_GetIndexOfElement_UnityEngine_LayerMask: NodeCanvas.Tasks.Actions.GetIndexOfElement<UnityEngine.LayerMask>{ }
    // LIST CUSTOM END
    }
}
