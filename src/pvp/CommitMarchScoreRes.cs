/*
 * Protobuf reply holding only an int status in field 1.
 */
using ProtoBuf;

namespace pvp
{
    [ProtoContract]
    public class CommitMarchScoreRes
    {
        [ProtoMember(1)] public int status;
    }
}
