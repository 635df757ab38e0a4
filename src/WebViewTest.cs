
/// <summary>
/// A static flag: while it is true, the tests expect store clicks to be ignored.
/// </summary>
public class WebViewTest {
	public static bool ismoreGamesShowing=false;
}
