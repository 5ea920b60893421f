// Stand-in for the Play Games plugin types that src/GooglePlayGames names: empty.
namespace GooglePlayGames.OurUtils { internal static class Unused {} }
namespace GooglePlayGames.BasicApi { public interface IPlayGamesClient {} }
namespace GooglePlayGames.Android { public class AndroidClient : GooglePlayGames.BasicApi.IPlayGamesClient {} }
