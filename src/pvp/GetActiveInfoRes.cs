/*
 * Protobuf reply carrying status, the collect and turntable states, and newest_active_id as tags 1
 * to 4.
 */
using ProtoBuf;

namespace pvp
{
    [ProtoContract]
    public class GetActiveInfoRes
    {
        [ProtoMember(1)] public int status;
        [ProtoMember(2)] public CollectActiveInfo collect_info;
        [ProtoMember(3)] public TurntableActiveInfo turntable_info;
        [ProtoMember(4)] public int newest_active_id;
    }
}
