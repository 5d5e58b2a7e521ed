// Replacement for the Haxe C# runtime (haxe.lang), which no registry serves: only the members that
// the generated code calls. A record is a Dictionary<string, object>; a missing field reads as null.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace haxe.lang
{
	public static class Runtime
	{
		/// <summary>
		/// Marks an argument that travelled in the unboxed float slot instead of the dynamic one.
		/// </summary>
		public static readonly object undefined = new object();

		public static object getField(object obj, string field, int fieldHash, bool throwErrors)
		{
			var hxObject = obj as HxObject;
			if (hxObject != null)
				return hxObject.__hx_getField(field, fieldHash, throwErrors, false, false);
			object value = null;
			var record = obj as IDictionary<string, object>;
			if (record != null)
				record.TryGetValue(field, out value);
			return value;
		}

		public static double getField_f(object obj, string field, int fieldHash, bool throwErrors)
		{
			return toDouble(getField(obj, field, fieldHash, throwErrors));
		}

		public static string toString(object obj)
		{
			if (obj == null)
				return null;
			if (obj is bool)
				return (bool) obj ? "true" : "false";
			if (obj is double && Math.Floor((double) obj) == (double) obj && Math.Abs((double) obj) < 1e15)
				return ((long) (double) obj).ToString(CultureInfo.InvariantCulture);
			return Convert.ToString(obj, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Truncates toward zero: 2.9 gives 2 and -2.9 gives -2. Null gives 0.
		/// </summary>
		public static int toInt(object obj)
		{
			return obj == null ? 0 : (int) toDouble(obj);
		}

		public static double toDouble(object obj)
		{
			return obj == null ? 0.0 : Convert.ToDouble(obj, CultureInfo.InvariantCulture);
		}

		public static bool toBool(object obj)
		{
			return obj != null && (bool) obj;
		}
	}

	public class HxObject
	{
		public virtual object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
		{
			if (throwErrors)
				throw new Exception("Field not found: " + field);
			return null;
		}

		public virtual object __hx_setField(string field, int hash, object value, bool handleProperties)
		{
			throw new Exception("Cannot set field: " + field);
		}

		public virtual void __hx_getFields(haxe.root.Array baseArr)
		{
		}
	}

	public abstract class Enum
	{
		public readonly int index;

		protected Enum(int index)
		{
			this.index = index;
		}

		public abstract string getTag();
	}

	public class EmptyObject
	{
		public static readonly EmptyObject EMPTY = new EmptyObject();
	}

	/// <summary>
	/// A closure of the given arity; type 0 returns an object, type 1 a double. The invoke variant
	/// that a closure does not override falls back on the one that its type registers.
	/// </summary>
	public class Function
	{
		private readonly int _arity;
		private readonly int _type;

		protected Function(int arity, int type)
		{
			_arity = arity;
			_type = type;
		}

		public virtual object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
		{
			if (_type != 1)
				throw new InvalidOperationException("Function of arity " + _arity + " has no object result");
			return __hx_invoke1_f(__fn_float1, __fn_dyn1);
		}

		public virtual double __hx_invoke1_f(double __fn_float1, object __fn_dyn1)
		{
			if (_type != 0)
				throw new InvalidOperationException("Function of arity " + _arity + " has no float result");
			return Runtime.toDouble(__hx_invoke1_o(__fn_float1, __fn_dyn1));
		}
	}
}
