/*
 * Runs a framed TCP connection whose reads happen on a background thread while every callback runs
 * on Unity's main thread. Connect opens the socket and starts the Deliver coroutine; Receive reads
 * length-prefixed frames, Post queues actions under a lock on _received, and Deliver dequeues and
 * runs them, holding them while StageManager is switching. Each queued action and coroutine is
 * tied to one TcpClient, so once Close or a failure replaces or clears _client, work left over
 * from the old connection is dropped.
 */
using System;
using System.Buffers.Binary;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;

public class SocketClient : EventDispatcher
{
    /// <summary>
    /// For each command id, holds its listeners paired with the protobuf type their body is decoded
    /// into; a null type delivers null instead of a message.
    /// </summary>
    private Dictionary<int, List<KeyValuePair<Action<object>, Type>>> _cmdListeners = new Dictionary<int, List<KeyValuePair<Action<object>, Type>>>();
    /// <summary>
    /// Also serves as the lock that guards both the queue and every change to _client.
    /// </summary>
    private Queue<Action> _received = new Queue<Action>();
    private TcpClient _client;

    public void Connect(string address)
    {
        // Close(false) drops any previous connection silently before the new client becomes
        // current.
        Close(false);
        string[] hostAndPort = address.Split(':');
        TcpClient client = new TcpClient();
        _client = client;
        MainEntry.Instance.StartCoroutine(Deliver(client));
        try
        {
            client.Connect(hostAndPort[0], int.Parse(hostAndPort[1]));
        }
        catch (Exception e)
        {
            Debug.Log("socket connect fail " + address + " : " + e.Message);
            Post(client, () => Lose(client, "ConnectFaild"));
            return;
        }
        Post(client, () => DispatchEvent("Connect"));
        new Thread(Receive) { IsBackground = true }.Start(client);
    }

    public void Close(bool dispatch)
    {
        if (_client != null)
        {
            Lose(_client, dispatch ? "Disconnect" : null);
        }
    }

    public void Send(int cmd, object msg)
    {
        if (_client == null)
        {
            Debug.Log("socket not connected, cmd:" + cmd + " not sent");
            return;
        }
        MemoryStream body = new MemoryStream();
        if (msg != null)
        {
            ProtoBuf.Serializer.NonGeneric.Serialize(body, msg);
        }
        byte[] frame = new byte[8 + body.Length];
        // Frame layout is a 4-byte big-endian length that counts the command id plus the body,
        // then the command id, then the body; a 10-byte body gives a length of 14 and a 22-byte
        // frame.
        BinaryPrimitives.WriteInt32BigEndian(frame, 4 + (int)body.Length);
        BinaryPrimitives.WriteInt32BigEndian(frame.AsSpan(4), cmd);
        body.ToArray().CopyTo(frame, 8);
        try
        {
            _client.GetStream().Write(frame, 0, frame.Length);
        }
        catch (Exception e)
        {
            Debug.Log("socket send fail cmd:" + cmd + " : " + e.Message);
        }
    }

    public void AddCmdListener(int cmd, Action<object> listener, Type bodyType)
    {
        List<KeyValuePair<Action<object>, Type>> list;
        if (!_cmdListeners.TryGetValue(cmd, out list))
        {
            list = new List<KeyValuePair<Action<object>, Type>>();
            _cmdListeners[cmd] = list;
        }
        if (!list.Exists(pair => pair.Key == listener))
        {
            list.Add(new KeyValuePair<Action<object>, Type>(listener, bodyType));
        }
    }

    public void RemoveCmdListener(int cmd, Action<object> listener)
    {
        List<KeyValuePair<Action<object>, Type>> list;
        if (_cmdListeners.TryGetValue(cmd, out list))
        {
            list.RemoveAll(pair => pair.Key == listener);
        }
    }

    private void Lose(TcpClient client, string eventType)
    {
        lock (_received)
        {
            // Only the current client can be torn down; a late Lose from an older connection does
            // nothing.
            if (client != _client)
            {
                return;
            }
            _client = null;
            // Clearing under the lock discards actions the old connection queued that Deliver had
            // not yet run.
            _received.Clear();
        }
        client.Close();
        if (eventType != null)
        {
            DispatchEvent(eventType);
        }
    }

    private void Post(TcpClient client, Action action)
    {
        lock (_received)
        {
            if (client == _client)
            {
                _received.Enqueue(action);
            }
        }
    }

    private IEnumerator Deliver(TcpClient client)
    {
        // The coroutine ends once _client stops being this client.
        while (client == _client)
        {
            Action action = null;
            lock (_received)
            {
                // what arrives while a stage loads waits until it has loaded
                if (_received.Count > 0 && !StageManager.IsSwitching)
                {
                    action = _received.Dequeue();
                }
            }
            if (action == null)
            {
                // It waits a frame only when nothing is ready; otherwise it loops straight on, so
                // a backlog drains within one frame unless a stage switch is holding it.
                yield return null;
            }
            else
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    Debug.LogError(e);
                }
            }
        }
    }

    private void Receive(object state)
    {
        TcpClient client = (TcpClient)state;
        try
        {
            NetworkStream stream = client.GetStream();
            byte[] head = new byte[4];
            while (true)
            {
                stream.ReadExactly(head);
                // The length read from the header covers the command id and the body, which
                // ParseCmd then splits apart.
                byte[] frame = new byte[BinaryPrimitives.ReadInt32BigEndian(head)];
                stream.ReadExactly(frame);
                ByteArray receiveBytes = new ByteArray();
                receiveBytes.WriteBytes(frame, 0);
                ReceivePackage pack = CmdUtil.ParseCmd(receiveBytes);
                Post(client, () => Dispatch(pack));
            }
        }
        catch (Exception)
        {
            // Any read error, including the stream closing mid-frame, ends the thread and becomes
            // a Disconnect on the main thread.
            Post(client, () => Lose(client, "Disconnect"));
        }
    }

    private void Dispatch(ReceivePackage pack)
    {
        List<KeyValuePair<Action<object>, Type>> list;
        if (!_cmdListeners.TryGetValue(pack.CmdID, out list))
        {
            return;
        }
        // Iterates over a copy, so a listener may add or remove listeners for this command while
        // it is being called.
        foreach (KeyValuePair<Action<object>, Type> pair in list.ToArray())
        {
            object msg = null;
            if (pair.Value != null)
            {
                // Each typed listener decodes its own message from a rewound stream.
                pack.BodyStream.Position = 0;
                msg = ProtoBuf.Serializer.NonGeneric.Deserialize(pair.Value, pack.BodyStream);
            }
            pair.Key(msg);
        }
    }
}
