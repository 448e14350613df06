/*
 * Water is edible for every pet, whatever the pet's food list says.
 */
using UnityEngine;
public class Water : Food
{
    public override bool Edible()
    {
        return true;   
    }
}
