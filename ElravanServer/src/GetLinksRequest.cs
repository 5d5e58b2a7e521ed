/*
 * Posts a user id and reads the reply two ways: as a RequestResult through the loader, and as a
 * string-to-string map parsed lazily from the raw body.
 */
using System.Collections.Generic;
using JsonFx.Json;
using Elravan.Network;
using Elravan.Server.Result;

namespace Elravan.Server
{
	public class GetLinksRequest : HttpRequest
	{
		private JsonLoader<RequestResult> _loader;
		private Dictionary<string, string> _links;

		private readonly string _userId;

		public GetLinksRequest(string userId) : base(UrlType.GetLinks, "Get links request") 
		{ 
			_userId = userId;
		}

		public RequestResult Result
		{
			get { return _loader.Data; }
		}

		public Dictionary<string, string> Links
		{
			get
			{
				// Parsed on first read and cached; a null parse result is parsed again on the next
				// read. This needs the request to have been sent, since _loader is set only then.
				if (_links == null)
				{
					_links = JsonReader.Deserialize<Dictionary<string, string>>(_loader.RawData);
				}
				
				return _links;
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
				new HttpVariable("userId", _userId) 
			};
			return fields;
		}
	}
}
