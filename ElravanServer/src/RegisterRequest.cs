/*
 * Posts a key and a signature and exposes the reply as an AuthResult. A tester field is added only
 * when the flag is set.
 */
using System.Collections.Generic;
using Elravan.Network;
using Elravan.Server.Result;

namespace Elravan.Server
{
	public class RegisterRequest : HttpRequest
	{
		private JsonLoader<AuthResult> _loader;

		private readonly string _key;
		private readonly string _sig;
		private readonly bool _isTester;

		public RegisterRequest(string key, string sig, bool isTester = false) : base(UrlType.Register, "Register request") 
        { 
            _key = key;
            _sig = sig;
		    _isTester = isTester;
		}

        public AuthResult Result
        {
            // Throws until the request has been sent, since _loader is set in CreateLoader.
            get { return _loader.Data; }
        }

        protected override RequestLoader CreateLoader()
        {
            _loader = new JsonLoader<AuthResult>(_debugInfo);
            return _loader;
        }

        protected override List<IHttpField> GenerateRequestFields()
		{
            var fields = new List<IHttpField> 
			{ 
				new HttpVariable("key", _key), 
				new HttpVariable("sig", _sig), 
			};
			
            // A true flag is sent as "True"; false leaves the field out entirely.
            if(_isTester)
                fields.Add(new HttpVariable("tester", _isTester.ToString()));

			return fields;
		}
	}
}
