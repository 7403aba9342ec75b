/*
 * Protobuf message whose only field, int state, is tag 1, used as turntable_info.
 */
using ProtoBuf;

namespace pvp
{
    [ProtoContract]
    public class TurntableActiveInfo
    {
        [ProtoMember(1)] public int state;
    }
}
