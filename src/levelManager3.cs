/// <summary>
/// Level 3's manager, on the object "levelManager3": it runs its level as levelManager2 does.
/// </summary>
public class levelManager3 : levelManager2
{
}
