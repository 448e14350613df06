/*
 * Base node of a behaviour tree: Evaluate gates a node on its optional precondition and then on
 * its own check, Tick runs it, and Clone deep-copies the subtree.
 */
using System;
using System.Collections.Generic;

namespace BT
{
    public abstract class BTNode : ICloneable
    {
        public string name;
        protected List<BTNode> children = new List<BTNode>();
        private BTPrecondition _precondition;

        protected BTNode(BTPrecondition precondition = null)
        {
            _precondition = precondition;
        }

        public bool Evaluate()
        {
            // This short-circuits: when the precondition fails, DoEvaluate is never called.
            return (_precondition == null || _precondition.Check()) && DoEvaluate();
        }

        protected virtual bool DoEvaluate()
        {
            return true;
        }

        public virtual BTResult Tick()
        {
            return BTResult.Ended;
        }

        public virtual void Clear()
        {
        }

        public virtual object Clone()
        {
            BTNode node = (BTNode)MemberwiseClone();
            // MemberwiseClone shares the children list, so it is replaced with cloned copies; the
            // precondition object stays shared between the original and the clone.
            node.children = children.ConvertAll(child => (BTNode)child.Clone());
            return node;
        }
    }
}
