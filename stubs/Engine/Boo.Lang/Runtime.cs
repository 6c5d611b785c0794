// Stand-in for Boo.Lang and Boo.Lang.Runtime, the runtime that UnityScript's compiled code calls: duck-typed
// equality, coercion, unboxing and the + operator on mixed strings and numbers.
using System;
using System.Globalization;

namespace Boo.Lang
{
    [AttributeUsage(AttributeTargets.All)]
    public class DuckTypedAttribute : Attribute { }
}

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        static bool IsNumber(object o) => o is int || o is long || o is float || o is double || o is short || o is byte || o is decimal;

        public static bool EqualityOperator(object a, object b)
        {
            if (a is UnityEngine.Object ua) return ua == (b as UnityEngine.Object) && (b == null || b is UnityEngine.Object);
            if (b is UnityEngine.Object ub) return ub == (a as UnityEngine.Object) && a == null;
            if (a == null || b == null) return a == null && b == null;
            if (IsNumber(a) && IsNumber(b)) return Convert.ToDouble(a) == Convert.ToDouble(b);
            return a.Equals(b);
        }

        public static bool op_Equality(object a, object b) => EqualityOperator(a, b);

        public static object Coerce(object value, Type toType)
        {
            if (value == null || toType.IsInstanceOfType(value)) return value;
            if (toType == typeof(string)) return Convert.ToString(value, CultureInfo.InvariantCulture);
            if (toType.IsPrimitive && value is IConvertible) return Convert.ChangeType(value, toType, CultureInfo.InvariantCulture);
            throw new InvalidCastException($"Cannot coerce {value.GetType()} to {toType}");
        }

        public static int UnboxInt32(object value) => Convert.ToInt32(value, CultureInfo.InvariantCulture);

        static string Text(object o) => Convert.ToString(o, CultureInfo.InvariantCulture);
        public static string op_Addition(string a, string b) => a + b;
        public static string op_Addition(string a, object b) => a + Text(b);
        public static string op_Addition(object a, string b) => Text(a) + b;
    }
}
