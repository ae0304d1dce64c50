/*
 * Filters log calls through a level window and forwards them to one replaceable ILogger sink.
 * Logger stays null, so every call does nothing, unless the Unity Debug type was found or a caller
 * assigns a logger.
 */
namespace QUtils {
    using System;

    public interface ILogger {
        void Debug(object msg, string tag = null);
        void Info(object msg, string tag = null);
        void Warn(object msg, string tag = null);
        void Err(object msg, string tag = null);
    }

    public static class QLog {
        public enum Level : byte { Debug = 0, Info = 1, Warn = 2, Error = 3 } // 枚举类型
        
        public static ILogger Logger;        // log then pass to logger

        public static Level MaximumLevel;    // no more than
        public static Level MinimumLevel;    // no less than

        static QLog() {
            Logger = null;
            MaximumLevel = Level.Error;
            MinimumLevel = Level.Debug;
            // Reading this field first runs UnityLogger's static constructor, which leaves it null
            // when UnityEngine.Debug cannot be resolved.
            if (UnityLogger.type != null) Logger = new UnityLogger();
        }
        /// <summary>
        /// A message passes only when MinimumLevel &lt;= its level &lt;= MaximumLevel. For example,
        /// Minimum Warn with Maximum Error lets W and E through and drops D and I, and Minimum
        /// above Maximum drops everything.
        /// </summary>
        public static void D(object msg, string tag = null) { if (MinimumLevel <= Level.Debug && MaximumLevel >= Level.Debug) Logger?.Debug(msg, tag); }
        public static void I(object msg, string tag = null) { if (MinimumLevel <= Level.Info && MaximumLevel >= Level.Info) Logger?.Info(msg, tag); }
        public static void W(object msg, string tag = null) { if (MinimumLevel <= Level.Warn && MaximumLevel >= Level.Warn) Logger?.Warn(msg, tag); }

        public static void E(object msg, string tag = null) { if (MinimumLevel <= Level.Error && MaximumLevel >= Level.Error) Logger?.Err(msg, tag); }
        public static void E(Exception e, string tag = null) { if (MinimumLevel <= Level.Error && MaximumLevel >= Level.Error) Logger?.Err(e, tag); }

    }

}
