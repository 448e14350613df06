/*
 * An event that carries an optional protobuf body; HasBody tests for content, and GetData rewinds
 * the stream before deserializing, so repeated reads all decode from the start.
 */
using System.IO;

public class HttpEvent : BaseEvent
{
    private MemoryStream _body;

    public HttpEvent(string type, MemoryStream body = null) : base(type)
    {
        _body = body;
    }

    public bool HasBody()
    {
        return _body != null && _body.Length > 0;
    }

    public T GetData<T>()
    {
        _body.Position = 0;
        return ProtoBuf.Serializer.Deserialize<T>(_body);
    }
}
