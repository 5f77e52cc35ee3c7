// Stand-in for the Unity engine, which cannot run here: plain orthographic cameras and rays
// against box colliders.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Screen pixel (x, y) is world (camera x + x, camera y + y), seen along +z from the camera.
    /// </summary>
    public class Camera : Behaviour
    {
        public static Camera[] allCameras { get { return Host.Components<Camera>(c => c.enabled).ToArray(); } }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 eye = transform.position;
            return new Ray(new Vector3(eye.x + position.x, eye.y + position.y, eye.z), new Vector3(0, 0, 1));
        }

        public Vector3 ScreenToWorldPoint(Vector3 position) { return transform.position + position; }
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    /// <summary>A box centred on its transform's position, as large as the object's scale.</summary>
    public class BoxCollider : Collider
    {
    }

    public class CharacterController : Collider
    {
    }

    public static class Physics
    {
        /// <summary>The nearest enabled box of an active object that the ray meets.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = new RaycastHit();
            foreach (BoxCollider box in Host.Components<BoxCollider>(b => b.enabled))
            {
                Vector3 centre = box.transform.position, size = box.transform.localScale;
                float near = 0, far = hit.collider == null ? float.PositiveInfinity : hit.distance;
                if (Slab(ray.origin.x, ray.direction.x, centre.x, size.x, ref near, ref far)
                    && Slab(ray.origin.y, ray.direction.y, centre.y, size.y, ref near, ref far)
                    && Slab(ray.origin.z, ray.direction.z, centre.z, size.z, ref near, ref far))
                {
                    hit.collider = box;
                    hit.distance = near;
                }
            }
            return hit.collider != null;
        }

        /// <summary>Narrows the ray's span [near, far] to where it lies between the box's two faces on one axis.</summary>
        static bool Slab(float origin, float direction, float centre, float size, ref float near, ref float far)
        {
            float low = centre - Math.Abs(size) / 2 - origin, high = centre + Math.Abs(size) / 2 - origin;
            if (direction == 0)
            {
                return low <= 0 && high >= 0;
            }
            near = Math.Max(near, Math.Min(low / direction, high / direction));
            far = Math.Min(far, Math.Max(low / direction, high / direction));
            return near <= far;
        }
    }
}
