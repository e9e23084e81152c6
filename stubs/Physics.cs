// Stand-in for Unity's physics: axis-aligned box colliders and line casts against them.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct RaycastHit
    {
        public Vector3 point;
        public Vector3 normal;
    }

    public class ControllerColliderHit
    {
    }

    public class Collision
    {
    }

    /// <summary>An axis-aligned box at its object's position; AddComponent registers it with the physics scene.</summary>
    public class BoxCollider : Component
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public static class Physics
    {
        internal static readonly List<BoxCollider> boxes = new List<BoxCollider>();

        /// <summary>
        /// The nearest box face that the segment from start to end enters, over boxes whose object's layer is in
        /// layerMask. A box that holds the start point is not hit; on a miss hitInfo is empty.
        /// </summary>
        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask)
        {
            hitInfo = default;
            float nearest = float.MaxValue;
            float[] from = { start.x, start.y, start.z };
            float[] along = { end.x - start.x, end.y - start.y, end.z - start.z };
            foreach (BoxCollider box in boxes)
            {
                if ((layerMask >> box.gameObject.layer & 1) == 0)
                {
                    continue;
                }
                Vector3 centre = box.transform.position + box.center;
                float[] min = { centre.x - box.size.x / 2, centre.y - box.size.y / 2, centre.z - box.size.z / 2 };
                float[] max = { centre.x + box.size.x / 2, centre.y + box.size.y / 2, centre.z + box.size.z / 2 };
                bool holdsStart = true;
                float enter = 0, exit = 1;
                int face = 0;
                for (int axis = 0; axis < 3; axis++)
                {
                    holdsStart &= from[axis] >= min[axis] && from[axis] <= max[axis];
                    if (along[axis] == 0)
                    {
                        if (from[axis] < min[axis] || from[axis] > max[axis])
                        {
                            exit = -1;
                        }
                        continue;
                    }
                    float near = ((along[axis] > 0 ? min[axis] : max[axis]) - from[axis]) / along[axis];
                    float far = ((along[axis] > 0 ? max[axis] : min[axis]) - from[axis]) / along[axis];
                    if (near > enter)
                    {
                        enter = near;
                        face = axis;
                    }
                    exit = far < exit ? far : exit;
                }
                if (holdsStart || enter > exit || enter >= nearest)
                {
                    continue;
                }
                nearest = enter;
                float[] normal = new float[3];
                normal[face] = along[face] > 0 ? -1 : 1;
                hitInfo.point = start + new Vector3(along[0], along[1], along[2]) * enter;
                hitInfo.normal = new Vector3(normal[0], normal[1], normal[2]);
            }
            return nearest != float.MaxValue;
        }
    }
}
