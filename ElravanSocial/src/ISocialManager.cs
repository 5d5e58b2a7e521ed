/*
 * Declares a contract for social-platform services in which most members take a SocialPlatform to
 * choose the backend they act on. It covers login, friends, invitations, profile data,
 * permissions, achievements and free-form requests, and its events report results together with
 * the platform.
 */
using System;
using System.Collections.Generic;

namespace Elravan.Social {
    public interface ISocialManager {
        event Action Initialized;
        event Action<SocialPlatform> LoggedIn;
        event Action<SocialPlatform> LoggedOut;
        event Action<SocialPlatform> FriendsLoaded;
        /// <summary>
        /// The second argument is an untyped object, so handlers must cast it to whatever type the
        /// implementation sends.
        /// </summary>
        event Action<SocialPlatform, object> FriendsInvited;

        List<SocialPlatform> Platforms { get; }
        Dictionary<SocialPlatform, Dictionary<string, string>> FriendsIdMap { get; }

        void Init();
        void Uninit();

        bool IsLoggedIn(SocialPlatform platform);
        void Login(SocialPlatform platform, bool allowUiLogin);
        void Logout(SocialPlatform platform);

        void LoadFriends(SocialPlatform platform);
        void InviteFriends(SocialPlatform platform);

        string GetId(SocialPlatform platform);
        string GetUserName(SocialPlatform platform);
        string GetUserEmail(SocialPlatform platform);
        /// <summary>
        /// Returns object, so the token's type is left to each implementation.
        /// </summary>
        object GetAccessToken(SocialPlatform platform);
        string GetUserPicture(SocialPlatform platform);
        void RequestPermission(SocialPlatform platform, string permissionId, Action<bool> onComplete);
        bool CheckPermission(SocialPlatform platform, string permissionId);
        IEnumerable<SocialUserData> GetFriendsData(SocialPlatform platform);

        void ReportAchievement(SocialPlatform platform, string id, uint level, float progress);
        /// <summary>
        /// This overload takes no platform, so the implementation decides which platforms receive
        /// the report.
        /// </summary>
        void ReportAchievement(String id, uint level, float progress);
        void ResetAchievements(SocialPlatform platform);
        void ResetAchievements();
        void ShowAchievementsUi(SocialPlatform platform);

        /// <summary>
        /// The params array lets callers pass any number of untyped arguments, including none.
        /// </summary>
        void SendRequest(SocialPlatform platform, params object[] data);
    }
}
