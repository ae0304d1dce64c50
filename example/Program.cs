/*
 * Logs through QLog at each level, then raises the minimum level and logs an exception.
 */
using System;
using QUtils;

QLog.D("debug message", "[Example]");
QLog.I("info message");
QLog.W("warning message", "[Example]");
QLog.E("error message", "[Example]");
QLog.MinimumLevel = QLog.Level.Info;
QLog.D("this debug message is dropped", "[Example]");
QLog.I("info message", "[Example]");
QLog.E(new InvalidOperationException("something failed"), "[Example]");
