// Replacement for the Haxe C# runtime (haxe.root), which no registry serves: only the members that
// the generated code calls. Arrays in a record are haxe.root.Array.
using System.Collections.Generic;

namespace haxe.root
{
	public class Array
	{
		private readonly List<object> _items;

		public Array(params object[] items)
		{
			_items = new List<object>(items);
		}

		public int length
		{
			get { return _items.Count; }
		}

		public object __get(int index)
		{
			return _items[index];
		}

		public int push(object item)
		{
			_items.Add(item);
			return _items.Count;
		}
	}

	public static class Reflect
	{
		public static bool hasField(object o, string field)
		{
			var record = o as IDictionary<string, object>;
			return record != null && record.ContainsKey(field);
		}

		public static object field(object o, string field)
		{
			return haxe.lang.Runtime.getField(o, field, 0, false);
		}

		/// <summary>
		/// A record's keys in their stored order, or an object's own fields.
		/// </summary>
		public static Array fields(object o)
		{
			var result = new Array();
			var record = o as IDictionary<string, object>;
			var hxObject = o as haxe.lang.HxObject;
			if (record != null)
			{
				foreach (var key in record.Keys)
					result.push(key);
			}
			else if (hxObject != null)
			{
				hxObject.__hx_getFields(result);
			}
			return result;
		}
	}

	public static class Std
	{
	}
}
