public class purchase_succeeded
{
	// Where a remove-ads purchase would land. There is no billing here, so it stays unpaid.
	public static bool should_show_ads = true;
}
