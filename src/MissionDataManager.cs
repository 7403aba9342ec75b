/// <summary>
/// Holds the mission categories, where MissionManager treats e_null as matching every category.
/// </summary>
public class MissionDataManager
{
    public enum EN_MissionType { e_null, e_daily, e_main }
}
