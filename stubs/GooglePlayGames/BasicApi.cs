// Stand-in for Google Play Games (not the SDK itself): the BasicApi namespace, which the scripts import but use nothing from.
namespace GooglePlayGames.BasicApi
{
}
