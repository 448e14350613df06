/*
 * Static facade over one shared SocketClient for MsgTypeCmd commands, converting each enum value
 * to its int id. The generic AddCmdListener records typeof(T) so received bodies are decoded as T,
 * while the non-generic overload passes null and its listeners get a null message. Send without a
 * message sends an empty body, making a frame of 8 bytes whose length field is 4.
 */
using System;

public static class SocketManager
{
    private static SocketClient _socket = new SocketClient();

    public static void Connect(string address)
    {
        _socket.Connect(address);
    }

    public static void Close(bool dispatch = false)
    {
        _socket.Close(dispatch);
    }

    public static void Send(usercmd.MsgTypeCmd cmd)
    {
        _socket.Send((int)cmd, null);
    }

    public static void Send<T>(usercmd.MsgTypeCmd cmd, T msg)
    {
        _socket.Send((int)cmd, msg);
    }

    public static void AddCmdListener(usercmd.MsgTypeCmd cmd, Action<object> listener)
    {
        _socket.AddCmdListener((int)cmd, listener, null);
    }

    /// <summary>
    /// T must be the type the server sends for cmd; the listener still receives the decoded message
    /// typed as object.
    /// </summary>
    public static void AddCmdListener<T>(usercmd.MsgTypeCmd cmd, Action<object> listener)
    {
        _socket.AddCmdListener((int)cmd, listener, typeof(T));
    }

    public static void RemoveCmdListener(usercmd.MsgTypeCmd cmd, Action<object> listener)
    {
        _socket.RemoveCmdListener((int)cmd, listener);
    }

    public static void AddEventListener(string type, Action<BaseEvent> listener)
    {
        _socket.AddEventListener(type, listener);
    }

    public static void RemoveEventListener(string type, Action<BaseEvent> listener)
    {
        _socket.RemoveEventListener(type, listener);
    }
}
