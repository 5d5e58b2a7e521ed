/*
 * Posts a session id and a receipt, plus any extra key/value pairs, and exposes the reply as a
 * RequestResult.
 */
using System.Collections.Generic;
using Elravan.Network;
using Elravan.Server.Result;

namespace Elravan.Server
{
	public class PaymentRequest : HttpRequest
	{
		private JsonLoader<RequestResult> _loader;

		private readonly string _sessionId;
		private readonly string _receipt;
		
		private readonly Dictionary<string, string> _additionalParams;

		public PaymentRequest(string sessionId, string receipt, Dictionary<string, string> additionalParams) : base(UrlType.Payment, "Payment request") 
		{
			_additionalParams = additionalParams;
			_sessionId = sessionId;
			_receipt = receipt;
		}

		public RequestResult Result
		{
			get { return _loader.Data; }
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
				new HttpVariable("sessionId", _sessionId), 
				new HttpVariable("receipt", _receipt)
			};

			// A null map adds nothing. Each pair becomes its own form field, so a key that repeats
			// an existing field name adds a second field with that name.
			if (_additionalParams != null)
			{
				foreach(var pair in _additionalParams)
				{
					fields.Add(new HttpVariable(pair.Key, pair.Value));
				}
			}

			return fields;
		}
	}
}
