/*
 * Protobuf request body with one int score as field 1.
 */
using ProtoBuf;

namespace pvp
{
    [ProtoContract]
    public class CommitMarchScoreReq
    {
        [ProtoMember(1)] public int score;
    }
}
