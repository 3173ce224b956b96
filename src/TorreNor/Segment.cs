/*
 * Immutable line segment from start to end with its midpoint stored; GetDistanceK and GetPoint
 * convert between points and positions along it.
 */
using UnityEngine;

namespace TorreNor
{
    public struct Segment
    {
        private Vector2 _start, _end, _center;

        public Segment(Vector2 start, Vector2 end)
        {
            _start = start;
            _end = end;
            _center = .5f * (_start + _end);
        }

        public Vector2 start
        {
            get { return _start; }
        }

        public Vector2 end
        {
            get { return _end; }
        }

        public Vector2 center
        {
            get { return _center; }
        }

        /// <summary>
        /// x is the signed perpendicular distance, positive to the left of start-to-end, and y is
        /// the projection parameter, 0 at start and 1 at end. Example: segment (0,0)-(2,0) and
        /// point (1,1) give (1, 0.5).
        /// </summary>
        public Vector2 GetDistanceK(Vector2 point)
        {
			Vector2 p = end - start;
            float sqrp = p.sqrMagnitude;
            float magnit = Mathf.Sqrt(sqrp);
            point -= start;
            return new Vector2((p.x * point.y - p.y * point.x) / magnit, (p.x * point.x + p.y * point.y) / sqrp);
        }

        /// <summary>
        /// k of 0 gives start and k of 1 gives end; values outside that range extend along the
        /// line.
        /// </summary>
        public Vector2 GetPoint(float k)
        {
            return (1f - k) * start + k * end;
        }
    }
}
