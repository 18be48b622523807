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
        public readonly Facing Facing;
        DeviceCamera(Facing facing) { Facing = facing; }

        /// <summary>
        /// Each read builds new DeviceCamera objects from StandInCameras, so two reads never return
        /// the same object for one camera.
        /// </summary>
        public static List<DeviceCamera> Cameras => StandInCameras.ConvertAll(f => new DeviceCamera(f));
        public static DeviceCamera FrontCamera => Cameras.Find(c => c.Facing == Facing.Front);

        public static implicit operator bool(DeviceCamera c) => (object)c != null;
    }

    public static class NatCam
    {
        public static DeviceCamera Camera;

        static NatCam() { StandIn.EngineLoop.Resetting += Release; }

        public static void Release() { Camera = null; }
    }

    public class NatCamBehaviour : MonoBehaviour
    {
        public Facing facing = Facing.Rear;

        public virtual void Start()
        {
            var cams = DeviceCamera.Cameras;
            NatCam.Camera = cams.Find(c => c.Facing == facing) ?? (cams.Count > 0 ? cams[0] : null);
        }
    }
}
