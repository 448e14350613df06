/*
 * Runs a small 2D world of circles kept in one shared static list. Bodies join with AddBody and
 * leave with RemoveBody or Clear. Each Step call first moves every non-fixed body, then resolves
 * each unordered pair once.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Physics
{
    public static class APEngine
    {
        /// <summary>
        /// List order decides pair order, and there is a single pass, so a later push can re-open
        /// an overlap that an earlier pair resolved in the same Step.
        /// </summary>
        private static List<CirclePhysBody> _bodies = new List<CirclePhysBody>();

        public static void AddBody(CirclePhysBody body)
        {
            _bodies.Add(body);
        }

        public static void RemoveBody(CirclePhysBody body)
        {
            _bodies.Remove(body);
        }

        public static void Clear()
        {
            _bodies.Clear();
        }

        //每帧一步: 非固定的圆按速度移动(速度即本帧位移, 由调用者设置, 引擎不改它),
        //再把相交的圆沿连心线推开, 推开量按质量倒数分摊, 固定的圆不动;
        //相向运动的圆再按弹性多弹开一段, 切向的相对位移按摩擦抵消
        public static void Step()
        {
            foreach (CirclePhysBody b in _bodies)
            {
                if (!b.isFixed)
                {
                    b.position += b.velocity;
                }
            }
            for (int i = 0; i < _bodies.Count; i++)
            {
                for (int j = i + 1; j < _bodies.Count; j++)
                {
                    Collide(_bodies[i], _bodies[j]);
                }
            }
        }

        private static void Collide(CirclePhysBody a, CirclePhysBody b)
        {
            float invSum = a.InvMass + b.InvMass;
            // Two fixed bodies both have inverse mass 0, so the pair is skipped, which also avoids
            // dividing by zero below.
            if (invSum == 0)
            {
                return;
            }
            float dx = b.position.x - a.position.x;
            float dy = b.position.y - a.position.y;
            float dis = Mathf.Sqrt(dx * dx + dy * dy);
            float depth = a.radius + b.radius - dis;
            if (depth <= 0)
            {
                return;
            }
            //法线 a->b, 重合时取 x 方向
            Vector2 n = dis > 0 ? new Vector2(dx / dis, dy / dis) : new Vector2(1, 0);
            Vector2 t = new Vector2(-n.y, n.x);
            Vector2 rv = b.velocity - a.velocity;
            float vn = rv.x * n.x + rv.y * n.y;
            float vt = rv.x * t.x + rv.y * t.y;
            if (vn < 0)
            {
                // A negative vn means the bodies are closing. The average elasticity times the
                // closing speed is added to the separation; elasticities 0.5 and 0.5 with vn = -2
                // add 1 to depth.
                depth -= (a.elasticity + b.elasticity) / 2 * vn;
            }
            // The friction sum is clamped to 0..1. Since a takes -push and b takes +push, their
            // relative tangential offset shrinks by that factor times vt.
            Vector2 push = n * depth - t * (Mathf.Clamp01(a.friction + b.friction) * vt);
            // Each body takes its inverse-mass share of the push. With masses 1 and 3, the inverse
            // masses are 1 and 1/3 (sum 4/3), so a moves 3/4 of the push and b moves 1/4.
            a.position -= push * (a.InvMass / invSum);
            b.position += push * (b.InvMass / invSum);
        }
    }
}
