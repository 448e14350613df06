/*
 * Two composite behaviour-tree nodes built on BTNode. On each run, Evaluate picks or checks a
 * node's active child, then Tick advances that child. Both nodes keep the chosen child between
 * frames and reset it through Clear when it stops, fails or is replaced. The priority selector
 * re-picks the first passing child on every evaluation, while the sequence walks its children in
 * order and re-checks only the one running. Clone resets per-instance progress so copies start
 * fresh.
 */
using System;

namespace BT
{
    // 优先选择Selector: 根据条件选择执行
    public class BTPrioritySelector : BTNode
    {
        /// <summary>
        /// Child chosen by the last successful DoEvaluate; Tick runs only this one.
        /// </summary>
        BTNode _activeChild;

        public BTPrioritySelector(BTPrecondition precondition=null) : base(precondition)
        {
            name = "prior";
        }
        protected override bool DoEvaluate()
        {
            for (int i = 0; i < children.Count; i++)
            {
                // Earlier children win. A higher-priority child that starts passing pre-empts the
                // running one, which is cleared first.
                if (children[i].Evaluate())
                {
                    if (_activeChild != null && _activeChild != children[i])
                    {
                        _activeChild.Clear();
                    }
                    _activeChild = children[i];
                    return true;
                }
            }

            // No child passed, so any running child is cleared and the selector fails.
            if (_activeChild != null)
            {
                _activeChild.Clear();
                _activeChild = null;
            }
            return false;
        }
        public override void Clear()
        {
            if (_activeChild != null)
            {
                _activeChild.Clear();
                _activeChild = null;
            }
        }
        public override BTResult Tick()
        {
            if (_activeChild == null)
            {
                return BTResult.Ended;
            }

            BTResult result = _activeChild.Tick();
            // Any result other than Running means the child is finished. It is cleared, and the
            // next Evaluate picks again.
            if (result != BTResult.Running)
            {
                _activeChild.Clear();
                _activeChild = null;
            }
            return result;
        }
        public override object Clone()
        {
            BTPrioritySelector node = (BTPrioritySelector)base.Clone();
            node._activeChild = null;
            return node;
        }
    }
    // Sequence, 从第一个依次执行, 遇到第一个不成功的,立即终止，并返回Failed
    public class BTSequence : BTNode
    {
        BTNode _activeChild;
        /// <summary>
        /// -1 means no child is running.
        /// </summary>
        int _activeIndex = -1;

        public BTSequence(BTPrecondition precondition=null) : base(precondition)
        {
            name = "seq";
        }
        // 返回是否满足ruleAND的条件
        protected override bool DoEvaluate()
        {
            if (_activeChild != null)
            {
                bool result = _activeChild.Evaluate();
                if (!result)
                {
                    _activeChild.Clear();
                    _activeChild = null;
                    _activeIndex = -1;
                }
                return result;
            }
            // Needs at least one child; before the sequence starts, only the first child's
            // condition decides entry.
            return children[0].Evaluate();
        }
        public override BTResult Tick()
        {
            if (_activeChild == null)
            {
                _activeChild = children[0];
                _activeIndex = 0;
            }

            BTResult result = _activeChild.Tick();
            // Ended moves on to the next child and reports Running, until the last child ends and
            // Ended is reported. Any other result is passed up without advancing. With three
            // children, the third Ended resets the index to -1.
            if (result == BTResult.Ended)
            {
                _activeIndex++;
                if (_activeIndex >= children.Count)
                {
                    _activeChild.Clear();
                    _activeChild = null;
                    _activeIndex = -1;

                    return result;
                }
                _activeChild.Clear();
                _activeChild = children[_activeIndex];
                result = BTResult.Running;
                return result;
            }
            return result;
        }
        /// <summary>
        /// Drops progress and clears every child, not only the active one.
        /// </summary>
        public override void Clear()
        {
            if (_activeChild != null)
            {
                _activeChild = null;
                _activeIndex = -1;
            }

            foreach (BTNode node in children)
            {
                node.Clear();
            }
        }
        public override object Clone()
        {
            BTSequence node = (BTSequence)base.Clone();
            node._activeChild = null;
            node._activeIndex = -1;
            return node;
        }
    }
}
