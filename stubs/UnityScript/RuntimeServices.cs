// Stand-in for Boo's runtime (Boo.Lang.Runtime.RuntimeServices): the late-bound property access,
// conversions and operators that the scripts decompiled from UnityScript (src/_C) use. Written
// here from what those scripts call; not Boo's own code.
using System;
using System.Reflection;

namespace Boo.Lang.Runtime {
	public static class RuntimeServices {
		// A property or a public field of that name on the target.
		public static object GetProperty(object target, string name) {
			PropertyInfo property = target.GetType().GetProperty(name);
			return property != null ? property.GetValue(target) : target.GetType().GetField(name).GetValue(target);
		}

		public static object SetProperty(object target, string name, object value) {
			PropertyInfo property = target.GetType().GetProperty(name);
			if (property != null) property.SetValue(target, value);
			else target.GetType().GetField(name).SetValue(target, value);
			return value;
		}

		// Booleans and numbers by their value, anything else by being there.
		public static bool ToBool(object value) {
			return value is IConvertible number && !(value is string) ? number.ToDouble(null) != 0 : value != null;
		}

		// The operators on boxed numbers (int with int stays int, else single), and + on strings.
		public static object InvokeBinaryOperator(string operatorName, object lhs, object rhs) {
			if (operatorName == "op_Addition" && (lhs is string || rhs is string)) return string.Concat(lhs, rhs);
			double a = Convert.ToDouble(lhs), b = Convert.ToDouble(rhs);
			if (operatorName == "op_GreaterThan") return a > b;
			double result = operatorName switch {
				"op_Addition" => a + b,
				"op_Multiply" => a * b,
				_ => throw new NotSupportedException(operatorName)
			};
			return lhs is int && rhs is int ? (object)(int)result : (float)result;
		}

		public static float UnboxSingle(object value) => Convert.ToSingle(value);

		public static object Coerce(object value, Type toType) {
			return value == null || toType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, toType);
		}

		public static string op_Addition(string lhs, string rhs) => lhs + rhs;
	}
}
