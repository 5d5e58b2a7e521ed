/*
 * Holds one Context reference and exposes it both as a typed field and through hash-keyed dynamic
 * field get, set and listing.
 */
namespace evtedor.modules {
    public class TimeZoneModule : haxe.lang.HxObject {
        /// <summary>
        /// Leaves context null and is used by __hx_createEmpty.
        /// </summary>
        public TimeZoneModule(haxe.lang.EmptyObject empty) {
        }
        public TimeZoneModule(Context context) {
            TimeZoneModule.__hx_ctor_evtedor_modules_TimeZoneModule(this, context);
        }
        public static void __hx_ctor_evtedor_modules_TimeZoneModule(TimeZoneModule __temp_me56, Context context) {
            __temp_me56.context = context;
        }
        public static object __hx_createEmpty() {
            return new TimeZoneModule(haxe.lang.EmptyObject.EMPTY);
        }
        public static object __hx_create(haxe.root.Array arr) {
            // Takes the context from the first array element, and the cast throws if that element
            // is a non-Context object.
            return new TimeZoneModule(((Context) (arr.__get(0)) ));
        }
        public Context context;
        public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
            switch (hash) {
                // This hash selects the context field, and any other hash falls through to the
                // base class.
                case 427267567: {
                    return this.context = ((Context) (value) );
                }
            }
            return base.__hx_setField(field, hash, value, handleProperties);
        }
        public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
            switch (hash) {
                case 427267567: {
                    return this.context;
                }
            }
            return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
        }
        public override void __hx_getFields(haxe.root.Array baseArr) {
            // Lists "context" before appending the base class's fields.
            baseArr.push("context");
            {
                base.__hx_getFields(baseArr);
            }
        }
    }
}
