using JsonFx.Json;

namespace Elravan.Network
{
	/// <summary>
	/// One form field of a POST request.
	/// </summary>
	public interface IHttpField
	{
		string Name { get; }
		string Value { get; }
	}

	public class HttpVariable : IHttpField
	{
		public HttpVariable(string name, string value)
		{
			Name = name;
			Value = value;
		}

		public string Name { get; private set; }
		public string Value { get; private set; }
	}

	/// <summary>
	/// A field whose value is the JSON text of an object.
	/// </summary>
	public class HttpJson : IHttpField
	{
		public HttpJson(string name, object value)
		{
			Name = name;
			Value = JsonWriter.Serialize(value);
		}

		public string Name { get; private set; }
		public string Value { get; private set; }
	}

	public class UrlRequestHeader
	{
		public string Name { get; set; }
		public string Value { get; set; }
	}

	public enum LoaderErrorCode
	{
		NoError,
		/// <summary>
		/// The server answered with an error status.
		/// </summary>
		Request,
		/// <summary>
		/// The request got no answer: refused, dropped or timed out.
		/// </summary>
		NoResponse,
	}
}
