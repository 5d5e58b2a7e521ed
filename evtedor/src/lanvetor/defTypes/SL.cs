/*
 * Builds read-only definition objects from untyped dynamic objects through the Haxe runtime. Each
 * class's constructor takes one object, reads named keys with haxe.lang.Runtime and
 * haxe.root.Reflect, converts each value to a C# type and stores it in a protected field. A public
 * property then returns that field through a protected _get_ method. Required keys are read
 * unconditionally, while optional keys are first checked with Reflect.hasField and otherwise leave
 * the C# default, null. Nested objects become Dictionary instances by walking their field names,
 * arrays become string arrays, and sub-objects are handed to the RewardValue or Vector2
 * constructors.
 */
namespace evtedor.lanvetor.defTypes{
	/// <summary>
	/// Holds one mission preset. There are no public setters, so after construction only a subclass
	/// can change these fields through the protected members.
	/// </summary>
	public class MissionPresetDef{
		/// <summary>
		/// Reads the keys in alphabetical order, which makes it easy to find where a new key
		/// belongs. Numbers come through getField_f, and text comes through toString applied to
		/// getField. Optional keys are guarded so that an absent key is never read.
		/// </summary>
		public MissionPresetDef(object value){
			// Kept as a double with no cast, so fractional rates survive; compare the int fields
			// such as duration below.
			this._aggroPerSecond= haxe.lang.Runtime.getField_f(value, "aggroPerSecond", 624748947,true);
			this._bodyPart= haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "bodyPart", 1232438197,true));
			// When the key is absent, _bossDescription stays null. The same holds for bossIcon and
			// bossName just below, so readers of the boss properties must handle null.
			if (haxe.root.Reflect.hasField(value, "bossDescription")) {
				 this._bossDescription = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value,"bossDescription", 322997839,true));
			}
			if (haxe.root.Reflect.hasField(value, "bossIcon")) {
				 this._bossIcon = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value,"bossIcon", 1338602950,true));
			}
			if (haxe.root.Reflect.hasField(value, "bossName")) {
				 this._bossName = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value,"bossName", 1393950872,true));
			}
			// Required key: description is read without a hasField guard, unlike the boss texts
			// above.
			this._description= haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "description", 1595738364,true));
			// The (int) cast truncates toward zero. A stored 2.9 becomes 2 and -2.9 becomes -2.
			// The same rule applies to energyCost, exp, globalMapIndex, killsToComplete and the
			// progress counters.
			this._duration= ((int) (haxe.lang.Runtime.getField_f(value, "duration", 344854356,true)) );
			this._energyCost= ((int) (haxe.lang.Runtime.getField_f(value, "energyCost", 493786933,true)) );
			this._exp= ((int) (haxe.lang.Runtime.getField_f(value, "exp", 5049501,true)) );
			if (haxe.root.Reflect.hasField(value, "failReward")) {
				 this._failReward = new evtedor.lanvetor.defTypes.RewardValue(haxe.lang.Runtime.getField(value,"failReward", 1267860461,true));
			}
			if (haxe.root.Reflect.hasField(value, "friendsToAccess")) {
				 // Wrapped in Nullable<int> so that a missing key (HasValue false) stays distinct
				 // from an explicit 0. When the key is present, toInt converts the value.
				 this._friendsToAccess = ((System.Nullable<int>) (haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value,"friendsToAccess", 1694273268,true))) );
			}
			this._globalMapIndex= ((int) (haxe.lang.Runtime.getField_f(value, "globalMapIndex", 19895129,true)) );
			this._horizontalViewLimit= new evtedor.lanvetor.defTypes.Vector2(haxe.lang.Runtime.getField(value, "horizontalViewLimit", 26719506,true));
			if (haxe.root.Reflect.hasField(value, "hostageBundleName")) {
				 this._hostageBundleName = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value,"hostageBundleName", 1168779300,true));
			}
			this._icon= haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "icon", 1169352569,true));
			this._initialAggro= haxe.lang.Runtime.getField_f(value, "initialAggro", 1649527706,true);
			this._introPresetName= haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "introPresetName", 717716182,true));
			this._killsToComplete= ((int) (haxe.lang.Runtime.getField_f(value, "killsToComplete", 347730121,true)) );
			this._lockingMission= haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "lockingMission", 805038901,true));
			{
				// The braces scope parsed, o and result to this block, which lets the next
				// dictionary block reuse the same names.
				System.Collections.Generic.Dictionary<string, double> parsed;
				// maxWeaponParams is fetched as an untyped object; its own field names become the
				// dictionary keys.
				object o = haxe.lang.Runtime.getField(value, "maxWeaponParams", 131485702,true);
				{
					System.Collections.Generic.Dictionary<string, double> result = new System.Collections.Generic.Dictionary<string, double>();
					int _g_counter = 0;
					// Reflect.fields lists the object's field names, and the counter walks that
					// list from index 0 to length - 1.
					haxe.root.Array _g_array = haxe.root.Reflect.fields(o);
					while (_g_counter < _g_array.length){
						string f = haxe.lang.Runtime.toString(_g_array.__get(_g_counter++));
						result.Add(f, haxe.lang.Runtime.toDouble(haxe.root.Reflect.field(o, f)));
					}
					// An object with no fields yields an empty dictionary rather than null.
					parsed = result;
					
				}
				
				this._maxWeaponParams = parsed;
			}
			{
				System.Collections.Generic.Dictionary<string, double> parsed;
				// Parsed exactly like maxWeaponParams. Nothing checks that the min and max
				// dictionaries share keys, or that each min value is at most its max.
				object o = haxe.lang.Runtime.getField(value, "minWeaponParams", 1673266164,true);
				{
					System.Collections.Generic.Dictionary<string, double> result = new System.Collections.Generic.Dictionary<string, double>();
					int _g_counter = 0;
					haxe.root.Array _g_array = haxe.root.Reflect.fields(o);
					while (_g_counter < _g_array.length){
						string f = haxe.lang.Runtime.toString(_g_array.__get(_g_counter++));
						result.Add(f, haxe.lang.Runtime.toDouble(haxe.root.Reflect.field(o, f)));
					}
					parsed = result;
					
				}
				
				this._minWeaponParams = parsed;
			}
			// The intro, outro and queue ids are all optional and stay null when their keys are
			// missing.
			if (haxe.root.Reflect.hasField(value, "missionIntroId")) {
				 this._missionIntroId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value,"missionIntroId", 1117243003,true));
			}
			if (haxe.root.Reflect.hasField(value, "missionOutroId")) {
				 this._missionOutroId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value,"missionOutroId", 144184730,true));
			}
			if (haxe.root.Reflect.hasField(value, "missionQueueId")) {
				 this._missionQueueId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value,"missionQueueId", 984898784,true));
			}
			this._mode= haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "mode", 1214305123,true));
			this._monsterBundlePattern= haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "monsterBundlePattern", 814973556,true));
			// Optional, whereas monsterBundlePattern just above is required, so only this pattern
			// property can return null.
			if (haxe.root.Reflect.hasField(value, "monsterHitBundlePattern")) {
				 this._monsterHitBundlePattern = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value,"monsterHitBundlePattern", 804480213,true));
			}
			this._monsterHitSequence= haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "monsterHitSequence", 399839674,true));
			{
				System.Collections.Generic.Dictionary<string, string> parsed;
				object o = haxe.lang.Runtime.getField(value, "monsters", 1637434137,true);
				{
					System.Collections.Generic.Dictionary<string, string> result = new System.Collections.Generic.Dictionary<string, string>();
					int _g_counter = 0;
					haxe.root.Array _g_array = haxe.root.Reflect.fields(o);
					while (_g_counter < _g_array.length){
						string f = haxe.lang.Runtime.toString(_g_array.__get(_g_counter++));
						result.Add(f, haxe.lang.Runtime.toString(haxe.root.Reflect.field(o, f)));
					}
					parsed = result;
					
				}
				
				this._monsters = parsed;
			}
			this._name= haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "name", 1224700491,true));
			// progressCurrent and progressTotal are read independently, and no check keeps current
			// at or below total.
			this._progressCurrent= ((int) (haxe.lang.Runtime.getField_f(value, "progressCurrent", 1602079756,true)) );
			this._progressTotal= ((int) (haxe.lang.Runtime.getField_f(value, "progressTotal", 1523767511,true)) );
			this._region= haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "region", 9224436,true));
			// requiredWeapon and requiredWeaponGroup are separate optional keys; either, both or
			// neither may be set.
			if (haxe.root.Reflect.hasField(value, "requiredWeapon")) {
				 this._requiredWeapon = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value,"requiredWeapon", 1871998363,true));
			}
			if (haxe.root.Reflect.hasField(value, "requiredWeaponGroup")) {
				 this._requiredWeaponGroup = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value,"requiredWeaponGroup", 615744420,true));
			}
			// Always constructed, so reward is never null when the constructor completes.
			this._reward= new evtedor.lanvetor.defTypes.RewardValue(haxe.lang.Runtime.getField(value, "reward", 186260335,true));
			this._scenePresetName= haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "scenePresetName", 2033443254,true));
			// Optional and kept as text; any parsing of the position is left to the caller.
			if (haxe.root.Reflect.hasField(value, "startingPosition")) {
				 this._startingPosition = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value,"startingPosition", 433069705,true));
			}
			this._timeBetweenAttack= haxe.lang.Runtime.getField_f(value, "timeBetweenAttack", 928040803,true);
			this._type= haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "type", 1292432058,true));
			this._unitySceneName= haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "unitySceneName", 1925066114,true));
			this._verticalViewLimit= new evtedor.lanvetor.defTypes.Vector2(haxe.lang.Runtime.getField(value, "verticalViewLimit", 1427010368,true));
		}
		
		
		/// <summary>
		/// Backing fields are protected so subclasses can read them; the public surface is the
		/// read-only properties below.
		/// </summary>
		protected double _aggroPerSecond;
		
		protected string _bodyPart;
		
		protected string _bossDescription;
		
		protected string _bossIcon;
		
		protected string _bossName;
		
		protected string _description;
		
		protected int _duration;
		
		protected int _energyCost;
		
		protected int _exp;
		
		/// <summary>
		/// Null when the failReward key was absent.
		/// </summary>
		protected evtedor.lanvetor.defTypes.RewardValue _failReward;
		
		/// <summary>
		/// Null means the key was absent; a value means it was given, including 0.
		/// </summary>
		protected System.Nullable<int> _friendsToAccess;
		
		protected int _globalMapIndex;
		
		protected evtedor.lanvetor.defTypes.Vector2 _horizontalViewLimit;
		
		protected string _hostageBundleName;
		
		protected string _icon;
		
		protected double _initialAggro;
		
		protected string _introPresetName;
		
		protected int _killsToComplete;
		
		protected string _lockingMission;
		
		/// <summary>
		/// The dictionary properties return this same instance, so changes a caller makes to it are
		/// seen by every later reader.
		/// </summary>
		protected System.Collections.Generic.Dictionary<string, double> _maxWeaponParams;
		
		protected System.Collections.Generic.Dictionary<string, double> _minWeaponParams;
		
		protected string _missionIntroId;
		
		protected string _missionOutroId;
		
		protected string _missionQueueId;
		
		protected string _mode;
		
		protected string _monsterBundlePattern;
		
		protected string _monsterHitBundlePattern;
		
		protected string _monsterHitSequence;
		
		protected System.Collections.Generic.Dictionary<string, string> _monsters;
		
		protected string _name;
		
		protected int _progressCurrent;
		
		protected int _progressTotal;
		
		protected string _region;
		
		protected string _requiredWeapon;
		
		protected string _requiredWeaponGroup;
		
		protected evtedor.lanvetor.defTypes.RewardValue _reward;
		
		protected string _scenePresetName;
		
		protected string _startingPosition;
		
		protected double _timeBetweenAttack;
		
		protected string _type;
		
		protected string _unitySceneName;
		
		protected evtedor.lanvetor.defTypes.Vector2 _verticalViewLimit;
		
		/// <summary>
		/// Each property forwards to its protected _get_ method, which returns the backing field
		/// unchanged.
		/// </summary>
		public evtedor.lanvetor.defTypes.Vector2 verticalViewLimit {
			get {
				return this._get_verticalViewLimit();
			}
		}
		
		
		public string unitySceneName {
			get {
				return this._get_unitySceneName();
			}
		}
		
		
		public string type {
			get {
				return this._get_type();
			}
		}
		
		
		public double timeBetweenAttack {
			get {
				return this._get_timeBetweenAttack();
			}
		}
		
		
		public string startingPosition {
			get {
				return this._get_startingPosition();
			}
		}
		
		
		public string scenePresetName {
			get {
				return this._get_scenePresetName();
			}
		}
		
		
		public evtedor.lanvetor.defTypes.RewardValue reward {
			get {
				return this._get_reward();
			}
		}
		
		
		public string requiredWeaponGroup {
			get {
				return this._get_requiredWeaponGroup();
			}
		}
		
		
		public string requiredWeapon {
			get {
				return this._get_requiredWeapon();
			}
		}
		
		
		public string region {
			get {
				return this._get_region();
			}
		}
		
		
		public int progressTotal {
			get {
				return this._get_progressTotal();
			}
		}
		
		
		public int progressCurrent {
			get {
				return this._get_progressCurrent();
			}
		}
		
		
		public string name {
			get {
				return this._get_name();
			}
		}
		
		
		/// <summary>
		/// Returns the stored dictionary itself rather than a copy.
		/// </summary>
		public System.Collections.Generic.Dictionary<string, string> monsters {
			get {
				return this._get_monsters();
			}
		}
		
		
		public string monsterHitSequence {
			get {
				return this._get_monsterHitSequence();
			}
		}
		
		
		public string monsterHitBundlePattern {
			get {
				return this._get_monsterHitBundlePattern();
			}
		}
		
		
		public string monsterBundlePattern {
			get {
				return this._get_monsterBundlePattern();
			}
		}
		
		
		public string mode {
			get {
				return this._get_mode();
			}
		}
		
		
		public string missionQueueId {
			get {
				return this._get_missionQueueId();
			}
		}
		
		
		public string missionOutroId {
			get {
				return this._get_missionOutroId();
			}
		}
		
		
		public string missionIntroId {
			get {
				return this._get_missionIntroId();
			}
		}
		
		
		public System.Collections.Generic.Dictionary<string, double> minWeaponParams {
			get {
				return this._get_minWeaponParams();
			}
		}
		
		
		public System.Collections.Generic.Dictionary<string, double> maxWeaponParams {
			get {
				return this._get_maxWeaponParams();
			}
		}
		
		
		public string lockingMission {
			get {
				return this._get_lockingMission();
			}
		}
		
		
		public int killsToComplete {
			get {
				return this._get_killsToComplete();
			}
		}
		
		
		public string introPresetName {
			get {
				return this._get_introPresetName();
			}
		}
		
		
		public double initialAggro {
			get {
				return this._get_initialAggro();
			}
		}
		
		
		public string icon {
			get {
				return this._get_icon();
			}
		}
		
		
		public string hostageBundleName {
			get {
				return this._get_hostageBundleName();
			}
		}
		
		
		public evtedor.lanvetor.defTypes.Vector2 horizontalViewLimit {
			get {
				return this._get_horizontalViewLimit();
			}
		}
		
		
		public int globalMapIndex {
			get {
				return this._get_globalMapIndex();
			}
		}
		
		
		/// <summary>
		/// Check HasValue before reading Value; a missing key leaves this null.
		/// </summary>
		public System.Nullable<int> friendsToAccess {
			get {
				return this._get_friendsToAccess();
			}
		}
		
		
		/// <summary>
		/// May be null, unlike reward.
		/// </summary>
		public evtedor.lanvetor.defTypes.RewardValue failReward {
			get {
				return this._get_failReward();
			}
		}
		
		
		public int exp {
			get {
				return this._get_exp();
			}
		}
		
		
		public int energyCost {
			get {
				return this._get_energyCost();
			}
		}
		
		
		public int duration {
			get {
				return this._get_duration();
			}
		}
		
		
		public string description {
			get {
				return this._get_description();
			}
		}
		
		
		public string bossName {
			get {
				return this._get_bossName();
			}
		}
		
		
		public string bossIcon {
			get {
				return this._get_bossIcon();
			}
		}
		
		
		public string bossDescription {
			get {
				return this._get_bossDescription();
			}
		}
		
		
		public string bodyPart {
			get {
				return this._get_bodyPart();
			}
		}
		
		
		public double aggroPerSecond {
			get {
				return this._get_aggroPerSecond();
			}
		}
		
		
		/// <summary>
		/// The _get_ methods are plain field reads with no conversion or caching.
		/// </summary>
		protected double _get_aggroPerSecond() {
			return this._aggroPerSecond;
		}
		
		
		protected string _get_bodyPart() {
			return this._bodyPart;
		}
		
		
		protected string _get_bossDescription() {
			return this._bossDescription;
		}
		
		
		protected string _get_bossIcon() {
			return this._bossIcon;
		}
		
		
		protected string _get_bossName() {
			return this._bossName;
		}
		
		
		protected string _get_description() {
			return this._description;
		}
		
		
		protected int _get_duration() {
			return this._duration;
		}
		
		
		protected int _get_energyCost() {
			return this._energyCost;
		}
		
		
		protected int _get_exp() {
			return this._exp;
		}
		
		
		protected evtedor.lanvetor.defTypes.RewardValue _get_failReward() {
			return this._failReward;
		}
		
		
		/// <summary>
		/// Returns the Nullable as stored, so null passes through to the property.
		/// </summary>
		protected System.Nullable<int> _get_friendsToAccess() {
			return this._friendsToAccess;
		}
		
		
		protected int _get_globalMapIndex() {
			return this._globalMapIndex;
		}
		
		
		protected evtedor.lanvetor.defTypes.Vector2 _get_horizontalViewLimit() {
			return this._horizontalViewLimit;
		}
		
		
		protected string _get_hostageBundleName() {
			return this._hostageBundleName;
		}
		
		
		protected string _get_icon() {
			return this._icon;
		}
		
		
		protected double _get_initialAggro() {
			return this._initialAggro;
		}
		
		
		protected string _get_introPresetName() {
			return this._introPresetName;
		}
		
		
		protected int _get_killsToComplete() {
			return this._killsToComplete;
		}
		
		
		protected string _get_lockingMission() {
			return this._lockingMission;
		}
		
		
		/// <summary>
		/// Returns the dictionary built in the constructor.
		/// </summary>
		protected System.Collections.Generic.Dictionary<string, double> _get_maxWeaponParams() {
			return this._maxWeaponParams;
		}
		
		
		protected System.Collections.Generic.Dictionary<string, double> _get_minWeaponParams() {
			return this._minWeaponParams;
		}
		
		
		protected string _get_missionIntroId() {
			return this._missionIntroId;
		}
		
		
		protected string _get_missionOutroId() {
			return this._missionOutroId;
		}
		
		
		protected string _get_missionQueueId() {
			return this._missionQueueId;
		}
		
		
		protected string _get_mode() {
			return this._mode;
		}
		
		
		protected string _get_monsterBundlePattern() {
			return this._monsterBundlePattern;
		}
		
		
		protected string _get_monsterHitBundlePattern() {
			return this._monsterHitBundlePattern;
		}
		
		
		protected string _get_monsterHitSequence() {
			return this._monsterHitSequence;
		}
		
		
		protected System.Collections.Generic.Dictionary<string, string> _get_monsters() {
			return this._monsters;
		}
		
		
		protected string _get_name() {
			return this._name;
		}
		
		
		protected int _get_progressCurrent() {
			return this._progressCurrent;
		}
		
		
		protected int _get_progressTotal() {
			return this._progressTotal;
		}
		
		
		protected string _get_region() {
			return this._region;
		}
		
		
		protected string _get_requiredWeapon() {
			return this._requiredWeapon;
		}
		
		
		protected string _get_requiredWeaponGroup() {
			return this._requiredWeaponGroup;
		}
		
		
		protected evtedor.lanvetor.defTypes.RewardValue _get_reward() {
			return this._reward;
		}
		
		
		protected string _get_scenePresetName() {
			return this._scenePresetName;
		}
		
		
		protected string _get_startingPosition() {
			return this._startingPosition;
		}
		
		
		protected double _get_timeBetweenAttack() {
			return this._timeBetweenAttack;
		}
		
		
		protected string _get_type() {
			return this._type;
		}
		
		
		protected string _get_unitySceneName() {
			return this._unitySceneName;
		}
		
		
		protected evtedor.lanvetor.defTypes.Vector2 _get_verticalViewLimit() {
			return this._verticalViewLimit;
		}
		
		
	}
	
	
}

namespace evtedor.lanvetor.defTypes{
	/// <summary>
	/// Holds two per-key tables for a monster body part, both built from the nested objects of the
	/// input.
	/// </summary>
	public class MonsterBodyPartValues{
		public MonsterBodyPartValues(object value){
			{
				System.Collections.Generic.Dictionary<string, double> parsed;
				// Both keys are required here; neither block is guarded by hasField.
				object o = haxe.lang.Runtime.getField(value, "damageMultipliers", 757741987,true);
				{
					System.Collections.Generic.Dictionary<string, double> result = new System.Collections.Generic.Dictionary<string, double>();
					int _g_counter = 0;
					haxe.root.Array _g_array = haxe.root.Reflect.fields(o);
					while (_g_counter < _g_array.length){
						string f = haxe.lang.Runtime.toString(_g_array.__get(_g_counter++));
						// Multipliers keep their fractions as doubles; an entry such as 1.5 stays
						// 1.5.
						result.Add(f, haxe.lang.Runtime.toDouble(haxe.root.Reflect.field(o, f)));
					}
					parsed = result;
					
				}
				
				this._damageMultipliers = parsed;
			}
			{
				System.Collections.Generic.Dictionary<string, int> parsed;
				object o = haxe.lang.Runtime.getField(value, "rewardForKill", 555447192,true);
				{
					System.Collections.Generic.Dictionary<string, int> result = new System.Collections.Generic.Dictionary<string, int>();
					int _g_counter = 0;
					haxe.root.Array _g_array = haxe.root.Reflect.fields(o);
					while (_g_counter < _g_array.length){
						string f = haxe.lang.Runtime.toString(_g_array.__get(_g_counter++));
						// Kill rewards go through toInt, so these values are whole numbers, unlike
						// the multipliers above.
						result.Add(f, haxe.lang.Runtime.toInt(haxe.root.Reflect.field(o, f)));
					}
					parsed = result;
					
				}
				
				// As in the other dictionary blocks, an object with no fields gives an empty
				// dictionary.
				this._rewardForKill = parsed;
			}
		}
		
		
		protected System.Collections.Generic.Dictionary<string, double> _damageMultipliers;
		
		protected System.Collections.Generic.Dictionary<string, int> _rewardForKill;
		
		public System.Collections.Generic.Dictionary<string, int> rewardForKill {
			get {
				return this._get_rewardForKill();
			}
		}
		
		
		public System.Collections.Generic.Dictionary<string, double> damageMultipliers {
			get {
				return this._get_damageMultipliers();
			}
		}
		
		
		/// <summary>
		/// Returns the same instance that the rewardForKill and damageMultipliers blocks stored.
		/// </summary>
		protected System.Collections.Generic.Dictionary<string, double> _get_damageMultipliers() {
			return this._damageMultipliers;
		}
		
		
		protected System.Collections.Generic.Dictionary<string, int> _get_rewardForKill() {
			return this._rewardForKill;
		}
		
		
	}
	
	
}

namespace evtedor.lanvetor.defTypes{
	/// <summary>
	/// Holds a single required double read from the key of the same name.
	/// </summary>
	public class MonsterExecutionDef{
		public MonsterExecutionDef(object value){
			// Read without a cast, so any fraction is kept.
			this._weaponCritMultipier= haxe.lang.Runtime.getField_f(value, "weaponCritMultipier", 1705758057,true);
		}
		
		
		protected double _weaponCritMultipier;
		
		public double weaponCritMultipier {
			get {
				return this._get_weaponCritMultipier();
			}
		}
		
		
		protected double _get_weaponCritMultipier() {
			return this._weaponCritMultipier;
		}
		
		
	}
	
	
}

namespace evtedor.lanvetor.defTypes{
	/// <summary>
	/// Holds two required doubles, with neither guarded nor truncated.
	/// </summary>
	public class MovingPresetDef{
		public MovingPresetDef(object value){
			this._acceleration= haxe.lang.Runtime.getField_f(value, "acceleration", 442564672,true);
			this._speed= haxe.lang.Runtime.getField_f(value, "speed", 23697287,true);
		}
		
		
		protected double _acceleration;
		
		protected double _speed;
		
		public double speed {
			get {
				return this._get_speed();
			}
		}
		
		
		public double acceleration {
			get {
				return this._get_acceleration();
			}
		}
		
		
		protected double _get_acceleration() {
			return this._acceleration;
		}
		
		
		protected double _get_speed() {
			return this._speed;
		}
		
		
	}
	
	
}

namespace evtedor.lanvetor.defTypes{
	/// <summary>
	/// Holds one pack: required text, price and profit tables, a list of product strings, a flag,
	/// and two optional texts.
	/// </summary>
	public class PackDef{
		public PackDef(object value){
			if (haxe.root.Reflect.hasField(value, "commonIcon")) {
				 this._commonIcon = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value,"commonIcon", 1255406148,true));
			}
			this._description= haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "description", 1595738364,true));
			this._name= haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "name", 1224700491,true));
			{
				System.Collections.Generic.Dictionary<string, int> parsed;
				// price maps each key to an int through toInt; an empty object yields an empty
				// dictionary.
				object o = haxe.lang.Runtime.getField(value, "price", 1217089161,true);
				{
					System.Collections.Generic.Dictionary<string, int> result = new System.Collections.Generic.Dictionary<string, int>();
					int _g_counter = 0;
					haxe.root.Array _g_array = haxe.root.Reflect.fields(o);
					while (_g_counter < _g_array.length){
						string f = haxe.lang.Runtime.toString(_g_array.__get(_g_counter++));
						result.Add(f, haxe.lang.Runtime.toInt(haxe.root.Reflect.field(o, f)));
					}
					parsed = result;
					
				}
				
				this._price = parsed;
			}
			{
				string[] parsed;
				// The explicit cast throws InvalidCastException if the products value is not a
				// haxe.root.Array.
				haxe.root.Array o1 = ((haxe.root.Array) (haxe.lang.Runtime.getField(value, "products", 1307662948,true)) );
				{
					// The result array is sized to the source length before filling, so an empty
					// source gives a zero-length array, not null.
					int l = o1.length;
					string[] result = new string[l];
					// The loop compares first and then decrements, so indices from length - 1 down
					// to 0 are filled. For length 3 it fills result[2], result[1], result[0]; the
					// check 0 > 0 then stops it. Each item keeps its source index, so the order is
					// preserved.
					while ((l)-- > 0) {
						result[l] = haxe.lang.Runtime.toString(o1.__get(l));
						
					}
					
					parsed = result;
				}
				
				this._products = parsed;
			}
			{
				System.Collections.Generic.Dictionary<string, int> parsed;
				// profit is parsed exactly like price but is a separate dictionary, so the two can
				// have different keys.
				object o = haxe.lang.Runtime.getField(value, "profit", 894630852,true);
				{
					System.Collections.Generic.Dictionary<string, int> result = new System.Collections.Generic.Dictionary<string, int>();
					int _g_counter = 0;
					haxe.root.Array _g_array = haxe.root.Reflect.fields(o);
					while (_g_counter < _g_array.length){
						string f = haxe.lang.Runtime.toString(_g_array.__get(_g_counter++));
						result.Add(f, haxe.lang.Runtime.toInt(haxe.root.Reflect.field(o, f)));
					}
					parsed = result;
					
				}
				
				this._profit = parsed;
			}
			// Required, and converted with toBool.
			this._reusable= haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "reusable", 531433195,true));
			if (haxe.root.Reflect.hasField(value, "ribbonText")) {
				 this._ribbonText = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value,"ribbonText", 1714974179,true));
			}
		}
		
		
		protected string _commonIcon;
		
		protected string _description;
		
		protected string _name;
		
		protected System.Collections.Generic.Dictionary<string, int> _price;
		
		/// <summary>
		/// The property returns this array itself, so element changes made by callers persist.
		/// </summary>
		protected string[] _products;
		
		protected System.Collections.Generic.Dictionary<string, int> _profit;
		
		protected bool _reusable;
		
		protected string _ribbonText;
		
		public string ribbonText {
			get {
				return this._get_ribbonText();
			}
		}
		
		
		public bool reusable {
			get {
				return this._get_reusable();
			}
		}
		
		
		public System.Collections.Generic.Dictionary<string, int> profit {
			get {
				return this._get_profit();
			}
		}
		
		
		public string[] products {
			get {
				return this._get_products();
			}
		}
		
		
		public System.Collections.Generic.Dictionary<string, int> price {
			get {
				return this._get_price();
			}
		}
		
		
		public string name {
			get {
				return this._get_name();
			}
		}
		
		
		public string description {
			get {
				return this._get_description();
			}
		}
		
		
		public string commonIcon {
			get {
				return this._get_commonIcon();
			}
		}
		
		
		protected string _get_commonIcon() {
			return this._commonIcon;
		}
		
		
		protected string _get_description() {
			return this._description;
		}
		
		
		protected string _get_name() {
			return this._name;
		}
		
		
		protected System.Collections.Generic.Dictionary<string, int> _get_price() {
			return this._price;
		}
		
		
		protected string[] _get_products() {
			return this._products;
		}
		
		
		protected System.Collections.Generic.Dictionary<string, int> _get_profit() {
			return this._profit;
		}
		
		
		protected bool _get_reusable() {
			return this._reusable;
		}
		
		
		protected string _get_ribbonText() {
			return this._ribbonText;
		}
		
		
	}
	
	
}

namespace evtedor.lanvetor.defTypes{
	/// <summary>
	/// Holds a counter's limit, its reset settings and a type text; all four keys are required.
	/// </summary>
	public class PeriodCounterDef{
		public PeriodCounterDef(object value){
			// The three numeric keys are truncated to int by the cast; for example 86400.7 becomes
			// 86400.
			this._maxCount= ((int) (haxe.lang.Runtime.getField_f(value, "maxCount", 1954584459,true)) );
			this._resetPeriod= ((int) (haxe.lang.Runtime.getField_f(value, "resetPeriod", 1529865264,true)) );
			this._resetUpdateTime= ((int) (haxe.lang.Runtime.getField_f(value, "resetUpdateTime", 1301871973,true)) );
			this._type= haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "type", 1292432058,true));
		}
		
		
		protected int _maxCount;
		
		protected int _resetPeriod;
		
		protected int _resetUpdateTime;
		
		protected string _type;
		
		public string type {
			get {
				return this._get_type();
			}
		}
		
		
		public int resetUpdateTime {
			get {
				return this._get_resetUpdateTime();
			}
		}
		
		
		public int resetPeriod {
			get {
				return this._get_resetPeriod();
			}
		}
		
		
		public int maxCount {
			get {
				return this._get_maxCount();
			}
		}
		
		
		protected int _get_maxCount() {
			return this._maxCount;
		}
		
		
		protected int _get_resetPeriod() {
			return this._resetPeriod;
		}
		
		
		protected int _get_resetUpdateTime() {
			return this._resetUpdateTime;
		}
		
		
		protected string _get_type() {
			return this._type;
		}
		
		
	}
	
	
}

namespace evtedor.lanvetor.defTypes{
	/// <summary>
	/// Holds two required integers for one player level, each truncated from the runtime number.
	/// </summary>
	public class PlayerLevelDef{
		public PlayerLevelDef(object value){
			this._exp= ((int) (haxe.lang.Runtime.getField_f(value, "exp", 5049501,true)) );
			this._hardPrize= ((int) (haxe.lang.Runtime.getField_f(value, "hardPrize", 975679399,true)) );
		}
		
		
		protected int _exp;
		
		protected int _hardPrize;
		
		public int hardPrize {
			get {
				return this._get_hardPrize();
			}
		}
		
		
		public int exp {
			get {
				return this._get_exp();
			}
		}
		
		
		protected int _get_exp() {
			return this._exp;
		}
		
		
		protected int _get_hardPrize() {
			return this._hardPrize;
		}
		
		
	}
	
	
}

namespace evtedor.lanvetor.defTypes{
	/// <summary>
	/// Holds one product. id, type and amount are required; the icon, gift, wish, nextId and ogId
	/// texts are optional and stay null when their keys are absent.
	/// </summary>
	public class ProductDef{
		public ProductDef(object value){
			// Truncated to int, so a fractional amount such as 2.5 is stored as 2.
			this._amount= ((int) (haxe.lang.Runtime.getField_f(value, "amount", 1426264536,true)) );
			if (haxe.root.Reflect.hasField(value, "giftMessage")) {
				 this._giftMessage = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value,"giftMessage", 376847287,true));
			}
			if (haxe.root.Reflect.hasField(value, "giftTitle")) {
				 this._giftTitle = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value,"giftTitle", 1798160264,true));
			}
			// Optional here, whereas MissionPresetDef reads its icon key unconditionally.
			if (haxe.root.Reflect.hasField(value, "icon")) {
				 this._icon = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value,"icon", 1169352569,true));
			}
			this._id= haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "id", 23515,true));
			// nextId and ogId are stored only as text; nothing here resolves them to other
			// products.
			if (haxe.root.Reflect.hasField(value, "nextId")) {
				 this._nextId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value,"nextId", 1919166382,true));
			}
			if (haxe.root.Reflect.hasField(value, "ogId")) {
				 this._ogId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value,"ogId", 1236080403,true));
			}
			this._type= haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "type", 1292432058,true));
			if (haxe.root.Reflect.hasField(value, "wishMessage")) {
				 this._wishMessage = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value,"wishMessage", 742517600,true));
			}
			if (haxe.root.Reflect.hasField(value, "wishTitle")) {
				 this._wishTitle = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value,"wishTitle", 1788019441,true));
			}
		}
		
		
		protected int _amount;
		
		protected string _giftMessage;
		
		protected string _giftTitle;
		
		protected string _icon;
		
		protected string _id;
		
		protected string _nextId;
		
		protected string _ogId;
		
		protected string _type;
		
		protected string _wishMessage;
		
		protected string _wishTitle;
		
		/// <summary>
		/// These are read-only views, and each optional text may be null.
		/// </summary>
		public string wishTitle {
			get {
				return this._get_wishTitle();
			}
		}
		
		
		public string wishMessage {
			get {
				return this._get_wishMessage();
			}
		}
		
		
		public string type {
			get {
				return this._get_type();
			}
		}
		
		
		public string ogId {
			get {
				return this._get_ogId();
			}
		}
		
		
		public string nextId {
			get {
				return this._get_nextId();
			}
		}
		
		
		public string id {
			get {
				return this._get_id();
			}
		}
		
		
		public string icon {
			get {
				return this._get_icon();
			}
		}
		
		
		public string giftTitle {
			get {
				return this._get_giftTitle();
			}
		}
		
		
		public string giftMessage {
			get {
				return this._get_giftMessage();
			}
		}
		
		
		public int amount {
			get {
				return this._get_amount();
			}
		}
		
		
		protected int _get_amount() {
			return this._amount;
		}
		
		
		protected string _get_giftMessage() {
			return this._giftMessage;
		}
		
		
		protected string _get_giftTitle() {
			return this._giftTitle;
		}
		
		
		protected string _get_icon() {
			return this._icon;
		}
		
		
		/// <summary>
		/// id is always assigned by the constructor, unlike the optional fields around it.
		/// </summary>
		protected string _get_id() {
			return this._id;
		}
		
		
		protected string _get_nextId() {
			return this._nextId;
		}
		
		
		protected string _get_ogId() {
			return this._ogId;
		}
		
		
		protected string _get_type() {
			return this._type;
		}
		
		
		protected string _get_wishMessage() {
			return this._wishMessage;
		}
		
		
		protected string _get_wishTitle() {
			return this._wishTitle;
		}
		
		
	}
	
	
}
