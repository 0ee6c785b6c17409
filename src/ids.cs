/// <summary>
/// The app's identifiers.
/// </summary>
public static class ids
{
	public static string PACKAGE_NAME = "com.example.islandsurvival";
}
