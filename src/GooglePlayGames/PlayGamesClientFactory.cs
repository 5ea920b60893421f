/*
 * Supplies the Play Games client for this platform, a new AndroidClient on each call.
 */
namespace GooglePlayGames
{
    using GooglePlayGames.OurUtils;

    /// <summary>
    /// Android client factory.
    /// </summary>
    internal class PlayGamesClientFactory
    {
        internal static GooglePlayGames.BasicApi.IPlayGamesClient GetPlatformPlayGamesClient()
        {
            return new GooglePlayGames.Android.AndroidClient();
        }
    }
}
