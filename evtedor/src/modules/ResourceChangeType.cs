/*
 * Defines a two-value enumeration whose instances hold an index into a shared name table.
 */
namespace evtedor.modules {
    public class ResourceChangeType : haxe.lang.Enum {
        public ResourceChangeType(int index) : base(index) {
        }
        public static readonly string[] __hx_constructs = new string[]{"Spend", "Receive"};
        public static readonly ResourceChangeType Spend = new ResourceChangeType(0);
        public static readonly ResourceChangeType Receive = new ResourceChangeType(1);
        public override string getTag() {
            // The index picks the name, so Spend gives "Spend" and Receive gives "Receive".
            return __hx_constructs[index];
        }
    }
}
