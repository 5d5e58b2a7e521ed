/*
 * Keeps the current account in memory and as JSON under a single PlayerPrefs key, so it survives
 * restarts. Save and Clear write to disk at once.
 */
using System;
using JsonFx.Json;
using UnityEngine;

namespace Elravan.Auth
{
  /// <summary>
  /// Keeps the current account, links included, in PlayerPrefs.
  /// </summary>
  internal class AuthDataStorage
  {
    private const string AUTH_DATA_KEY = "authData";

    public event Action Saved;

    public AuthData AuthData { get; private set; }

    public AuthData Load()
    {
      var json = PlayerPrefs.GetString(AUTH_DATA_KEY, string.Empty);
      // An empty or missing entry gives null, meaning there is no account yet.
      AuthData = string.IsNullOrEmpty(json) ? null : JsonReader.Deserialize<AuthData>(json);
      return AuthData;
    }

    public void Save(AuthData authData)
    {
      AuthData = authData;
      PlayerPrefs.SetString(AUTH_DATA_KEY, JsonWriter.Serialize(authData));
      PlayerPrefs.Save();

      // Only Save raises Saved; Clear does not.
      if (Saved != null)
        Saved();
    }

    public void Clear()
    {
      AuthData = null;
      PlayerPrefs.SetString(AUTH_DATA_KEY, string.Empty);
      PlayerPrefs.Save();
    }
  }
}
