using System;
using System.Collections.Generic;
using JsonFx.Json;
using Elravan.Common;
using Elravan.Network.WebRequestBridge;
using UnityEngine;

namespace Elravan.Network
{
	/// <summary>
	/// Sends one web request and reports its answer or its failure. Nothing is reported after Close.
	/// </summary>
	public class RequestLoader
	{
		private bool _closed;

		public event Action<RequestLoader> Complete;
		public event Action<RequestLoader> Error;

		public RequestLoader(string actionName)
		{
			ActionName = actionName;
		}

		public string ActionName { get; private set; }
		public WebRequestBase WebRequest { get; private set; }
		public LoaderErrorCode ErrorCode { get; private set; }
		public string ErrorMessage { get; private set; }
		public Dictionary<string, string> ResponseHeaders { get; private set; }
		public string RawData { get; private set; }

		public void Load(WebRequestBase request)
		{
			WebRequest = request;
			request.Send(OnDone);
		}

		/// <summary>
		/// Sends once Time.time reaches startTime.
		/// </summary>
		public void Load(WebRequestBase request, float startTime)
		{
			WebRequest = request;
			Timer.Create(startTime - Time.time, () =>
			{
				if (!_closed)
					request.Send(OnDone);
			}, false);
		}

		private void OnDone(WebRequestBase request)
		{
			if (_closed)
				return;

			ResponseHeaders = request.ResponseHeaders;
			RawData = request.Text;
			if (request.Error == null)
			{
				if (Complete != null) Complete(this);
				return;
			}

			ErrorCode = request.IsHttpError ? LoaderErrorCode.Request : LoaderErrorCode.NoResponse;
			ErrorMessage = request.Error;
			if (Error != null) Error(this);
		}

		public void Close()
		{
			_closed = true;
			if (WebRequest != null)
				WebRequest.Dispose();
		}
	}

	public class RawLoader : RequestLoader
	{
		public RawLoader(string actionName) : base(actionName)
		{
		}
	}

	/// <summary>
	/// Reads the body as T; Data is null when the body is not JSON of that shape.
	/// </summary>
	public class JsonLoader<T> : RequestLoader where T : class
	{
		public JsonLoader(string actionName) : base(actionName)
		{
		}

		public T Data
		{
			get
			{
				try
				{
					return JsonReader.Deserialize<T>(RawData);
				}
				catch (Exception)
				{
					return null;
				}
			}
		}
	}
}
