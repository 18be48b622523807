/*
 * Declares empty private nested classes inside the partial AOTDummy class. Each class inherits a
 * NodeCanvas task generic closed over one type argument, so every listed closed generic type is
 * named in compiled code where an ahead-of-time compiler can see it. The classes add no members
 * and hold no state; their whole effect comes from the base-class reference. Groups run in a fixed
 * order: SendEvent, SendEventToObjects, SendMessage, SetListElement, SetVariable, then
 * CheckCSharpEvent. The SendEventToObjects, SendMessage, SetListElement and SetVariable groups
 * repeat one argument list in the same order.
 */
using System;
using System.Linq.Expressions;

using NodeCanvas;
using ParadoxNotion;
using ParadoxNotion.Serialization;
using ParadoxNotion.Design;

using NodeCanvas.Tasks.Actions;
using NodeCanvas.Tasks.Conditions;

namespace ParadoxNotion.Internal{
	partial class AOTDummy
	{
				/// <summary>
				/// Nested class names share one scope across every part of the partial AOTDummy, so
				/// each base-and-argument pair may appear only once. Declaring the same pair twice,
				/// here or in another part, is a duplicate-member compile error.
				/// </summary>
				class NodeCanvas_Tasks_Actions_SendEvent_Eltanix_Levels_Chapter: SendEvent<Eltanix.Levels.Chapter>
			{
		}

		/// <summary>
		/// An empty derived class compiles only while its base keeps an accessible parameterless
		/// constructor, is not sealed, and has no abstract members left to implement. Changing any
		/// of these on a task type breaks every class in its group at once.
		/// </summary>
		class NodeCanvas_Tasks_Actions_SendEvent_Eltanix_Levels_LevelTypes: SendEvent<Eltanix.Levels.LevelTypes>
			{
		}

		/// <summary>
		/// A type argument must also satisfy any constraint the base generic declares. Adding a
		/// constraint to a task type can therefore turn one of these project types into a compile
		/// error.
		/// </summary>
		class NodeCanvas_Tasks_Actions_SendEvent_Eltanix_Upgrades_UpgradeLevel: SendEvent<Eltanix.Upgrades.UpgradeLevel>
			{
		}

		/// <summary>
		/// Naming example: SendEvent&lt;UnityEngine.LayerMask&gt; becomes
		/// NodeCanvas_Tasks_Actions_SendEvent_UnityEngine_LayerMask, with the base's namespace
		/// first and dots replaced by underscores. Keeping that scheme lets a new pair be checked
		/// for a clash by its name alone.
		/// </summary>
		class NodeCanvas_Tasks_Actions_SendEvent_UnityEngine_LayerMask: SendEvent<UnityEngine.LayerMask>
			{
		}


		/// <summary>
		/// The shared argument list starts here: three primitives, then Unity math, graphics and
		/// physics types, then the project's own types, with LayerMask last. Nothing in the code
		/// ties the groups together, so a type added to one group stays missing from the others
		/// until it is added there too.
		/// </summary>
		class NodeCanvas_Tasks_Actions_SendEventToObjects_System_Boolean: SendEventToObjects<System.Boolean>
			{
		}

		/// <summary>
		/// System.Single and System.Int32 are the CLR names of float and int. A float or int task
		/// therefore maps to these closed types, not to separate ones.
		/// </summary>
		class NodeCanvas_Tasks_Actions_SendEventToObjects_System_Single: SendEventToObjects<System.Single>
			{
		}

		class NodeCanvas_Tasks_Actions_SendEventToObjects_System_Int32: SendEventToObjects<System.Int32>
			{
		}

		class NodeCanvas_Tasks_Actions_SendEventToObjects_UnityEngine_Vector2: SendEventToObjects<UnityEngine.Vector2>
			{
		}

		class NodeCanvas_Tasks_Actions_SendEventToObjects_UnityEngine_Vector3: SendEventToObjects<UnityEngine.Vector3>
			{
		}

		class NodeCanvas_Tasks_Actions_SendEventToObjects_UnityEngine_Vector4: SendEventToObjects<UnityEngine.Vector4>
			{
		}

		class NodeCanvas_Tasks_Actions_SendEventToObjects_UnityEngine_Quaternion: SendEventToObjects<UnityEngine.Quaternion>
			{
		}

		/// <summary>
		/// Value-type arguments such as Keyframe cannot reuse another instantiation's code under
		/// ahead-of-time compilation, so each struct argument needs its own closed type.
		/// </summary>
		class NodeCanvas_Tasks_Actions_SendEventToObjects_UnityEngine_Keyframe: SendEventToObjects<UnityEngine.Keyframe>
			{
		}

		class NodeCanvas_Tasks_Actions_SendEventToObjects_UnityEngine_Bounds: SendEventToObjects<UnityEngine.Bounds>
			{
		}

		class NodeCanvas_Tasks_Actions_SendEventToObjects_UnityEngine_Color: SendEventToObjects<UnityEngine.Color>
			{
		}

		class NodeCanvas_Tasks_Actions_SendEventToObjects_UnityEngine_Rect: SendEventToObjects<UnityEngine.Rect>
			{
		}

		/// <summary>
		/// 2D and 3D physics types are distinct arguments, so ContactPoint and ContactPoint2D each
		/// get a closed type. The same pairing repeats for Collision and RaycastHit.
		/// </summary>
		class NodeCanvas_Tasks_Actions_SendEventToObjects_UnityEngine_ContactPoint: SendEventToObjects<UnityEngine.ContactPoint>
			{
		}

		class NodeCanvas_Tasks_Actions_SendEventToObjects_UnityEngine_ContactPoint2D: SendEventToObjects<UnityEngine.ContactPoint2D>
			{
		}

		class NodeCanvas_Tasks_Actions_SendEventToObjects_UnityEngine_Collision: SendEventToObjects<UnityEngine.Collision>
			{
		}

		class NodeCanvas_Tasks_Actions_SendEventToObjects_UnityEngine_Collision2D: SendEventToObjects<UnityEngine.Collision2D>
			{
		}

		class NodeCanvas_Tasks_Actions_SendEventToObjects_UnityEngine_RaycastHit: SendEventToObjects<UnityEngine.RaycastHit>
			{
		}

		class NodeCanvas_Tasks_Actions_SendEventToObjects_UnityEngine_RaycastHit2D: SendEventToObjects<UnityEngine.RaycastHit2D>
			{
		}

		class NodeCanvas_Tasks_Actions_SendEventToObjects_UnityEngine_Ray: SendEventToObjects<UnityEngine.Ray>
			{
		}

		/// <summary>
		/// UnityEngine.Space is an enum, and enum arguments are closed in the same way as structs,
		/// each with its own class.
		/// </summary>
		class NodeCanvas_Tasks_Actions_SendEventToObjects_UnityEngine_Space: SendEventToObjects<UnityEngine.Space>
			{
		}

		/// <summary>
		/// The project's own types, from its Ads, Levels and Upgrades namespaces, come after the
		/// Unity types. They follow the same naming scheme, using their own namespace in place of
		/// UnityEngine.
		/// </summary>
		class NodeCanvas_Tasks_Actions_SendEventToObjects_Eltanix_Ads_AdType: SendEventToObjects<Eltanix.Ads.AdType>
			{
		}

		class NodeCanvas_Tasks_Actions_SendEventToObjects_Eltanix_Levels_Chapter: SendEventToObjects<Eltanix.Levels.Chapter>
			{
		}

		class NodeCanvas_Tasks_Actions_SendEventToObjects_Eltanix_Levels_LevelTypes: SendEventToObjects<Eltanix.Levels.LevelTypes>
			{
		}

		class NodeCanvas_Tasks_Actions_SendEventToObjects_Eltanix_Upgrades_UpgradeLevel: SendEventToObjects<Eltanix.Upgrades.UpgradeLevel>
			{
		}

		/// <summary>
		/// LayerMask ends this group, as it does in each group that uses the shared list.
		/// </summary>
		class NodeCanvas_Tasks_Actions_SendEventToObjects_UnityEngine_LayerMask: SendEventToObjects<UnityEngine.LayerMask>
			{
		}


		/// <summary>
		/// The SendMessage group follows the SendEventToObjects list entry for entry, from Boolean
		/// through LayerMask. Keeping the order identical makes a missing entry easy to spot when
		/// the groups are compared side by side.
		/// </summary>
		class NodeCanvas_Tasks_Actions_SendMessage_System_Boolean: SendMessage<System.Boolean>
			{
		}

		class NodeCanvas_Tasks_Actions_SendMessage_System_Single: SendMessage<System.Single>
			{
		}

		class NodeCanvas_Tasks_Actions_SendMessage_System_Int32: SendMessage<System.Int32>
			{
		}

		class NodeCanvas_Tasks_Actions_SendMessage_UnityEngine_Vector2: SendMessage<UnityEngine.Vector2>
			{
		}

		class NodeCanvas_Tasks_Actions_SendMessage_UnityEngine_Vector3: SendMessage<UnityEngine.Vector3>
			{
		}

		class NodeCanvas_Tasks_Actions_SendMessage_UnityEngine_Vector4: SendMessage<UnityEngine.Vector4>
			{
		}

		class NodeCanvas_Tasks_Actions_SendMessage_UnityEngine_Quaternion: SendMessage<UnityEngine.Quaternion>
			{
		}

		class NodeCanvas_Tasks_Actions_SendMessage_UnityEngine_Keyframe: SendMessage<UnityEngine.Keyframe>
			{
		}

		class NodeCanvas_Tasks_Actions_SendMessage_UnityEngine_Bounds: SendMessage<UnityEngine.Bounds>
			{
		}

		class NodeCanvas_Tasks_Actions_SendMessage_UnityEngine_Color: SendMessage<UnityEngine.Color>
			{
		}

		class NodeCanvas_Tasks_Actions_SendMessage_UnityEngine_Rect: SendMessage<UnityEngine.Rect>
			{
		}

		/// <summary>
		/// Only the base task changes between groups. For example, ContactPoint appears here as
		/// SendMessage&lt;UnityEngine.ContactPoint&gt; and again further down under SetListElement
		/// and SetVariable.
		/// </summary>
		class NodeCanvas_Tasks_Actions_SendMessage_UnityEngine_ContactPoint: SendMessage<UnityEngine.ContactPoint>
			{
		}

		class NodeCanvas_Tasks_Actions_SendMessage_UnityEngine_ContactPoint2D: SendMessage<UnityEngine.ContactPoint2D>
			{
		}

		class NodeCanvas_Tasks_Actions_SendMessage_UnityEngine_Collision: SendMessage<UnityEngine.Collision>
			{
		}

		class NodeCanvas_Tasks_Actions_SendMessage_UnityEngine_Collision2D: SendMessage<UnityEngine.Collision2D>
			{
		}

		class NodeCanvas_Tasks_Actions_SendMessage_UnityEngine_RaycastHit: SendMessage<UnityEngine.RaycastHit>
			{
		}

		class NodeCanvas_Tasks_Actions_SendMessage_UnityEngine_RaycastHit2D: SendMessage<UnityEngine.RaycastHit2D>
			{
		}

		class NodeCanvas_Tasks_Actions_SendMessage_UnityEngine_Ray: SendMessage<UnityEngine.Ray>
			{
		}

		class NodeCanvas_Tasks_Actions_SendMessage_UnityEngine_Space: SendMessage<UnityEngine.Space>
			{
		}

		class NodeCanvas_Tasks_Actions_SendMessage_Eltanix_Ads_AdType: SendMessage<Eltanix.Ads.AdType>
			{
		}

		class NodeCanvas_Tasks_Actions_SendMessage_Eltanix_Levels_Chapter: SendMessage<Eltanix.Levels.Chapter>
			{
		}

		class NodeCanvas_Tasks_Actions_SendMessage_Eltanix_Levels_LevelTypes: SendMessage<Eltanix.Levels.LevelTypes>
			{
		}

		class NodeCanvas_Tasks_Actions_SendMessage_Eltanix_Upgrades_UpgradeLevel: SendMessage<Eltanix.Upgrades.UpgradeLevel>
			{
		}

		/// <summary>
		/// LayerMask closes the SendMessage group; the next group starts again at Boolean.
		/// </summary>
		class NodeCanvas_Tasks_Actions_SendMessage_UnityEngine_LayerMask: SendMessage<UnityEngine.LayerMask>
			{
		}


		/// <summary>
		/// The SetListElement group repeats the same argument list. Each closed SetListElement type
		/// is distinct from the SetVariable one with the same argument, so both groups are needed.
		/// </summary>
		class NodeCanvas_Tasks_Actions_SetListElement_System_Boolean: SetListElement<System.Boolean>
			{
		}

		class NodeCanvas_Tasks_Actions_SetListElement_System_Single: SetListElement<System.Single>
			{
		}

		class NodeCanvas_Tasks_Actions_SetListElement_System_Int32: SetListElement<System.Int32>
			{
		}

		class NodeCanvas_Tasks_Actions_SetListElement_UnityEngine_Vector2: SetListElement<UnityEngine.Vector2>
			{
		}

		class NodeCanvas_Tasks_Actions_SetListElement_UnityEngine_Vector3: SetListElement<UnityEngine.Vector3>
			{
		}

		class NodeCanvas_Tasks_Actions_SetListElement_UnityEngine_Vector4: SetListElement<UnityEngine.Vector4>
			{
		}

		class NodeCanvas_Tasks_Actions_SetListElement_UnityEngine_Quaternion: SetListElement<UnityEngine.Quaternion>
			{
		}

		class NodeCanvas_Tasks_Actions_SetListElement_UnityEngine_Keyframe: SetListElement<UnityEngine.Keyframe>
			{
		}

		class NodeCanvas_Tasks_Actions_SetListElement_UnityEngine_Bounds: SetListElement<UnityEngine.Bounds>
			{
		}

		class NodeCanvas_Tasks_Actions_SetListElement_UnityEngine_Color: SetListElement<UnityEngine.Color>
			{
		}

		class NodeCanvas_Tasks_Actions_SetListElement_UnityEngine_Rect: SetListElement<UnityEngine.Rect>
			{
		}

		/// <summary>
		/// The class name keeps the full UnityEngine prefix even though only the base task differs
		/// from the matching SendMessage class. This keeps names unique across groups that share an
		/// argument.
		/// </summary>
		class NodeCanvas_Tasks_Actions_SetListElement_UnityEngine_ContactPoint: SetListElement<UnityEngine.ContactPoint>
			{
		}

		class NodeCanvas_Tasks_Actions_SetListElement_UnityEngine_ContactPoint2D: SetListElement<UnityEngine.ContactPoint2D>
			{
		}

		class NodeCanvas_Tasks_Actions_SetListElement_UnityEngine_Collision: SetListElement<UnityEngine.Collision>
			{
		}

		class NodeCanvas_Tasks_Actions_SetListElement_UnityEngine_Collision2D: SetListElement<UnityEngine.Collision2D>
			{
		}

		class NodeCanvas_Tasks_Actions_SetListElement_UnityEngine_RaycastHit: SetListElement<UnityEngine.RaycastHit>
			{
		}

		class NodeCanvas_Tasks_Actions_SetListElement_UnityEngine_RaycastHit2D: SetListElement<UnityEngine.RaycastHit2D>
			{
		}

		class NodeCanvas_Tasks_Actions_SetListElement_UnityEngine_Ray: SetListElement<UnityEngine.Ray>
			{
		}

		class NodeCanvas_Tasks_Actions_SetListElement_UnityEngine_Space: SetListElement<UnityEngine.Space>
			{
		}

		class NodeCanvas_Tasks_Actions_SetListElement_Eltanix_Ads_AdType: SetListElement<Eltanix.Ads.AdType>
			{
		}

		class NodeCanvas_Tasks_Actions_SetListElement_Eltanix_Levels_Chapter: SetListElement<Eltanix.Levels.Chapter>
			{
		}

		class NodeCanvas_Tasks_Actions_SetListElement_Eltanix_Levels_LevelTypes: SetListElement<Eltanix.Levels.LevelTypes>
			{
		}

		class NodeCanvas_Tasks_Actions_SetListElement_Eltanix_Upgrades_UpgradeLevel: SetListElement<Eltanix.Upgrades.UpgradeLevel>
			{
		}

		/// <summary>
		/// LayerMask ends the SetListElement group.
		/// </summary>
		class NodeCanvas_Tasks_Actions_SetListElement_UnityEngine_LayerMask: SetListElement<UnityEngine.LayerMask>
			{
		}


		/// <summary>
		/// The SetVariable group is the last one to use the full argument list, again starting at
		/// Boolean.
		/// </summary>
		class NodeCanvas_Tasks_Actions_SetVariable_System_Boolean: SetVariable<System.Boolean>
			{
		}

		class NodeCanvas_Tasks_Actions_SetVariable_System_Single: SetVariable<System.Single>
			{
		}

		class NodeCanvas_Tasks_Actions_SetVariable_System_Int32: SetVariable<System.Int32>
			{
		}

		class NodeCanvas_Tasks_Actions_SetVariable_UnityEngine_Vector2: SetVariable<UnityEngine.Vector2>
			{
		}

		class NodeCanvas_Tasks_Actions_SetVariable_UnityEngine_Vector3: SetVariable<UnityEngine.Vector3>
			{
		}

		class NodeCanvas_Tasks_Actions_SetVariable_UnityEngine_Vector4: SetVariable<UnityEngine.Vector4>
			{
		}

		class NodeCanvas_Tasks_Actions_SetVariable_UnityEngine_Quaternion: SetVariable<UnityEngine.Quaternion>
			{
		}

		class NodeCanvas_Tasks_Actions_SetVariable_UnityEngine_Keyframe: SetVariable<UnityEngine.Keyframe>
			{
		}

		class NodeCanvas_Tasks_Actions_SetVariable_UnityEngine_Bounds: SetVariable<UnityEngine.Bounds>
			{
		}

		class NodeCanvas_Tasks_Actions_SetVariable_UnityEngine_Color: SetVariable<UnityEngine.Color>
			{
		}

		class NodeCanvas_Tasks_Actions_SetVariable_UnityEngine_Rect: SetVariable<UnityEngine.Rect>
			{
		}

		class NodeCanvas_Tasks_Actions_SetVariable_UnityEngine_ContactPoint: SetVariable<UnityEngine.ContactPoint>
			{
		}

		class NodeCanvas_Tasks_Actions_SetVariable_UnityEngine_ContactPoint2D: SetVariable<UnityEngine.ContactPoint2D>
			{
		}

		class NodeCanvas_Tasks_Actions_SetVariable_UnityEngine_Collision: SetVariable<UnityEngine.Collision>
			{
		}

		class NodeCanvas_Tasks_Actions_SetVariable_UnityEngine_Collision2D: SetVariable<UnityEngine.Collision2D>
			{
		}

		class NodeCanvas_Tasks_Actions_SetVariable_UnityEngine_RaycastHit: SetVariable<UnityEngine.RaycastHit>
			{
		}

		class NodeCanvas_Tasks_Actions_SetVariable_UnityEngine_RaycastHit2D: SetVariable<UnityEngine.RaycastHit2D>
			{
		}

		class NodeCanvas_Tasks_Actions_SetVariable_UnityEngine_Ray: SetVariable<UnityEngine.Ray>
			{
		}

		class NodeCanvas_Tasks_Actions_SetVariable_UnityEngine_Space: SetVariable<UnityEngine.Space>
			{
		}

		/// <summary>
		/// Project types appear here in the same relative order as in the earlier groups: AdType,
		/// Chapter, LevelTypes, UpgradeLevel.
		/// </summary>
		class NodeCanvas_Tasks_Actions_SetVariable_Eltanix_Ads_AdType: SetVariable<Eltanix.Ads.AdType>
			{
		}

		class NodeCanvas_Tasks_Actions_SetVariable_Eltanix_Levels_Chapter: SetVariable<Eltanix.Levels.Chapter>
			{
		}

		class NodeCanvas_Tasks_Actions_SetVariable_Eltanix_Levels_LevelTypes: SetVariable<Eltanix.Levels.LevelTypes>
			{
		}

		class NodeCanvas_Tasks_Actions_SetVariable_Eltanix_Upgrades_UpgradeLevel: SetVariable<Eltanix.Upgrades.UpgradeLevel>
			{
		}

		/// <summary>
		/// LayerMask closes the last action group; everything after it derives from a condition
		/// task.
		/// </summary>
		class NodeCanvas_Tasks_Actions_SetVariable_UnityEngine_LayerMask: SetVariable<UnityEngine.LayerMask>
			{
		}


		/// <summary>
		/// The CheckCSharpEvent group derives from a type in the Conditions namespace, so its class
		/// names carry a Conditions segment where the others carry Actions. It covers only the
		/// first seven entries of the shared list, Boolean through Quaternion.
		/// </summary>
		class NodeCanvas_Tasks_Conditions_CheckCSharpEvent_System_Boolean: CheckCSharpEvent<System.Boolean>
			{
		}

		class NodeCanvas_Tasks_Conditions_CheckCSharpEvent_System_Single: CheckCSharpEvent<System.Single>
			{
		}

		class NodeCanvas_Tasks_Conditions_CheckCSharpEvent_System_Int32: CheckCSharpEvent<System.Int32>
			{
		}

		class NodeCanvas_Tasks_Conditions_CheckCSharpEvent_UnityEngine_Vector2: CheckCSharpEvent<UnityEngine.Vector2>
			{
		}

		class NodeCanvas_Tasks_Conditions_CheckCSharpEvent_UnityEngine_Vector3: CheckCSharpEvent<UnityEngine.Vector3>
			{
		}

		class NodeCanvas_Tasks_Conditions_CheckCSharpEvent_UnityEngine_Vector4: CheckCSharpEvent<UnityEngine.Vector4>
			{
		}

		/// <summary>
		/// Quaternion closes the final group. Any further condition argument would follow the same
		/// naming scheme with the Conditions segment.
		/// </summary>
		class NodeCanvas_Tasks_Conditions_CheckCSharpEvent_UnityEngine_Quaternion: CheckCSharpEvent<UnityEngine.Quaternion>
			{
		}
	}
}
