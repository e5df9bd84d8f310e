/*
 * Wraps one shared log4net logger in static methods that stay silent until a logger has been set.
 * An initializer must run first. InitializeByConfiguration takes a named logger from the default
 * repository. InitializeByDefault builds a new repository that writes to a size-rolled file and to
 * the console. Every level check and write method reads the shared field, and returns false or
 * skips the call while that field is null.
 */
using log4net;
using log4net.Core;
using log4net.Appender;
using log4net.Layout;
using log4net.Config;
using log4net.Filter;
using System;
using System.Linq;

namespace Vallavan.Log {
  public static class Log {
    [Serializable]
    public static class Logging {
      /// <summary>
      /// The logger shared by all members; it is null until an initializer runs, and each
      /// initializer call replaces it.
      /// </summary>
      internal static ILog log;

      /// <summary>
      /// Returns "" for a null format. If string.Format throws, for example on "{1}" with only one
      /// argument, it returns the raw format text instead.
      /// </summary>
      internal static string FormatSafe(string format, params object[] args) {
        try {
          if (object.ReferenceEquals(null, format)) {
            return ("");
          }
          return (string.Format(format, args));
        } catch (Exception) {
          return (format);
        }
      }

      public static bool IsInitialized { get {
        var log_1 = log;
        return (!object.ReferenceEquals(null, log_1));
      }
      }
      /// <summary>
      /// Asks log4net's default repository, not the named repository that InitializeByDefault
      /// creates.
      /// </summary>
      public static bool IsConfigured { get {
        return (LogManager.GetRepository().Configured);
      }
      }
      public static void InitializeByConfiguration(string loggerName) {
        log = LogManager.GetLogger(loggerName);
      }
      public static void InitializeByDefault(string name, string filePath) {
        // All three names derive from the argument, so "App" gives "AppLogger", "AppAppender" and
        // "AppRepository".
        var loggerName = name + "Logger";
        var appenderName = name + "Appender";
        var repositoryName = name + "Repository";
        // Prints the day-month-year time with milliseconds, then the thread and the level padded
        // to five characters.
        var layout = new PatternLayout("%date{dd-MM-yyyy HH:mm:ss,fff} [%thread] %-5level – %message%newline");
        var levelMatchFilter = new LevelMatchFilter();
        levelMatchFilter.LevelToMatch = Level.All;
        levelMatchFilter.ActivateOptions();
        var rollingFileAppender = new RollingFileAppender();
        rollingFileAppender.File = filePath;
        rollingFileAppender.ImmediateFlush = true;
        rollingFileAppender.AppendToFile = true;
        // Once the file reaches 512000 bytes it is rolled, keeping up to 5 backups.
        // StaticLogFileName keeps writing under the same path.
        rollingFileAppender.RollingStyle = RollingFileAppender.RollingMode.Size;
        rollingFileAppender.MaxFileSize = 512000L;
        rollingFileAppender.MaxSizeRollBackups = 5;
        rollingFileAppender.StaticLogFileName = true;
        // MinimalLock holds the file open only during each write.
        rollingFileAppender.LockingModel = new FileAppender.MinimalLock();
        rollingFileAppender.Name = appenderName;
        rollingFileAppender.AddFilter(levelMatchFilter);
        rollingFileAppender.Layout = layout;
        rollingFileAppender.ActivateOptions();
        var consoleAppender = new ConsoleAppender();
        consoleAppender.Layout = layout;
        var repository = LoggerManager.CreateRepository(repositoryName);
        var enumerable = BasicConfigurator.Configure(repository, rollingFileAppender, consoleAppender);
        // The logger is looked up in the new repository, so its writes reach both the file and
        // console appenders.
        log = LogManager.GetLogger(repositoryName, loggerName);
      }
      public static string TryGetLogFilePath() {
        if (IsInitialized) {
          // Takes the first appender whose name is exactly "file" (case-sensitive); tryHead
          // returns an F# option that is null when none matches.
          var appender = FSharpx.Collections.Seq.tryHead<IAppender>(Enumerable.Where((log).Logger.Repository.GetAppenders(), delegate(IAppender x) {
               return (string.Equals(x.Name, "file"));
             }));
          if (appender != null) {
            // An appender of another type yields null, just like a missing one.
            var rollingFileAppender = appender.Value as RollingFileAppender;
            if (rollingFileAppender != null) {
              var rollingFileAppender2 = rollingFileAppender;
              return (rollingFileAppender2.File);
            }
          }
          return (null);
        }
        return (null);
      }
      /// <summary>
      /// These checks return false before initialization, so callers that guard on them skip
      /// building messages.
      /// </summary>
      public static bool IsDebugEnabled { get {
        if (IsInitialized) {
          return (log.IsDebugEnabled);
        }
        return (false);
      }
      }
      public static bool IsErrorEnabled { get {
        if (IsInitialized) {
          return (log.IsErrorEnabled);
        }
        return (false);
      }
      }
      public static bool IsFatalEnabled { get {
        if (IsInitialized) {
          return (log.IsFatalEnabled);
        }
        return (false);
      }
      }
      public static bool IsInfoEnabled { get {
        if (IsInitialized) {
          return (log.IsInfoEnabled);
        }
        return (false);
      }
      }
      public static bool IsWarnEnabled { get {
        if (IsInitialized) {
          return (log.IsWarnEnabled);
        }
        return (false);
      }
      }
      /// <summary>
      /// Format and arguments go to log4net's InfoFormat. Without a logger the call is dropped.
      /// </summary>
      public static void info(string format, params object[] args) {
        if (IsInitialized) {
          log.InfoFormat(format, args);
        }
      }
      /// <summary>
      /// The Value variants pass the object to log4net as the message, without any formatting.
      /// </summary>
      public static void infoValue(object value) {
        if (IsInitialized) {
          log.Info(value);
        }
      }
      public static void warn(string format, params object[] args) {
        var log_1 = log;
        if (!(object.ReferenceEquals(null, log_1))) {
          log.WarnFormat(format, args);
        }
      }
      public static void warnValue(object value) {
        var log_1 = log;
        if (!(object.ReferenceEquals(null, log_1))) {
          log.Warn(value);
        }
      }
      public static void error(string format, params object[] args) {
        var log_1 = log;
        if (!(object.ReferenceEquals(null, log_1))) {
          log.ErrorFormat(format, args);
        }
      }
      public static void errorValue(object value) {
        var log_1 = log;
        if (!(object.ReferenceEquals(null, log_1))) {
          log.Error(value);
        }
      }
      public static void fatal(string format, params object[] args) {
        var log_1 = log;
        if (!(object.ReferenceEquals(null, log_1))) {
          log.FatalFormat(format, args);
        }
      }
      public static void fatalValue(object value) {
        var log_1 = log;
        if (!(object.ReferenceEquals(null, log_1))) {
          log.Fatal(value);
        }
      }
      /// <summary>
      /// Logs the exception object itself at error level.
      /// </summary>
      public static void failure(Exception exc) {
        var log_1 = log;
        if (!(object.ReferenceEquals(null, log_1))) {
          log.Error(exc);
        }
      }
    }
  }
}
