/*
 * Creates a link on the server for an account, passing the account's user id and auth key with the
 * link. Only after the server accepts it does the task record the link in the AuthData and save it
 * through storage, which raises the storage's Saved event. It implements ITask, with Complete and
 * Error as settable callbacks, and IServerCall, so AuthHandlerBase can read its ErrorCode and
 * dispose it.
 */
using System;
using Elravan.Common;
using Elravan.Network;
using Elravan.Server;

namespace Elravan.Auth
{
  /// <summary>
  /// Links a social id to an account on the server; on success the link is set in the account,
  /// which is then saved.
  /// </summary>
  internal class LinkTask : ITask<LinkTask>, IServerCall
  {
    private readonly AuthData        _authData;
    private readonly AuthDataStorage _storage;
    private readonly string          _linkCode;
    private readonly string          _linkId;
    private readonly object          _linkKey;

    private CreateLinkRequest _request;

    public LinkTask(AuthData authData, AuthDataStorage storage, string linkCode, string linkId, object linkKey)
    {
      _authData = authData;
      _storage  = storage;
      _linkCode = linkCode;
      _linkId   = linkId;
      _linkKey  = linkKey;
    }

    public Action<LinkTask> Complete { get; set; }
    public Action<LinkTask> Error    { get; set; }
    /// <summary>
    /// Fixed at zero, so every link task has the same priority.
    /// </summary>
    public int              Priority { get { return 0; } }

    public LoaderErrorCode ErrorCode
    {
      get { return _request != null ? _request.ErrorCode : LoaderErrorCode.NoError; }
    }

    public void Start()
    {
      _request          =  new CreateLinkRequest(_authData.UserId, _authData.AuthKey, _linkCode, _linkId, _linkKey);
      _request.Complete += LinkComplete;
      _request.Error    += LinkError;
      _request.Start();
    }

    private void LinkComplete(HttpRequest request)
    {
      request.Complete -= LinkComplete;
      request.Error    -= LinkError;

      var result = ((CreateLinkRequest) request).Result;
      // A null result is treated like a server error, so nothing is saved.
      if (result == null || result.Error != ServerError.None)
      {
        if (Error != null)
          Error(this);
        return;
      }

      // The link goes into the same AuthData object the caller passed in, so the caller sees the
      // change.
      _authData.SetLink(_linkCode, _linkId);
      _storage.Save(_authData);

      if (Complete != null)
        Complete(this);
    }

    private void LinkError(HttpRequest request)
    {
      request.Complete -= LinkComplete;
      request.Error    -= LinkError;

      if (Error != null)
        Error(this);
    }

    public void Stop()
    {
      if (_request != null)
      {
        _request.Complete -= LinkComplete;
        _request.Error    -= LinkError;
        _request.Stop();
      }
    }

    public void Dispose()
    {
      Stop();
    }
  }
}
