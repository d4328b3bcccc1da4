/*
 * Stores a straight segment between two points as y = a*x + _b, caching its bounding box, inverse
 * slope and slope angle. Lines can be chained to neighbours through left and right. SetLink
 * overwrites both links, while SetLeft and SetRight only fill an empty slot.
 */
using System;
using UnityEngine;

namespace Funny.Map
{
    public class Line
    {
        private float _b;
        private float _aInverse;
        public Line(float mx, float my, float nx, float ny)
        {
            // The id is incremented before it is assigned, so the first Line gets 1. The counter
            // is static and shared by every Line.
            id = ++_id;
            minX = Mathf.Min(mx, nx);
            maxX = Mathf.Max(mx, nx);
            minY = Mathf.Min(my, ny);
            maxY = Mathf.Max(my, ny);
            a = (my - ny) / (mx - nx);
            // The intercept is averaged over both endpoints. For (0,0) and (2,2), a is 1 and _b is
            // ((0+2) - 1*(0+2)) * 0.5 = 0.
            _b = ((my + ny) - a * (mx + nx)) * 0.5f;
            _aInverse = 1.0f / a;
            // The angle is in degrees and taken from |a|, so it ranges from 0 to 90 and rising and
            // falling lines look the same.
            angle = Mathf.Atan(Mathf.Abs(a)) * 180 / Mathf.PI;
        }

        public static int _id = 0;
        public int id { get; private set; }
        public float a { get; private set; }
        public float angle { get; private set; }
        public float minX { get; private set; }
        public float maxX { get; private set; }
        public float minY { get; private set; }
        public float maxY { get; private set; }

        //-------------------------

        public float GetX(float y) { return (y - _b) * _aInverse; }
        public float GetY(float x) { return a * x + _b; }
        /// <summary>
        /// The weight is positive when the point lies above the line at x and negative when it lies
        /// below.
        /// </summary>
        public float GetWeight(float x, float y) { return y - GetY(x); }

        public bool ContainsX(float x) { return x >= minX && x <= maxX; }
        public bool ContainsY(float y) { return y >= minY && y <= maxY; }

        //-------------------------

        public Line left { get; private set; }
        public Line right { get; private set; }

        public bool isLeftEdgeInMap { get; private set; }
        public bool isRightEdgeInMap { get; private set; }

        public void SetLink(Line left, Line right)
        {
            this.left = left;
            this.right = right;
        }

        public void SetEdgeInMap(bool isLeftEdgeInMap, bool isRightEdgeInMap)
        {
            this.isLeftEdgeInMap = isLeftEdgeInMap;
            this.isRightEdgeInMap = isRightEdgeInMap;
        }

        public void SetLeft(Line line)
        {
            // Unlike SetLink, this refuses to replace an existing neighbour and throws instead.
            if (left != null) { throw new Exception("left error"); }
            left = line;
        }

        public void SetRight(Line line)
        {
            if (right != null) { throw new Exception("right error"); }
            right = line;
        }
    }    
}
