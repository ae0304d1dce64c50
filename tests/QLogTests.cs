/*
 * Tests QLog's level filtering and logger routing by swapping the static QLog.Logger for a
 * Recorder that stores each call as "level tag message". Each test instance saves the logger and
 * both level bounds in field initializers and restores them in Dispose, because QLog's state is
 * static and shared. The Collection attribute keeps these tests from running in parallel with
 * other tests in that collection.
 */
namespace QUtils.Tests {
    using System;
    using System.Collections.Generic;
    using System.IO;
    using Xunit;

    [Collection("QLog")]
    public class QLogTests : IDisposable {
        /// <summary>
        /// Keeps the last message object as passed, so tests can check identity as well as
        /// formatted text.
        /// </summary>
        class Recorder : ILogger {
            public readonly List<string> Calls = new List<string>();
            public object LastMsg;
            void Add(string level, object msg, string tag) { Calls.Add($"{level} {tag} {msg}"); LastMsg = msg; }
            public void Debug(object msg, string tag = null) { Add("Debug", msg, tag); }
            public void Info(object msg, string tag = null) { Add("Info", msg, tag); }
            public void Warn(object msg, string tag = null) { Add("Warn", msg, tag); }
            public void Err(object msg, string tag = null) { Add("Err", msg, tag); }
        }

        /// <summary>
        /// Field initializers run before the constructor replaces the logger, so these capture the
        /// prior state.
        /// </summary>
        readonly ILogger savedLogger = QLog.Logger;
        readonly QLog.Level savedMin = QLog.MinimumLevel, savedMax = QLog.MaximumLevel;
        readonly Recorder recorder = new Recorder();

        public QLogTests() { QLog.Logger = recorder; }

        public void Dispose() {
            QLog.Logger = savedLogger;
            QLog.MinimumLevel = savedMin;
            QLog.MaximumLevel = savedMax;
        }

        /// <summary>
        /// Calls is cleared and returned as the same list, so each LogAll call overwrites the
        /// previous result.
        /// </summary>
        List<string> LogAll(QLog.Level min, QLog.Level max) {
            recorder.Calls.Clear();
            QLog.MinimumLevel = min;
            QLog.MaximumLevel = max;
            QLog.D("d", "T"); QLog.I("i", "T"); QLog.W("w", "T"); QLog.E("e", "T");
            return recorder.Calls;
        }

        [Fact]
        public void OnlyLevelsBetweenMinimumAndMaximumReachTheirMethod() {
            Assert.Equal(new[] { "Debug T d", "Info T i", "Warn T w", "Err T e" }, LogAll(QLog.Level.Debug, QLog.Level.Error));
            Assert.Equal(new[] { "Info T i", "Warn T w" }, LogAll(QLog.Level.Info, QLog.Level.Warn));
            // A minimum above the maximum leaves no level in range, so nothing is logged.
            Assert.Empty(LogAll(QLog.Level.Error, QLog.Level.Debug));
        }

        [Fact]
        public void ExceptionIsHandedToErrItself() {
            var e = new InvalidOperationException("boom");
            QLog.E(e, "T");
            Assert.Same(e, recorder.LastMsg);
            Assert.StartsWith("Err T ", Assert.Single(recorder.Calls));
        }

        [Fact]
        public void UnityLoggerIsTheDefaultAndWritesTagAndMessageToUnitysConsole() {
            QLog.Logger = savedLogger;
            Assert.IsType<UnityLogger>(QLog.Logger);
            // The console writers are restored in finally so a failed call cannot leave output
            // redirected for later tests.
            TextWriter stdout = Console.Out, stderr = Console.Error;
            StringWriter output = new StringWriter(), err = new StringWriter();
            Console.SetOut(output);
            Console.SetError(err);
            try {
                QLog.I("info", "T"); QLog.W("warn", "T"); QLog.E("error", "T");
            }
            finally {
                Console.SetOut(stdout);
                Console.SetError(stderr);
            }
            // Info goes to stdout unprefixed, while warnings and errors go to stderr with the
            // Debug prefixes.
            Assert.Equal("T info" + Environment.NewLine, output.ToString());
            Assert.Equal($"Warning: T warn{Environment.NewLine}Error: T error{Environment.NewLine}", err.ToString());
        }
    }
}
