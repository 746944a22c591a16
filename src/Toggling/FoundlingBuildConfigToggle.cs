namespace Toggling
{
    /// <summary>
    /// On in the Foundling build, whose offers and texts win over the split tests.
    /// </summary>
    public class FoundlingBuildConfigToggle
    {
    }
}
