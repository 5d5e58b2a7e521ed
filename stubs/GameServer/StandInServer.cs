// Stand-in for the game's server: an HttpListener on a free port of 127.0.0.1 with one path per
// UrlType name. It reads the form fields that the requests send and answers JSON worked out from
// them and from what it was sent before. No game logic runs here: a command is stored as it came,
// and a command whose "hash" parameter is not the count of commands stored before it is a
// HashMismatch. Every receipt is unpaid unless a test's own call marks it paid.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Web;
using Elravan.Server;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GameServer
{
	public class StandInServer : IDisposable
	{
		private static readonly string[] BaseFields = { "platform", "version", "lang", "requestId" };

		private readonly HttpListener _listener = new HttpListener();
		private readonly Dictionary<string, User> _users = new Dictionary<string, User>();
		private readonly Dictionary<string, User> _linkOwners = new Dictionary<string, User>();
		private readonly Dictionary<string, User> _sessions = new Dictionary<string, User>();
		private readonly HashSet<string> _paidReceipts = new HashSet<string>();
		private int _lastId;

		public StandInServer()
		{
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			BaseAddress = "http://127.0.0.1:" + ((IPEndPoint) probe.LocalEndpoint).Port + "/";
			probe.Stop();
			_listener.Prefixes.Add(BaseAddress);
			_listener.Start();
			Task.Run(Serve);
		}

		public string BaseAddress { get; private set; }

		public void MarkPaid(string receipt)
		{
			lock (_users)
				_paidReceipts.Add(receipt);
		}

		public void Dispose()
		{
			_listener.Close();
		}

		private async Task Serve()
		{
			while (true)
			{
				HttpListenerContext context;
				try
				{
					context = await _listener.GetContextAsync();
				}
				catch (Exception)
				{
					return;
				}

				var request = context.Request;
				var fields = request.HttpMethod == "POST"
					? HttpUtility.ParseQueryString(new StreamReader(request.InputStream).ReadToEnd())
					: request.QueryString;
				UrlType type;
				object reply = null;
				bool served;
				lock (_users)
				{
					served = Enum.TryParse(request.Url.AbsolutePath.Trim('/'), out type);
					if (served && request.HttpMethod == "POST" && BaseFields.Any(f => fields[f] == null))
						reply = Error(ServerError.CommonError, "platform, version, lang and requestId are required");
					else
						served = served && Answer(type, fields, out reply);
				}
				var body = served ? JsonConvert.SerializeObject(reply) : "Not found";
				context.Response.StatusCode = served ? 200 : 404;
				using (var writer = new StreamWriter(context.Response.OutputStream))
					writer.Write(body);
			}
		}

		private bool Answer(UrlType type, NameValueCollection fields, out object reply)
		{
			User user;
			switch (type)
			{
				case UrlType.Register:
					if (string.IsNullOrEmpty(fields["key"]) || string.IsNullOrEmpty(fields["sig"]))
					{
						reply = Error(ServerError.AuthError, "key and sig are required");
						return true;
					}
					user = new User { Id = "u" + ++_lastId, AuthKey = Guid.NewGuid().ToString("N") };
					_users.Add(user.Id, user);
					reply = new { userId = user.Id, authKey = user.AuthKey };
					return true;
				case UrlType.CheckLink:
					_linkOwners.TryGetValue(fields["linkCode"] + ":" + fields["linkId"], out user);
					reply = user == null ? null : new { userId = user.Id, authKey = user.AuthKey };
					return true;
				case UrlType.CreateLink:
					user = Authorized(fields);
					reply = user == null ? Error(ServerError.AuthError, "Wrong userId or authKey") : Link(user, fields["linkCode"], fields["linkId"]);
					return true;
				case UrlType.GetLinks:
					reply = _users.TryGetValue(fields["userId"] ?? "", out user) ? user.Links : Error(ServerError.UnknownUser, "Unknown user");
					return true;
				case UrlType.LinkUsers:
					var owners = JsonConvert.DeserializeObject<Dictionary<string, List<string>>>(fields["links"])
						.SelectMany(code => code.Value.Select(id => code.Key + ":" + id))
						.Where(_linkOwners.ContainsKey).Select(link => _linkOwners[link]).Distinct();
					reply = owners.ToDictionary(owner => owner.Id, owner => owner.Links);
					return true;
				case UrlType.PlayerInfo:
					reply = JsonConvert.DeserializeObject<string[]>(fields["users"]).Where(_users.ContainsKey)
						.ToDictionary(id => id, id => new { userId = id, links = _users[id].Links });
					return true;
				case UrlType.PrivateInfo:
					user = Authorized(fields);
					reply = user == null ? Error(ServerError.AuthError, "Wrong userId or authKey") : new { userId = user.Id, authKey = user.AuthKey, links = user.Links };
					return true;
				case UrlType.Init:
					user = Authorized(fields);
					if (user == null)
					{
						reply = Error(ServerError.AuthError, "Wrong userId or authKey");
						return true;
					}
					var sessionId = "s" + ++_lastId;
					_sessions.Add(sessionId, user);
					reply = new { sessionId = sessionId, state = State(user) };
					return true;
				case UrlType.Batch:
					reply = _sessions.TryGetValue(fields["sessionId"] ?? "", out user) ? Store(user, JArray.Parse(fields["batch"])) : Error(ServerError.ProcessError, "Unknown session");
					return true;
				case UrlType.SwitchRoom:
					if (!_sessions.TryGetValue(fields["sessionId"] ?? "", out user))
					{
						reply = Error(ServerError.ProcessError, "Unknown session");
						return true;
					}
					user.Room = fields["mapId"] ?? "npc:" + fields["npcId"];
					reply = new { state = State(user) };
					return true;
				case UrlType.Payment:
					if (!_sessions.ContainsKey(fields["sessionId"] ?? ""))
						reply = Error(ServerError.ProcessError, "Unknown session");
					else
						reply = _paidReceipts.Contains(fields["receipt"] ?? "") ? new object() : Error(ServerError.PaymentError, "Receipt is not paid");
					return true;
				case UrlType.Status:
					reply = new { status = "ok", users = _users.Count, sessions = _sessions.Count };
					return true;
			}
			reply = null;
			return false;
		}

		private User Authorized(NameValueCollection fields)
		{
			User user;
			return _users.TryGetValue(fields["userId"] ?? "", out user) && user.AuthKey == fields["authKey"] ? user : null;
		}

		/// <summary>
		/// A link belongs to one user: it moves from its earlier owner, and replaces the user's
		/// earlier link of the same code.
		/// </summary>
		private object Link(User user, string code, string id)
		{
			User owner;
			if (_linkOwners.TryGetValue(code + ":" + id, out owner))
				owner.Links.Remove(code);
			string earlier;
			if (user.Links.TryGetValue(code, out earlier))
				_linkOwners.Remove(code + ":" + earlier);
			user.Links[code] = id;
			_linkOwners[code + ":" + id] = user;
			return new object();
		}

		private object Store(User user, JArray batch)
		{
			for (int i = 0; i < batch.Count; i++)
			{
				var hash = batch[i].SelectToken("params.hash");
				if (hash != null && (int) hash != user.Commands.Count + i)
					return Error(ServerError.HashMismatch, batch[i]["command"] + ": hash " + hash + ", server has " + (user.Commands.Count + i) + "\\n" + batch[i]["description"]);
			}
			user.Commands.AddRange(batch);
			return new { commands = user.Commands.Count };
		}

		private static object State(User user)
		{
			return new { room = user.Room, commands = user.Commands.Count };
		}

		private static object Error(ServerError error, string message)
		{
			return new { error = error.ToString(), message = message };
		}

		private class User
		{
			public string Id;
			public string AuthKey;
			public string Room;
			public readonly Dictionary<string, string> Links = new Dictionary<string, string>();
			public readonly List<JToken> Commands = new List<JToken>();
		}
	}
}
