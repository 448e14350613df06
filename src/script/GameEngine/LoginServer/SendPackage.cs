/*
 * Outgoing counterpart of ReceivePackage: pairs a command id with an optional serialized body as a
 * byte array.
 */
using UnityEngine;

public class SendPackage {
    private int _cmdID;
    private byte[] _body;

    public SendPackage(int cmdID, byte[] body = null)
    {
        this._cmdID = cmdID;
        this._body = body;
    }

    public int CmdID
    {
        get { return _cmdID; }
    }

    public byte[] Body
    {
        get { return _body; }
    }
}
