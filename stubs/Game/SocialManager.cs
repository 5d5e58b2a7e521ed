// Stand-in for the game's social-network layer and its sign-in services: a platform logs in with
// the id set up for it and gets a fresh access token; members that no job calls do nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Social;

#pragma warning disable 67

namespace Game
{
    public class SocialManager : ISocialManager {
        private readonly Dictionary<SocialPlatform, string> _ids = new Dictionary<SocialPlatform, string>();
        private readonly Dictionary<SocialPlatform, string> _tokens = new Dictionary<SocialPlatform, string>();

        public event Action Initialized;
        public event Action<SocialPlatform> LoggedIn;
        public event Action<SocialPlatform> LoggedOut;
        public event Action<SocialPlatform> FriendsLoaded;
        public event Action<SocialPlatform, object> FriendsInvited;

        /// <summary>
        /// The account that the player signs in with on that platform.
        /// </summary>
        public void SetUp(SocialPlatform platform, string id) {
            _ids[platform] = id;
        }

        public List<SocialPlatform> Platforms { get { return _ids.Keys.ToList(); } }
        public Dictionary<SocialPlatform, Dictionary<string, string>> FriendsIdMap { get; } = new Dictionary<SocialPlatform, Dictionary<string, string>>();

        public void Init() {
            if (Initialized != null) Initialized();
        }

        public void Uninit() {
        }

        public bool IsLoggedIn(SocialPlatform platform) {
            return _tokens.ContainsKey(platform);
        }

        public void Login(SocialPlatform platform, bool allowUiLogin) {
            if (!_ids.ContainsKey(platform)) return;
            _tokens[platform] = Guid.NewGuid().ToString("N");
            if (LoggedIn != null) LoggedIn(platform);
        }

        public void Logout(SocialPlatform platform) {
            if (!_tokens.Remove(platform)) return;
            if (LoggedOut != null) LoggedOut(platform);
        }

        public string GetId(SocialPlatform platform) {
            return IsLoggedIn(platform) ? _ids[platform] : null;
        }

        public object GetAccessToken(SocialPlatform platform) {
            string token;
            return _tokens.TryGetValue(platform, out token) ? token : null;
        }

        public void LoadFriends(SocialPlatform platform) { }
        public void InviteFriends(SocialPlatform platform) { }
        public string GetUserName(SocialPlatform platform) { return null; }
        public string GetUserEmail(SocialPlatform platform) { return null; }
        public string GetUserPicture(SocialPlatform platform) { return null; }
        public void RequestPermission(SocialPlatform platform, string permissionId, Action<bool> onComplete) { }
        public bool CheckPermission(SocialPlatform platform, string permissionId) { return false; }
        public IEnumerable<SocialUserData> GetFriendsData(SocialPlatform platform) { return new SocialUserData[0]; }
        public void ReportAchievement(SocialPlatform platform, string id, uint level, float progress) { }
        public void ReportAchievement(String id, uint level, float progress) { }
        public void ResetAchievements(SocialPlatform platform) { }
        public void ResetAchievements() { }
        public void ShowAchievementsUi(SocialPlatform platform) { }
        public void SendRequest(SocialPlatform platform, params object[] data) { }
    }
}
