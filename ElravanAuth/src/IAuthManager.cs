/*
 * Contract for the authentication service: it exposes current AuthData and the primary and
 * secondary social platforms, runs initial or full authentication, and reports completion, saving,
 * errors and network failures through events.
 */
using System;
using System.Collections.Generic;
using Elravan.Network;
using Elravan.Social;
using UnityEngine;

namespace Elravan.Auth
{
  public interface IAuthManager : IDisposable
  {
    event Action<AuthData> InitialAuthComplete;
    event Action<AuthData> AuthComplete;
    event Action     AuthDataSaved;
    event Action     Error;
    event Action<LoaderErrorCode> NetworkError;

    AuthData              AuthData { get; }
    SocialPlatform        PrimaryPlatform { get; }
    List<SocialPlatform>  SecondaryPlatforms { get; }
    
    void InitialAuth();
    void Auth(bool requestAuthLinks = true);
    void Clear();
  }
}
