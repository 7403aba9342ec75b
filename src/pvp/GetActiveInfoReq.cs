/*
 * Protobuf request with one int type carried in field 1.
 */
using ProtoBuf;

namespace pvp
{
    [ProtoContract]
    public class GetActiveInfoReq
    {
        [ProtoMember(1)] public int type;
    }
}
