/// <summary>
/// Level 4's manager, on the object "levelManager4": it runs its level as levelManager2 does.
/// </summary>
public class levelManager4 : levelManager2
{
}
