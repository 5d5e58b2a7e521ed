namespace Elravan.Social {
    /// <summary>
    /// One friend's entry as ISocialManager.GetFriendsData gives it.
    /// </summary>
    public class SocialUserData {
    }
}
