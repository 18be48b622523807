// Stand-in for UnityEngine's Ray, Plane and GeometryUtility: rays, infinite planes and frustum tests.
using System;

namespace UnityEngine
{
    [Serializable]
    public struct Ray
    {
        Vector3 m_Origin, m_Direction;
        public Ray(Vector3 origin, Vector3 direction) { m_Origin = origin; m_Direction = direction.normalized; }
        public Vector3 origin { get { return m_Origin; } set { m_Origin = value; } }
        public Vector3 direction { get { return m_Direction; } set { m_Direction = value.normalized; } }
        public override string ToString() => string.Format("Origin: {0}, Dir: {1}", m_Origin, m_Direction);
    }

    [Serializable]
    public struct Plane
    {
        Vector3 m_Normal; float m_Distance;

        public Plane(Vector3 inNormal, float d) { m_Normal = inNormal.normalized; m_Distance = d; }

        public Vector3 normal { get { return m_Normal; } set { m_Normal = value; } }

        public float GetDistanceToPoint(Vector3 p) => Vector3.Dot(m_Normal, p) + m_Distance;
        public override string ToString() => string.Format("(normal:{0}, distance:{1:F1})", m_Normal, m_Distance);
    }

    public static class GeometryUtility
    {
        public static Plane[] CalculateFrustumPlanes(Camera camera) => CalculateFrustumPlanes(camera.projectionMatrix * camera.worldToCameraMatrix);
        public static Plane[] CalculateFrustumPlanes(Matrix4x4 m)
        {
            var planes = new Plane[6];
            Vector4 r0 = m.GetRow(0), r1 = m.GetRow(1), r2 = m.GetRow(2), r3 = m.GetRow(3);
            Vector4[] p = { r3 + r0, r3 - r0, r3 + r1, r3 - r1, r3 + r2, r3 - r2 };
            for (int i = 0; i < 6; i++)
            {
                var n = new Vector3(p[i].x, p[i].y, p[i].z); float len = n.magnitude;
                planes[i] = new Plane(n / len, p[i].w / len);
            }
            return planes;
        }
        public static bool TestPlanesAABB(Plane[] planes, Bounds b)
        {
            foreach (var pl in planes)
            {
                Vector3 n = pl.normal, c = b.center, e = b.extents;
                float r = e.x * Math.Abs(n.x) + e.y * Math.Abs(n.y) + e.z * Math.Abs(n.z);
                if (pl.GetDistanceToPoint(c) + r < 0f) return false;
            }
            return true;
        }
    }
}
