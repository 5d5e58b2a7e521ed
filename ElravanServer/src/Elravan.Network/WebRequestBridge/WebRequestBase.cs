using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;

namespace Elravan.Network.WebRequestBridge
{
	/// <summary>
	/// One web request. In the game it bridges to the engine's web requests; here it is sent through
	/// System.Net.Http, and its answer arrives on a thread-pool thread.
	/// </summary>
	public class WebRequestBase : IDisposable
	{
		private static readonly HttpClient _client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

		private readonly HttpRequestMessage _message;
		private readonly CancellationTokenSource _cancel = new CancellationTokenSource();

		public WebRequestBase(HttpRequestMessage message)
		{
			_message = message;
		}

		public string Text { get; private set; }
		public Dictionary<string, string> ResponseHeaders { get; private set; }
		/// <summary>
		/// Null on success.
		/// </summary>
		public string Error { get; private set; }
		/// <summary>
		/// True when the server answered with an error status, false when there was no answer.
		/// </summary>
		public bool IsHttpError { get; private set; }

		public async void Send(Action<WebRequestBase> onDone)
		{
			try
			{
				using (var response = await _client.SendAsync(_message, _cancel.Token))
				{
					ResponseHeaders = response.Headers.Concat(response.Content.Headers)
						.ToDictionary(h => h.Key, h => string.Join(",", h.Value));
					Text = await response.Content.ReadAsStringAsync();
					if (!response.IsSuccessStatusCode)
					{
						IsHttpError = true;
						Error = (int) response.StatusCode + " " + response.ReasonPhrase;
					}
				}
			}
			catch (Exception e)
			{
				Error = e.Message;
			}

			onDone(this);
		}

		public void Dispose()
		{
			_cancel.Cancel();
		}
	}

	public class WebRequestFactory
	{
		public static readonly WebRequestFactory Instance = new WebRequestFactory();

		/// <summary>
		/// A form POST of the fields.
		/// </summary>
		public WebRequestBase CreateWebRequest(string url, IEnumerable<IHttpField> fields, UrlRequestHeader[] headers)
		{
			var message = new HttpRequestMessage(HttpMethod.Post, url)
			{
				Content = new FormUrlEncodedContent(fields.Select(f => new KeyValuePair<string, string>(f.Name, f.Value)))
			};
			foreach (var header in headers)
				message.Headers.Add(header.Name, header.Value);
			return new WebRequestBase(message);
		}

		public WebRequestBase CreateWebRequest(string url)
		{
			return new WebRequestBase(new HttpRequestMessage(HttpMethod.Get, url));
		}

		/// <summary>
		/// A GET of the given version of the resource, passed as the "version" query parameter.
		/// </summary>
		public WebRequestBase CreateWebRequest(string url, int version)
		{
			return CreateWebRequest(url + (url.Contains("?") ? "&" : "?") + "version=" + version);
		}
	}
}
