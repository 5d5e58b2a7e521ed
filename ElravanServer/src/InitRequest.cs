/*
 * Posts the user id, auth key and logic build id, using the ProcessingAction.Init name as its
 * debug name. It keeps the default RawLoader, so the reply is read through the base ResponseBody
 * and JsonBody.
 */
using System.Collections.Generic;
using Elravan.Network;

namespace Elravan.Server
{
	public class InitRequest : HttpRequest
	{
		private readonly string _userId;
		private readonly string _authKey;
		private readonly string _logicBuildId;

		public InitRequest(string userId, string authKey, string logicBuildId) : base(UrlType.Init, ProcessingAction.Init.ToString()) 
		{
			_userId = userId;
			_authKey = authKey;
			_logicBuildId = logicBuildId;
		}

		protected override List<IHttpField> GenerateRequestFields()
		{
			var fields = new List<IHttpField> 
			{ 
				new HttpVariable("userId", _userId), 
				new HttpVariable("authKey", _authKey),
				new HttpVariable("logicBuildId", _logicBuildId)
			};
			return fields;
		}
	}
}
