/*
 * Splits a simple polygon into triangles by ear clipping and returns vertex indices into points,
 * three per triangle. Area picks a counter-clockwise working order. The loop then tests three
 * consecutive remaining vertices with Snip. When they form an ear, it records them and removes the
 * middle one from indices.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Funny.Utility
{
    public static class Triangulator
    {
        public static int[] Triangulate(IList<Vector2> points)
        {
            List<int> triangles = new List<int>();
            int count = points.Count;
            if (count >= 3)
            {
                // indices holds the still-unclipped vertices in working order; fewer than three
                // points yields an empty array.
                int[] indices = new int[count];
                // A positive signed area means the points run counter-clockwise, so they are used
                // as given; otherwise they are walked backwards.
                if (Area(points) > 0f)
                {
                    for (int i = 0; i < count; i++)
                    {
                        indices[i] = i;
                    }
                }
                else
                {
                    for (int j = 0; j < count; j++)
                    {
                        indices[j] = (count - 1) - j;
                    }
                }
                int remaining = count;
                // Gives up after 2 × remaining tries without finding an ear. It then returns the
                // triangles found so far, without the final reversal.
                int attempts = 2 * remaining;
                int v = remaining - 1;
                while (remaining > 2)
                {
                    if (attempts-- <= 0)
                    {
                        return triangles.ToArray();
                    }
                    // u, v and w are consecutive positions in indices, wrapping past the end. v
                    // advances by one on each pass, so failed tries move around the polygon.
                    int u = v;
                    if (remaining <= u)
                    {
                        u = 0;
                    }
                    v = u + 1;
                    if (remaining <= v)
                    {
                        v = 0;
                    }
                    int w = v + 1;
                    if (remaining <= w)
                    {
                        w = 0;
                    }
                    if (Snip(points, u, v, w, remaining, indices))
                    {
                        triangles.Add(indices[u]);
                        triangles.Add(indices[v]);
                        triangles.Add(indices[w]);
                        // Removes the middle vertex by shifting later entries left; the smaller
                        // count also resets the try budget.
                        int target = v;
                        for (int k = v + 1; k < remaining; k++)
                        {
                            indices[target] = indices[k];
                            target++;
                        }
                        remaining--;
                        attempts = 2 * remaining;
                    }
                }
                // Reversing the whole list flips both the triangle order and each triangle's
                // winding. For the square (0,0),(1,0),(1,1),(0,1), the loop records 3,0,1 then
                // 1,2,3, and the result is 3,2,1,1,0,3.
                triangles.Reverse();
            }
            return triangles.ToArray();
        }

        private static float Area(IList<Vector2> points)
        {
            int count = points.Count;
            // Shoelace sum over each edge from previous to current, starting with the closing edge
            // from the last point to the first.
            float area = 0f;
            int previous = count - 1;
            int current = 0;
            while (current < count)
            {
                Vector2 pointA = points[previous];
                Vector2 pointB = points[current];
                area += (pointA.x * pointB.y) - (pointB.x * pointA.y);
                previous = current++;
            }
            return (area * 0.5f);
        }

        private static bool InsideTriangle(Vector2 A, Vector2 B, Vector2 C, Vector2 P)
        {
            float ax = C.x - B.x;
            float ay = C.y - B.y;
            float bx = A.x - C.x;
            float by = A.y - C.y;
            float cx = B.x - A.x;
            float cy = B.y - A.y;
            float apx = P.x - A.x;
            float apy = P.y - A.y;
            float bpx = P.x - B.x;
            float bpy = P.y - B.y;
            float cpx = P.x - C.x;
            float cpy = P.y - C.y;
            float aCrossBp = (ax * bpy) - (ay * bpx);
            float cCrossAp = (cx * apy) - (cy * apx);
            float bCrossCp = (bx * cpy) - (by * cpx);
            // True when P lies left of or on every edge, so points on an edge count as inside.
            return ((aCrossBp >= 0f) && (bCrossCp >= 0f)) && (cCrossAp >= 0f);
        }

        private static bool Snip(IList<Vector2> points, int u, int v, int w, int n, int[] indices)
        {
            Vector2 pointA = points[indices[u]];
            Vector2 pointB = points[indices[v]];
            Vector2 pointC = points[indices[w]];
            // Rejects a reflex or nearly collinear corner: the cross product of AB and AC must be
            // above Mathf.Epsilon.
            if (Mathf.Epsilon > (((pointB.x - pointA.x) * (pointC.y - pointA.y)) - ((pointB.y - pointA.y) * (pointC.x - pointA.x))))
            {
                return false;
            }
            for (int i = 0; i < n; i++)
            {
                // Any other remaining vertex inside or on the candidate triangle blocks it as an
                // ear.
                if (((i != u) && (i != v)) && (i != w))
                {
                    Vector2 point = points[indices[i]];
                    if (InsideTriangle(pointA, pointB, pointC, point))
                    {
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
