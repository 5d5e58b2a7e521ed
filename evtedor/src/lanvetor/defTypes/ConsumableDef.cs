/*
 * Builds a consumable definition from a loosely typed object. It reads orderInUI, price, type and
 * value unconditionally, with none of the hasField checks ConditionDef uses. The price object is
 * copied into a new string-to-int Dictionary by iterating its field names, and each result is
 * exposed through a get-only property over a protected field.
 */
using Std = haxe.root.Std;


namespace evtedor.lanvetor.defTypes{
	public class ConsumableDef
	{
		public ConsumableDef(object value)
		{
			// getField_f yields a double, and the int cast truncates toward zero: 2.9 becomes 2,
			// and -1.5 becomes -1.
			this._orderInUI = ((int) (global::haxe.lang.Runtime.getField_f(value, "orderInUI", 1674814759, true)) );
			global::System.Collections.Generic.Dictionary<string, int> result = default(global::System.Collections.Generic.Dictionary<string, int>);
			object source = global::haxe.lang.Runtime.getField(value, "price", 1217089161, true);
			global::System.Collections.Generic.Dictionary<string, int> map = new global::System.Collections.Generic.Dictionary<string, int>();
			{
				int index = 0;
				haxe.root.Array fieldNames = global::haxe.root.Reflect.fields(source);
				
				int fieldCount = fieldNames.length;
				while (( index < fieldCount ))
				{
					string key = global::haxe.lang.Runtime.toString(fieldNames.__get(index));
					index = ( index + 1 );
					// Each price entry is copied as name to int; for example, {"coins": 30} gives
					// coins mapped to 30. Add throws on a repeated name.
					map.Add(key, global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(source, key)));
				}
			}
			
			result = map;
			this._price = result;
			this._type = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "type", 1292432058, true));
			this._value = global::haxe.lang.Runtime.getField_f(value, "value", 834174833, true);
		}
		
		
		public double value{ get{ return this._get_value(); } }
		protected double _value;
		protected double _get_value()
		{
			return this._value;
		}
		
		
		public string type{ get{ return this._get_type(); } }
		protected string _type;
		protected string _get_type()
		{
			return this._type;
		}
		
		
		/// <summary>
		/// Returns the same Dictionary instance on every call, so edits made by a caller persist.
		/// </summary>
		public global::System.Collections.Generic.Dictionary<string, int> price{ get{ return this._get_price(); } }
		protected global::System.Collections.Generic.Dictionary<string, int> _price;
		protected global::System.Collections.Generic.Dictionary<string, int> _get_price()
		{
			return this._price;
		}
		
		
		public int orderInUI{ get{ return this._get_orderInUI(); } }
		protected int _orderInUI;
		protected int _get_orderInUI()
		{
			return this._orderInUI;
		}
	}
}


#pragma warning restore 109
