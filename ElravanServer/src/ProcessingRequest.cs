/*
 * Abstract base for requests whose own fields are only the user id and auth key. The processing
 * action name serves as the debug name.
 */
using Elravan.Network;
using Elravan.Server.Result;
using System.Collections.Generic;

namespace Elravan.Server
{
	public abstract class ProcessingRequest : HttpRequest
	{
		private readonly string _userId;
		private readonly string _authKey;

		protected ProcessingRequest(string userId, string authKey, UrlType url, ProcessingAction action) : base(url, action.ToString())
		{
			_userId = userId;
			_authKey = authKey;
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
