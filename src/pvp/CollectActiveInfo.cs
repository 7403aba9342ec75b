/*
 * Protobuf message holding one int state as field 1, nested in GetActiveInfoRes.
 */
using ProtoBuf;

namespace pvp
{
    [ProtoContract]
    public class CollectActiveInfo
    {
        [ProtoMember(1)] public int state;
    }
}
