// Stand-in for the phone behind Unity's AndroidJavaClass/AndroidJavaObject: the activity, its content
// resolver and Settings.Secure's android_id, which answers the device id of the settings.
namespace UnityEngine
{
    public class AndroidJavaObject
    {
        internal readonly string className;

        internal AndroidJavaObject(string className) { this.className = className; }

        public FieldType GetStatic<FieldType>(string fieldName)
        {
            object v = className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity" ? new AndroidJavaObject("android.app.Activity") : null;
            return (FieldType)v;
        }

        public ReturnType Call<ReturnType>(string methodName, params object[] args)
        {
            object v = methodName == "getContentResolver" ? new AndroidJavaObject("android.content.ContentResolver") : null;
            return (ReturnType)v;
        }

        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
        {
            // Only Settings.Secure's android_id answers, with the settings' device id; any other
            // call gives null.
            object v = className == "android.provider.Settings$Secure" && methodName == "getString" && args.Length == 2 && (string)args[1] == "android_id"
                ? StandIn.Settings.DeviceId : null;
            return (ReturnType)v;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
