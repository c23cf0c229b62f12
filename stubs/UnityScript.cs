// Stand-in for UnityScript's runtime array (UnityScript.Lang.Array), a growable list of objects.
// Only the members that the game calls.
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		List<object> items;
		public Array(object[] values) { items = new List<object>(values); }
		public object this[int index] { get { return items[index]; } set { items[index] = value; } }
		public void Clear() { items.Clear(); }
	}
}
