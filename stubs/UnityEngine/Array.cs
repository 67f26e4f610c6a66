// Stand-in for the list type of Unity's UnityScript runtime.
using System.Collections;
using System.Collections.Generic;

namespace UnityScript.Lang
{
    public class Array : IEnumerable
    {
        readonly List<object> items = new List<object>();

        public void Add(object item) => items.Add(item);

        public int length => items.Count;

        public object this[int index]
        {
            get => items[index];
            set => items[index] = value;
        }

        public IEnumerator GetEnumerator() => items.GetEnumerator();
    }
}
