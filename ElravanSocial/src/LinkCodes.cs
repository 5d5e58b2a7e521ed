/*
 * Maps each SocialPlatform to a short code string and exposes two more codes as plain static
 * fields.
 */
using System;
using System.Collections.Generic;

namespace Elravan.Social {
    public static class LinkCodes {
        public static string ODIN = "ODIN";
        public static string DEV = "DEV";

        private static readonly Dictionary<SocialPlatform, string> _linkCodes = new Dictionary<SocialPlatform, string>() {
            {SocialPlatform.Facebook, "FB"},
            {SocialPlatform.GameCenter, "GC"},
            {SocialPlatform.Google, "GGS"}
        };

        /// <summary>
        /// A platform with no entry in the table, such as None or Kakao, throws rather than
        /// returning a default.
        /// </summary>
        public static string Get(SocialPlatform platform) {
            if (_linkCodes.ContainsKey(platform)) {
                return _linkCodes[platform];
            }
            throw new Exception("No link code for platform");
        }
    }
}
