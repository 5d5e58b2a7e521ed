/*
 * Checks that definition classes built from string-keyed records read their fields correctly.
 * Doubles given for int fields are truncated toward zero, nested records become typed objects or
 * maps, and arrays keep their order. Missing optional fields stay null. The Record helper builds
 * each input from alternating key and value arguments. Later tests cover a tagged enum, a module's
 * field access through the runtime's reflection calls, and closure objects invoked with an
 * undefined or null argument.
 */
using System.Collections.Generic;
using evtedor.lanvetor.defTypes;
using evtedor.lanvetor.stateTypes;
using evtedor.modules;
using Xunit;

public class DefinitionTests
{
    /// <summary>
    /// Builds a record from alternating key and value arguments, e.g. Record("a", 1, "b", 2) gives
    /// two entries. An odd argument count throws on the last key because pairs[i + 1] is out of
    /// range, and a repeated key throws from Dictionary.Add.
    /// </summary>
    static Dictionary<string, object> Record(params object[] pairs)
    {
        var record = new Dictionary<string, object>();
        for (int i = 0; i < pairs.Length; i += 2)
            record.Add((string) pairs[i], pairs[i + 1]);
        return record;
    }

    [Fact]
    public void MissionPresetReadsNestedDefsMapsAndTruncatesInts()
    {
        // Values go in as doubles so the asserts can show the conversion: duration 2.9 reads as 2
        // and energyCost -2.9 as -2, which is truncation toward zero rather than flooring. The
        // numeric monster entry 3.0 comes back as the string "3".
        var def = new MissionPresetDef(Record(
            "name", "m1", "duration", 2.9, "energyCost", -2.9, "bossName", "Boss",
            "reward", Record("gold", 10.7, "gems", 2),
            "horizontalViewLimit", Record("x", 1.5, "y", -3.0),
            "maxWeaponParams", Record("damage", 2.5),
            "monsters", Record("a", "wolf", "b", 3.0)));

        Assert.Equal("m1", def.name);
        Assert.Equal(2, def.duration);
        Assert.Equal(-2, def.energyCost);
        Assert.Equal("Boss", def.bossName);
        Assert.Null(def.bossIcon);
        Assert.Null(def.failReward);
        Assert.Null(def.friendsToAccess);
        // Each reward entry is truncated on its own: gold 10.7 becomes 10, while gems 2 is already
        // an int and stays 2.
        Assert.Equal(new Dictionary<string, int> { { "gold", 10 }, { "gems", 2 } }, def.reward.values);
        Assert.Equal(1.5, def.horizontalViewLimit.x);
        Assert.Equal(-3.0, def.horizontalViewLimit.y);
        Assert.Equal(2.5, def.maxWeaponParams["damage"]);
        // A map field that was never given still reads as an empty map, unlike the absent scalar
        // fields above, which read as null.
        Assert.Empty(def.minWeaponParams);
        Assert.Equal("3", def.monsters["b"]);
    }

    [Fact]
    public void CollectionDefsKeepMapsAndArrayOrder()
    {
        // products is passed as a Haxe array and compared with a C# string array, so the order a,
        // b, c must survive the copy.
        var pack = new PackDef(Record(
            "name", "p", "price", Record("gold", 5.9), "products", new haxe.root.Array("a", "b", "c"),
            "profit", Record("gems", 1), "reusable", true, "ribbonText", "new"));
        Assert.Equal(new[] { "a", "b", "c" }, pack.products);
        Assert.Equal(5, pack.price["gold"]);
        Assert.True(pack.reusable);
        Assert.Equal("new", pack.ribbonText);
        Assert.Null(pack.commonIcon);

        var body = new MonsterBodyPartValues(Record(
            "damageMultipliers", Record("head", 2.5, "leg", 0.5), "rewardForKill", Record("gold", 3.2)));
        // The keys come back in insertion order, head then leg.
        Assert.Equal(new[] { "head", "leg" }, body.damageMultipliers.Keys);
        Assert.Equal(3, body.rewardForKill["gold"]);

        // orderInUI 2.9 truncates to 2 while value 1.5 keeps its fraction, so each field keeps its
        // own int or double type.
        var consumable = new ConsumableDef(Record(
            "orderInUI", 2.9, "price", Record("gold", 4), "type", "potion", "value", 1.5));
        Assert.Equal(2, consumable.orderInUI);
        Assert.Equal(4, consumable.price["gold"]);
        Assert.Equal(1.5, consumable.value);
    }

    [Fact]
    public void ScalarDefsReadRequiredAndOptionalFields()
    {
        Assert.Equal(1.25, new MonsterExecutionDef(Record("weaponCritMultipier", 1.25)).weaponCritMultipier);
        var moving = new MovingPresetDef(Record("speed", 2.5, "acceleration", 0.5));
        Assert.Equal(2.5, moving.speed);
        Assert.Equal(0.5, moving.acceleration);
        // maxCount 3.7 truncates to 3, and resetPeriod given as the int 60 reads back unchanged.
        // The absent resetUpdateTime reads as 0, not null.
        var counter = new PeriodCounterDef(Record("maxCount", 3.7, "resetPeriod", 60, "type", "daily"));
        Assert.Equal(3, counter.maxCount);
        Assert.Equal(60, counter.resetPeriod);
        Assert.Equal(0, counter.resetUpdateTime);
        Assert.Equal("daily", counter.type);
        var level = new PlayerLevelDef(Record("exp", 100.9, "hardPrize", 5));
        Assert.Equal(100, level.exp);
        Assert.Equal(5, level.hardPrize);

        // The id is numeric in the record and reads back as the string "42". The absent giftTitle
        // stays null.
        var product = new ProductDef(Record("amount", 7, "id", 42, "type", "gold", "nextId", "p2"));
        Assert.Equal("42", product.id);
        Assert.Equal("p2", product.nextId);
        Assert.Null(product.giftTitle);

        var stats = new CharacterStatsDef(Record(
            "name", "orc", "isBrave", true, "maxHealth", 10.5, "timeAfterDeath", 4.8, "timeToAttack", 0.0));
        Assert.Equal("orc", stats.name);
        Assert.True(stats.isBrave);
        Assert.Equal(10.5, stats.maxHealth);
        Assert.Equal(4, stats.timeAfterDeath);
        Assert.Equal(0.0, stats.timeToAttack);
        Assert.Null(stats.effectActiveTime);

        // Negative values truncate toward zero too: -2.9 becomes -2.
        var common = new CommonVariablesDef(Record("maxGiftCount", -2.9, "oneEnergyProductId", "energy1"));
        Assert.Equal(-2, common.maxGiftCount);
        Assert.Equal("energy1", common.oneEnergyProductId);
    }

    [Fact]
    public void ConditionKeepsAbsentApartFromFalseAndZero()
    {
        // With an empty record every optional condition reads as null, so "not set" stays distinct
        // from false or 0.
        var empty = new ConditionDef(Record());
        Assert.Null(empty.counter);
        Assert.Null(empty.haveAnyPayment);
        Assert.Null(empty.boughtOfferByPrice);

        var condition = new ConditionDef(Record(
            "counter", 0, "haveAnyPayment", false, "lastRegion", "r1", "havePaymentWithId", Record("p1", 2.5)));
        Assert.Equal(0, condition.counter);
        Assert.Equal(false, condition.haveAnyPayment);
        Assert.Equal("r1", condition.lastRegion);
        Assert.Equal(2, condition.havePaymentWithId["p1"]);
    }

    [Fact]
    public void ResourceChangeTypeTagsFollowIndex()
    {
        // Each enum value's tag is its own name, and Receive sits at index 1.
        Assert.Equal("Spend", ResourceChangeType.Spend.getTag());
        Assert.Equal("Receive", ResourceChangeType.Receive.getTag());
        Assert.Equal(1, ResourceChangeType.Receive.index);
    }

    [Fact]
    public void TimeZoneModuleContextGoesThroughRuntime()
    {
        var context = new Context();
        var module = new TimeZoneModule(context);
        // The runtime lookup takes the field name, a number and a throw flag. The same name and
        // number are used for the set further down.
        Assert.Same(context, haxe.lang.Runtime.getField(module, "context", 427267567, true));

        // __hx_create takes the constructor arguments as a Haxe array, which here holds only the
        // context.
        var created = (TimeZoneModule) TimeZoneModule.__hx_create(new haxe.root.Array(context));
        Assert.Same(context, created.context);

        // __hx_createEmpty leaves context null until it is assigned through __hx_setField.
        var empty = (TimeZoneModule) TimeZoneModule.__hx_createEmpty();
        Assert.Null(empty.context);
        empty.__hx_setField("context", 427267567, context, false);
        Assert.Same(context, empty.context);

        // Reflection lists exactly one field, context.
        var fields = haxe.root.Reflect.fields(module);
        Assert.Equal(1, fields.length);
        Assert.Equal("context", fields.__get(0));
        // Looking up an unknown field throws when the last flag is true and returns null when it
        // is false.
        Assert.ThrowsAny<System.Exception>(() => haxe.lang.Runtime.getField(module, "zone", 1, true));
        Assert.Null(haxe.lang.Runtime.getField(module, "zone", 1, false));
    }

    [Fact]
    public void PlayerClosuresConvertThroughFunction()
    {
        // The key closure returns its value as a string. The second argument carries the value
        // unless it is undefined; in that case the numeric first argument is used, so 5 gives "5".
        haxe.lang.Function keyDispatch = new Player_Dispatch_521__Fun_0();
        Assert.Equal("k", keyDispatch.__hx_invoke1_o(0, "k"));
        Assert.Equal("5", keyDispatch.__hx_invoke1_o(5, haxe.lang.Runtime.undefined));
        Assert.Equal("k", new Player_new_521__Fun_0().__hx_invoke1_o(0, "k"));

        // The value closure truncates toward zero: 2.9 gives 2.0, and -3.5 passed in the numeric
        // slot gives -3.0. A null argument yields 0.0.
        haxe.lang.Function valueDispatch = new Player_Dispatch_521__Fun();
        Assert.Equal(2.0, valueDispatch.__hx_invoke1_f(0, 2.9));
        Assert.Equal(-3.0, valueDispatch.__hx_invoke1_f(-3.5, haxe.lang.Runtime.undefined));
        Assert.Equal(0.0, valueDispatch.__hx_invoke1_f(7, null));
        // The constructor-side closure does the same conversion through the object-returning entry
        // point, turning 4.2 into 4.0.
        Assert.Equal(4.0, new Player_new_521__Fun().__hx_invoke1_o(0, 4.2));
    }
}
