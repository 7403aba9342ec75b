/*
 * Holds the latest turntable activity info as a public field on a singleton.
 */
using pvp;

public class TurnActManager : SingletonCS<TurnActManager>
{
    public TurntableActiveInfo TurnActivityInfo;
}
