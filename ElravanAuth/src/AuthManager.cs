/*
 * Owns the player's account and runs the two auth phases. InitialAuth uses the stored account or
 * registers and saves a new one. Auth can first refresh links through a Linker. It then builds one
 * handler for each logged-in social platform, primary first, and runs them one at a time.
 * AuthComplete fires when the queue is empty, and the first handler that fails stops the chain.
 * Failures are split by code: NetworkError for a network code, Error otherwise.
 */
using System;
using System.Collections.Generic;
using Elravan.Network;
using Elravan.Social;
using UnityEngine;

namespace Elravan.Auth
{
  /// <summary>
  /// The player's account, made by the game with its social layer and UI. InitialAuth registers
  /// the device once; Auth links the logged-in social accounts to the account.
  /// </summary>
  public class AuthManager : IAuthManager
  {
    public event Action<AuthData>        InitialAuthComplete;
    public event Action<AuthData>        AuthComplete;
    public event Action                  AuthDataSaved;
    public event Action                  Error;
    public event Action<LoaderErrorCode> NetworkError;

    private readonly ISocialManager               _socialManager;
    private readonly IOdinProvider                _odinProvider;
    private readonly ILinkConflictResolverFactory _uiFactory;
    private readonly IAppReloader                 _appReloader;
    private readonly bool                         _isTester;
    /// <summary>
    /// Each manager has its own storage, shared with every handler it creates, so they all read and
    /// save the same account.
    /// </summary>
    private readonly AuthDataStorage              _storage = new AuthDataStorage();

    private readonly Queue<AuthHandlerBase> _handlers = new Queue<AuthHandlerBase>();
    private Registrator     _registrator;
    private Linker          _linker;
    private AuthHandlerBase _handler;

    public AuthManager(
        ISocialManager socialManager,
        IOdinProvider odinProvider,
        ILinkConflictResolverFactory uiFactory,
        IAppReloader appReloader,
        SocialPlatform primaryPlatform,
        List<SocialPlatform> secondaryPlatforms,
        bool isTester = false)
    {
      _socialManager     = socialManager;
      _odinProvider      = odinProvider;
      _uiFactory         = uiFactory;
      _appReloader       = appReloader;
      PrimaryPlatform    = primaryPlatform;
      SecondaryPlatforms = secondaryPlatforms;
      _isTester          = isTester;

      // Forwards every storage save as AuthDataSaved, including saves made by handlers and link
      // tasks.
      _storage.Saved += () =>
      {
        if (AuthDataSaved != null)
          AuthDataSaved();
      };
      // Loads the stored account at construction, so AuthData can be read before InitialAuth runs.
      _storage.Load();
    }

    public AuthData             AuthData           { get { return _storage.AuthData; } }
    public SocialPlatform       PrimaryPlatform    { get; private set; }
    public List<SocialPlatform> SecondaryPlatforms { get; private set; }

    public void InitialAuth()
    {
      // A stored account skips registration, and the event is raised at once, synchronously.
      if (AuthData != null)
      {
        if (InitialAuthComplete != null)
          InitialAuthComplete(AuthData);
        return;
      }

      _registrator = new Registrator(_odinProvider.GetOdin(), _isTester);
      _registrator.Start(
        authData =>
        {
          if (authData == null)
          {
            // A null account counts as a non-network failure.
            CallError(LoaderErrorCode.NoError);
            return;
          }

          _storage.Save(authData);
          if (InitialAuthComplete != null)
            InitialAuthComplete(authData);
        },
        () => CallError(_registrator.ErrorCode));
    }

    public void Auth(bool requestAuthLinks = true)
    {
      if (!requestAuthLinks)
      {
        StartHandlers();
        return;
      }

      // AuthData is read at this point. It is null until an account has been loaded or saved.
      _linker = new Linker(AuthData, _storage);
      _linker.Add(LinkCodes.ODIN, _odinProvider.GetOdin(), null);
      // A Linker failure reports NoError, so it surfaces as Error and not as NetworkError.
      _linker.Error += _ => CallError(LoaderErrorCode.NoError);
      _linker.Start(StartHandlers);
    }

    public void Clear()
    {
      _storage.Clear();
    }

    private void StartHandlers()
    {
      // Clearing first drops any handlers left queued by an earlier run that stopped on an error.
      _handlers.Clear();
      // Only logged-in platforms get a handler. With none, NextHandler raises AuthComplete at
      // once.
      if (_socialManager.IsLoggedIn(PrimaryPlatform))
        _handlers.Enqueue(new PrimaryAuthHandler(this, _socialManager, _odinProvider, _uiFactory, _appReloader, _storage,
          LinkCodes.Get(PrimaryPlatform), _socialManager.GetId(PrimaryPlatform), _socialManager.GetAccessToken(PrimaryPlatform), _isTester));

      foreach (var platform in SecondaryPlatforms)
      {
        if (_socialManager.IsLoggedIn(platform))
          _handlers.Enqueue(new SecondaryAuthHandler(this, _socialManager, _odinProvider, _uiFactory, _appReloader, _storage,
            LinkCodes.Get(platform), _socialManager.GetId(platform), _socialManager.GetAccessToken(platform), _isTester));
      }

      NextHandler();
    }

    private void NextHandler()
    {
      if (_handlers.Count == 0)
      {
        _handler = null;
        if (AuthComplete != null)
          AuthComplete(AuthData);
        return;
      }

      _handler = _handlers.Dequeue();
      // Each Complete chains to the next handler. An Error stops the chain and leaves the rest
      // queued until the next StartHandlers.
      _handler.Complete += _ => NextHandler();
      _handler.Error    += handler => CallError(handler.ErrorCode);
      _handler.Start();
    }

    private void CallError(LoaderErrorCode errorCode)
    {
      Debug.LogWarning("AuthManager: error " + errorCode);
      // For example, a handler whose call failed with NoResponse raises NetworkError(NoResponse),
      // while a registration that returned null raises Error.
      if (errorCode != LoaderErrorCode.NoError)
      {
        if (NetworkError != null)
          NetworkError(errorCode);
      }
      else if (Error != null)
      {
        Error();
      }
    }

    public void Dispose()
    {
      if (_registrator != null)
        _registrator.Dispose();
      if (_linker != null)
        _linker.Dispose();
      if (_handler != null)
        _handler.Dispose();
      _handlers.Clear();
    }
  }
}
