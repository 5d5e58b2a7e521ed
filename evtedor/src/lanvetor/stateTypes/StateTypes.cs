/*
 * Four one-argument callables on the haxe.lang.Function runtime: two return their argument as a
 * string, and two convert their argument to an int. Each invoke method rebuilds the single
 * argument from a float slot and a dynamic slot, then passes it to Delegate. The float slot is
 * used only when the dynamic slot holds Runtime.undefined. The Dispatch and new pairs have
 * identical bodies.
 */
using System;

namespace evtedor.lanvetor.stateTypes {
	public class Player_Dispatch_521__Fun_0 : global::haxe.lang.Function {
		public    static   Player_Dispatch_521__Fun_0 __hx_current;

		public    Player_Dispatch_521__Fun_0() : base(1, 0) {
		}
		
		
		public    override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// For a call with float 3 and an undefined dynamic argument, this gives
			// Runtime.toString of the boxed 3. Otherwise it gives the dynamic argument's string
			// form.
			string a = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1))) ) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			return this.Delegate(a);
		}
		
		
		public   string Delegate(string k2) {
			return k2;
		}
		
	}
}


namespace evtedor.lanvetor.stateTypes {
	public class Player_Dispatch_521__Fun : global::haxe.lang.Function {
		public    static   Player_Dispatch_521__Fun __hx_current;

		public    Player_Dispatch_521__Fun() : base(1, 1) {
		}
		
		
		public    override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object a = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1)) : __fn_dyn1 );
			// Delegate's int result widens to double to fit this float-returning invoke.
			return this.Delegate(a);
		}
		
		
		public   int Delegate(object v2) {
			// The value comes from Runtime.toInt, and the cast narrows its result to int.
			return ((int) (global::haxe.lang.Runtime.toInt(v2)) );
		}
		
	}
}


namespace evtedor.lanvetor.stateTypes {
	public class Player_new_521__Fun_0 : global::haxe.lang.Function {
		public    static   Player_new_521__Fun_0 __hx_current;

		public    Player_new_521__Fun_0() : base(1, 0) {
		}
		
		
		public    override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// The argument is resolved the same way as in Player_Dispatch_521__Fun_0.
			string a = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1))) ) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			return this.Delegate(a);
		}
		
		
		public   string Delegate(string k2) {
			return k2;
		}
		
	}
}


namespace evtedor.lanvetor.stateTypes {
	public class Player_new_521__Fun : global::haxe.lang.Function {
		public    static   Player_new_521__Fun __hx_current;

		public    Player_new_521__Fun() : base(1, 1) {
		}
		
		
		public    override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			// A float-slot value stays boxed until Delegate converts it.
			object a = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1)) : __fn_dyn1 );
			return this.Delegate(a);
		}
		
		
		public   int Delegate(object v2) {
			return ((int) (global::haxe.lang.Runtime.toInt(v2)) );
		}
		
	}
}
