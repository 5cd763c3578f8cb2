/// <summary>
/// The edition flags (trade show, demo, pirate copy: all false in the normal edition) and the game's
/// shared prices.
/// </summary>
public class GlobalVariables {
	
	public static bool appSalon = false;
	public static bool appDemo = false;
	public static bool appPirate = false;
	
	/// <summary>
	/// Cubots paid for a level's solution.
	/// </summary>
	public static int costForUnlockHelp = 8;
	
}
