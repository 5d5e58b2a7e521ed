// Replacement for the JsonFx JSON library, which NuGet does not serve: the members that the project
// calls, handing on to Newtonsoft.Json. Objects read without a type become Dictionary<string, object>,
// arrays object[]; enums are read from their names; JsonName gives a property's JSON name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace JsonFx.Json
{
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
	public class JsonNameAttribute : Attribute
	{
		public JsonNameAttribute(string name)
		{
			Name = name;
		}

		public string Name { get; private set; }
	}

	public static class JsonReader
	{
		internal static readonly JsonSerializer Serializer = JsonSerializer.Create(new JsonSerializerSettings
		{
			ContractResolver = new JsonNameResolver()
		});

		public static object Deserialize(string text)
		{
			return ToPlain(JToken.Parse(text));
		}

		public static T Deserialize<T>(string text)
		{
			return JToken.Parse(text).ToObject<T>(Serializer);
		}

		public static T CoerceType<T>(object value)
		{
			return JToken.FromObject(value, Serializer).ToObject<T>(Serializer);
		}

		private static object ToPlain(JToken token)
		{
			switch (token.Type)
			{
				case JTokenType.Object:
					return ((JObject) token).Properties().ToDictionary(p => p.Name, p => ToPlain(p.Value));
				case JTokenType.Array:
					return token.Select(ToPlain).ToArray();
				case JTokenType.Integer:
					var number = (long) token;
					return number >= int.MinValue && number <= int.MaxValue ? (object) (int) number : number;
				default:
					return ((JValue) token).Value;
			}
		}

		private class JsonNameResolver : DefaultContractResolver
		{
			protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
			{
				var property = base.CreateProperty(member, memberSerialization);
				var name = member.GetCustomAttribute<JsonNameAttribute>();
				if (name != null)
					property.PropertyName = name.Name;
				return property;
			}
		}
	}

	public static class JsonWriter
	{
		public static string Serialize(object value)
		{
			var writer = new System.IO.StringWriter();
			JsonReader.Serializer.Serialize(writer, value);
			return writer.ToString();
		}
	}
}
