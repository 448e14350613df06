/*
 * Holds a parsed server reply: a command id that decides which protobuf type to read, and the body
 * stream it is deserialized from.
 */
using System.IO;
using UnityEngine;

public class ReceivePackage{
    private int _cmdID;
    private MemoryStream _bodyStream;

    public ReceivePackage(int cmdID, MemoryStream bodyStream = null)
    {
        this._cmdID = cmdID;
        this._bodyStream = bodyStream;
    }

    public int CmdID
    {
        get { return _cmdID; }
    }

    public MemoryStream BodyStream
    {
        get { return _bodyStream; }
    }
}
