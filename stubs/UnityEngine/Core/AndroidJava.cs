// Stand-in for UnityEngine.AndroidJavaObject/AndroidJavaClass: Java interop exists only on Android, so construction fails here.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		public AndroidJavaObject(string className, params object[] args) => throw new PlatformNotSupportedException("Java interop is only available on Android: " + className);
		/// <summary>
		/// These members call nothing and return default, where Unity invokes Java.
		/// </summary>
		public void Call(string methodName, params object[] args) { }
		public T Call<T>(string methodName, params object[] args) => default;
		public T GetStatic<T>(string fieldName) => default;
		public void Dispose() { }
	}
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
