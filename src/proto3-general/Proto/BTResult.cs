/*
 * Outcome of BTNode.Tick: the node has either ended or is still running.
 */
namespace BT
{
    public enum BTResult
    {
        Ended,
        Running,
    }
}
