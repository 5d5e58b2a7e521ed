/*
 * Posts a map of user ids to lists as one JSON field. The reply is read both as a RequestResult
 * and as a nested string map for each key.
 */
using System.Collections.Generic;
using JsonFx.Json;
using Elravan.Network;
using Elravan.Server.Result;

namespace Elravan.Server
{
	public class LinkUsersRequest : HttpRequest
	{
		private JsonLoader<RequestResult> _loader;
		private Dictionary<string, Dictionary<string, string>> _infos;

		private readonly Dictionary<string, List<string>> _users;

		public LinkUsersRequest(Dictionary<string, List<string>> userIds) : base(UrlType.LinkUsers, "Link Users Request") 
		{
			_users = userIds;
		}

		public RequestResult Result
		{
			get { return _loader.Data; }
		}

		public Dictionary<string, Dictionary<string, string>> PlayerInfos
		{
			get
			{
				if (_infos == null)
				{
					// Any server error gives an empty map instead of parsing the body, and the
					// result is cached after the first read. Reading this needs Result, so the
					// request must have been sent.
					_infos = Result.Error != ServerError.None 
						? new Dictionary<string, Dictionary<string, string>>()
						: JsonReader.Deserialize<Dictionary<string, Dictionary<string, string>>>(_loader.RawData);
				}

				return _infos;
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
				new HttpJson("links", _users)
			};
			return fields;
		}
	}
}
