// Stand-in for UnityScript.Lang: the dynamic Array of UnityScript (grows when an index past its end is set)
// and UnityBuiltins' parseInt / parseFloat.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace UnityScript.Lang
{
    public class Array : IEnumerable
    {
        readonly List<object> items;
        public Array() { items = new List<object>(); }
        public Array(params object[] values) { items = new List<object>(values); }

        public int length
        {
            get => items.Count;
            set { while (items.Count < value) items.Add(null); if (items.Count > value) items.RemoveRange(value, items.Count - value); }
        }
        public object this[int index]
        {
            get => items[index];
            set { if (index >= items.Count) length = index + 1; items[index] = value; }
        }
        public int push(object value) { items.Add(value); return items.Count; }
        /// <summary>Removes count items from index (as far as the array goes) and gives them.</summary>
        public Array splice(int index, int count)
        {
            index = System.Math.Clamp(index, 0, items.Count);
            count = System.Math.Clamp(count, 0, items.Count - index);
            var removed = new Array(items.GetRange(index, count).ToArray());
            items.RemoveRange(index, count);
            return removed;
        }
        public IEnumerator GetEnumerator() => items.GetEnumerator();
        public override string ToString() => string.Join(",", items);
    }

    public static class UnityBuiltins
    {
        public static int parseInt(string value)
        {
            double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out double d);
            return (int)d;
        }
        public static float parseFloat(string value)
        {
            float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out float f);
            return f;
        }
    }
}
