/*
 * Forces generic FlowCanvas and NodeCanvas members to be compiled for a fixed set of type
 * arguments, for builds that compile ahead of time and so cannot create generic code at run time.
 * Each method casts the class member o to the parameter types and calls one generic API once per
 * type argument. That gives the compiler a visible instantiation for bool, float, int, common
 * UnityEngine structs and classes, and some project enums or types. The nested classes do the same
 * for generic classes by declaring a closed subclass per type argument. Nothing here reads or
 * stores state; only the presence of these calls and declarations in compiled code matters.
 */
using UnityEngine;
using Object = UnityEngine.Object;


namespace ParadoxNotion.Internal
{
    /// <summary>
    /// Dummy class used to spoof IOS builds of Unity and force the compiler to generate code for AOT.
    /// </summary>
    partial class AOTDummy
    {
        /// <summary>
        /// Creates a ValueOutput through the generic CreateInstance factory once for each listed
        /// type. The instance each call returns is dropped, because only the instantiation of
        /// CreateInstance&lt;T&gt; with that type argument has to exist in the build. To support a
        /// new port type, add a line here and matching lines in the other methods and nested class
        /// lists.
        /// </summary>
        void FlowCanvas_ValueOutput_CreateInstance_1()
        {
            // Each argument is cast to the parameter's declared type (node, two strings, typed
            // value handler). That lets the call bind to the generic overload, with the handler's
            // type argument matching the explicit one. The value of o is irrelevant to the
            // compiler; only the types in the casts matter.
            FlowCanvas.ValueOutput.CreateInstance<bool>((FlowCanvas.FlowNode)o, (string)o, (string)o, (FlowCanvas.ValueHandler<bool>)o);
            FlowCanvas.ValueOutput.CreateInstance<float>((FlowCanvas.FlowNode)o, (string)o, (string)o, (FlowCanvas.ValueHandler<float>)o);
            FlowCanvas.ValueOutput.CreateInstance<int>((FlowCanvas.FlowNode)o, (string)o, (string)o, (FlowCanvas.ValueHandler<int>)o);
            FlowCanvas.ValueOutput.CreateInstance<UnityEngine.Vector2>((FlowCanvas.FlowNode)o, (string)o, (string)o, (FlowCanvas.ValueHandler<UnityEngine.Vector2>)o);
            FlowCanvas.ValueOutput.CreateInstance<UnityEngine.Vector3>((FlowCanvas.FlowNode)o, (string)o, (string)o, (FlowCanvas.ValueHandler<UnityEngine.Vector3>)o);
            FlowCanvas.ValueOutput.CreateInstance<UnityEngine.Vector4>((FlowCanvas.FlowNode)o, (string)o, (string)o, (FlowCanvas.ValueHandler<UnityEngine.Vector4>)o);
            FlowCanvas.ValueOutput.CreateInstance<UnityEngine.Quaternion>((FlowCanvas.FlowNode)o, (string)o, (string)o, (FlowCanvas.ValueHandler<UnityEngine.Quaternion>)o);
            FlowCanvas.ValueOutput.CreateInstance<UnityEngine.Keyframe>((FlowCanvas.FlowNode)o, (string)o, (string)o, (FlowCanvas.ValueHandler<UnityEngine.Keyframe>)o);
            FlowCanvas.ValueOutput.CreateInstance<UnityEngine.Bounds>((FlowCanvas.FlowNode)o, (string)o, (string)o, (FlowCanvas.ValueHandler<UnityEngine.Bounds>)o);
            FlowCanvas.ValueOutput.CreateInstance<UnityEngine.Color>((FlowCanvas.FlowNode)o, (string)o, (string)o, (FlowCanvas.ValueHandler<UnityEngine.Color>)o);
            FlowCanvas.ValueOutput.CreateInstance<UnityEngine.Rect>((FlowCanvas.FlowNode)o, (string)o, (string)o, (FlowCanvas.ValueHandler<UnityEngine.Rect>)o);
            FlowCanvas.ValueOutput.CreateInstance<UnityEngine.ContactPoint>((FlowCanvas.FlowNode)o, (string)o, (string)o, (FlowCanvas.ValueHandler<UnityEngine.ContactPoint>)o);
            FlowCanvas.ValueOutput.CreateInstance<UnityEngine.ContactPoint2D>((FlowCanvas.FlowNode)o, (string)o, (string)o, (FlowCanvas.ValueHandler<UnityEngine.ContactPoint2D>)o);
            FlowCanvas.ValueOutput.CreateInstance<UnityEngine.Collision>((FlowCanvas.FlowNode)o, (string)o, (string)o, (FlowCanvas.ValueHandler<UnityEngine.Collision>)o);
            FlowCanvas.ValueOutput.CreateInstance<UnityEngine.Collision2D>((FlowCanvas.FlowNode)o, (string)o, (string)o, (FlowCanvas.ValueHandler<UnityEngine.Collision2D>)o);
            FlowCanvas.ValueOutput.CreateInstance<UnityEngine.RaycastHit>((FlowCanvas.FlowNode)o, (string)o, (string)o, (FlowCanvas.ValueHandler<UnityEngine.RaycastHit>)o);
            FlowCanvas.ValueOutput.CreateInstance<UnityEngine.RaycastHit2D>((FlowCanvas.FlowNode)o, (string)o, (string)o, (FlowCanvas.ValueHandler<UnityEngine.RaycastHit2D>)o);
            FlowCanvas.ValueOutput.CreateInstance<UnityEngine.Ray>((FlowCanvas.FlowNode)o, (string)o, (string)o, (FlowCanvas.ValueHandler<UnityEngine.Ray>)o);
            FlowCanvas.ValueOutput.CreateInstance<UnityEngine.Space>((FlowCanvas.FlowNode)o, (string)o, (string)o, (FlowCanvas.ValueHandler<UnityEngine.Space>)o);
            // From here down to UpgradeLevel the type arguments are the project's own types from
            // its Ads, Levels and Upgrades namespaces. A new project type used as a flow port
            // value would need its own line in the same style.
            FlowCanvas.ValueOutput.CreateInstance<Eltanix.Ads.AdType>((FlowCanvas.FlowNode)o, (string)o, (string)o, (FlowCanvas.ValueHandler<Eltanix.Ads.AdType>)o);
            FlowCanvas.ValueOutput.CreateInstance<Eltanix.Levels.Chapter>((FlowCanvas.FlowNode)o, (string)o, (string)o, (FlowCanvas.ValueHandler<Eltanix.Levels.Chapter>)o);
            FlowCanvas.ValueOutput.CreateInstance<Eltanix.Levels.LevelTypes>((FlowCanvas.FlowNode)o, (string)o, (string)o, (FlowCanvas.ValueHandler<Eltanix.Levels.LevelTypes>)o);
            FlowCanvas.ValueOutput.CreateInstance<Eltanix.Upgrades.UpgradeLevel>((FlowCanvas.FlowNode)o, (string)o, (string)o, (FlowCanvas.ValueHandler<Eltanix.Upgrades.UpgradeLevel>)o);
            // LayerMask closes the list here and in the sibling methods, so a type added after it
            // keeps the same order as the other lists.
            FlowCanvas.ValueOutput.CreateInstance<UnityEngine.LayerMask>((FlowCanvas.FlowNode)o, (string)o, (string)o, (FlowCanvas.ValueHandler<UnityEngine.LayerMask>)o);
        }

        /// <summary>
        /// Calls the generic Callback1 of ReflectedDelegateEvent once for each listed type, so a
        /// reflected delegate event whose single parameter has one of these types has a compiled
        /// callback available. The explicit type argument and the cast on o always name the same
        /// type, which keeps the call bound to that one instantiation.
        /// </summary>
        void FlowCanvas_Nodes_ReflectedDelegateEvent_Callback1_1()
        {
            // A null local is enough for the compiler to emit the call. If this method ever ran,
            // the first call would throw a NullReferenceException before any instance code
            // executed.
            FlowCanvas.Nodes.ReflectedDelegateEvent refDelegate = null;
            // The type argument is written with the System alias (System.Boolean) while the cast
            // uses the C# keyword (bool). Both name the same type, so the instantiation is the
            // same.
            refDelegate.Callback1<System.Boolean>((bool)o);
            refDelegate.Callback1<System.Single>((float)o);
            refDelegate.Callback1<System.Int32>((int)o);
            refDelegate.Callback1<UnityEngine.Vector2>((Vector2)o);
            refDelegate.Callback1<UnityEngine.Vector3>((Vector3)o);
            refDelegate.Callback1<UnityEngine.Vector4>((Vector4)o);
            refDelegate.Callback1<UnityEngine.Quaternion>((Quaternion)o);
            refDelegate.Callback1<UnityEngine.Keyframe>((Keyframe)o);
            refDelegate.Callback1<UnityEngine.Bounds>((Bounds)o);
            refDelegate.Callback1<UnityEngine.Color>((Color)o);
            refDelegate.Callback1<UnityEngine.Rect>((Rect)o);
            refDelegate.Callback1<UnityEngine.ContactPoint>((ContactPoint)o);
            refDelegate.Callback1<UnityEngine.ContactPoint2D>((ContactPoint2D)o);
            // Collision and Collision2D are classes, not structs, so these casts are reference
            // conversions rather than unboxing. They still give the generic method a distinct type
            // argument.
            refDelegate.Callback1<UnityEngine.Collision>((Collision)o);
            refDelegate.Callback1<UnityEngine.Collision2D>((Collision2D)o);
            refDelegate.Callback1<UnityEngine.RaycastHit>((RaycastHit)o);
            refDelegate.Callback1<UnityEngine.RaycastHit2D>((RaycastHit2D)o);
            refDelegate.Callback1<UnityEngine.Ray>((Ray)o);
            refDelegate.Callback1<UnityEngine.Space>((Space)o);
            refDelegate.Callback1<Eltanix.Ads.AdType>((Eltanix.Ads.AdType)o);
            refDelegate.Callback1<Eltanix.Levels.Chapter>((Eltanix.Levels.Chapter)o);
            refDelegate.Callback1<Eltanix.Levels.LevelTypes>((Eltanix.Levels.LevelTypes)o);
            refDelegate.Callback1<Eltanix.Upgrades.UpgradeLevel>((Eltanix.Upgrades.UpgradeLevel)o);
            refDelegate.Callback1<UnityEngine.LayerMask>((LayerMask)o);
        }

        /// <summary>
        /// Calls CallbackMethod1 of ReflectedUnityEvent once for each listed type, in the same
        /// order as the Callback1 list. A reflected UnityEvent with one argument of these types
        /// then has a compiled handler. Each line pairs the explicit type argument with a cast of o
        /// to that type.
        /// </summary>
        void FlowCanvas_Nodes_ReflectedUnityEvent_CallbackMethod1_1()
        {
            // Declared null only so the calls type-check. The method depends on being compiled,
            // not executed, since running it would throw at the first call.
            FlowCanvas.Nodes.ReflectedUnityEvent refEvent = null;
            // The call's return value, if it has one, is ignored. Only the CallbackMethod1<bool>
            // instantiation is needed.
            refEvent.CallbackMethod1<System.Boolean>((bool)o);
            refEvent.CallbackMethod1<System.Single>((float)o);
            refEvent.CallbackMethod1<System.Int32>((int)o);
            refEvent.CallbackMethod1<UnityEngine.Vector2>((Vector2)o);
            refEvent.CallbackMethod1<UnityEngine.Vector3>((Vector3)o);
            refEvent.CallbackMethod1<UnityEngine.Vector4>((Vector4)o);
            refEvent.CallbackMethod1<UnityEngine.Quaternion>((Quaternion)o);
            refEvent.CallbackMethod1<UnityEngine.Keyframe>((Keyframe)o);
            refEvent.CallbackMethod1<UnityEngine.Bounds>((Bounds)o);
            refEvent.CallbackMethod1<UnityEngine.Color>((Color)o);
            refEvent.CallbackMethod1<UnityEngine.Rect>((Rect)o);
            refEvent.CallbackMethod1<UnityEngine.ContactPoint>((ContactPoint)o);
            refEvent.CallbackMethod1<UnityEngine.ContactPoint2D>((ContactPoint2D)o);
            refEvent.CallbackMethod1<UnityEngine.Collision>((Collision)o);
            refEvent.CallbackMethod1<UnityEngine.Collision2D>((Collision2D)o);
            refEvent.CallbackMethod1<UnityEngine.RaycastHit>((RaycastHit)o);
            refEvent.CallbackMethod1<UnityEngine.RaycastHit2D>((RaycastHit2D)o);
            refEvent.CallbackMethod1<UnityEngine.Ray>((Ray)o);
            refEvent.CallbackMethod1<UnityEngine.Space>((Space)o);
            refEvent.CallbackMethod1<Eltanix.Ads.AdType>((Eltanix.Ads.AdType)o);
            refEvent.CallbackMethod1<Eltanix.Levels.Chapter>((Eltanix.Levels.Chapter)o);
            refEvent.CallbackMethod1<Eltanix.Levels.LevelTypes>((Eltanix.Levels.LevelTypes)o);
            refEvent.CallbackMethod1<Eltanix.Upgrades.UpgradeLevel>((Eltanix.Upgrades.UpgradeLevel)o);
            refEvent.CallbackMethod1<UnityEngine.LayerMask>((LayerMask)o);
        }

        /// <summary>
        /// Calls GetVariable&lt;T&gt; on the concrete Blackboard class once for each listed type.
        /// The single argument is cast to string, matching the name lookup overload. The results
        /// are discarded, so typed variable lookups for these types have code in an ahead-of-time
        /// build.
        /// </summary>
        void NodeCanvas_Framework_Blackboard_GetVariable_1()
        {
            // Null receiver: the calls exist for the compiler only. Executing this method would
            // fail on the first GetVariable call.
            NodeCanvas.Framework.Blackboard bb = null;
            bb.GetVariable<System.Boolean>((string)o);
            bb.GetVariable<System.Single>((string)o);
            bb.GetVariable<System.Int32>((string)o);
            bb.GetVariable<UnityEngine.Vector2>((string)o);
            bb.GetVariable<UnityEngine.Vector3>((string)o);
            bb.GetVariable<UnityEngine.Vector4>((string)o);
            bb.GetVariable<UnityEngine.Quaternion>((string)o);
            bb.GetVariable<UnityEngine.Keyframe>((string)o);
            bb.GetVariable<UnityEngine.Bounds>((string)o);
            bb.GetVariable<UnityEngine.Color>((string)o);
            bb.GetVariable<UnityEngine.Rect>((string)o);
            bb.GetVariable<UnityEngine.ContactPoint>((string)o);
            bb.GetVariable<UnityEngine.ContactPoint2D>((string)o);
            bb.GetVariable<UnityEngine.Collision>((string)o);
            bb.GetVariable<UnityEngine.Collision2D>((string)o);
            bb.GetVariable<UnityEngine.RaycastHit>((string)o);
            bb.GetVariable<UnityEngine.RaycastHit2D>((string)o);
            bb.GetVariable<UnityEngine.Ray>((string)o);
            bb.GetVariable<UnityEngine.Space>((string)o);
            bb.GetVariable<Eltanix.Ads.AdType>((string)o);
            bb.GetVariable<Eltanix.Levels.Chapter>((string)o);
            bb.GetVariable<Eltanix.Levels.LevelTypes>((string)o);
            bb.GetVariable<Eltanix.Upgrades.UpgradeLevel>((string)o);
            // LayerMask is a struct, so like the vectors and other structs above it gets its own
            // line rather than relying on code shared with reference types.
            bb.GetVariable<UnityEngine.LayerMask>((string)o);
        }

        /// <summary>
        /// Calls the generic GetValue&lt;T&gt; on the concrete Blackboard for the same types as
        /// GetVariable. The returned values are discarded because only the existence of each closed
        /// GetValue method is wanted.
        /// </summary>
        void NodeCanvas_Framework_Blackboard_GetValue_2()
        {
            // Null again, for the same reason as the other receivers in this class: the method is
            // there to be compiled, and a call on it would throw.
            NodeCanvas.Framework.Blackboard bb = null;
            bb.GetValue<System.Boolean>((string)o);
            bb.GetValue<System.Single>((string)o);
            bb.GetValue<System.Int32>((string)o);
            bb.GetValue<UnityEngine.Vector2>((string)o);
            bb.GetValue<UnityEngine.Vector3>((string)o);
            bb.GetValue<UnityEngine.Vector4>((string)o);
            bb.GetValue<UnityEngine.Quaternion>((string)o);
            bb.GetValue<UnityEngine.Keyframe>((string)o);
            bb.GetValue<UnityEngine.Bounds>((string)o);
            bb.GetValue<UnityEngine.Color>((string)o);
            bb.GetValue<UnityEngine.Rect>((string)o);
            bb.GetValue<UnityEngine.ContactPoint>((string)o);
            bb.GetValue<UnityEngine.ContactPoint2D>((string)o);
            bb.GetValue<UnityEngine.Collision>((string)o);
            bb.GetValue<UnityEngine.Collision2D>((string)o);
            bb.GetValue<UnityEngine.RaycastHit>((string)o);
            bb.GetValue<UnityEngine.RaycastHit2D>((string)o);
            bb.GetValue<UnityEngine.Ray>((string)o);
            bb.GetValue<UnityEngine.Space>((string)o);
            bb.GetValue<Eltanix.Ads.AdType>((string)o);
            bb.GetValue<Eltanix.Levels.Chapter>((string)o);
            bb.GetValue<Eltanix.Levels.LevelTypes>((string)o);
            bb.GetValue<Eltanix.Upgrades.UpgradeLevel>((string)o);
            bb.GetValue<UnityEngine.LayerMask>((string)o);
        }

        /// <summary>
        /// Repeats the GetVariable list through the IBlackboard interface type. Calls made through
        /// an interface are compiled against the interface's generic method, not the class's, so
        /// code that holds a blackboard as IBlackboard needs these lines as well as the Blackboard
        /// ones.
        /// </summary>
        void NodeCanvas_Framework_IBlackboard_GetVariable_1()
        {
            // The interface-typed null local keeps every call bound to the IBlackboard member
            // rather than to a class method.
            NodeCanvas.Framework.IBlackboard bb = null;
            bb.GetVariable<System.Boolean>((string)o);
            bb.GetVariable<System.Single>((string)o);
            bb.GetVariable<System.Int32>((string)o);
            bb.GetVariable<UnityEngine.Vector2>((string)o);
            bb.GetVariable<UnityEngine.Vector3>((string)o);
            bb.GetVariable<UnityEngine.Vector4>((string)o);
            bb.GetVariable<UnityEngine.Quaternion>((string)o);
            bb.GetVariable<UnityEngine.Keyframe>((string)o);
            bb.GetVariable<UnityEngine.Bounds>((string)o);
            bb.GetVariable<UnityEngine.Color>((string)o);
            bb.GetVariable<UnityEngine.Rect>((string)o);
            bb.GetVariable<UnityEngine.ContactPoint>((string)o);
            bb.GetVariable<UnityEngine.ContactPoint2D>((string)o);
            bb.GetVariable<UnityEngine.Collision>((string)o);
            bb.GetVariable<UnityEngine.Collision2D>((string)o);
            bb.GetVariable<UnityEngine.RaycastHit>((string)o);
            bb.GetVariable<UnityEngine.RaycastHit2D>((string)o);
            bb.GetVariable<UnityEngine.Ray>((string)o);
            bb.GetVariable<UnityEngine.Space>((string)o);
            bb.GetVariable<Eltanix.Ads.AdType>((string)o);
            bb.GetVariable<Eltanix.Levels.Chapter>((string)o);
            bb.GetVariable<Eltanix.Levels.LevelTypes>((string)o);
            bb.GetVariable<Eltanix.Upgrades.UpgradeLevel>((string)o);
            bb.GetVariable<UnityEngine.LayerMask>((string)o);
        }

        /// <summary>
        /// Calls GetValue&lt;T&gt; through IBlackboard for each listed type, matching the
        /// class-based GetValue list. Keep both lists in step when adding a type, so lookups work
        /// whichever reference type the caller holds.
        /// </summary>
        void NodeCanvas_Framework_IBlackboard_GetValue_2()
        {
            // Like the other receivers, this one is null and never given an instance in this
            // method.
            NodeCanvas.Framework.IBlackboard bb = null;
            bb.GetValue<System.Boolean>((string)o);
            bb.GetValue<System.Single>((string)o);
            bb.GetValue<System.Int32>((string)o);
            bb.GetValue<UnityEngine.Vector2>((string)o);
            bb.GetValue<UnityEngine.Vector3>((string)o);
            bb.GetValue<UnityEngine.Vector4>((string)o);
            bb.GetValue<UnityEngine.Quaternion>((string)o);
            bb.GetValue<UnityEngine.Keyframe>((string)o);
            bb.GetValue<UnityEngine.Bounds>((string)o);
            bb.GetValue<UnityEngine.Color>((string)o);
            bb.GetValue<UnityEngine.Rect>((string)o);
            bb.GetValue<UnityEngine.ContactPoint>((string)o);
            bb.GetValue<UnityEngine.ContactPoint2D>((string)o);
            bb.GetValue<UnityEngine.Collision>((string)o);
            bb.GetValue<UnityEngine.Collision2D>((string)o);
            bb.GetValue<UnityEngine.RaycastHit>((string)o);
            bb.GetValue<UnityEngine.RaycastHit2D>((string)o);
            bb.GetValue<UnityEngine.Ray>((string)o);
            bb.GetValue<UnityEngine.Space>((string)o);
            bb.GetValue<Eltanix.Ads.AdType>((string)o);
            bb.GetValue<Eltanix.Levels.Chapter>((string)o);
            bb.GetValue<Eltanix.Levels.LevelTypes>((string)o);
            bb.GetValue<Eltanix.Upgrades.UpgradeLevel>((string)o);
            // Last entry of the interface list. The four blackboard methods list the same types in
            // the same order, which makes a missing line easy to spot.
            bb.GetValue<UnityEngine.LayerMask>((string)o);
        }

        /// <summary>
        /// Has no calls, so it adds no instantiations. A call with a new type argument placed in
        /// this body would be compiled the same way as those in the methods above.
        /// </summary>
        void CustomSpoof()
        {
        }

        /// <summary>
        /// Custom classes spoof.
        /// This is where you can add custom classes for AOT support
        /// </summary>
        class FlowCanvas_BinderConnection_System_Boolean : FlowCanvas.BinderConnection<System.Boolean> { }

        /// <summary>
        /// Each class below closes a generic base class over one type simply by being declared,
        /// which makes the compiler emit that closed type with its members. The bodies stay empty
        /// because only the base type matters. This BinderConnection group follows the same type
        /// order as the method lists, starting after System.Boolean.
        /// </summary>
        class FlowCanvas_BinderConnection_System_Single : FlowCanvas.BinderConnection<System.Single> { }

        class FlowCanvas_BinderConnection_System_Int32 : FlowCanvas.BinderConnection<System.Int32> { }

        class FlowCanvas_BinderConnection_UnityEngine_Vector2 : FlowCanvas.BinderConnection<UnityEngine.Vector2> { }

        class FlowCanvas_BinderConnection_UnityEngine_Vector3 : FlowCanvas.BinderConnection<UnityEngine.Vector3> { }

        class FlowCanvas_BinderConnection_UnityEngine_Vector4 : FlowCanvas.BinderConnection<UnityEngine.Vector4> { }

        class FlowCanvas_BinderConnection_UnityEngine_Quaternion : FlowCanvas.BinderConnection<UnityEngine.Quaternion> { }

        class FlowCanvas_BinderConnection_UnityEngine_Keyframe : FlowCanvas.BinderConnection<UnityEngine.Keyframe> { }

        class FlowCanvas_BinderConnection_UnityEngine_Bounds : FlowCanvas.BinderConnection<UnityEngine.Bounds> { }

        class FlowCanvas_BinderConnection_UnityEngine_Color : FlowCanvas.BinderConnection<UnityEngine.Color> { }

        class FlowCanvas_BinderConnection_UnityEngine_Rect : FlowCanvas.BinderConnection<UnityEngine.Rect> { }

        class FlowCanvas_BinderConnection_UnityEngine_ContactPoint : FlowCanvas.BinderConnection<UnityEngine.ContactPoint> { }

        class FlowCanvas_BinderConnection_UnityEngine_ContactPoint2D : FlowCanvas.BinderConnection<UnityEngine.ContactPoint2D> { }

        class FlowCanvas_BinderConnection_UnityEngine_Collision : FlowCanvas.BinderConnection<UnityEngine.Collision> { }

        class FlowCanvas_BinderConnection_UnityEngine_Collision2D : FlowCanvas.BinderConnection<UnityEngine.Collision2D> { }

        class FlowCanvas_BinderConnection_UnityEngine_RaycastHit : FlowCanvas.BinderConnection<UnityEngine.RaycastHit> { }

        class FlowCanvas_BinderConnection_UnityEngine_RaycastHit2D : FlowCanvas.BinderConnection<UnityEngine.RaycastHit2D> { }

        class FlowCanvas_BinderConnection_UnityEngine_Ray : FlowCanvas.BinderConnection<UnityEngine.Ray> { }

        /// <summary>
        /// Space is an enum, and like the other enums and structs it gets a closed BinderConnection
        /// of its own.
        /// </summary>
        class FlowCanvas_BinderConnection_UnityEngine_Space : FlowCanvas.BinderConnection<UnityEngine.Space> { }
        /// <summary>
        /// The project types follow Space here too, keeping the nested class groups in the same
        /// order as the call lists in the methods.
        /// </summary>
        class FlowCanvas_BinderConnection_Eltanix_Ads_AdType : FlowCanvas.BinderConnection<Eltanix.Ads.AdType> { }

        class FlowCanvas_BinderConnection_Eltanix_Levels_Chapter : FlowCanvas.BinderConnection<Eltanix.Levels.Chapter> { }

        class FlowCanvas_BinderConnection_Eltanix_Levels_LevelTypes : FlowCanvas.BinderConnection<Eltanix.Levels.LevelTypes> { }

        class FlowCanvas_BinderConnection_Eltanix_Upgrades_UpgradeLevel : FlowCanvas.BinderConnection<Eltanix.Upgrades.UpgradeLevel> { }

        /// <summary>
        /// Last of the BinderConnection group. The ValueInput group below starts again at
        /// System.Boolean with the same sequence of types.
        /// </summary>
        class FlowCanvas_BinderConnection_UnityEngine_LayerMask : FlowCanvas.BinderConnection<UnityEngine.LayerMask> { }

        /// <summary>
        /// ValueInput&lt;T&gt; is closed once per type by an empty subclass, in the same way as the
        /// BinderConnection group. Input ports of these types then have their generic class
        /// compiled.
        /// </summary>
        class FlowCanvas_ValueInput_System_Boolean : FlowCanvas.ValueInput<System.Boolean> { }

        class FlowCanvas_ValueInput_System_Single : FlowCanvas.ValueInput<System.Single> { }

        class FlowCanvas_ValueInput_System_Int32 : FlowCanvas.ValueInput<System.Int32> { }

        class FlowCanvas_ValueInput_UnityEngine_Vector2 : FlowCanvas.ValueInput<UnityEngine.Vector2> { }

        class FlowCanvas_ValueInput_UnityEngine_Vector3 : FlowCanvas.ValueInput<UnityEngine.Vector3> { }

        class FlowCanvas_ValueInput_UnityEngine_Vector4 : FlowCanvas.ValueInput<UnityEngine.Vector4> { }

        class FlowCanvas_ValueInput_UnityEngine_Quaternion : FlowCanvas.ValueInput<UnityEngine.Quaternion> { }

        class FlowCanvas_ValueInput_UnityEngine_Keyframe : FlowCanvas.ValueInput<UnityEngine.Keyframe> { }

        class FlowCanvas_ValueInput_UnityEngine_Bounds : FlowCanvas.ValueInput<UnityEngine.Bounds> { }

        class FlowCanvas_ValueInput_UnityEngine_Color : FlowCanvas.ValueInput<UnityEngine.Color> { }

        class FlowCanvas_ValueInput_UnityEngine_Rect : FlowCanvas.ValueInput<UnityEngine.Rect> { }

        class FlowCanvas_ValueInput_UnityEngine_ContactPoint : FlowCanvas.ValueInput<UnityEngine.ContactPoint> { }

        class FlowCanvas_ValueInput_UnityEngine_ContactPoint2D : FlowCanvas.ValueInput<UnityEngine.ContactPoint2D> { }

        class FlowCanvas_ValueInput_UnityEngine_Collision : FlowCanvas.ValueInput<UnityEngine.Collision> { }

        class FlowCanvas_ValueInput_UnityEngine_Collision2D : FlowCanvas.ValueInput<UnityEngine.Collision2D> { }

        class FlowCanvas_ValueInput_UnityEngine_RaycastHit : FlowCanvas.ValueInput<UnityEngine.RaycastHit> { }

        class FlowCanvas_ValueInput_UnityEngine_RaycastHit2D : FlowCanvas.ValueInput<UnityEngine.RaycastHit2D> { }

        class FlowCanvas_ValueInput_UnityEngine_Ray : FlowCanvas.ValueInput<UnityEngine.Ray> { }

        class FlowCanvas_ValueInput_UnityEngine_Space : FlowCanvas.ValueInput<UnityEngine.Space> { }

        /// <summary>
        /// The project's AdType, Chapter, LevelTypes and UpgradeLevel get ValueInput subclasses,
        /// matching their BinderConnection entries above.
        /// </summary>
        class FlowCanvas_ValueInput_Eltanix_Ads_AdType : FlowCanvas.ValueInput<Eltanix.Ads.AdType> { }

        class FlowCanvas_ValueInput_Eltanix_Levels_Chapter : FlowCanvas.ValueInput<Eltanix.Levels.Chapter> { }

        class FlowCanvas_ValueInput_Eltanix_Levels_LevelTypes : FlowCanvas.ValueInput<Eltanix.Levels.LevelTypes> { }

        class FlowCanvas_ValueInput_Eltanix_Upgrades_UpgradeLevel : FlowCanvas.ValueInput<Eltanix.Upgrades.UpgradeLevel> { }

        /// <summary>
        /// End of the ValueInput group. Its types and order match the BinderConnection group line
        /// for line.
        /// </summary>
        class FlowCanvas_ValueInput_UnityEngine_LayerMask : FlowCanvas.ValueInput<UnityEngine.LayerMask> { }

        /// <summary>
        /// ValueOutput&lt;T&gt; is closed per type by empty subclasses. This complements the
        /// CreateInstance&lt;T&gt; calls, which cover the generic factory method but not the
        /// generic class.
        /// </summary>
        class FlowCanvas_ValueOutput_System_Boolean : FlowCanvas.ValueOutput<System.Boolean> { }

        class FlowCanvas_ValueOutput_System_Single : FlowCanvas.ValueOutput<System.Single> { }

        class FlowCanvas_ValueOutput_System_Int32 : FlowCanvas.ValueOutput<System.Int32> { }

        class FlowCanvas_ValueOutput_UnityEngine_Vector2 : FlowCanvas.ValueOutput<UnityEngine.Vector2> { }

        class FlowCanvas_ValueOutput_UnityEngine_Vector3 : FlowCanvas.ValueOutput<UnityEngine.Vector3> { }

        class FlowCanvas_ValueOutput_UnityEngine_Vector4 : FlowCanvas.ValueOutput<UnityEngine.Vector4> { }

        class FlowCanvas_ValueOutput_UnityEngine_Quaternion : FlowCanvas.ValueOutput<UnityEngine.Quaternion> { }

        class FlowCanvas_ValueOutput_UnityEngine_Keyframe : FlowCanvas.ValueOutput<UnityEngine.Keyframe> { }

        class FlowCanvas_ValueOutput_UnityEngine_Bounds : FlowCanvas.ValueOutput<UnityEngine.Bounds> { }

        /// <summary>
        /// Color, like the other UnityEngine structs in this group, is declared on its own line
        /// because each struct argument needs its own closed type.
        /// </summary>
        class FlowCanvas_ValueOutput_UnityEngine_Color : FlowCanvas.ValueOutput<UnityEngine.Color> { }

        class FlowCanvas_ValueOutput_UnityEngine_Rect : FlowCanvas.ValueOutput<UnityEngine.Rect> { }

        class FlowCanvas_ValueOutput_UnityEngine_ContactPoint : FlowCanvas.ValueOutput<UnityEngine.ContactPoint> { }

        class FlowCanvas_ValueOutput_UnityEngine_ContactPoint2D : FlowCanvas.ValueOutput<UnityEngine.ContactPoint2D> { }

        class FlowCanvas_ValueOutput_UnityEngine_Collision : FlowCanvas.ValueOutput<UnityEngine.Collision> { }

        class FlowCanvas_ValueOutput_UnityEngine_Collision2D : FlowCanvas.ValueOutput<UnityEngine.Collision2D> { }

        class FlowCanvas_ValueOutput_UnityEngine_RaycastHit : FlowCanvas.ValueOutput<UnityEngine.RaycastHit> { }

        class FlowCanvas_ValueOutput_UnityEngine_RaycastHit2D : FlowCanvas.ValueOutput<UnityEngine.RaycastHit2D> { }

        /// <summary>
        /// Final declaration in this group. The group stops at Ray, so a type added to the port
        /// lists needs a line here as well if its ValueOutput class has to be compiled.
        /// </summary>
        class FlowCanvas_ValueOutput_UnityEngine_Ray : FlowCanvas.ValueOutput<UnityEngine.Ray> { }
    }
}
