/// <summary>
/// Holds tag names as constants matched against collided objects' tags.
/// </summary>
public static class Tags
{
    public const string Player = "Player";
    public const string Enemy = "Enemy";
}
