/*
 * Posts a user id, an auth key, a link code, a link id and a link key. The reply is exposed as a
 * RequestResult from a JsonLoader. CreateLoader makes a new one on every send, retries included.
 */
using System.Collections.Generic;
using Elravan.Network;
using Elravan.Server.Result;

namespace Elravan.Server
{
	public class CreateLinkRequest : HttpRequest
	{
		private JsonLoader<RequestResult> _loader;

		private readonly string _userId;
		private readonly string _authKey;
		private readonly string _code;
		private readonly string _id;
		private readonly object _key;

		public CreateLinkRequest(string userId, string authKey, string linkCode, string linkId, object linkKey) : base(UrlType.CreateLink, "Create link request") 
		{
			_userId = userId;
			_authKey = authKey;
			_code = linkCode;
			_id = linkId;
			_key = linkKey;
		}

		public RequestResult Result
		{
			// Throws until the request has been started, because _loader is only set in
			// CreateLoader.
			get { return _loader.Data; }
		}

		protected override RequestLoader CreateLoader()
		{
			_loader = new JsonLoader<RequestResult>(_debugInfo);
			return _loader;
		}

		protected override List<IHttpField> GenerateRequestFields()
		{
			var fields = new List<IHttpField>() 
			{ 
				new HttpVariable("userId", _userId), 
				new HttpVariable("authKey", _authKey), 
				new HttpVariable("linkCode", _code), 
				new HttpVariable("linkId", _id)
			};

			// A string key is sent as a plain variable. Other objects, null included, are
			// serialized by HttpJson.
			var linkKeyString = _key as string;
			if(linkKeyString != null)
			{
				fields.Add(new HttpVariable("linkKey", linkKeyString));
			}
			else
			{
				fields.Add(new HttpJson("linkKey", _key));
			}

			return fields;
		}
	}
}
