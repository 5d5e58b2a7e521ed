using System.Collections.Generic;
using JsonFx.Json;

namespace Elravan.SharedLogic
{
	/// <summary>
	/// One player command for the server: its name, its parameters and a description of it.
	/// </summary>
	public class BatchItem
	{
		private readonly Dictionary<string, object> _parameters;
		private readonly string _description;

		public BatchItem(string commandName, Dictionary<string, object> parameters, string description)
		{
			CommandName = commandName;
			_parameters = parameters;
			_description = description;
		}

		public string CommandName { get; private set; }

		/// <summary>
		/// The command as a JSON object; the description is included only when asked for.
		/// </summary>
		public string ToJson(bool includeDescription)
		{
			var json = new Dictionary<string, object> { { "command", CommandName }, { "params", _parameters } };
			if (includeDescription)
				json.Add("description", _description);
			return JsonWriter.Serialize(json);
		}
	}
}
