// Stand-in for the Anti-Cheat Toolkit (CodeStage.AntiCheat.ObscuredTypes): plain values, no obfuscation.
namespace CodeStage.AntiCheat.ObscuredTypes;

public struct ObscuredInt
{
    int m_value;

    public static implicit operator ObscuredInt(int value) => new ObscuredInt { m_value = value };
    public static implicit operator int(ObscuredInt value) => value.m_value;
    public static ObscuredInt operator ++(ObscuredInt value) => value.m_value + 1;

    public override string ToString() => m_value.ToString();
}

public struct ObscuredFloat
{
    float m_value;

    public static implicit operator ObscuredFloat(float value) => new ObscuredFloat { m_value = value };
    public static implicit operator float(ObscuredFloat value) => value.m_value;

    public override string ToString() => m_value.ToString();
}
