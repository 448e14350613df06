/*
 * Holds one circle's state for APEngine, which reads every field but writes only position.
 */
using UnityEngine;

namespace Physics
{
    public class CirclePhysBody
    {
        public Vector2 position;
        //每步的位移, 由调用者按 Time.deltaTime 换算好, 引擎不改它
        public Vector2 velocity;
        public float radius;
        public bool isFixed;
        public float mass;
        /// <summary>
        /// Averaged with the other body's value when they collide.
        /// </summary>
        public float elasticity;
        /// <summary>
        /// Added to the other body's friction and clamped to 0..1 when they collide.
        /// </summary>
        public float friction;

        public CirclePhysBody(float x, float y, float radius, bool isFixed, float mass, float elasticity, float friction)
        {
            position = new Vector2(x, y);
            velocity = Vector2.zero;
            this.radius = radius;
            this.isFixed = isFixed;
            this.mass = mass;
            this.elasticity = elasticity;
            this.friction = friction;
        }

        /// <summary>
        /// Fixed bodies report 0 so they take no share of a push; mass 2 gives 0.5.
        /// </summary>
        public float InvMass
        {
            get { return isFixed ? 0 : 1 / mass; }
        }
    }
}
