/*
 * Splits a packet into its leading unsigned command id and a stream over the remaining bytes.
 */
using System.IO;

public static class CmdUtil
{
    public static ReceivePackage ParseCmd(ByteArray bytes)
    {
        int cmdID = (int)bytes.ReadUnsignedInt();
        return new ReceivePackage(cmdID, new MemoryStream(bytes.ReadBytes(bytes.BytesAvailable)));
    }
}
