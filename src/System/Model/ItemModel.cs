/*
 * Holds an item's id, its observable owned count and its config def.
 */
using Gamelogic.Extensions;

public class ItemModel
{
    public int id;
    public Gamelogic.Extensions.ObservedValue<int> count;
    public ItemDef itemDef;
}
