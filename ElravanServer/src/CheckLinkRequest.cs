/*
 * Posts a link code, a link id and a link key. The reply is exposed as an AuthResult through the
 * loader that is created when the request is sent.
 */
using System.Collections.Generic;
using Elravan.Network;
using Elravan.Server.Result;

namespace Elravan.Server
{
	public class CheckLinkRequest : HttpRequest
	{
		private JsonLoader<AuthResult> _loader;

		private readonly string _code;
		private readonly string _id;
		private readonly object _key;

		public CheckLinkRequest(string code, string id, object key) : base(UrlType.CheckLink, "Check link request") 
		{
			_code = code;
			_id = id;
			_key = key;
		}

		public AuthResult Result
		{
			// _loader is assigned only in CreateLoader, which Start reaches, so reading Result
			// before Start throws.
			get { return _loader.Data; }
		}

		protected override RequestLoader CreateLoader()
		{
			_loader = new JsonLoader<AuthResult>(_debugInfo);
			return _loader;
		}

		protected override List<IHttpField> GenerateRequestFields()
		{
			var fields = new List<IHttpField>() 
			{ 
				new HttpVariable("linkCode", _code), 
				new HttpVariable("linkId", _id)
			};

			// A string key goes as a plain variable. Any other object, null included, goes through
			// HttpJson under the same name.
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
