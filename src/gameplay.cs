/// <summary>
/// Game-wide state that outlives a scene.
/// </summary>
public static class gameplay
{
	// Index of the active player in QuestManager.players and arrow.
	public static int count;
	// Failures since the last skip offer.
	public static int skipCount;
	public static bool startCrazyLevel;
}
