/*
 * Registers a new account on the server and hands back its credentials. Start builds a
 * RegisterRequest from the id, a signature and the tester flag, and the request's Complete or
 * Error event routes to one of the caller's callbacks: new AuthData on success, null when the
 * response has no parsed result, or onError for a transport or server error.
 */
using System;
using Elravan.Network;
using Elravan.Server;
using Elravan.Server.Result;
using Elravan.Utils;

namespace Elravan.Auth
{
  internal class Registrator : IServerCall
  {
    private readonly string _id;
    private readonly string _sig;
    private readonly bool   _isTester;

    private Action         _onError;
    private Action<AuthData> _onComplete;

    private RegisterRequest _request;

    public Registrator(string id, bool isTester = false)
    {
      _id       = id;
      // The signature is the MD5 hash of the id followed by a fixed suffix, computed once per
      // instance.
      _sig      = Md5.GetHash(id + "_REGISTER_SECRET_PLACEHOLDER");
      _isTester = isTester;
    }

    public LoaderErrorCode ErrorCode
    {
      // Before Start there is no request, so NoError is reported.
      get { return _request != null ? _request.ErrorCode : LoaderErrorCode.NoError; }
    }

    public void Start(Action<AuthData> onComplete, Action onError)
    {
      _onError    = onError;
      _onComplete = onComplete;

      _request          =  new RegisterRequest(_id, _sig, _isTester);
      _request.Complete += AuthComplete;
      _request.Error    += AuthError;
      _request.Start();
    }

    private void AuthComplete(HttpRequest request)
    {
      // Handlers are detached first so this instance reacts to the request's outcome only once.
      request.Complete -= AuthComplete;
      request.Error    -= AuthError;

      // -- parse result
      var result = ((RegisterRequest) request).Result;
      if (result == null)
      {
        // -- null result
        if (_onComplete != null)
          _onComplete(null);
        
        return;
      }
      
      if (result.Error != ServerError.None)
      {
        // -- error in server result
        if (_onError != null)
          _onError();
      }
      else
      {
        // -- success
        if (_onComplete != null)
          _onComplete(new AuthData(result.UserId, result.AuthKey));
      }
    }

    private void AuthError(HttpRequest request)
    {
      request.Complete -= AuthComplete;
      request.Error    -= AuthError;
      
      if (_onError != null)
        _onError();
    }

    public void Dispose()
    {
      // Unsubscribing before Stop means neither callback runs from this request afterwards.
      if (_request != null)
      {
        _request.Complete -= AuthComplete;
        _request.Error    -= AuthError;
        _request.Stop();
      }

      _request = null;
    }
  }
}
