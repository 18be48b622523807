/// <summary>
/// Scene names loaded through SceneManager.LoadScene; each value must match a scene included in the
/// build.
/// </summary>
public class Ben10StringsScenes
{
	public const string FaceTracking = "FaceTrackingPrototype";
	public const string FaceTrackingFallback = "FaceTrackingSimple";
	public const string Shooter = "shooterMain";
	public const string Initialization = "init";
    public const string Test = "test";
}
