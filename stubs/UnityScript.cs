// Stand-in for the UnityScript and Boo runtime libraries that compiled UnityScript code calls: a
// growable untyped array, its enumeration, and unboxing of an int.
using System.Collections;

namespace UnityScript.Lang
{
    public class Array : IEnumerable
    {
        private readonly ArrayList items = new ArrayList();
        public void Add(object value) { items.Add(value); }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public static class UnityRuntimeServices
    {
        public static IEnumerator GetEnumerator(object obj) { return ((IEnumerable)obj).GetEnumerator(); }
    }
}

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static int UnboxInt32(object value) { return System.Convert.ToInt32(value); }
    }
}
