/*
 * Protobuf request with no fields, so it serializes to zero bytes.
 */
using ProtoBuf;

namespace pvp
{
    [ProtoContract]
    public class QueryQQActiveReq
    {
    }
}
