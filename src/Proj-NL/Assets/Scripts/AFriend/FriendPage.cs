/*
 * Contract every friend tab page implements: setup, show or hide, and redraw.
 */
using UnityEngine;

public abstract class FriendPage : MonoBehaviour
{
    public abstract void OnAwake();

    public abstract void Open(bool result);

    public abstract void Refresh();
}
