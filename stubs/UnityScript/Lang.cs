// Stand-in for UnityScript's runtime library (UnityScript.Lang): the Array, the builtins and
// the late-bound call that the scripts decompiled from UnityScript (src/_C) use. Written here
// from what those scripts call; not UnityScript's own code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityScript.Lang {
	// UnityScript's dynamic array: holds any values and grows when an index past its end is set.
	public class Array {
		private readonly List<object> items = new List<object>();

		public Array(params object[] values) {
			items.AddRange(values);
		}

		public int length => items.Count;

		public object this[int index] {
			get => items[index];
			set {
				while (items.Count <= index) items.Add(null);
				items[index] = value;
			}
		}

		public void Add(object value) => items.Add(value);
	}

	public static class UnityBuiltins {
		public static int parseInt(string value) => int.Parse(value, CultureInfo.InvariantCulture);

		public static float parseFloat(string value) => float.Parse(value, CultureInfo.InvariantCulture);
	}

	public static class UnityRuntimeServices {
		// Calls the method of that name whose parameters take the arguments' types.
		public static object Invoke(object target, string name, object[] args, Type scriptBaseType) {
			return target.GetType().GetMethod(name, args.Select(a => a.GetType()).ToArray()).Invoke(target, args);
		}
	}
}
