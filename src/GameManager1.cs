public class GameManager1
{
	// The mute states that the settings screen sets for the rest of the game.
	public static bool isSoundMute;
	public static bool isMusicMute;
}
