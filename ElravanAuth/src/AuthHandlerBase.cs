/*
 * Shared machinery for handlers that bind one logged-in social id (code, id, key) to the player's
 * account. Subclasses implement Start and end through CallComplete or CallError. When the player
 * switches accounts or a new account is made, the handler saves and reloads the app instead,
 * raising neither event. _request holds whichever server call is running, so that CallError can
 * read its error code and Dispose can stop it. _loadingUi is open only from a conflict choice
 * until the handler ends.
 */
using System;
using Elravan.Network;
using Elravan.Social;
using UnityEngine;

namespace Elravan.Auth
{
  /// <summary>
  /// Links one social id to the current account. Its outcome goes to Complete or Error; an
  /// account switch or a new account reloads the app instead.
  /// </summary>
  internal abstract class AuthHandlerBase : IDisposable
  {
    protected readonly IAuthManager                 _authManager;
    protected readonly ISocialManager               _socialManager;
    protected readonly IOdinProvider                _odinProvider;
    protected readonly ILinkConflictResolverFactory _uiFactory;
    protected readonly IAppReloader                 _appReloader;
    protected readonly AuthDataStorage              _storage;
    protected readonly string                       _linkCode;
    protected readonly string                       _linkId;
    protected readonly object                       _linkKey;
    protected readonly bool                         _isTester;

    protected AuthData    _authData;
    protected IServerCall _request;

    private ILoadingUiPresenter _loadingUi;

    public event Action<AuthHandlerBase> Complete;
    public event Action<AuthHandlerBase> Error;

    protected AuthHandlerBase(
        IAuthManager authManager, 
        ISocialManager socialManager, 
        IOdinProvider odinProvider, 
        ILinkConflictResolverFactory uiFactory, 
        IAppReloader appReloader,
        AuthDataStorage storage,
        string linkCode,
        string linkId,
        object linkKey,
        bool isTester)
    {
      _authManager   = authManager;
      _socialManager = socialManager;
      _odinProvider  = odinProvider;
      _uiFactory     = uiFactory;
      _appReloader   = appReloader;
      _storage       = storage;
      _linkCode      = linkCode;
      _linkId        = linkId;
      _linkKey       = linkKey;
      _isTester      = isTester;
    }

    /// <summary>
    /// The network's error code when the handler failed on the network, else NoError.
    /// </summary>
    public LoaderErrorCode ErrorCode { get; private set; }

    public abstract void Start();

    protected void CallComplete()
    {
      CloseLoadingUi();
      if (Complete != null)
        Complete(this);
    }

    protected void CallError()
    {
      CloseLoadingUi();
      // Reads the code of the latest server call. With no call started the code is NoError, which
      // AuthManager turns into its Error event rather than NetworkError.
      ErrorCode = _request != null ? _request.ErrorCode : LoaderErrorCode.NoError;
      if (Error != null)
        Error(this);
    }

    /// <summary>
    /// Only onComplete runs on success, because LinkTask has already stored the link in authData
    /// and saved it. A failure ends the handler through CallError.
    /// </summary>
    protected void LinkThis(AuthData authData, Action onComplete)
    {
      var task = new LinkTask(authData, _storage, _linkCode, _linkId, _linkKey);
      _request = task;
      task.Complete += _ => onComplete();
      task.Error    += _ => CallError();
      task.Start();
    }

    /// <summary>
    /// Records the link in _authData and saves it without any server call, then completes. A
    /// subclass must set _authData before calling this.
    /// </summary>
    protected void ResaveLink()
    {
      _authData.SetLink(_linkCode, _linkId);
      _storage.Save(_authData);
      CallComplete();
    }

    /// <summary>
    /// Puts the conflict to the player; the loading presenter shows from the choice until the
    /// handler ends.
    /// </summary>
    protected void ShowSelectUi(AuthData current, AuthData other, Func<ILinkConflictResolver> factoryMethod, Action<AuthData> onSelected)
    {
      factoryMethod().Show(current, other,
        selected =>
        {
          // The loading UI opens before onSelected, so it covers the server work or reload that
          // follows. CloseLoadingUi closes it.
          _loadingUi = _uiFactory.CreateLoadingUi();
          _loadingUi.Show();
          onSelected(selected);
        });
    }

    protected void SelectOtherId(AuthData selected)
    {
      Debug.Log($"AuthHandler: {_linkCode} switches to user {selected.UserId}");
      // The chosen account takes this link before it is saved, so after the reload the stored
      // account already has it.
      selected.SetLink(_linkCode, _linkId);
      _storage.Save(selected);
      CloseLoadingUi();
      _appReloader.ReloadApp();
    }

    protected void CreateNewId()
    {
      // Registers a fresh account, links this social id to it, then reloads. A null account or a
      // failed call ends in CallError.
      var registrator = new Registrator(_odinProvider.GetOdin(), _isTester);
      _request = registrator;
      registrator.Start(
        authData =>
        {
          if (authData == null)
          {
            CallError();
            return;
          }

          LinkThis(authData,
            () =>
            {
              CloseLoadingUi();
              _appReloader.ReloadApp();
            });
        }, CallError);
    }

    private void CloseLoadingUi()
    {
      if (_loadingUi != null)
        _loadingUi.Close();
      _loadingUi = null;
    }

    public void Dispose()
    {
      if (_request != null)
        _request.Dispose();
    }
  }
}
