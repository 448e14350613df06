/*
 * Collects bytes, zlib-inflates them, then reads big-endian integers, floats and fixed-width
 * strings at a moving cursor. Callers append data with WriteBytes, call UnCompress (which resets
 * the cursor to 0), then read fields in the exact order they were written.
 */
using System;
using System.Buffers.Binary;
using System.IO;
using System.IO.Compression;
using System.Text;

public class ByteArray
{
    private byte[] _bytes = new byte[0];
    private int _position;

    public void WriteBytes(byte[] bytes, uint offset)
    {
        // offset skips leading bytes of the input: 10 held bytes plus 8 new bytes at offset 2 give
        // 16. The whole buffer is copied on every call.
        byte[] joined = new byte[_bytes.Length + bytes.Length - (int)offset];
        Buffer.BlockCopy(_bytes, 0, joined, 0, _bytes.Length);
        Buffer.BlockCopy(bytes, (int)offset, joined, _bytes.Length, bytes.Length - (int)offset);
        _bytes = joined;
    }

    public void UnCompress()
    {
        // ZLibStream expects a zlib header, not raw deflate or gzip data.
        using (ZLibStream zlib = new ZLibStream(new MemoryStream(_bytes), CompressionMode.Decompress))
        using (MemoryStream output = new MemoryStream())
        {
            zlib.CopyTo(output);
            _bytes = output.ToArray();
        }
        _position = 0;
    }

    public uint BytesAvailable
    {
        get { return (uint)(_bytes.Length - _position); }
    }

    public byte[] ReadBytes(uint length)
    {
        byte[] bytes = new byte[length];
        // BlockCopy throws if fewer than length bytes remain, and the cursor does not move in that
        // case.
        Buffer.BlockCopy(_bytes, _position, bytes, 0, (int)length);
        _position += (int)length;
        return bytes;
    }

    public uint ReadUnsignedInt()
    {
        // Big-endian: bytes 00 00 01 02 read as 258.
        uint value = BinaryPrimitives.ReadUInt32BigEndian(new ReadOnlySpan<byte>(_bytes, _position, 4));
        _position += 4;
        return value;
    }

    public int ReadSignedInt()
    {
        // The cast reinterprets the bits, so 0xFFFFFFFF becomes -1.
        return (int)ReadUnsignedInt();
    }

    public float ReadFloat()
    {
        // The 32 bits are taken as an IEEE 754 float without any numeric conversion.
        return BitConverter.Int32BitsToSingle(ReadSignedInt());
    }

    // 定长UTF-8字段，不足部分补0
    public string ReadUTFByte(int length)
    {
        // Only the field's own bytes are searched for the first zero. The cursor always advances
        // by length, so "abc" followed by 29 zeros in a 32-byte field reads "abc" and moves 32
        // bytes.
        int end = Array.IndexOf(_bytes, (byte)0, _position, length);
        string value = Encoding.UTF8.GetString(_bytes, _position, (end < 0 ? _position + length : end) - _position);
        _position += length;
        return value;
    }
}
