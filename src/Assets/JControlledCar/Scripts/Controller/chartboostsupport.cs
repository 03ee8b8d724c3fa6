/*
 * Two enums in the ChartboostSDK namespace: the reasons an ad impression can fail, and the ways a
 * status bar can be treated.
 */
namespace ChartboostSDK
{
	/// <summary>
	/// Explicit values let an integer code be cast straight to its member; no member has value 7.
	/// </summary>
	public enum CBImpressionError
	{
		Internal = 0,
		InternetUnavailable = 1,
		TooManyConnections = 2,
		WrongOrientation = 3,
		FirstSessionInterstitialsDisabled = 4,
		NetworkFailure = 5,
		NoAdFound = 6,
		ImpressionAlreadyVisible = 8,
		NoHostActivity = 9,
		UserCancellation = 10,
		InvalidLocation = 11,
		VideoUnAvailable = 12,
		VideoIdMissing = 13,
		ErrorPlayingVideo = 14,
		InvalidResponse = 15,
		AssetsDownloadFailure = 16,
		ErrorCreatingView = 17,
		ErrorDisplayingView = 18
	}
	
	public enum CBStatusBarBehavior
	{

		Ignore = 0,
		RespectButtons = 1,
		Respect = 2
	}
}
