// Stand-in for the UnityScript runtime library that compiled UnityScript code calls: a growable
// untyped array that can be enumerated.
using System.Collections;

namespace UnityScript.Lang
{
    public class Array : IEnumerable
    {
        private readonly ArrayList items = new ArrayList();
        public void Add(object value) { items.Add(value); }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }
}
