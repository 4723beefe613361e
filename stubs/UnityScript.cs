// Stand-in for UnityScript's runtime: UnityScript.Lang.Array (a growable list) and
// Boo.Lang.Runtime.RuntimeServices.op_Addition (string concatenation). Not their code.
using System.Collections.Generic;
using System.Globalization;

namespace UnityScript.Lang
{
	public class Array
	{
		readonly List<object> items = new List<object>();

		public int length { get { return items.Count; } }
		public object this[int index] { get { return items[index]; } set { items[index] = value; } }

		public void Push(object value) { items.Add(value); }
		public void push(object value) { items.Add(value); }
		public void clear() { items.Clear(); }

		/// <summary>Takes the first element out and returns it.</summary>
		public object Shift()
		{
			object first = items[0];
			items.RemoveAt(0);
			return first;
		}
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>String concatenation; numbers are written in the invariant culture ("42.85").</summary>
		public static string op_Addition(string left, object right)
		{
			return left + System.Convert.ToString(right, CultureInfo.InvariantCulture);
		}
	}
}
