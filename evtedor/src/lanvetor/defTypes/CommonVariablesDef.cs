/*
 * Holds settings for daily bonuses, gifts, wishes and an energy product, copied once from a
 * dynamic object in the constructor. Twelve of the thirteen values are read as doubles and
 * truncated to int, and one is read as a string. Each public property returns its field through a
 * matching protected getter, and this class has no code that changes the fields later.
 */
using evtedor.lanvetor.defTypes;

namespace evtedor.lanvetor.defTypes
{
	/// <summary>
	/// Every field is required here. Unlike CharacterStatsDef, no presence check is made before any
	/// read.
	/// </summary>
	public class CommonVariablesDef
	{
		protected int _dailyBonusPeriod;
		protected int _dailyBonusUpdateTime;
		protected int _giftResetPeriod;
		protected int _giftResetUpdateTime;
		protected int _maxGiftCount;
		protected int _maxIncomingGifts;
		protected int _maxIncomingWishes;
		protected int _maxWishCount;
		protected int _nextGiftPeriod;
		protected int _nextWishPeriod;
		protected string _oneEnergyProductId;
		protected int _wishResetPeriod;
		protected int _wishResetUpdateTime;
		public CommonVariablesDef(object value)
		{
			// The cast from double truncates toward zero, so a source value of 3.9 becomes 3 and
			// -1.5 becomes -1, while whole-number inputs pass through unchanged.
			_dailyBonusPeriod = (int)haxe.lang.Runtime.getField_f(value, "dailyBonusPeriod", 455975335, true);
			_dailyBonusUpdateTime = (int)haxe.lang.Runtime.getField_f(value, "dailyBonusUpdateTime", 275268188, true);
			_giftResetPeriod = (int)haxe.lang.Runtime.getField_f(value, "giftResetPeriod", 522625568, true);
			_giftResetUpdateTime = (int)haxe.lang.Runtime.getField_f(value, "giftResetUpdateTime", 811430741, true);
			// The limits use the same read pattern as the periods. A new setting needs a field, a
			// constructor read, a protected getter and a property, kept in step.
			_maxGiftCount = (int)haxe.lang.Runtime.getField_f(value, "maxGiftCount", 1020874619, true);
			_maxIncomingGifts = (int)haxe.lang.Runtime.getField_f(value, "maxIncomingGifts", 1495830137, true);
			_maxIncomingWishes = (int)haxe.lang.Runtime.getField_f(value, "maxIncomingWishes", 412647583, true);
			_maxWishCount = (int)haxe.lang.Runtime.getField_f(value, "maxWishCount", 1010733796, true);
			_nextGiftPeriod = (int)haxe.lang.Runtime.getField_f(value, "nextGiftPeriod", 1293795300, true);
			_nextWishPeriod = (int)haxe.lang.Runtime.getField_f(value, "nextWishPeriod", 1179875419, true);
			// This is the only non-numeric value, and toString converts the dynamic field instead
			// of casting it.
			_oneEnergyProductId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "oneEnergyProductId", 844465980, true));
			_wishResetPeriod = (int)haxe.lang.Runtime.getField_f(value, "wishResetPeriod", 1689115209, true);
			_wishResetUpdateTime = (int)haxe.lang.Runtime.getField_f(value, "wishResetUpdateTime", 1364095998, true);
		}

		/// <summary>
		/// The properties forward to the protected getters below and expose no setters, so callers
		/// see the values fixed at construction.
		/// </summary>
		public int wishResetUpdateTime
		{
			get
			{
				return _get_wishResetUpdateTime();
			}
		}

		public int wishResetPeriod
		{
			get
			{
				return _get_wishResetPeriod();
			}
		}

		public string oneEnergyProductId
		{
			get
			{
				return _get_oneEnergyProductId();
			}
		}

		public int nextWishPeriod
		{
			get
			{
				return _get_nextWishPeriod();
			}
		}

		public int nextGiftPeriod
		{
			get
			{
				return _get_nextGiftPeriod();
			}
		}

		public int maxWishCount
		{
			get
			{
				return _get_maxWishCount();
			}
		}

		public int maxIncomingWishes
		{
			get
			{
				return _get_maxIncomingWishes();
			}
		}

		public int maxIncomingGifts
		{
			get
			{
				return _get_maxIncomingGifts();
			}
		}

		public int maxGiftCount
		{
			get
			{
				return _get_maxGiftCount();
			}
		}

		public int giftResetUpdateTime
		{
			get
			{
				return _get_giftResetUpdateTime();
			}
		}

		public int giftResetPeriod
		{
			get
			{
				return _get_giftResetPeriod();
			}
		}

		public int dailyBonusUpdateTime
		{
			get
			{
				return _get_dailyBonusUpdateTime();
			}
		}

		public int dailyBonusPeriod
		{
			get
			{
				return _get_dailyBonusPeriod();
			}
		}

		/// <summary>
		/// Each getter returns its backing field as stored, with no conversion or default applied
		/// at read time.
		/// </summary>
		protected int _get_dailyBonusPeriod()
		{
			return this._dailyBonusPeriod;
		}

		protected int _get_dailyBonusUpdateTime()
		{
			return this._dailyBonusUpdateTime;
		}

		protected int _get_giftResetPeriod()
		{
			return this._giftResetPeriod;
		}

		protected int _get_giftResetUpdateTime()
		{
			return this._giftResetUpdateTime;
		}

		protected int _get_maxGiftCount()
		{
			return this._maxGiftCount;
		}

		protected int _get_maxIncomingGifts()
		{
			return this._maxIncomingGifts;
		}

		protected int _get_maxIncomingWishes()
		{
			return this._maxIncomingWishes;
		}

		protected int _get_maxWishCount()
		{
			return this._maxWishCount;
		}

		protected int _get_nextGiftPeriod()
		{
			return this._nextGiftPeriod;
		}

		protected int _get_nextWishPeriod()
		{
			return this._nextWishPeriod;
		}

		protected string _get_oneEnergyProductId()
		{
			return this._oneEnergyProductId;
		}

		protected int _get_wishResetPeriod()
		{
			return this._wishResetPeriod;
		}

		protected int _get_wishResetUpdateTime()
		{
			return this._wishResetUpdateTime;
		}
	}
}
