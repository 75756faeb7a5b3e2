/// <summary>
/// Static level settings; GameManager falls back to UnlockedLevelsAtStart when no unlocked-level
/// count is saved.
/// </summary>
public class GameConfigurations
{
    public static int TotalLevels=10;
    public static int UnlockedLevelsAtStart =  1 ;

    
}
