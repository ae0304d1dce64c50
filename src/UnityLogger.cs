/*
 * Binds UnityEngine.Debug's logging methods through reflection, without a compile-time Unity
 * reference, and routes ILogger calls to them. Debug and Info both go to Debug.Log.
 */
namespace QUtils {
    /// <summary>
    /// Logger for Unity
    /// </summary>
    public class UnityLogger : ILogger {
        internal static System.Type type;
        private static System.Action<object> Debug_Log;
        private static System.Action<object> Debug_LogWarn;
        private static System.Action<object> Debug_LogErr;
        private static System.Action<System.Exception> Debug_LogException;

        static UnityLogger() {  // type & methods are looked up at runtime on first use
            try {
                // If GetType returns null, the next GetMethod call throws, and the catch leaves
                // every delegate null. If a later lookup fails, the delegates bound before it keep
                // working and the rest stay null, which the ?.Invoke calls allow.
                type = System.Type.GetType("UnityEngine.Debug,UnityEngine");
                Debug_Log = (System.Action<object>)type.GetMethod("Log", new System.Type[] { typeof(object) }).CreateDelegate(typeof(System.Action<object>));
                Debug_LogWarn = (System.Action<object>)type.GetMethod("LogWarning", new System.Type[] { typeof(object) }).CreateDelegate(typeof(System.Action<object>));
                Debug_LogErr = (System.Action<object>)type.GetMethod("LogError", new System.Type[] { typeof(object) }).CreateDelegate(typeof(System.Action<object>));
                Debug_LogException = (System.Action<System.Exception>)type.GetMethod("LogException", new System.Type[] { typeof(System.Exception) }).CreateDelegate(typeof(System.Action<System.Exception>));
            }
            catch (System.Exception) { }   // don't use QLog.E in static constructor
        }

        /// <summary>
        /// Each message is formatted as "{tag} {msg}", so tag "Net" with msg 5 gives "Net 5", and a
        /// null tag leaves a leading space.
        /// </summary>
        public void Debug(object msg, string tag = null) { Debug_Log?.Invoke($"{tag} {msg}"); }
        public void Info(object msg, string tag = null) { Debug_Log?.Invoke($"{tag} {msg}"); }
        public void Warn(object msg, string tag = null) { Debug_LogWarn?.Invoke($"{tag} {msg}"); }
        public void Err(object msg, string tag = null) { Debug_LogErr?.Invoke($"{tag} {msg}"); }
    }
}
