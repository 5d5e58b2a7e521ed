/*
 * Builds a record of optional condition parameters from a loosely typed object, using the Haxe
 * runtime's reflection helpers. The constructor checks each known field name with Reflect.hasField
 * and copies only the fields that are present. Each copied value is converted to a string, int,
 * bool, double or string-to-int dictionary; anything absent stays null. Each value is then exposed
 * through a get-only public property that forwards to a protected getter over a protected field.
 * Outside callers can therefore only read the values, while subclasses can still reach the fields.
 * No method here evaluates the conditions; the class only holds them.
 */
using Std = haxe.root.Std;
using Reflect = haxe.root.Reflect;


namespace evtedor.lanvetor.defTypes{
	/// <summary>
	/// Every field is optional. A ConditionDef built from an empty object has all properties null,
	/// so callers must treat null as unset rather than as false, zero or an empty map.
	/// </summary>
	public class ConditionDef
	{
		/// <summary>
		/// Reads value one field at a time, in a fixed order, and each block is independent of the
		/// others. Adding a condition means one more hasField check, one backing field and one
		/// property. The name string must match the source key exactly, because both hasField and
		/// getField look the field up by that text.
		/// </summary>
		public ConditionDef(object value)
		{
			if (haxe.root.Reflect.hasField(value, "boughtOffer"))
			{
				// The stored value goes through Runtime.toString rather than a cast, so the field
				// is typed string whatever the source held.
				this._boughtOffer = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "boughtOffer", 663707505, true));
			}
			
			// Maps arrive as plain objects whose field names are the keys. They are copied into a
			// new Dictionary, so the property never exposes the source object. For example, a
			// source of {"gold": 50, "gems": 2} gives a dictionary with gold mapped to 50 and gems
			// mapped to 2.
			if (haxe.root.Reflect.hasField(value, "boughtOfferByPrice"))
			{
				global::System.Collections.Generic.Dictionary<string, int> result = default(global::System.Collections.Generic.Dictionary<string, int>);
				object source = global::haxe.lang.Runtime.getField(value, "boughtOfferByPrice", 1700718017, true);
				global::System.Collections.Generic.Dictionary<string, int> map = new global::System.Collections.Generic.Dictionary<string, int>();
				{
					int index = 0;
					haxe.root.Array fieldNames = global::haxe.root.Reflect.fields(source);
					
					int fieldCount = fieldNames.length;
					// Walks the list of names by index, and the index is incremented right after
					// the name is read, before Add. Add is used rather than the indexer, so a
					// repeated name would throw instead of overwriting the earlier entry.
					while (( index < fieldCount ))
					{
						string key = global::haxe.lang.Runtime.toString(fieldNames.__get(index));
						index = ( index + 1 );
						map.Add(key, global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(source, key)));
					}
				}
				
				// The dictionary is assigned only after the loop finishes. If a conversion or Add
				// throws, construction aborts and no partly filled map is stored.
				result = map;
				this._boughtOfferByPrice = result;
			}
			
			if (haxe.root.Reflect.hasField(value, "captureMission"))
			{
				this._captureMission = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "captureMission", 1120261222, true));
			}
			
			if (haxe.root.Reflect.hasField(value, "captureRegion"))
			{
				this._captureRegion = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "captureRegion", 1676357146, true));
			}
			
			if (haxe.root.Reflect.hasField(value, "counter"))
			{
				// Stored as Nullable<int> so that an absent key, which leaves null, can be told
				// apart from an explicit 0.
				this._counter = ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "counter", 492416764, true))) );
			}
			
			if (haxe.root.Reflect.hasField(value, "currentMission"))
			{
				this._currentMission = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "currentMission", 1092171027, true));
			}
			
			if (haxe.root.Reflect.hasField(value, "didNotBuyOffer"))
			{
				this._didNotBuyOffer = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "didNotBuyOffer", 1908525482, true));
			}
			
			// Uses the same copy loop as boughtOfferByPrice. An empty source object gives an empty
			// dictionary, not null, so a present-but-empty map stays distinguishable from an
			// absent one.
			if (haxe.root.Reflect.hasField(value, "didNotBuyOfferByPrice"))
			{
				global::System.Collections.Generic.Dictionary<string, int> result = default(global::System.Collections.Generic.Dictionary<string, int>);
				object source = global::haxe.lang.Runtime.getField(value, "didNotBuyOfferByPrice", 1156129960, true);
				global::System.Collections.Generic.Dictionary<string, int> map = new global::System.Collections.Generic.Dictionary<string, int>();
				{
					int index = 0;
					haxe.root.Array fieldNames = global::haxe.root.Reflect.fields(source);
					
					int fieldCount = fieldNames.length;
					while (( index < fieldCount ))
					{
						string key = global::haxe.lang.Runtime.toString(fieldNames.__get(index));
						index = ( index + 1 );
						map.Add(key, global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(source, key)));
					}
				}
				
				result = map;
				this._didNotBuyOfferByPrice = result;
			}
			
			if (haxe.root.Reflect.hasField(value, "haveAnyPayment"))
			{
				// Nullable<bool> keeps three states: absent (null), true or false. A false that is
				// present is not the same as unset.
				this._haveAnyPayment = ((global::System.Nullable<bool>) (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "haveAnyPayment", 1694127618, true))) );
			}
			
			if (haxe.root.Reflect.hasField(value, "haveNotPayment"))
			{
				this._haveNotPayment = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "haveNotPayment", 1572313787, true));
			}
			
			if (haxe.root.Reflect.hasField(value, "haveNotTutorial"))
			{
				this._haveNotTutorial = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "haveNotTutorial", 1996430921, true));
			}
			
			if (haxe.root.Reflect.hasField(value, "haveNotUpgrade"))
			{
				this._haveNotUpgrade = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "haveNotUpgrade", 1393681489, true));
			}
			
			if (haxe.root.Reflect.hasField(value, "haveNotWeapon"))
			{
				this._haveNotWeapon = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "haveNotWeapon", 516003015, true));
			}
			
			// This is a third copy of the object-to-dictionary loop. A change to how maps are read
			// has to be repeated in each of these blocks, and in ConsumableDef's price, to keep
			// them consistent.
			if (haxe.root.Reflect.hasField(value, "havePaymentWithId"))
			{
				global::System.Collections.Generic.Dictionary<string, int> result = default(global::System.Collections.Generic.Dictionary<string, int>);
				object source = global::haxe.lang.Runtime.getField(value, "havePaymentWithId", 1425041311, true);
				global::System.Collections.Generic.Dictionary<string, int> map = new global::System.Collections.Generic.Dictionary<string, int>();
				{
					int index = 0;
					haxe.root.Array fieldNames = global::haxe.root.Reflect.fields(source);
					
					int fieldCount = fieldNames.length;
					while (( index < fieldCount ))
					{
						string key = global::haxe.lang.Runtime.toString(fieldNames.__get(index));
						index = ( index + 1 );
						map.Add(key, global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(source, key)));
					}
				}
				
				result = map;
				this._havePaymentWithId = result;
			}
			
			if (haxe.root.Reflect.hasField(value, "havePeriodCounter"))
			{
				this._havePeriodCounter = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "havePeriodCounter", 1576715379, true));
			}
			
			if (haxe.root.Reflect.hasField(value, "haveTutorial"))
			{
				this._haveTutorial = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "haveTutorial", 1107568166, true));
			}
			
			if (haxe.root.Reflect.hasField(value, "haveUpgrade"))
			{
				this._haveUpgrade = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "haveUpgrade", 860047124, true));
			}
			
			if (haxe.root.Reflect.hasField(value, "haveWeapon"))
			{
				this._haveWeapon = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "haveWeapon", 32111460, true));
			}
			
			if (haxe.root.Reflect.hasField(value, "lastMission"))
			{
				this._lastMission = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "lastMission", 1748006038, true));
			}
			
			if (haxe.root.Reflect.hasField(value, "lastRegion"))
			{
				this._lastRegion = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "lastRegion", 1265083370, true));
			}
			
			if (haxe.root.Reflect.hasField(value, "missionState"))
			{
				this._missionState = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "missionState", 228299301, true));
			}
			
			if (haxe.root.Reflect.hasField(value, "selectedMission"))
			{
				this._selectedMission = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "selectedMission", 581996337, true));
			}
			
			if (haxe.root.Reflect.hasField(value, "timeFromLastPaymentGreater"))
			{
				// The two time bounds are separate doubles. Either, both or neither may be set,
				// and no code here relates their values to each other.
				this._timeFromLastPaymentGreater = ((global::System.Nullable<double>) (global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(value, "timeFromLastPaymentGreater", 1954627969, true))) );
			}
			
			if (haxe.root.Reflect.hasField(value, "timeFromLastPaymentLess"))
			{
				this._timeFromLastPaymentLess = ((global::System.Nullable<double>) (global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(value, "timeFromLastPaymentLess", 2134825074, true))) );
			}
			
			if (haxe.root.Reflect.hasField(value, "timeMission"))
			{
				// This is the last optional field; like the others, a missing key leaves its
				// backing field at the default of null.
				this._timeMission = ((global::System.Nullable<bool>) (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "timeMission", 635070399, true))) );
			}
		}
		
		
		/// <summary>
		/// Public read-only view of the field. The protected getter is not virtual, so a subclass
		/// cannot change what the property returns except by assigning the protected field.
		/// </summary>
		public string boughtOffer{ get{ return this._get_boughtOffer(); } }
		protected string _boughtOffer;
		protected string _get_boughtOffer()
		{
			return this._boughtOffer;
		}
		
		
		/// <summary>
		/// Returns the stored Dictionary itself, not a copy. A caller that adds or removes entries
		/// changes what every later reader of this ConditionDef sees.
		/// </summary>
		public global::System.Collections.Generic.Dictionary<string, int> boughtOfferByPrice{ get{ return this._get_boughtOfferByPrice(); } }
		protected global::System.Collections.Generic.Dictionary<string, int> _boughtOfferByPrice;
		protected global::System.Collections.Generic.Dictionary<string, int> _get_boughtOfferByPrice()
		{
			return this._boughtOfferByPrice;
		}
		
		
		public string captureMission{ get{ return this._get_captureMission(); } }
		protected string _captureMission;
		protected string _get_captureMission()
		{
			return this._captureMission;
		}
		
		
		public string captureRegion{ get{ return this._get_captureRegion(); } }
		protected string _captureRegion;
		protected string _get_captureRegion()
		{
			return this._captureRegion;
		}
		
		
		/// <summary>
		/// Returns null when counter was absent from the source object, so check HasValue before
		/// reading Value.
		/// </summary>
		public global::System.Nullable<int> counter{ get{ return this._get_counter(); } }
		protected global::System.Nullable<int> _counter;
		protected global::System.Nullable<int> _get_counter()
		{
			return this._counter;
		}
		
		
		public string currentMission{ get{ return this._get_currentMission(); } }
		protected string _currentMission;
		protected string _get_currentMission()
		{
			return this._currentMission;
		}
		
		
		public string didNotBuyOffer{ get{ return this._get_didNotBuyOffer(); } }
		protected string _didNotBuyOffer;
		protected string _get_didNotBuyOffer()
		{
			return this._didNotBuyOffer;
		}
		
		
		public global::System.Collections.Generic.Dictionary<string, int> didNotBuyOfferByPrice{ get{ return this._get_didNotBuyOfferByPrice(); } }
		protected global::System.Collections.Generic.Dictionary<string, int> _didNotBuyOfferByPrice;
		protected global::System.Collections.Generic.Dictionary<string, int> _get_didNotBuyOfferByPrice()
		{
			return this._didNotBuyOfferByPrice;
		}
		
		
		/// <summary>
		/// Returns null when haveAnyPayment was missing; only a present key yields true or false.
		/// </summary>
		public global::System.Nullable<bool> haveAnyPayment{ get{ return this._get_haveAnyPayment(); } }
		protected global::System.Nullable<bool> _haveAnyPayment;
		protected global::System.Nullable<bool> _get_haveAnyPayment()
		{
			return this._haveAnyPayment;
		}
		
		
		public string haveNotPayment{ get{ return this._get_haveNotPayment(); } }
		protected string _haveNotPayment;
		protected string _get_haveNotPayment()
		{
			return this._haveNotPayment;
		}
		
		
		public string haveNotTutorial{ get{ return this._get_haveNotTutorial(); } }
		protected string _haveNotTutorial;
		protected string _get_haveNotTutorial()
		{
			return this._haveNotTutorial;
		}
		
		
		public string haveNotUpgrade{ get{ return this._get_haveNotUpgrade(); } }
		protected string _haveNotUpgrade;
		protected string _get_haveNotUpgrade()
		{
			return this._haveNotUpgrade;
		}
		
		
		public string haveNotWeapon{ get{ return this._get_haveNotWeapon(); } }
		protected string _haveNotWeapon;
		protected string _get_haveNotWeapon()
		{
			return this._haveNotWeapon;
		}
		
		
		/// <summary>
		/// Like the other maps, this is null when absent and shared by reference when present.
		/// </summary>
		public global::System.Collections.Generic.Dictionary<string, int> havePaymentWithId{ get{ return this._get_havePaymentWithId(); } }
		protected global::System.Collections.Generic.Dictionary<string, int> _havePaymentWithId;
		protected global::System.Collections.Generic.Dictionary<string, int> _get_havePaymentWithId()
		{
			return this._havePaymentWithId;
		}
		
		
		public string havePeriodCounter{ get{ return this._get_havePeriodCounter(); } }
		protected string _havePeriodCounter;
		protected string _get_havePeriodCounter()
		{
			return this._havePeriodCounter;
		}
		
		
		public string haveTutorial{ get{ return this._get_haveTutorial(); } }
		protected string _haveTutorial;
		protected string _get_haveTutorial()
		{
			return this._haveTutorial;
		}
		
		
		public string haveUpgrade{ get{ return this._get_haveUpgrade(); } }
		protected string _haveUpgrade;
		protected string _get_haveUpgrade()
		{
			return this._haveUpgrade;
		}
		
		
		public string haveWeapon{ get{ return this._get_haveWeapon(); } }
		protected string _haveWeapon;
		protected string _get_haveWeapon()
		{
			return this._haveWeapon;
		}
		
		
		public string lastMission{ get{ return this._get_lastMission(); } }
		protected string _lastMission;
		protected string _get_lastMission()
		{
			return this._lastMission;
		}
		
		
		public string lastRegion{ get{ return this._get_lastRegion(); } }
		protected string _lastRegion;
		protected string _get_lastRegion()
		{
			return this._lastRegion;
		}
		
		
		public string missionState{ get{ return this._get_missionState(); } }
		protected string _missionState;
		protected string _get_missionState()
		{
			return this._missionState;
		}
		
		
		public string selectedMission{ get{ return this._get_selectedMission(); } }
		protected string _selectedMission;
		protected string _get_selectedMission()
		{
			return this._selectedMission;
		}
		
		
		/// <summary>
		/// Returns null when absent. The value is copied without scaling, so its unit is whatever
		/// the source data used.
		/// </summary>
		public global::System.Nullable<double> timeFromLastPaymentGreater{ get{ return this._get_timeFromLastPaymentGreater(); } }
		protected global::System.Nullable<double> _timeFromLastPaymentGreater;
		protected global::System.Nullable<double> _get_timeFromLastPaymentGreater()
		{
			return this._timeFromLastPaymentGreater;
		}
		
		
		public global::System.Nullable<double> timeFromLastPaymentLess{ get{ return this._get_timeFromLastPaymentLess(); } }
		protected global::System.Nullable<double> _timeFromLastPaymentLess;
		protected global::System.Nullable<double> _get_timeFromLastPaymentLess()
		{
			return this._timeFromLastPaymentLess;
		}
		
		
		/// <summary>
		/// This is the final property; the class defines no setters and no methods beyond these
		/// getters.
		/// </summary>
		public global::System.Nullable<bool> timeMission{ get{ return this._get_timeMission(); } }
		protected global::System.Nullable<bool> _timeMission;
		protected global::System.Nullable<bool> _get_timeMission()
		{
			return this._timeMission;
		}
	}
}


#pragma warning restore 109
