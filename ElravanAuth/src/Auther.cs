/*
 * Asks the server whether a social link (code, id, key) belongs to an account and turns the answer
 * into one of three outcomes. These are an AuthData built from the returned id and key, null when
 * no account holds the link, or onError for a failed request or a server error. ErrorCode exposes
 * the request's code, so callers can tell network failures from the rest.
 */
using System;
using Elravan.Network;
using Elravan.Server;

namespace Elravan.Auth
{
  /// <summary>
  /// Checks a social link on the server and gives the account that it belongs to, or null.
  /// </summary>
  internal class Auther : IServerCall
  {
    private readonly string _linkCode;
    private readonly string _linkId;
    private readonly object _linkKey;

    private Action           _onError;
    private Action<AuthData> _onComplete;

    private CheckLinkRequest _request;

    public Auther(string linkCode, string linkId, object linkKey)
    {
      _linkCode = linkCode;
      _linkId   = linkId;
      _linkKey  = linkKey;
    }

    public LoaderErrorCode ErrorCode
    {
      get { return _request != null ? _request.ErrorCode : LoaderErrorCode.NoError; }
    }

    public void Start(Action<AuthData> onComplete, Action onError)
    {
      _onError    = onError;
      _onComplete = onComplete;

      _request          =  new CheckLinkRequest(_linkCode, _linkId, _linkKey);
      _request.Complete += CheckComplete;
      _request.Error    += CheckError;
      _request.Start();
    }

    private void CheckComplete(HttpRequest request)
    {
      // Both handlers unsubscribe first, so this request reaches this object only once.
      request.Complete -= CheckComplete;
      request.Error    -= CheckError;

      var result = ((CheckLinkRequest) request).Result;
      if (result == null)
      {
        // -- the link belongs to no account
        if (_onComplete != null)
          _onComplete(null);
      }
      else if (result.Error != ServerError.None)
      {
        if (_onError != null)
          _onError();
      }
      else if (_onComplete != null)
      {
        _onComplete(new AuthData(result.UserId, result.AuthKey));
      }
    }

    private void CheckError(HttpRequest request)
    {
      request.Complete -= CheckComplete;
      request.Error    -= CheckError;

      if (_onError != null)
        _onError();
    }

    public void Dispose()
    {
      if (_request != null)
      {
        _request.Complete -= CheckComplete;
        _request.Error    -= CheckError;
        // Unsubscribing before Stop keeps a stopped request from calling back into this object.
        _request.Stop();
      }
    }
  }
}
