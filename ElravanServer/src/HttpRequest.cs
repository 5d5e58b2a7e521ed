/*
 * Base request task. It builds a web request, loads it through a RequestLoader, retries network
 * failures and passes replies through a shared response handler. Subclasses choose the loader and
 * add form fields, which a POST appends after the platform, version, language and request id
 * fields. A Request error goes straight to Error, while other errors retry after a delay from the
 * helper until MaxRetries. A finished reply is parsed as JSON. When a handler is set, replies are
 * queued so it sees one at a time, and its verdict decides whether Complete fires.
 */
using System;
using System.Collections.Generic;
using JsonFx.Json;
using UnityEngine;
using Elravan.Network;
using Elravan.Network.WebRequestBridge;

namespace Elravan.Server
{
	public class HttpRequest : Elravan.Common.ITask<HttpRequest>
	{
		/// <summary>
		/// Shared by every request. SetHandler replaces it and AddHandler chains onto it.
		/// </summary>
		private static global::Server.ResponseHandler _respHandler;
		/// <summary>
		/// Replies for the shared handler, which takes one at a time: the first is being handled,
		/// the others wait their turn.
		/// </summary>
		private static readonly Queue<HttpRequest> _handlerQueue = new Queue<HttpRequest>();
		/// <summary>
		/// A static counter stamped on every POST and incremented after each use, so each send and
		/// each retry carries a new number.
		/// </summary>
		private static int _requestId = 1;
		
		protected readonly string _debugInfo;
		protected readonly string _method;
		protected RequestLoader _request;
		/// <summary>
		/// -1 means no version; CreateGetRequest passes a version only when it is 0 or more.
		/// </summary>
		private readonly int _version = -1;
		/// <summary>
		/// Counts failed network attempts; it picks the retry delay and is checked against
		/// MaxRetries.
		/// </summary>
		private int _currentLoadingAttempt;
		
		/// <summary>
		/// Must be set through SetHelper before any request is sent, since URLs, base fields and
		/// retry limits all read it.
		/// </summary>
		protected static IHttpRequestHelper _helper;
		protected UrlType Url { get; private set; }
		public Dictionary<string, string> ResponseHeaders { get; private set; }
		public string ResponseBody { get; private set; }
		public Dictionary<string, object> JsonBody { get; private set; }
		public int Priority { get; private set; }

		public Action<HttpRequest> Complete { get; set; }
		public Action<HttpRequest> Error { get; set; }

		/// <summary>
		/// Reports NoError before Start and after Stop, because Stop clears _request.
		/// </summary>
		public LoaderErrorCode ErrorCode { get { return _request != null ? _request.ErrorCode : LoaderErrorCode.NoError; } }

		public static void SetHelper(IHttpRequestHelper helper)
		{
			_helper = helper;
		}

		public static void SetHandler(global::Server.ResponseHandler respHandler)
		{
			_respHandler = respHandler;
		}

		/// <summary>
		/// Ignores null. The first handler becomes the shared one, and later ones are added to it.
		/// </summary>
		public static void AddHandler(global::Server.ResponseHandler respHandler)
		{
			if(respHandler == null)
				return;
			if (_respHandler == null)
				_respHandler = respHandler;
			else
				_respHandler.AddHandler(respHandler);
		}

		public HttpRequest(UrlType url, string debugName)
		{
			_debugInfo = debugName;
			Url = url;
			_method = "POST";
		}

		public HttpRequest(UrlType url, string debugName, string method)
		{
			_debugInfo = debugName;
			Url = url;
			_method = method;
		}

		public HttpRequest(UrlType url, string debugName, string method, int version)
		{
			_debugInfo = debugName;
			Url = url;
			_method = method;
			_version = version;
		}

	    #region ITask

		public void Start()
		{
			SendWebRequest(0);
		}

		/// <summary>
		/// Each call builds a fresh web request and a fresh loader. A retry therefore re-runs
		/// CreateLoader and, for a POST, draws a new requestId. A positive delay becomes a start
		/// time of Time.time plus delay.
		/// </summary>
		private void SendWebRequest(float delay)
		{
			// Any method other than exactly "POST" is sent as a GET with no form fields.
			WebRequestBase webRequest = _method == "POST" ? CreatePostRequest() : CreateGetRequest();
			_request = CreateLoader();
			_request.Error += LoaderOnError;
			_request.Complete += LoaderOnComplete;

			if (delay <= 0)
			{
				_request.Load(webRequest);
			}
			else
			{
				_request.Load(webRequest, Time.time + delay);
			}
		}

		protected virtual RequestLoader CreateLoader()
		{
			return new RawLoader(_debugInfo);
		}

		private WebRequestBase CreatePostRequest()
		{
			var baseFields = GenerateBaseFields();
			var generatedFields = GenerateRequestFields();

			if (generatedFields != null)
			{
				baseFields.AddRange(generatedFields);
			}

			// Sent with an empty header array.
			return WebRequestFactory.Instance.CreateWebRequest(_helper.GetUrl(Url), baseFields, new UrlRequestHeader[0]);
		}

		private WebRequestBase CreateGetRequest()
		{
			WebRequestBase request;
			if (_version >= 0)
			{
				request = WebRequestFactory.Instance.CreateWebRequest(_helper.GetUrl(Url), _version);
			}
			else
			{
				request = WebRequestFactory.Instance.CreateWebRequest(_helper.GetUrl(Url));
			}

			return request;
		}

		private List<IHttpField> GenerateBaseFields()
		{
			var fields = new List<IHttpField> 
			{ 
				new HttpVariable("platform", _helper.Platform), 
				new HttpVariable("version", _helper.Version), 
				new HttpVariable("lang", _helper.Lang), 
				new HttpVariable("requestId", _requestId.ToString())
			};
			_requestId++;

			return fields;
		}

		protected virtual List<IHttpField> GenerateRequestFields()
		{
			return null;
		}

		/// <summary>
		/// Other errors dispose the failed web request and unhook the loader before retrying.
		/// Example with MaxRetries 3: failures at attempts 0, 1 and 2 each retry, and the fourth
		/// failure, seen with the count at 3, fires Error, so there are four loads in all.
		/// </summary>
		private void LoaderOnError(RequestLoader requestLoader)
		{
			if (requestLoader.ErrorCode == LoaderErrorCode.Request)
			{
				if (Error != null) Error(this);
			}
			else
			{
				requestLoader.WebRequest.Dispose();
				Debug.Log("Dispose request");

				requestLoader.Error -= LoaderOnError;
				requestLoader.Complete -= LoaderOnComplete;

				if (_currentLoadingAttempt < _helper.MaxRetries)
				{
					SendWebRequest(_helper.GetRetryDelay(_currentLoadingAttempt));
					Debug.LogWarning(_currentLoadingAttempt + " net fail. retry after " + _helper.GetRetryDelay(_currentLoadingAttempt) + " seconds. (" + requestLoader.ActionName + ")\nError message: " + requestLoader.ErrorMessage);
				}
				else
				{
					Debug.LogError(_currentLoadingAttempt + " network fails. " + Url + ". " + requestLoader.ErrorCode);
					if (Error != null) Error(this);
				}

				// The count rises after the delay is read, so the first retry uses
				// GetRetryDelay(0).
				_currentLoadingAttempt++;
			}
		}

		private void LoaderOnComplete(RequestLoader requestLoader)
		{
			requestLoader.Error -= LoaderOnError;
			requestLoader.Complete -= LoaderOnComplete;

			ResponseHeaders = requestLoader.ResponseHeaders;
			ResponseBody = requestLoader.RawData;
			try
			{
				// A body that is not a JSON object leaves JsonBody null, and parse exceptions are
				// swallowed.
				JsonBody = JsonReader.Deserialize(ResponseBody) as Dictionary<string, object>;
			}
			catch
			{
			}

			if (_respHandler != null)
			{
				// Enqueues under a lock. If a reply is already queued, this one waits and is
				// handed to the handler later from RespHandlerOnHandleDone.
				lock (_handlerQueue)
				{
					_handlerQueue.Enqueue(this);
					if (_handlerQueue.Count > 1)
						return;
				}
				// On this path Complete is not called here; it waits for the handler's HandleDone
				// verdict.
				_respHandler.HandleDone += RespHandlerOnHandleDone;
				_respHandler.Handle(this);
			}
			else if (Complete != null)
				Complete(this);
		}

		/// <summary>
		/// On rejection Complete and Error are cleared, so neither fires for this request. The
		/// finished reply is then dequeued, and the next one, if any, is given to the handler with
		/// its own HandleDone subscription.
		/// </summary>
		private void RespHandlerOnHandleDone(bool accepted)
		{
			if(_respHandler != null)
				_respHandler.HandleDone -= RespHandlerOnHandleDone;
			if (accepted)
			{
				if (Complete != null)
					Complete(this);
			}
			else
			{
				Complete = null;
				Error = null;
			}

			// Hands the next waiting reply to the handler.
			HttpRequest next = null;
			lock (_handlerQueue)
			{
				_handlerQueue.Dequeue();
				if (_handlerQueue.Count > 0)
					next = _handlerQueue.Peek();
			}
			if (next != null)
			{
				_respHandler.HandleDone += next.RespHandlerOnHandleDone;
				_respHandler.Handle(next);
			}
		}

        /// <summary>
        /// Unhooks and closes the current loader so its callbacks no longer reach this task. A
        /// reply already waiting in the handler queue stays there.
        /// </summary>
        public void Stop()
        {
            if (_request != null)
            {
                _request.Error -= LoaderOnError;
                _request.Complete -= LoaderOnComplete;
                _request.Close();
                _request = null;
            }
        }

		#endregion
	}
}
