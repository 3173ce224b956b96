using UnityEngine;

namespace TorreNor
{
    //Intersect Result structure. Store intersect's existing and intersect's position, if exist.
    public struct IntersectResult
    {
        public bool isExist;            // Indicator of intersect existing.
        public Vector2 _position;       // Position of intersect, if exist. When "position" set, isExist set to true.
        
        // Simple constructor.
        public IntersectResult(bool isExist, Vector2 position)
        {
            this.isExist    = isExist;
            _position     = position;
        }
        public IntersectResult(Vector2 position) : this(true, position) { }
        
        /// <summary>
        /// A struct, so a copy modified by a caller never changes this shared value.
        /// </summary>
        public static readonly IntersectResult noExist = new IntersectResult(false, Vector2.zero);
        
        // Position of intersect, if exist. When "position" set, isExist set to true.
        public Vector2 position
        {
            get { return _position; }
            set
            {
                isExist     = true;
                _position   = value;
            } // set position
        } // position
        
        public override string ToString()
        {
            if (isExist)
                return "IntersectResult: (" + position.x + ", " + position.y + ").";
            
            return "IntersectResult: no exist.";
        } // ToString
    } // IntersectResult

    public class CollisionClass
    {
        // Function for 2 segment's distance K calculating. If intersect not exist, ret -1.
        private static float GetK(Segment segment1, Segment segment2)
        {
            // Solves end1 + k*(start1 - end1) = end2 - m*(end2 - start2). Only m is checked to lie
            // in 0..1. k is returned unbounded, where 1 is start1 and 0 is end1. Parallel segments
            // give -1.
            float ret = -1f;

            Vector2 a = segment1.start - segment1.end,
                    b = segment2.end - segment2.start,
                    c = segment2.end - segment1.end;
            
            float det = a.x * b.y - a.y * b.x;
            if (det != 0.0f)
            {
                Vector2 ke = new Vector2(b.y * c.x - b.x * c.y, -a.y * c.x + a.x * c.y) / det;
                
                if (ke.y >= 0.0f && ke.y <= 1.0f)
                    ret = ke.x;
            } // if segment1 not parallels segment2
            
            return ret;
        } // GetK
        
        // Segment + segment intersect check.
        public static IntersectResult GetIntersect(Segment segment1, Segment segment2)
        {
            // Same convention: k = 1 is the start and 0 the end.
            IntersectResult ret = IntersectResult.noExist;

            float k = GetK(segment1, segment2);
            if (k >= 0.0f && k <= 1.0f)
            {
                ret.position = k * segment1.start + (1.0f - k) * segment1.end;
            } // if intersect exist

            return ret;
        } // GetIntersect
		
		// Segment + circle intersect check.
		public static IntersectResult GetIntersect(Segment segment, Circle circle)
        {
            IntersectResult ret = IntersectResult.noExist;
			
			// This calc can be find here:
			//	http://mathworld.wolfram.com/Circle-LineIntersection.html
			Vector2 r = segment.start - segment.end,
					d = segment.end - circle.center;
			// Quadratic in k for the point end + k*(start - end). A tangent (sD == 0) counts as no
			// hit.
			float   a = r.sqrMagnitude,
					b = 2.0f * Vector2.Dot(r, d),
					c = d.sqrMagnitude - circle.sqrRadius,
					sD = b * b - 4.0f * a * c;
			
			if (sD > 0.0f)
			{
				// Tries the larger root first and falls back to the smaller when it lies past the
				// start.
				float k = (-b + Mathf.Sqrt(sD)) / (2.0f * a);
				if (k > 1.0f) k = (-b - Mathf.Sqrt(sD)) / (2.0f * a);
				if (k >= 0.0f && k <= 1.0f)
				{
					ret.position = k * segment.start + (1.0f - k) * segment.end;
				} // if there is a point between start and end
			} // if intersec exist
			
            return ret;
        } // GetIntersect

        // Circle + segment intersect check. Sirgnature a little bit different :3.
        public static IntersectResult GetIntersect(Circle circle, Segment segment)
        {
            IntersectResult ret = IntersectResult.noExist;

            // Component 0 is used as the distance and 1 as the parameter. Here k = 0 is the start,
            // the reverse of GetK.
            Vector3 dk = segment.GetDistanceK(circle.center);
            float distance = dk[0],
                  k = dk[1];

            // When the projection falls before the start or past the end, the nearer endpoint is
            // tested instead.
            if (k < 0)
            {
                if ((circle.center - segment.start).sqrMagnitude <= circle.sqrRadius)
                    ret.position = segment.start;
            } // if start of segment is closer then end
            else if (k <= 1)
            {
                if (distance * distance <= circle.sqrRadius)
                    ret.position = segment.GetPoint(k);
            } // if segment's distance K between 0 and 1
            else
            {
                if ((circle.center - segment.end).sqrMagnitude <= circle.sqrRadius)
                    ret.position = segment.end;
            } // if end of segment is closer then start

            return ret;
        } // GetIntersect

        // Circle + circle intersect check.
        public static IntersectResult GetIntersect(Circle circle1, Circle circle2)
        {
            IntersectResult ret = IntersectResult.noExist;
            
            Vector2 d = circle1.center - circle2.center;
            // Strict test: circles that only touch do not count.
            if (d.sqrMagnitude < (circle1.radius + circle2.radius) * (circle1.radius + circle2.radius))
            {
                // Hit point on circle2's edge toward circle1. Equal centers give a zero direction
                // and put it at circle2's center.
                ret.position = circle2.center + circle2.radius * d.normalized;
            } // if intersect exist.
            
            return ret;
        } // GetIntersect

        // Box + segment intersect check.
        public static IntersectResult GetIntersect(Segment segment, Box box)
        {
            IntersectResult ret = IntersectResult.noExist;
            // A segment starting inside the box hits at its start.
            if ( box.IsIn(segment.start) )
            {
                ret.position = segment.start;
                return ret;
            } // if start of segment in box

            Vector2 dir = segment.end - segment.start;
            float k = -1f,
                  kSide = -1f;
            
            // Only the side facing the direction of travel is tested on each axis.
            if (dir.x > 0f)
                kSide = GetK(segment, box.left);
            else if (dir.x < 0f)
                kSide = GetK(segment, box.right);

            if (kSide >= 0f && kSide <= 1.0)
                k = kSide;

            if (dir.y > 0f)
                kSide = GetK(segment, box.bottom);
            else if (dir.y < 0f)
                kSide = GetK(segment, box.top);

            // When both axes hit, the smaller k is kept.
            if (kSide >= 0f && kSide <= 1.0)
            {
                if (k >= 0f && k <= 1.0)
                    k = Mathf.Min(k, kSide);
                else
                    k = kSide;
            } // if vertical side intersect exist

            // k = 1 is the start and 0 the end, as in GetK.
            if (k >= 0f && k <= 1f)
                ret.position = k * segment.start + (1f - k) * segment.end;
        
            return ret;
        } // GetIntersect

        // Box + box intersect check.
        public static IntersectResult GetIntersect(Box box1, Box box2)
        {
            IntersectResult ret = IntersectResult.noExist;
            
            // Center-distance overlap test, where touching counts. Example: widths 2 and 4 with
            // centers 3 apart overlap, since 3 ≤ 3.
            float   w1 = box1.end.x - box1.start.x,
                    h1 = box1.end.y - box1.start.y,
                    w2 = box2.end.x - box2.start.x,
                    h2 = box2.end.y - box2.start.y;
            
            Vector2 dC = box2.center - box1.center;
            
            // Sets only isExist; position stays zero.
            ret.isExist = Mathf.Abs(dC.x) <= (0.5f * (w1 + w2)) && Mathf.Abs(dC.y) <= (0.5f * (h1 + h2));
            
            return ret;
        } // GetIntersect

        // Circle + box intersect check.
        public static IntersectResult GetIntersect(Circle circle, Box box)
        {
            IntersectResult ret = IntersectResult.noExist;

            // Component 0 is treated as a signed distance: the checks below test its sign.
            Vector3 dkTop = box.top.GetDistanceK(circle.center),
                    dkRight = box.right.GetDistanceK(circle.center),
                    dkBot = box.bottom.GetDistanceK(circle.center),
                    dkLeft = box.left.GetDistanceK(circle.center);

            // The center must be within radius of all four side lines.
            if (dkTop[0] <= circle.radius && dkRight[0] <= circle.radius && dkBot[0] <= circle.radius && dkLeft[0] <= circle.radius)
            {
                // Two non-negative sides mean a corner region, which hits only if that corner lies
                // within the radius.
                if (dkTop[0] >= 0f && dkRight[0] >= 0f)
                {
                    if ((circle.center - box.topRight).sqrMagnitude <= circle.sqrRadius)
                        ret.position = box.topRight;
                }
                else if (dkRight[0] >= 0f && dkBot[0] >= 0f)
                {
                    if ((circle.center - box.bottomRight).sqrMagnitude <= circle.sqrRadius)
                        ret.position = box.bottomRight;
                }
                else if (dkBot[0] >= 0f && dkLeft[0] >= 0f)
                {
                    if ((circle.center - box.bottomLeft).sqrMagnitude <= circle.sqrRadius)
                        ret.position = box.bottomLeft;
                }
                else if (dkLeft[0] >= 0f && dkTop[0] >= 0f)
                {
                    if ((circle.center - box.topLeft).sqrMagnitude <= circle.sqrRadius)
                        ret.position = box.topLeft;
                }
                else
                {
                    // One non-negative side: the hit is the nearest point on that side.
                    if (dkTop[0] >= 0f)
                    {
                        ret.position = box.top.GetPoint(dkTop[1]);
                    } // if circle going to intersect box's top side.
                    else if (dkRight[0] >= 0f)
                    {
                        ret.position = box.right.GetPoint(dkRight[1]);
                    } // if circle going to intersect box's right side.
                    else if (dkBot[0] >= 0f)
                    {
                        ret.position = box.bottom.GetPoint(dkBot[1]);
                    } // if circle going to intersect box's bottom side.
                    else if (dkLeft[0] >= 0f)
                    {
                        ret.position = box.left.GetPoint(dkLeft[1]);
                    } // if circle going to intersect box's left side.
                    else
                    {
                        // All distances negative: picks the side with the largest distance and
                        // uses its nearest point.
                        float max = dkTop[0];
                        byte index = 0;

                        if (dkRight[0] > max)
                        {
                            max = dkRight[0];
                            index = 1;
                        } // right
                        if (dkBot[0] > max)
                        {
                            max = dkBot[0];
                            index = 2;
                        } // bottom
                        if (dkLeft[0] > max)
                        {
                            max = dkLeft[0];
                            index = 3;
                        } // left

                        switch (index)
                        {
                            case 0: ret.position = box.top.GetPoint(dkTop[1]); break;
                            case 1: ret.position = box.right.GetPoint(dkRight[1]); break;
                            case 2: ret.position = box.bottom.GetPoint(dkBot[1]); break;
                            case 3: ret.position = box.left.GetPoint(dkLeft[1]); break;
                        } // switch index
                    } // if circle may going to intersect.. something
                } // if circle intersect box
            } // if circle touch block.

            return ret;
        } // GetIntersect
    } // CollisionClass
} // TorreNor
