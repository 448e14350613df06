/*
 * Wraps a root behaviour-tree node. Run ticks the root only while isRunning is set and the root's
 * Evaluate passes. Clone copies the flag and deep-copies the root.
 */
using System;
using BT;

public class BTTree : ICloneable
{
	BTNode _root;

	public bool isRunning = true;

    public BTTree(BTNode root)
	{
		_root = root;
	}

	public void Run()
	{
		if (!isRunning)
        {
            return;
        }

        if (_root.Evaluate())
		{
			_root.Tick();
		}
	}
	public object Clone()
	{
		BTTree node = (BTTree)MemberwiseClone();
		if (_root != null)
		{
			node._root = (BTNode)_root.Clone();
		}
		return node;
	}
}
