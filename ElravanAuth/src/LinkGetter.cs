/*
 * Fetches a user's links from the server and hands back the code-to-id map. It calls onError with
 * itself when the request fails or the server's result is missing or an error.
 */
using System;
using System.Collections.Generic;
using Elravan.Server;

namespace Elravan.Auth
{
  /// <summary>
  /// Gets a user's links from the server as a map of link code to linked id.
  /// </summary>
  internal class LinkGetter : IDisposable
  {
    private readonly string _userId;

    private Action                             _onError;
    private Action<Dictionary<string, string>> _onComplete;

    private GetLinksRequest _request;

    public LinkGetter(string userId)
    {
      _userId = userId;
    }

    public void Start(Action<Dictionary<string, string>> onComplete, Action<LinkGetter> onError)
    {
      // Wrapping onError binds this instance, so the caller learns which getter failed.
      _onError    = () => onError(this);
      _onComplete = onComplete;

      _request          =  new GetLinksRequest(_userId);
      _request.Complete += GetComplete;
      _request.Error    += GetError;
      _request.Start();
    }

    private void GetComplete(HttpRequest request)
    {
      // Unsubscribing at once means any later event from the same request is ignored.
      request.Complete -= GetComplete;
      request.Error    -= GetError;

      var result = ((GetLinksRequest) request).Result;
      // A missing result counts as failure, the same as a server error. Links is read only when
      // the result is good.
      if (result == null || result.Error != ServerError.None)
        _onError();
      else
        _onComplete(((GetLinksRequest) request).Links);
    }

    private void GetError(HttpRequest request)
    {
      request.Complete -= GetComplete;
      request.Error    -= GetError;

      _onError();
    }

    public void Dispose()
    {
      if (_request != null)
      {
        _request.Complete -= GetComplete;
        _request.Error    -= GetError;
        _request.Stop();
      }
    }
  }
}
