/// <summary>
/// Battle event type whose string constants name the hero-upgrade and tree-update notifications;
/// BattleModel dispatches TREE_UPDATE.
/// </summary>
public class BattleEvent : BaseEvent
{
    public BattleEvent(string type, object eventObj = null) : base(type, eventObj) { }

    public static readonly string HERO_UPGRADE = "heroUpgrade";
    public static readonly string TREE_UPDATE = "treeUpdate";
}
