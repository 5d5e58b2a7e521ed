/*
 * Posts an array of user ids as one JSON field. The reply is parsed into a map of id to T the
 * first time PlayerInfos is read.
 */
using System.Collections.Generic;
using JsonFx.Json;
using Elravan.Network;
using Elravan.Server.Result;

namespace Elravan.Server
{
	public class PlayerInfoRequest<T> : HttpRequest
	{
	    private JsonLoader<RequestResult> _loader;
        private Dictionary<string, T> _infos;

        private readonly string[] _users;
	    
		public PlayerInfoRequest(string[] userIds) : base(UrlType.PlayerInfo, "Player info request") 
		{
			_users = userIds;
		}

        public RequestResult Result 
        {
            get {return _loader.Data; }
        }

        public Dictionary<string, T> PlayerInfos
        {
            get
            {
                if (_infos == null)
                {
                    // The raw body is parsed without looking at Result.Error, so error replies are
                    // parsed too. The map is cached once it is non-null.
                    _infos = JsonReader.Deserialize<Dictionary<string, T>>(_loader.RawData);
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
				new HttpJson("users", _users) 
			};
			return fields;
		}
	}
}
