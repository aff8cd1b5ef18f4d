// Stand-in for UnityScript's Array class (not Unity's code): a growable list of objects.
using System.Collections.Generic;

namespace UnityScript.Lang
{
    public class Array
    {
        List<object> items = new List<object>();
        public void Add(object o) => items.Add(o);
        public object this[int i] { get => items[i]; set => items[i] = value; }
        public int length => items.Count;
        public void Clear() => items.Clear();
    }
}
