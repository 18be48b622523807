/*
 * Makes the compiler emit concrete code for FlowCanvas generic methods and delegate types over a
 * fixed list of value and engine types. Ahead-of-time builds cannot create that code later when
 * generics are bound at runtime. Each private method targets one generic API and calls it once per
 * type argument. Every argument comes from the single object field, cast to whatever the parameter
 * needs, and the call receivers are null or default values. All nine methods list the same
 * twenty-four types in the same order, so supporting another type means adding one line to each
 * method.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Object = UnityEngine.Object;

using System.Xml.Serialization;

using FlowCanvas;

namespace ParadoxNotion.Internal
{
	// AOT 코드 생성을 위한 더미 클래스
	partial class AOTDummy
	{
		/// <summary>
		/// Single source for every argument in the calls below. It is not assigned anywhere in this
		/// file, so it keeps its default null. Casting it gives each call an argument of exactly
		/// the parameter type without building real values. If these methods actually ran, the
		/// casts to value types would unbox null and throw NullReferenceException. The methods are
		/// meant to be compiled, not executed.
		/// </summary>
		private object o;

		/// <summary>
		/// Only declares locals, with no calls. Naming each closed ValueHandler type is enough to
		/// make it appear in compiled code. The later methods also pass ValueHandler values, but
		/// only through casts; this method keeps the delegate types themselves listed next to the
		/// same type set.
		/// </summary>
		private void FlowCanvas_ValueHandler_Delegate ()
		{
			// The order bool, float, int, then engine structs, then game types, is repeated in
			// every method below. Keeping the same position per type makes a type missing from one
			// method easy to spot when comparing blocks.
			ValueHandler<bool> boolHandler = null;
			ValueHandler<float> floatHandler = null;
			ValueHandler<int> intHandler = null;
			ValueHandler<UnityEngine.Vector2> vector2Handler = null;
			ValueHandler<UnityEngine.Vector3> vector3Handler = null;
			ValueHandler<UnityEngine.Vector4> vector4Handler = null;
			ValueHandler<UnityEngine.Quaternion> quaternionHandler = null;
			ValueHandler<UnityEngine.Keyframe> keyframeHandler = null;
			ValueHandler<UnityEngine.Bounds> boundsHandler = null;
			ValueHandler<UnityEngine.Color> colorHandler = null;
			ValueHandler<UnityEngine.Rect> rectHandler = null;
			ValueHandler<UnityEngine.ContactPoint> contactPointHandler = null;
			ValueHandler<UnityEngine.ContactPoint2D> contactPoint2DHandler = null;
			// Collision and Collision2D are classes, unlike most entries here, so a null value
			// would be legal for them. They are listed anyway, and they stay in the same position
			// in every method.
			ValueHandler<UnityEngine.Collision> collisionHandler = null;
			ValueHandler<UnityEngine.Collision2D> collision2DHandler = null;
			ValueHandler<UnityEngine.RaycastHit> raycastHitHandler = null;
			ValueHandler<UnityEngine.RaycastHit2D> raycastHit2DHandler = null;
			ValueHandler<UnityEngine.Ray> rayHandler = null;
			ValueHandler<UnityEngine.Space> spaceHandler = null;
			// These four types come from the game's own namespaces rather than from the engine.
			// Any new game type used as a graph port value would need a line in this place in all
			// nine methods.
			ValueHandler<Eltanix.Ads.AdType> adTypeHandler = null;
			ValueHandler<Eltanix.Levels.Chapter> chapterHandler = null;
			ValueHandler<Eltanix.Levels.LevelTypes> levelTypesHandler = null;
			ValueHandler<Eltanix.Upgrades.UpgradeLevel> upgradeLevelHandler = null;
			// LayerMask closes every list. New entries should be appended after it consistently
			// everywhere to keep the blocks aligned.
			ValueHandler<UnityEngine.LayerMask> layerMaskHandler = null;
		}

		/// <summary>
		/// Instantiates Flow.ReadParameter&lt;T&gt; for each listed type. Each call takes one
		/// string argument, and its result is discarded because only the compiled instantiation
		/// matters.
		/// </summary>
		private void FlowCanvas_Flow_ReadParameter_1 ()
		{
			// default(Flow) supplies a receiver of the right static type without calling any
			// constructor or needing a graph at runtime.
			Flow flow = default(Flow);

			flow.ReadParameter<bool>((string)(o));
			flow.ReadParameter<float>((string)(o));
			flow.ReadParameter<int>((string)(o));
			flow.ReadParameter<UnityEngine.Vector2>((string)(o));
			flow.ReadParameter<UnityEngine.Vector3>((string)(o));
			flow.ReadParameter<UnityEngine.Vector4>((string)(o));
			flow.ReadParameter<UnityEngine.Quaternion>((string)(o));
			flow.ReadParameter<UnityEngine.Keyframe>((string)(o));
			flow.ReadParameter<UnityEngine.Bounds>((string)(o));
			flow.ReadParameter<UnityEngine.Color>((string)(o));
			flow.ReadParameter<UnityEngine.Rect>((string)(o));
			flow.ReadParameter<UnityEngine.ContactPoint>((string)(o));
			flow.ReadParameter<UnityEngine.ContactPoint2D>((string)(o));
			flow.ReadParameter<UnityEngine.Collision>((string)(o));
			flow.ReadParameter<UnityEngine.Collision2D>((string)(o));
			flow.ReadParameter<UnityEngine.RaycastHit>((string)(o));
			flow.ReadParameter<UnityEngine.RaycastHit2D>((string)(o));
			flow.ReadParameter<UnityEngine.Ray>((string)(o));
			flow.ReadParameter<UnityEngine.Space>((string)(o));
			flow.ReadParameter<Eltanix.Ads.AdType>((string)(o));
			flow.ReadParameter<Eltanix.Levels.Chapter>((string)(o));
			flow.ReadParameter<Eltanix.Levels.LevelTypes>((string)(o));
			flow.ReadParameter<Eltanix.Upgrades.UpgradeLevel>((string)(o));
			// The last ReadParameter instantiation; it covers the same types as the ValueHandler
			// list above.
			flow.ReadParameter<UnityEngine.LayerMask>((string)(o));
		}

		/// <summary>
		/// WriteParameter&lt;T&gt; takes a string plus a value of T. Both come from the same field,
		/// cast to string and to T respectively.
		/// </summary>
		private void FlowCanvas_Flow_WriteParameter_2 ()
		{
			Flow flow = default(Flow);

			// Casting the value to the type argument itself makes the argument type equal T
			// exactly. For example, (bool)(o) here matches WriteParameter<bool>(string, bool).
			flow.WriteParameter<bool>((string)(o), (bool)(o));
			flow.WriteParameter<float>((string)(o), (float)(o));
			flow.WriteParameter<int>((string)(o), (int)(o));
			flow.WriteParameter<UnityEngine.Vector2>((string)(o), (UnityEngine.Vector2)(o));
			flow.WriteParameter<UnityEngine.Vector3>((string)(o), (UnityEngine.Vector3)(o));
			flow.WriteParameter<UnityEngine.Vector4>((string)(o), (UnityEngine.Vector4)(o));
			flow.WriteParameter<UnityEngine.Quaternion>((string)(o), (UnityEngine.Quaternion)(o));
			flow.WriteParameter<UnityEngine.Keyframe>((string)(o), (UnityEngine.Keyframe)(o));
			flow.WriteParameter<UnityEngine.Bounds>((string)(o), (UnityEngine.Bounds)(o));
			flow.WriteParameter<UnityEngine.Color>((string)(o), (UnityEngine.Color)(o));
			flow.WriteParameter<UnityEngine.Rect>((string)(o), (UnityEngine.Rect)(o));
			flow.WriteParameter<UnityEngine.ContactPoint>((string)(o), (UnityEngine.ContactPoint)(o));
			flow.WriteParameter<UnityEngine.ContactPoint2D>((string)(o), (UnityEngine.ContactPoint2D)(o));
			flow.WriteParameter<UnityEngine.Collision>((string)(o), (UnityEngine.Collision)(o));
			flow.WriteParameter<UnityEngine.Collision2D>((string)(o), (UnityEngine.Collision2D)(o));
			flow.WriteParameter<UnityEngine.RaycastHit>((string)(o), (UnityEngine.RaycastHit)(o));
			flow.WriteParameter<UnityEngine.RaycastHit2D>((string)(o), (UnityEngine.RaycastHit2D)(o));
			flow.WriteParameter<UnityEngine.Ray>((string)(o), (UnityEngine.Ray)(o));
			flow.WriteParameter<UnityEngine.Space>((string)(o), (UnityEngine.Space)(o));
			flow.WriteParameter<Eltanix.Ads.AdType>((string)(o), (Eltanix.Ads.AdType)(o));
			flow.WriteParameter<Eltanix.Levels.Chapter>((string)(o), (Eltanix.Levels.Chapter)(o));
			flow.WriteParameter<Eltanix.Levels.LevelTypes>((string)(o), (Eltanix.Levels.LevelTypes)(o));
			flow.WriteParameter<Eltanix.Upgrades.UpgradeLevel>((string)(o), (Eltanix.Upgrades.UpgradeLevel)(o));
			// Mirrors the read method line for line, so a type listed for reading is also
			// instantiated for writing.
			flow.WriteParameter<UnityEngine.LayerMask>((string)(o), (UnityEngine.LayerMask)(o));
		}

		/// <summary>
		/// Instantiates FlowNode.AddValueInput&lt;T&gt; with two string arguments for each listed
		/// type.
		/// </summary>
		private void FlowCanvas_FlowNode_AddValueInput_1 ()
		{
			// A null receiver of static type FlowNode is enough for the compiler to bind the call;
			// no node exists.
			FlowNode node = null;

			node.AddValueInput<bool>((string)(o), (string)(o));
			node.AddValueInput<float>((string)(o), (string)(o));
			node.AddValueInput<int>((string)(o), (string)(o));
			node.AddValueInput<UnityEngine.Vector2>((string)(o), (string)(o));
			node.AddValueInput<UnityEngine.Vector3>((string)(o), (string)(o));
			node.AddValueInput<UnityEngine.Vector4>((string)(o), (string)(o));
			node.AddValueInput<UnityEngine.Quaternion>((string)(o), (string)(o));
			node.AddValueInput<UnityEngine.Keyframe>((string)(o), (string)(o));
			node.AddValueInput<UnityEngine.Bounds>((string)(o), (string)(o));
			node.AddValueInput<UnityEngine.Color>((string)(o), (string)(o));
			node.AddValueInput<UnityEngine.Rect>((string)(o), (string)(o));
			node.AddValueInput<UnityEngine.ContactPoint>((string)(o), (string)(o));
			node.AddValueInput<UnityEngine.ContactPoint2D>((string)(o), (string)(o));
			node.AddValueInput<UnityEngine.Collision>((string)(o), (string)(o));
			node.AddValueInput<UnityEngine.Collision2D>((string)(o), (string)(o));
			node.AddValueInput<UnityEngine.RaycastHit>((string)(o), (string)(o));
			node.AddValueInput<UnityEngine.RaycastHit2D>((string)(o), (string)(o));
			node.AddValueInput<UnityEngine.Ray>((string)(o), (string)(o));
			node.AddValueInput<UnityEngine.Space>((string)(o), (string)(o));
			node.AddValueInput<Eltanix.Ads.AdType>((string)(o), (string)(o));
			node.AddValueInput<Eltanix.Levels.Chapter>((string)(o), (string)(o));
			node.AddValueInput<Eltanix.Levels.LevelTypes>((string)(o), (string)(o));
			node.AddValueInput<Eltanix.Upgrades.UpgradeLevel>((string)(o), (string)(o));
			// Same twenty-four types as the methods above. ValueInput.CreateInstance<T> at the end
			// of the file takes the same two strings plus a FlowNode.
			node.AddValueInput<UnityEngine.LayerMask>((string)(o), (string)(o));
		}

		/// <summary>
		/// Covers the AddValueOutput overload whose arguments are two strings followed by a
		/// ValueHandler&lt;T&gt;. The next method covers the overload with the handler in the
		/// middle. Each overload is a separate generic method and needs its own instantiations.
		/// </summary>
		private void FlowCanvas_FlowNode_AddValueOutput_2 ()
		{
			FlowNode node = null;

			// The third argument is cast to ValueHandler<T> with the same T as the call. This ties
			// the output instantiation to the delegate type declared in the first method.
			node.AddValueOutput<bool>((string)(o), (string)(o), (ValueHandler<bool>)(o));
			node.AddValueOutput<float>((string)(o), (string)(o), (ValueHandler<float>)(o));
			node.AddValueOutput<int>((string)(o), (string)(o), (ValueHandler<int>)(o));
			node.AddValueOutput<UnityEngine.Vector2>((string)(o), (string)(o), (ValueHandler<UnityEngine.Vector2>)(o));
			node.AddValueOutput<UnityEngine.Vector3>((string)(o), (string)(o), (ValueHandler<UnityEngine.Vector3>)(o));
			node.AddValueOutput<UnityEngine.Vector4>((string)(o), (string)(o), (ValueHandler<UnityEngine.Vector4>)(o));
			node.AddValueOutput<UnityEngine.Quaternion>((string)(o), (string)(o), (ValueHandler<UnityEngine.Quaternion>)(o));
			node.AddValueOutput<UnityEngine.Keyframe>((string)(o), (string)(o), (ValueHandler<UnityEngine.Keyframe>)(o));
			node.AddValueOutput<UnityEngine.Bounds>((string)(o), (string)(o), (ValueHandler<UnityEngine.Bounds>)(o));
			node.AddValueOutput<UnityEngine.Color>((string)(o), (string)(o), (ValueHandler<UnityEngine.Color>)(o));
			node.AddValueOutput<UnityEngine.Rect>((string)(o), (string)(o), (ValueHandler<UnityEngine.Rect>)(o));
			node.AddValueOutput<UnityEngine.ContactPoint>((string)(o), (string)(o), (ValueHandler<UnityEngine.ContactPoint>)(o));
			node.AddValueOutput<UnityEngine.ContactPoint2D>((string)(o), (string)(o), (ValueHandler<UnityEngine.ContactPoint2D>)(o));
			node.AddValueOutput<UnityEngine.Collision>((string)(o), (string)(o), (ValueHandler<UnityEngine.Collision>)(o));
			node.AddValueOutput<UnityEngine.Collision2D>((string)(o), (string)(o), (ValueHandler<UnityEngine.Collision2D>)(o));
			node.AddValueOutput<UnityEngine.RaycastHit>((string)(o), (string)(o), (ValueHandler<UnityEngine.RaycastHit>)(o));
			node.AddValueOutput<UnityEngine.RaycastHit2D>((string)(o), (string)(o), (ValueHandler<UnityEngine.RaycastHit2D>)(o));
			node.AddValueOutput<UnityEngine.Ray>((string)(o), (string)(o), (ValueHandler<UnityEngine.Ray>)(o));
			node.AddValueOutput<UnityEngine.Space>((string)(o), (string)(o), (ValueHandler<UnityEngine.Space>)(o));
			node.AddValueOutput<Eltanix.Ads.AdType>((string)(o), (string)(o), (ValueHandler<Eltanix.Ads.AdType>)(o));
			node.AddValueOutput<Eltanix.Levels.Chapter>((string)(o), (string)(o), (ValueHandler<Eltanix.Levels.Chapter>)(o));
			node.AddValueOutput<Eltanix.Levels.LevelTypes>((string)(o), (string)(o), (ValueHandler<Eltanix.Levels.LevelTypes>)(o));
			node.AddValueOutput<Eltanix.Upgrades.UpgradeLevel>((string)(o), (string)(o), (ValueHandler<Eltanix.Upgrades.UpgradeLevel>)(o));
			// The block for the string, string, handler overload ends here; the one that follows
			// differs only in argument order.
			node.AddValueOutput<UnityEngine.LayerMask>((string)(o), (string)(o), (ValueHandler<UnityEngine.LayerMask>)(o));
		}

		/// <summary>
		/// Handles the AddValueOutput overload ordered string, ValueHandler&lt;T&gt;, string. Its
		/// type list is the same as the previous method's, so the two should be edited together.
		/// </summary>
		private void FlowCanvas_FlowNode_AddValueOutput_3 ()
		{
			FlowNode node = null;

			// Argument positions here must match that overload's parameter order exactly. Swapping
			// the handler and the second string would bind the call to the other overload.
			node.AddValueOutput<bool>((string)(o), (ValueHandler<bool>)(o), (string)(o));
			node.AddValueOutput<float>((string)(o), (ValueHandler<float>)(o), (string)(o));
			node.AddValueOutput<int>((string)(o), (ValueHandler<int>)(o), (string)(o));
			node.AddValueOutput<UnityEngine.Vector2>((string)(o), (ValueHandler<UnityEngine.Vector2>)(o), (string)(o));
			node.AddValueOutput<UnityEngine.Vector3>((string)(o), (ValueHandler<UnityEngine.Vector3>)(o), (string)(o));
			node.AddValueOutput<UnityEngine.Vector4>((string)(o), (ValueHandler<UnityEngine.Vector4>)(o), (string)(o));
			node.AddValueOutput<UnityEngine.Quaternion>((string)(o), (ValueHandler<UnityEngine.Quaternion>)(o), (string)(o));
			node.AddValueOutput<UnityEngine.Keyframe>((string)(o), (ValueHandler<UnityEngine.Keyframe>)(o), (string)(o));
			node.AddValueOutput<UnityEngine.Bounds>((string)(o), (ValueHandler<UnityEngine.Bounds>)(o), (string)(o));
			node.AddValueOutput<UnityEngine.Color>((string)(o), (ValueHandler<UnityEngine.Color>)(o), (string)(o));
			node.AddValueOutput<UnityEngine.Rect>((string)(o), (ValueHandler<UnityEngine.Rect>)(o), (string)(o));
			node.AddValueOutput<UnityEngine.ContactPoint>((string)(o), (ValueHandler<UnityEngine.ContactPoint>)(o), (string)(o));
			node.AddValueOutput<UnityEngine.ContactPoint2D>((string)(o), (ValueHandler<UnityEngine.ContactPoint2D>)(o), (string)(o));
			node.AddValueOutput<UnityEngine.Collision>((string)(o), (ValueHandler<UnityEngine.Collision>)(o), (string)(o));
			node.AddValueOutput<UnityEngine.Collision2D>((string)(o), (ValueHandler<UnityEngine.Collision2D>)(o), (string)(o));
			node.AddValueOutput<UnityEngine.RaycastHit>((string)(o), (ValueHandler<UnityEngine.RaycastHit>)(o), (string)(o));
			node.AddValueOutput<UnityEngine.RaycastHit2D>((string)(o), (ValueHandler<UnityEngine.RaycastHit2D>)(o), (string)(o));
			node.AddValueOutput<UnityEngine.Ray>((string)(o), (ValueHandler<UnityEngine.Ray>)(o), (string)(o));
			node.AddValueOutput<UnityEngine.Space>((string)(o), (ValueHandler<UnityEngine.Space>)(o), (string)(o));
			node.AddValueOutput<Eltanix.Ads.AdType>((string)(o), (ValueHandler<Eltanix.Ads.AdType>)(o), (string)(o));
			node.AddValueOutput<Eltanix.Levels.Chapter>((string)(o), (ValueHandler<Eltanix.Levels.Chapter>)(o), (string)(o));
			node.AddValueOutput<Eltanix.Levels.LevelTypes>((string)(o), (ValueHandler<Eltanix.Levels.LevelTypes>)(o), (string)(o));
			node.AddValueOutput<Eltanix.Upgrades.UpgradeLevel>((string)(o), (ValueHandler<Eltanix.Upgrades.UpgradeLevel>)(o), (string)(o));
			// Both AddValueOutput overloads are now instantiated for every listed type.
			node.AddValueOutput<UnityEngine.LayerMask>((string)(o), (ValueHandler<UnityEngine.LayerMask>)(o), (string)(o));
		}

		/// <summary>
		/// Static calls, so no receiver is needed. Every line passes two Type values and a
		/// ValueHandler&lt;object&gt;, so only the type argument T changes from line to line.
		/// </summary>
		private void FlowCanvas_TypeConverter_GetConverterFuncFromTo_1 ()
		{
			// The handler is always ValueHandler<object>, not ValueHandler<T>, so no further
			// delegate type instantiations come from this method.
			TypeConverter.GetConverterFuncFromTo<bool>((Type)(o), (Type)(o), (ValueHandler<object>)(o));
			TypeConverter.GetConverterFuncFromTo<float>((Type)(o), (Type)(o), (ValueHandler<object>)(o));
			TypeConverter.GetConverterFuncFromTo<int>((Type)(o), (Type)(o), (ValueHandler<object>)(o));
			TypeConverter.GetConverterFuncFromTo<UnityEngine.Vector2>((Type)(o), (Type)(o), (ValueHandler<object>)(o));
			TypeConverter.GetConverterFuncFromTo<UnityEngine.Vector3>((Type)(o), (Type)(o), (ValueHandler<object>)(o));
			TypeConverter.GetConverterFuncFromTo<UnityEngine.Vector4>((Type)(o), (Type)(o), (ValueHandler<object>)(o));
			TypeConverter.GetConverterFuncFromTo<UnityEngine.Quaternion>((Type)(o), (Type)(o), (ValueHandler<object>)(o));
			TypeConverter.GetConverterFuncFromTo<UnityEngine.Keyframe>((Type)(o), (Type)(o), (ValueHandler<object>)(o));
			TypeConverter.GetConverterFuncFromTo<UnityEngine.Bounds>((Type)(o), (Type)(o), (ValueHandler<object>)(o));
			TypeConverter.GetConverterFuncFromTo<UnityEngine.Color>((Type)(o), (Type)(o), (ValueHandler<object>)(o));
			TypeConverter.GetConverterFuncFromTo<UnityEngine.Rect>((Type)(o), (Type)(o), (ValueHandler<object>)(o));
			TypeConverter.GetConverterFuncFromTo<UnityEngine.ContactPoint>((Type)(o), (Type)(o), (ValueHandler<object>)(o));
			TypeConverter.GetConverterFuncFromTo<UnityEngine.ContactPoint2D>((Type)(o), (Type)(o), (ValueHandler<object>)(o));
			TypeConverter.GetConverterFuncFromTo<UnityEngine.Collision>((Type)(o), (Type)(o), (ValueHandler<object>)(o));
			TypeConverter.GetConverterFuncFromTo<UnityEngine.Collision2D>((Type)(o), (Type)(o), (ValueHandler<object>)(o));
			TypeConverter.GetConverterFuncFromTo<UnityEngine.RaycastHit>((Type)(o), (Type)(o), (ValueHandler<object>)(o));
			TypeConverter.GetConverterFuncFromTo<UnityEngine.RaycastHit2D>((Type)(o), (Type)(o), (ValueHandler<object>)(o));
			TypeConverter.GetConverterFuncFromTo<UnityEngine.Ray>((Type)(o), (Type)(o), (ValueHandler<object>)(o));
			TypeConverter.GetConverterFuncFromTo<UnityEngine.Space>((Type)(o), (Type)(o), (ValueHandler<object>)(o));
			TypeConverter.GetConverterFuncFromTo<Eltanix.Ads.AdType>((Type)(o), (Type)(o), (ValueHandler<object>)(o));
			TypeConverter.GetConverterFuncFromTo<Eltanix.Levels.Chapter>((Type)(o), (Type)(o), (ValueHandler<object>)(o));
			TypeConverter.GetConverterFuncFromTo<Eltanix.Levels.LevelTypes>((Type)(o), (Type)(o), (ValueHandler<object>)(o));
			TypeConverter.GetConverterFuncFromTo<Eltanix.Upgrades.UpgradeLevel>((Type)(o), (Type)(o), (ValueHandler<object>)(o));
			// This completes the converter instantiations; QuickConvert below uses the same type
			// list.
			TypeConverter.GetConverterFuncFromTo<UnityEngine.LayerMask>((Type)(o), (Type)(o), (ValueHandler<object>)(o));
		}

		/// <summary>
		/// Instantiates the static TypeConverter.QuickConvert&lt;T&gt;, which takes a single object
		/// argument. The field is passed through an explicit cast to object, which keeps every
		/// line's argument the same.
		/// </summary>
		private void FlowCanvas_TypeConverter_QuickConvert_2 ()
		{
			TypeConverter.QuickConvert<bool>((object)(o));
			TypeConverter.QuickConvert<float>((object)(o));
			TypeConverter.QuickConvert<int>((object)(o));
			TypeConverter.QuickConvert<UnityEngine.Vector2>((object)(o));
			TypeConverter.QuickConvert<UnityEngine.Vector3>((object)(o));
			TypeConverter.QuickConvert<UnityEngine.Vector4>((object)(o));
			TypeConverter.QuickConvert<UnityEngine.Quaternion>((object)(o));
			TypeConverter.QuickConvert<UnityEngine.Keyframe>((object)(o));
			TypeConverter.QuickConvert<UnityEngine.Bounds>((object)(o));
			TypeConverter.QuickConvert<UnityEngine.Color>((object)(o));
			TypeConverter.QuickConvert<UnityEngine.Rect>((object)(o));
			TypeConverter.QuickConvert<UnityEngine.ContactPoint>((object)(o));
			TypeConverter.QuickConvert<UnityEngine.ContactPoint2D>((object)(o));
			TypeConverter.QuickConvert<UnityEngine.Collision>((object)(o));
			TypeConverter.QuickConvert<UnityEngine.Collision2D>((object)(o));
			TypeConverter.QuickConvert<UnityEngine.RaycastHit>((object)(o));
			TypeConverter.QuickConvert<UnityEngine.RaycastHit2D>((object)(o));
			TypeConverter.QuickConvert<UnityEngine.Ray>((object)(o));
			TypeConverter.QuickConvert<UnityEngine.Space>((object)(o));
			TypeConverter.QuickConvert<Eltanix.Ads.AdType>((object)(o));
			TypeConverter.QuickConvert<Eltanix.Levels.Chapter>((object)(o));
			TypeConverter.QuickConvert<Eltanix.Levels.LevelTypes>((object)(o));
			TypeConverter.QuickConvert<Eltanix.Upgrades.UpgradeLevel>((object)(o));
			// QuickConvert for LayerMask completes the converter set; the last method instantiates
			// port creation through ValueInput.
			TypeConverter.QuickConvert<UnityEngine.LayerMask>((object)(o));
		}

		/// <summary>
		/// Instantiates the static ValueInput.CreateInstance&lt;T&gt;, which takes a FlowNode and
		/// two strings. The FlowNode argument comes from casting the field, like the string
		/// arguments.
		/// </summary>
		private void FlowCanvas_ValueInput_CreateInstance_1 ()
		{
			ValueInput.CreateInstance<bool>((FlowNode)(o), (string)(o), (string)(o));
			ValueInput.CreateInstance<float>((FlowNode)(o), (string)(o), (string)(o));
			ValueInput.CreateInstance<int>((FlowNode)(o), (string)(o), (string)(o));
			ValueInput.CreateInstance<UnityEngine.Vector2>((FlowNode)(o), (string)(o), (string)(o));
			ValueInput.CreateInstance<UnityEngine.Vector3>((FlowNode)(o), (string)(o), (string)(o));
			ValueInput.CreateInstance<UnityEngine.Vector4>((FlowNode)(o), (string)(o), (string)(o));
			ValueInput.CreateInstance<UnityEngine.Quaternion>((FlowNode)(o), (string)(o), (string)(o));
			ValueInput.CreateInstance<UnityEngine.Keyframe>((FlowNode)(o), (string)(o), (string)(o));
			ValueInput.CreateInstance<UnityEngine.Bounds>((FlowNode)(o), (string)(o), (string)(o));
			ValueInput.CreateInstance<UnityEngine.Color>((FlowNode)(o), (string)(o), (string)(o));
			ValueInput.CreateInstance<UnityEngine.Rect>((FlowNode)(o), (string)(o), (string)(o));
			ValueInput.CreateInstance<UnityEngine.ContactPoint>((FlowNode)(o), (string)(o), (string)(o));
			ValueInput.CreateInstance<UnityEngine.ContactPoint2D>((FlowNode)(o), (string)(o), (string)(o));
			ValueInput.CreateInstance<UnityEngine.Collision>((FlowNode)(o), (string)(o), (string)(o));
			ValueInput.CreateInstance<UnityEngine.Collision2D>((FlowNode)(o), (string)(o), (string)(o));
			ValueInput.CreateInstance<UnityEngine.RaycastHit>((FlowNode)(o), (string)(o), (string)(o));
			ValueInput.CreateInstance<UnityEngine.RaycastHit2D>((FlowNode)(o), (string)(o), (string)(o));
			ValueInput.CreateInstance<UnityEngine.Ray>((FlowNode)(o), (string)(o), (string)(o));
			ValueInput.CreateInstance<UnityEngine.Space>((FlowNode)(o), (string)(o), (string)(o));
			ValueInput.CreateInstance<Eltanix.Ads.AdType>((FlowNode)(o), (string)(o), (string)(o));
			ValueInput.CreateInstance<Eltanix.Levels.Chapter>((FlowNode)(o), (string)(o), (string)(o));
			ValueInput.CreateInstance<Eltanix.Levels.LevelTypes>((FlowNode)(o), (string)(o), (string)(o));
			ValueInput.CreateInstance<Eltanix.Upgrades.UpgradeLevel>((FlowNode)(o), (string)(o), (string)(o));
			// Last entry of the final list. A type added elsewhere but left out here would have no
			// compiled ValueInput.CreateInstance instantiation for that type.
			ValueInput.CreateInstance<UnityEngine.LayerMask>((FlowNode)(o), (string)(o), (string)(o));
		}



	}

}
