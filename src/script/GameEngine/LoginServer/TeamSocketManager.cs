/*
 * Same facade as SocketManager, but with its own SocketClient and TeamCmd ids, so team traffic
 * travels on a separate connection with separate listeners and events. A new Connect silently
 * drops the previous team connection before opening the next.
 */
using System;

public static class TeamSocketManager
{
    private static SocketClient _socket = new SocketClient();

    public static void Connect(string address)
    {
        _socket.Connect(address);
    }

    public static void Send(usercmd.TeamCmd cmd)
    {
        _socket.Send((int)cmd, null);
    }

    public static void Send<T>(usercmd.TeamCmd cmd, T msg)
    {
        _socket.Send((int)cmd, msg);
    }

    public static void AddCmdListener(usercmd.TeamCmd cmd, Action<object> listener)
    {
        _socket.AddCmdListener((int)cmd, listener, null);
    }

    public static void AddCmdListener<T>(usercmd.TeamCmd cmd, Action<object> listener)
    {
        _socket.AddCmdListener((int)cmd, listener, typeof(T));
    }

    public static void RemoveCmdListener(usercmd.TeamCmd cmd, Action<object> listener)
    {
        _socket.RemoveCmdListener((int)cmd, listener);
    }

    public static void AddEventListener(string type, Action<BaseEvent> listener)
    {
        _socket.AddEventListener(type, listener);
    }
}
