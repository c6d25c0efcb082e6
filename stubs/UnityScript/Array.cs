// Stand-in for UnityScript.Lang.Array: built from a collection, turned back into a typed array.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		List<object> items = new List<object>();

		public Array(IEnumerable collection)
		{
			foreach (object item in collection)
				items.Add(item);
		}

		public System.Array ToBuiltin(Type type)
		{
			System.Array builtin = System.Array.CreateInstance(type, items.Count);
			for (int i = 0; i < items.Count; i++)
				builtin.SetValue(items[i], i);
			return builtin;
		}
	}
}
