/*
 * Builds a character's stats from a dynamic source object by reading each value by field name
 * through the Haxe runtime in the constructor. Required values are read directly. The five
 * optional timing and distance values are read only when the field exists, and otherwise stay
 * null. Each public property returns its field through a matching protected getter, and nothing in
 * this class writes the fields after construction.
 */
using evtedor.lanvetor.defTypes;

namespace evtedor.lanvetor.defTypes
{
	/// <summary>
	/// One instance holds a single character record. The caller supplies the source object once and
	/// afterwards can only read values.
	/// </summary>
	public class CharacterStatsDef
	{
		protected string _bundleName;
		/// <summary>
		/// Nullable lets an absent source field be told apart from a real zero. The same holds for
		/// the other Nullable fields here.
		/// </summary>
		protected System.Nullable<double> _effectActiveTime;
		protected System.Nullable<double> _effectCooldownTime;
		protected System.Nullable<double> _effectMinDistanceToPlayer;
		protected bool _isBrave;
		protected double _maxHealth;
		protected string _name;
		protected double _patrolSpeed;
		protected double _runSpeed;
		protected string _soundPackId;
		/// <summary>
		/// Stored as a whole number, unlike the other optional timings, which keep fractions.
		/// </summary>
		protected System.Nullable<int> _timeAfterDeath;
		protected System.Nullable<double> _timeToAttack;
		protected double _woundedPercent;
		protected double _woundedProbability;
		protected double _woundedSpeed;
		public CharacterStatsDef(object value)
		{
			// Required fields such as this one are read with no presence check, so the source
			// object has to carry them.
			_bundleName = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "bundleName", 1623358189, true));
			// The presence check guards the optional read. When the field is missing, the
			// assignment is skipped and _effectActiveTime keeps its default of null rather than
			// becoming 0.
			if (haxe.root.Reflect.hasField(value, "effectActiveTime"))
			{
				_effectActiveTime = haxe.lang.Runtime.toDouble(haxe.lang.Runtime.getField(value, "effectActiveTime", 1189819108, true));
			}
			if (haxe.root.Reflect.hasField(value, "effectCooldownTime"))
			{
				_effectCooldownTime = haxe.lang.Runtime.toDouble(haxe.lang.Runtime.getField(value, "effectCooldownTime", 1826271625, true));
			}
			if (haxe.root.Reflect.hasField(value, "effectMinDistanceToPlayer"))
			{
				_effectMinDistanceToPlayer = haxe.lang.Runtime.toDouble(haxe.lang.Runtime.getField(value, "effectMinDistanceToPlayer", 1370615090, true));
			}
			_isBrave = haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "isBrave", 1433326006, true));
			// Numeric required fields use getField_f, whose result is assigned straight to a
			// double with no separate conversion step.
			_maxHealth = haxe.lang.Runtime.getField_f(value, "maxHealth", 747715168, true);
			_name = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "name", 1224700491, true));
			_patrolSpeed = haxe.lang.Runtime.getField_f(value, "patrolSpeed", 374422363, true);
			_runSpeed = haxe.lang.Runtime.getField_f(value, "runSpeed", 161402940, true);
			_soundPackId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "soundPackId", 382027075, true));
			if (haxe.root.Reflect.hasField(value, "timeAfterDeath"))
			{
				// toInt turns the dynamic value into an int before it is wrapped in the Nullable
				// field.
				_timeAfterDeath = haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "timeAfterDeath", 1504064997, true));
			}
			if (haxe.root.Reflect.hasField(value, "timeToAttack"))
			{
				_timeToAttack = haxe.lang.Runtime.toDouble(haxe.lang.Runtime.getField(value, "timeToAttack", 535527632, true));
			}
			_woundedPercent = haxe.lang.Runtime.getField_f(value, "woundedPercent", 491586291, true);
			_woundedProbability = haxe.lang.Runtime.getField_f(value, "woundedProbability", 281210339, true);
			_woundedSpeed = haxe.lang.Runtime.getField_f(value, "woundedSpeed", 1176758325, true);
		}

		/// <summary>
		/// Each public property below forwards to the protected getter of the same name, and none
		/// of them has a setter.
		/// </summary>
		public double woundedSpeed
		{
			get
			{
				return _get_woundedSpeed();
			}
		}

		public double woundedProbability
		{
			get
			{
				return _get_woundedProbability();
			}
		}

		public double woundedPercent
		{
			get
			{
				return _get_woundedPercent();
			}
		}

		public System.Nullable<double> timeToAttack
		{
			get
			{
				return _get_timeToAttack();
			}
		}

		public System.Nullable<int> timeAfterDeath
		{
			get
			{
				return _get_timeAfterDeath();
			}
		}

		public string soundPackId
		{
			get
			{
				return _get_soundPackId();
			}
		}

		public double runSpeed
		{
			get
			{
				return _get_runSpeed();
			}
		}

		public double patrolSpeed
		{
			get
			{
				return _get_patrolSpeed();
			}
		}

		public string name
		{
			get
			{
				return _get_name();
			}
		}

		public double maxHealth
		{
			get
			{
				return _get_maxHealth();
			}
		}

		public bool isBrave
		{
			get
			{
				return _get_isBrave();
			}
		}

		/// <summary>
		/// Returns null when the source object lacked the field, so callers have to check HasValue
		/// before using the number.
		/// </summary>
		public System.Nullable<double> effectMinDistanceToPlayer
		{
			get
			{
				return _get_effectMinDistanceToPlayer();
			}
		}

		public System.Nullable<double> effectCooldownTime
		{
			get
			{
				return _get_effectCooldownTime();
			}
		}

		public System.Nullable<double> effectActiveTime
		{
			get
			{
				return _get_effectActiveTime();
			}
		}

		public string bundleName
		{
			get
			{
				return _get_bundleName();
			}
		}

		/// <summary>
		/// The protected getters return the backing fields unchanged and are the only read path
		/// behind the public properties.
		/// </summary>
		protected string _get_bundleName()
		{
			return this._bundleName;
		}

		protected System.Nullable<double> _get_effectActiveTime()
		{
			return this._effectActiveTime;
		}

		protected System.Nullable<double> _get_effectCooldownTime()
		{
			return this._effectCooldownTime;
		}

		protected System.Nullable<double> _get_effectMinDistanceToPlayer()
		{
			return this._effectMinDistanceToPlayer;
		}

		protected bool _get_isBrave()
		{
			return this._isBrave;
		}

		protected double _get_maxHealth()
		{
			return this._maxHealth;
		}

		protected string _get_name()
		{
			return this._name;
		}

		protected double _get_patrolSpeed()
		{
			return this._patrolSpeed;
		}

		protected double _get_runSpeed()
		{
			return this._runSpeed;
		}

		protected string _get_soundPackId()
		{
			return this._soundPackId;
		}

		protected System.Nullable<int> _get_timeAfterDeath()
		{
			return this._timeAfterDeath;
		}

		protected System.Nullable<double> _get_timeToAttack()
		{
			return this._timeToAttack;
		}

		protected double _get_woundedPercent()
		{
			return this._woundedPercent;
		}

		protected double _get_woundedProbability()
		{
			return this._woundedProbability;
		}

		protected double _get_woundedSpeed()
		{
			return this._woundedSpeed;
		}
	}
}
