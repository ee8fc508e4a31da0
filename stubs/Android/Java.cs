// Stand-in for Mono.Android's Java.Lang binding (Java.Lang.Object, Java.Lang.String, ICharSequence):
// plain .NET objects; the implicit conversions wrap .NET values the way the Java peers would.
using System;
using System.Collections;
using System.Linq;

namespace Java.Lang
{
    public interface ICharSequence : IEnumerable
    {
        int Length();
        string ToString();
    }

    public class Object : IDisposable
    {
        internal object _value;

        public Object() { }

        public Object(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) { }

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

        /// <summary>The .NET value this object wraps (itself when it wraps none).</summary>
        internal object Unwrap() => _value ?? this;

        public IntPtr Handle => IntPtr.Zero;

        public T[] ToArray<T>()
        {
            if (_value is IEnumerable items)
                return items.Cast<object>().Select(i => (T)Convert.ChangeType(i, typeof(T))).ToArray();
            return new T[0];
        }

        public T JavaCast<T>() where T : class => this as T;

        public virtual void Dispose() { }

        protected virtual void Dispose(bool disposing) { }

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
        public static implicit operator Object(long value) => Wrap(value);
        public static implicit operator Object(bool value) => Wrap(value);
        public static implicit operator Object(double value) => Wrap(value);
        public static implicit operator Object(float value) => Wrap(value);
        public static implicit operator Object(int[] value) => Wrap(value);
        public static implicit operator Object(string[] value) => Wrap(value);

        public static explicit operator string(Object value) => value?.ToString();
        public static explicit operator int(Object value) => Convert.ToInt32(value._value);
        public static explicit operator long(Object value) => Convert.ToInt64(value._value);
        public static explicit operator bool(Object value) => Convert.ToBoolean(value._value);
        public static explicit operator double(Object value) => Convert.ToDouble(value._value);
        public static explicit operator int[](Object value) => value?.ToArray<int>();
        public static explicit operator string[](Object value) => value?.ToArray<string>();
    }

    public sealed class String : Object, ICharSequence
    {
        readonly string _text;

        public String(string text)
        {
            _text = text ?? "";
            _value = _text;
        }

        public int Length() => _text.Length;

        public IEnumerator GetEnumerator() => _text.GetEnumerator();

        public override string ToString() => _text;
    }

    public class Exception : System.Exception
    {
        public Exception() { }
        public Exception(string message) : base(message) { }
    }

    public class Runnable : Object
    {
        readonly Action _action;
        public Runnable(Action action) { _action = action; }
        public void Run() => _action?.Invoke();
    }
}

namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
        TransferLocalRef = 1,
        TransferGlobalRef = 2,
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Constructor | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name) { Name = name; }
        public RegisterAttribute(string name, string signature, string connector) { Name = name; Signature = signature; Connector = connector; }
        public string Name { get; }
        public string Signature { get; }
        public string Connector { get; }
        public bool DoNotGenerateAcw { get; set; }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class PreserveAttribute : Attribute
    {
        public bool AllMembers { get; set; }
    }

    public interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }
}
