/// <summary>
/// Fixed values the game reads.
/// </summary>
public static class GameConstants
{
    public static class ResourcesPath
    {
        // Under a Resources folder; the clip's name follows.
        public const string AudioClipPath = "Audio/";
    }
}
