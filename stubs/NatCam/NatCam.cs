// Stand-in for the NatCam camera plug-in (NatCamU): no camera on this machine unless a test adds stand-in cameras.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace NatCamU.Core.Utilities
{
    [AttributeUsage(AttributeTargets.All)] public sealed class CoreDocAttribute : Attribute { public CoreDocAttribute(int id) { } }
}

namespace NatCamU.Extended
{
    [AttributeUsage(AttributeTargets.All)] public sealed class ExtDocAttribute : Attribute { public ExtDocAttribute(int id) { } }
}

namespace NatCamU.Core
{
    public enum Facing { Rear = 0, Front = 1 }

    public class DeviceCamera
    {
        public static readonly List<Facing> StandInCameras = new List<Facing>();
        public readonly int Index;
        public readonly Facing Facing;
        public bool IsFrontFacing => Facing == Facing.Front;
        public Vector2 PreviewResolution = new Vector2(640, 480);
        DeviceCamera(int index, Facing facing) { Index = index; Facing = facing; }

        public static List<DeviceCamera> Cameras
        {
            get { var list = new List<DeviceCamera>(); for (int i = 0; i < StandInCameras.Count; i++) list.Add(new DeviceCamera(i, StandInCameras[i])); return list; }
        }
        public static DeviceCamera FrontCamera => Cameras.Find(c => c.Facing == Facing.Front);
        public static DeviceCamera RearCamera => Cameras.Find(c => c.Facing == Facing.Rear);

        public static implicit operator bool(DeviceCamera c) => (object)c != null;
    }

    public static class NatCam
    {
        public static DeviceCamera Camera;
        public static Texture2D Preview { get; private set; }
        public static bool IsPlaying { get; private set; }
        public static event Action OnStart;
        public static event Action OnFrame;

        static NatCam() { StandIn.EngineLoop.Resetting += Release; }

        public static void Play()
        {
            if (!Camera) return;
            if (!Preview) Preview = new Texture2D((int)Camera.PreviewResolution.x, (int)Camera.PreviewResolution.y);
            IsPlaying = true;
            StandIn.EngineLoop.TweenUpdate -= Tick;
            StandIn.EngineLoop.TweenUpdate += Tick;
            OnStart?.Invoke();
        }

        public static void Pause() { IsPlaying = false; StandIn.EngineLoop.TweenUpdate -= Tick; }

        public static void Release()
        {
            Pause();
            Camera = null;
            Preview = null;
            OnStart = null;
            OnFrame = null;
        }

        static void Tick() { if (IsPlaying) OnFrame?.Invoke(); }
    }

    public class NatCamBehaviour : MonoBehaviour
    {
        public Facing facing = Facing.Rear;

        public virtual void Start()
        {
            var cams = DeviceCamera.Cameras;
            NatCam.Camera = cams.Find(c => c.Facing == facing) ?? (cams.Count > 0 ? cams[0] : null);
            if (!NatCam.Camera) return;
            NatCam.OnStart += OnStart;
            NatCam.OnFrame += OnFrame;
            NatCam.Play();
        }

        public virtual void OnStart() { }
        public virtual void OnFrame() { }
    }
}
