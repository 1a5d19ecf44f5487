public class GameManager
{
	// The level to play: set by level selection, else by main_menu.start_play.
	public static int level_no;
}
