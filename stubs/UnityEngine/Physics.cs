// Stand-in for the Unity engine (not Unity's code): box colliders, the ray cast against them, and
// rigid bodies that fall (unit mass; AddForce acts for one 0.02 s physics step).
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        public void AddForce(Vector3 force) => velocity = velocity + force * 0.02f;
        public void AddForce(float x, float y, float z) => AddForce(new Vector3(x, y, z));
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    public static class Physics
    {
        /// <summary>The nearest enabled box collider of an active object that the ray crosses within maxDistance.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            direction = direction * (1 / direction.magnitude);
            foreach (var o in EngineLoop.objects)
            {
                var box = o.GetComponent<BoxCollider>();
                if (box == null || !box.enabled || !o.activeInHierarchy) continue;
                Vector3 middle = o.transform.position + box.center;
                float near = 0, far = hitInfo.collider ? hitInfo.distance : maxDistance;
                for (int axis = 0; axis < 3 && near <= far; axis++)
                {
                    float low = middle[axis] - box.size[axis] / 2, high = middle[axis] + box.size[axis] / 2;
                    if (direction[axis] == 0)
                    {
                        if (origin[axis] < low || origin[axis] > high) near = float.PositiveInfinity;
                        continue;
                    }
                    float t1 = (low - origin[axis]) / direction[axis], t2 = (high - origin[axis]) / direction[axis];
                    near = System.Math.Max(near, System.Math.Min(t1, t2));
                    far = System.Math.Min(far, System.Math.Max(t1, t2));
                }
                if (near <= far) hitInfo = new RaycastHit { collider = box, distance = near };
            }
            return hitInfo.collider;
        }
    }
}
