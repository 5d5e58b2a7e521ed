/*
 * Kinds of server endpoint; IHttpRequestHelper.GetUrl maps each one to its URL, and requests pass
 * one to their base constructor.
 */
namespace Elravan.Server
{
    public enum UrlType
    {
        Batch,
        Cdn,
        Init,
        Register,
        CreateLink,
        CheckLink,
        GetLinks,
        PlayerInfo,
        PrivateInfo,
        Rating,
        Manifest,
        AssetsManifest,
        Status,
        SwitchRoom,
        Update,
        Payment,
        LinkUsers,
        GetReplay,
        Definitions,
        Locale,
        TournamentRating,
    }
}
