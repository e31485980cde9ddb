/// <summary>
/// Carries the root chosen on the first screen into the next scene.
/// </summary>
public class SceneInformation
{
    public static int RootID;
}
