/*
 * Abstract guard that BTNode.Evaluate checks before a node's own evaluation.
 */
namespace BT
{
    public abstract class BTPrecondition
    {
        public abstract bool Check();
    }
}
