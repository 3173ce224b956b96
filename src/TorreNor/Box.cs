/*
 * Axis-aligned rectangle that puts its two corners in order on construction and stores the center,
 * four corners and four edge segments, so the getters only read stored values. The segments run
 * clockwise starting from the top edge, each one starting where the previous one ended.
 */
using UnityEngine;

namespace TorreNor
{
    public struct Box
    {
        /// <summary>
        /// Zero-size box at the origin.
        /// </summary>
        public static readonly Box zero = new Box(Vector2.zero, Vector2.zero);

        private Vector2 _start, _end, _center;
        private Vector2[] _corners;
        private Segment[] _segments;

        /// <summary>
        /// Any pair of opposite corners works: (2, 5) and (0, 1) give start (0, 1), end (2, 5) and
        /// center (1, 3).
        /// </summary>
        public Box(Vector2 start, Vector2 end)
        {
            _start = new Vector2(Mathf.Min(start.x, end.x), Mathf.Min(start.y, end.y));
            _end = new Vector2(Mathf.Max(start.x, end.x), Mathf.Max(start.y, end.y));
            _center = .5f * (_start + _end);

            // The corner order is topLeft, topRight, bottomLeft, bottomRight, with top meaning
            // larger y; the indexed getters below depend on this order.
            _corners = new Vector2[4];
            Vector2 topLeft = new Vector2(_start.x, _end.y);
            Vector2 topRight = new Vector2(_end.x, _end.y);
            Vector2 bottomLeft = new Vector2(_start.x, _start.y);
            Vector2 bottomRight = new Vector2(_end.x, _start.y);
            _corners[0] = topLeft;
            _corners[1] = topRight;
            _corners[2] = bottomLeft;
            _corners[3] = bottomRight;

            _segments = new Segment[4];
            _segments[0] = new Segment(topLeft, topRight);
            _segments[1] = new Segment(topRight, bottomRight);
            _segments[2] = new Segment(bottomRight, bottomLeft);
            _segments[3] = new Segment(bottomLeft, topLeft);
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
        /// Returns the stored array itself, so a caller's writes change this box's corners.
        /// </summary>
        public Vector2[] corners
        {
            get { return _corners; }
        }

        public Vector2 topLeft
        {
            get { return _corners[0]; }
        }

        public Vector2 topRight
        {
            get { return _corners[1]; }
        }

        public Vector2 bottomLeft
        {
            get { return _corners[2]; }
        }

        public Vector2 bottomRight
        {
            get { return _corners[3]; }
        }

        public Segment[] segments
        {
            get { return _segments; }
        }

        public Segment top
        {
            get { return _segments[0]; }
        }

        public Segment right
        {
            get { return _segments[1]; }
        }

        public Segment bottom
        {
            get { return _segments[2]; }
        }

        public Segment left
        {
            get { return _segments[3]; }
        }

        /// <summary>
        /// Inclusive on every edge, so points on the border count as inside.
        /// </summary>
        public bool IsIn(Vector2 point)
        {
            return point.x >= _start.x && point.x <= _end.x && point.y >= _start.y && point.y <= _end.y;
        }
    }
}
