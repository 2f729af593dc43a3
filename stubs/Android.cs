// Stand-in for the Unity engine's Android bridge and, behind it, the Android activity with its ad,
// analytics and login SDKs: a host that is not rebuilt. It shows no ad and pays no reward; it writes
// each call and keeps it in Calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        /// <summary>Each call to the activity, as "Method(arg, arg)".</summary>
        public static readonly List<string> Calls = new List<string>();

        internal AndroidJavaObject() { }

        public void Call(string methodName, params object[] args)
        {
            string call = methodName + "(" + string.Join(", ", args.Select(a => a is string[] s ? "[" + string.Join(", ", s) + "]" : a)) + ")";
            Calls.Add(call);
            Debug.Log("activity." + call);
        }

        /// <summary>UChannel answers the host's channel; anything else, default(T).</summary>
        public T Call<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            return methodName == "UChannel" ? (T)(object)Host.channel : default(T);
        }

        public void Dispose() { }

        public override string ToString() => "activity";
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        static readonly AndroidJavaObject activity = new AndroidJavaObject();

        public AndroidJavaClass(string className) { }

        /// <summary>"currentActivity" gives the one activity.</summary>
        public T GetStatic<T>(string fieldName) => (T)(object)activity;
    }
}
