// Stand-in for the game's request settings, which the game hands to HttpRequest.SetHelper: every
// UrlType is a path under the given base address (the stand-in server's).
using Elravan.Server;

namespace Game
{
	public class RequestSettings : IHttpRequestHelper
	{
		private readonly string _baseAddress;
		private readonly float _retryDelay;

		public RequestSettings(string baseAddress, int maxRetries = 2, float retryDelay = 0.1f)
		{
			_baseAddress = baseAddress;
			MaxRetries = maxRetries;
			_retryDelay = retryDelay;
		}

		public string Platform { get { return "standalone"; } }
		public string Version { get { return "1.0"; } }
		public string Lang { get { return "en"; } }
		public int MaxRetries { get; private set; }

		public string GetUrl(UrlType urlType)
		{
			return _baseAddress + urlType;
		}

		public float GetRetryDelay(int retry)
		{
			return _retryDelay * (retry + 1);
		}
	}
}
