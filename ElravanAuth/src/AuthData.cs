using System.Collections.Generic;
using JsonFx.Json;

namespace Elravan.Auth
{
  /// <summary>
  /// A player's account: its id, its auth key and its links (link code to linked id).
  /// </summary>
  public class AuthData
  {
    public AuthData(string userId, string authKey)
    {
      UserId  = userId;
      AuthKey = authKey;
      Links   = new Dictionary<string, string>();
    }

    [JsonName("userId")]
    public string UserId { get; private set; }

    [JsonName("authKey")]
    public string AuthKey { get; private set; }

    [JsonName("links")]
    public Dictionary<string, string> Links { get; private set; }

    public string GetLink(string code)
    {
      string id;
      return Links.TryGetValue(code, out id) ? id : null;
    }

    public void SetLink(string code, string id)
    {
      Links[code] = id;
    }

    public void ClearLinks()
    {
      Links.Clear();
    }
  }
}
