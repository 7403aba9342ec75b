/*
 * Converts messages to and from protobuf bytes with protobuf-net for the HTTP layer.
 */
using System;
using System.IO;
using ProtoBuf;

namespace Network
{
    public static class PackCodec
    {
        public static T Deserialize<T>(byte[] data) where T : class
        {
            // Missing or empty data and any parse error all return null, so callers cannot tell
            // them apart.
            if (data == null || data.Length == 0)
                return null;
            try
            {
                return Serializer.Deserialize<T>(new MemoryStream(data));
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static byte[] Serialize(object msg)
        {
            MemoryStream stream = new MemoryStream();
            // NonGeneric serializes by the object's runtime type, because msg is typed as object.
            Serializer.NonGeneric.Serialize(stream, msg);
            return stream.ToArray();
        }
    }
}
