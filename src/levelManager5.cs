/// <summary>
/// Level 5's manager, on the object "levelManager5": it runs its level as levelManager2 does.
/// </summary>
public class levelManager5 : levelManager2
{
}
