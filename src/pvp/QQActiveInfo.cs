/*
 * Protobuf message with one long cur_timestamp, field 1, nested in a query reply.
 */
using ProtoBuf;

namespace pvp
{
    [ProtoContract]
    public class QQActiveInfo
    {
        [ProtoMember(1)] public long cur_timestamp;
    }
}
