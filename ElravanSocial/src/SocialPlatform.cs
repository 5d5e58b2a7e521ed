/*
 * Lists the social platforms; None is zero, hence the default value.
 */
namespace Elravan.Social {
    public enum SocialPlatform {
        None,
        Facebook,
        GameCenter,
        Google,
        Kakao,
    }
}
