namespace evtedor.lanvetor.defTypes{
	/// <summary>
	/// A reward read from a record of resource names to amounts. Amounts are truncated through
	/// toInt, as rewardForKill and price are.
	/// </summary>
	public class RewardValue{
		public RewardValue(object value){
			{
				System.Collections.Generic.Dictionary<string, int> result = new System.Collections.Generic.Dictionary<string, int>();
				int _g_counter = 0;
				haxe.root.Array _g_array = haxe.root.Reflect.fields(value);
				while (_g_counter < _g_array.length){
					string f = haxe.lang.Runtime.toString(_g_array.__get(_g_counter++));
					result.Add(f, haxe.lang.Runtime.toInt(haxe.root.Reflect.field(value, f)));
				}
				this._values = result;
			}
		}
		
		
		protected System.Collections.Generic.Dictionary<string, int> _values;
		
		public System.Collections.Generic.Dictionary<string, int> values {
			get {
				return this._get_values();
			}
		}
		
		
		protected System.Collections.Generic.Dictionary<string, int> _get_values() {
			return this._values;
		}
		
		
	}
	
	
}
