/*
 * Protobuf reply with status, state and an optional nested activeinfo, tags 1 to 3.
 */
using ProtoBuf;

namespace pvp
{
    [ProtoContract]
    public class QueryQQActiveRes
    {
        [ProtoMember(1)] public int status;
        [ProtoMember(2)] public int state;
        [ProtoMember(3)] public QQActiveInfo activeinfo;
    }
}
