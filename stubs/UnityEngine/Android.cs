// Stand-in for Unity's AndroidJavaObject: calls nothing on a device, only records the calls made on
// it (the device log), in the order they were made.
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		/// <summary>
		/// Every call made on any AndroidJavaObject, e.g. "new(android.os.Vibrator)",
		/// "Call(vibrate, 200)", "Call(vibrate, [9, 5], 0)", "GetStatic(currentActivity)".
		/// Tests read it and may clear it.
		/// </summary>
		public static readonly List<string> Calls = new List<string>();

		readonly string className;

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
			Record("new", className, args);
		}

		AndroidJavaObject(string className, bool unrecorded) { this.className = className; }

		public void Call(string methodName, params object[] args) { Record("Call", methodName, args); }

		public T Call<T>(string methodName, params object[] args)
		{
			Record("Call", methodName, args);
			return Result<T>(methodName);
		}

		public void CallStatic(string methodName, params object[] args) { Record("CallStatic", methodName, args); }

		public T CallStatic<T>(string methodName, params object[] args)
		{
			Record("CallStatic", methodName, args);
			return Result<T>(methodName);
		}

		public T Get<T>(string fieldName)
		{
			Record("Get", fieldName, null);
			return Result<T>(fieldName);
		}

		public T GetStatic<T>(string fieldName)
		{
			Record("GetStatic", fieldName, null);
			return Result<T>(fieldName);
		}

		// A Java object asked for comes back as another recording object; any other value as its
		// default (false, 0, null): the stand-in device answers nothing.
		T Result<T>(string member)
		{
			if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(className + "." + member, true);
			return default(T);
		}

		static void Record(string kind, string member, object[] args)
		{
			StringBuilder sb = new StringBuilder(kind).Append('(').Append(member);
			if (args != null)
				foreach (object a in args) sb.Append(", ").Append(Format(a));
			Calls.Add(sb.Append(')').ToString());
		}

		static string Format(object a)
		{
			if (a == null) return "null";
			if (a is AndroidJavaObject o) return o.className;
			if (a is System.Array arr)
			{
				List<string> parts = new List<string>();
				foreach (object e in arr) parts.Add(Format(e));
				return "[" + string.Join(", ", parts) + "]";
			}
			return System.Convert.ToString(a, System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}
