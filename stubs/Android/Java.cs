// Stand-in for Mono.Android's Java.Lang binding (Java.Lang.Object, Java.Lang.String, ICharSequence):
// plain .NET objects; the implicit conversions wrap .NET values the way the Java peers would.
using System;
using System.Collections;
using System.Linq;

namespace Java.Lang
{
    /// <summary>
    /// Plain .NET objects stand in for Java peers: Wrap and the implicit conversions keep the .NET
    /// value, and Equals, GetHashCode and ToString work on that value.
    /// </summary>
    public interface ICharSequence : IEnumerable
    {
        string ToString();
    }

    public class Object : IDisposable
    {
        internal object _value;

        public Object() { }

        internal static Object Wrap(object value)
        {
            if (value == null)
                return null;
            if (value is Object o)
                return o;
            if (value is string s)
                return new String(s);
            return new Object { _value = value };
        }

        public T[] ToArray<T>()
        {
            if (_value is IEnumerable items)
                return items.Cast<object>().Select(i => (T)Convert.ChangeType(i, typeof(T))).ToArray();
            return new T[0];
        }

        /// <summary>
        /// Dispose does nothing in this stub, while the real Java.Lang.Object releases its
        /// reference to the Java peer.
        /// </summary>
        public virtual void Dispose() { }

        public override string ToString() => _value != null ? Convert.ToString(_value, System.Globalization.CultureInfo.InvariantCulture) : GetType().FullName;

        public override bool Equals(object obj)
        {
            if (_value != null && obj is Object other && other._value != null)
                return _value.Equals(other._value);
            return base.Equals(obj);
        }

        public override int GetHashCode() => _value != null ? _value.GetHashCode() : base.GetHashCode();

        public static implicit operator Object(string value) => value == null ? null : new String(value);
        public static implicit operator Object(int value) => Wrap(value);
        public static implicit operator Object(int[] value) => Wrap(value);
    }

    public sealed class String : Object, ICharSequence
    {
        readonly string _text;

        public String(string text)
        {
            _text = text ?? "";
            _value = _text;
        }

        public IEnumerator GetEnumerator() => _text.GetEnumerator();

        public override string ToString() => _text;
    }

    public class Exception : System.Exception
    {
        public Exception(string message) : base(message) { }
    }
}

namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
    }
}
