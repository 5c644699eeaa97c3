/*
 * Three choices for how the status bar is treated: ignore, respect buttons, respect.
 */
namespace ChartboostSDK {
	public enum CBStatusBarBehavior {
		Ignore,
		RespectButtons,
		Respect
	}
}
