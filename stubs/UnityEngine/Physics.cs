// Stand-in for Unity's physics (not Unity's code). A Collider is a plane through its transform facing
// its up, localScale x by z in size. No contacts are detected: the host sends them.
using System;

namespace UnityEngine
{
    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point, normal;
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public Transform transform;
    }

    public static class Physics
    {
        // The nearest hit within maxDistance on a collider whose object's layer is in layerMask.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            bool found = false;
            direction = direction.normalized;
            foreach (var gameObject in Host.Objects)
            {
                var plane = gameObject.transform;
                Vector3 normal = plane.rotation * Vector3.up;
                float facing = Vector3.Dot(direction, normal);
                if ((layerMask & (1 << gameObject.layer)) == 0 || !gameObject.activeInHierarchy
                    || gameObject.GetComponent<Collider>() == null || facing == 0f)
                    continue;

                float distance = Vector3.Dot(plane.position - origin, normal) / facing;
                Vector3 point = origin + direction * distance;
                Vector3 local = Quaternion.Inverse(plane.rotation) * (point - plane.position);
                if (distance < 0f || distance > maxDistance
                    || Math.Abs(local.x) > plane.localScale.x / 2f || Math.Abs(local.z) > plane.localScale.z / 2f)
                    continue;

                maxDistance = distance;
                found = true;
                hitInfo = new RaycastHit { point = point, normal = normal };
            }
            return found;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) =>
            Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask);
    }

    public enum ForceMode { Acceleration }

    public class Rigidbody : Component
    {
        public float maxAngularVelocity = 7f;
        public Vector3 angularVelocity;

        public void AddRelativeTorque(Vector3 torque, ForceMode mode)
        {
            // The mode argument is ignored here, and angularVelocity changes and is capped at
            // once. Unity instead applies the torque and the maxAngularVelocity limit in the next
            // physics step, so a read right after the call would not yet show the change.
            Vector3 spin = angularVelocity + transform.rotation * torque * Time.deltaTime;
            angularVelocity = spin.magnitude > maxAngularVelocity ? spin.normalized * maxAngularVelocity : spin;
        }
    }
}
