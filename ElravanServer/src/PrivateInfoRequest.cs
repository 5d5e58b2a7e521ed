/*
 * Posts a user id and an auth key, and turns the raw reply into a T the first time PrivateInfo is
 * read.
 */
using System.Collections.Generic;
using JsonFx.Json;
using Elravan.Network;
using Elravan.Server.Result;

namespace Elravan.Server
{
	public class PrivateInfoRequest<T> : HttpRequest where T : class
	{
	    private JsonLoader<RequestResult> _loader;

		private readonly string _userId;
		private readonly string _authKey;

		private T _info;
	    
		public PrivateInfoRequest(string userId, string authKey) : base(UrlType.PrivateInfo, "Private info request") 
		{
			_userId = userId;
			_authKey = authKey;
		}

	    public T PrivateInfo 
	    {
	        get
	        {
	            // Caches the parsed object; a null parse is retried on each read, and the class
	            // constraint on T is what lets ?? test it. Reading before the request is sent
	            // throws, as _loader is unset until then.
	            return _info ?? (_info = JsonReader.Deserialize<T>(_loader.RawData));
	        }
	    }

	    protected override RequestLoader CreateLoader()
	    {
	        _loader = new JsonLoader<RequestResult>(_debugInfo);
	        return _loader;
	    }

	    protected override List<IHttpField> GenerateRequestFields()
		{
			var fields = new List<IHttpField> 
			{ 
				new HttpVariable("userId", _userId), 
				new HttpVariable("authKey", _authKey) 
			};
			return fields;
		}
	}
}
