/*
 * Immutable circle storing its center, its radius and the squared radius, computed once at
 * construction.
 */
using UnityEngine;

namespace TorreNor
{
    public struct Circle
    {
        private Vector2 _center;
        /// <summary>
        /// _sqrRadius always equals radius squared, since both are set only in the constructor;
        /// radius 3 stores 9.
        /// </summary>
        private float _radius, _sqrRadius;

        public Circle(Vector2 center, float radius)
        {
            _center = center;
            _radius = radius;
            _sqrRadius = radius * radius;
        }

        public Vector2 center
        {
            get {return _center;}
        }

        public float radius
        {
            get { return _radius; }
        }

        public float sqrRadius
        {
            get { return _sqrRadius; }
        }
    }
}
