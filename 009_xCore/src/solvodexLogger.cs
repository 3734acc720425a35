/*
 * Provides an NLog-backed logger that tags each line with the method that logged it, exception
 * types carrying logging metadata, and helpers that run delegates on background workers. Every Log
 * overload funnels into LogToFile, which walks the call stack to find the first method outside the
 * logger, then writes to debugger output when attached, to NLog, and to an optional extra
 * callback. The exception helpers choose between an error path with message box and handler and a
 * quieter informational path. MethodContainer holds one delegate and up to four arguments so
 * BackgroundThread can run it on a BackgroundWorker.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using NLog;
using LogLevel = NLog.LogLevel;
using LogFactory = NLog.LogFactory;
using xCore.solvodexParse;

namespace xCore
{
    public sealed class modLogger
    {
        /// <summary>
        /// Shared logger instance; it is null until something assigns it.
        /// </summary>
        public static solvodexLogger Logger;
        public const string _Enter = "Enter";
        public const string _Exit = "Exit";

        /// <summary>
        /// Builds C:/Log/&lt;entry type name&gt;.txt, e.g. an entry point Program.Main gives
        /// C:/Log/Program.txt. Without an entry point only one specific app-domain friendly name
        /// gets the name Default; any other case throws inside the try, the catch swallows it, and
        /// the bare folder C:/Log/ is returned instead of a file path.
        /// </summary>
        private static string DefaultPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get
            {
                string path;
                System.Reflection.MethodBase entryPoint;
                string fileName;

                path = @"C:/Log/";
                try
                {
                    // Reads the entry point of the assembly that contains modLogger itself; for a
                    // class library that has none, this is null.
                    entryPoint = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Assembly.EntryPoint;
                    if (entryPoint == null)
                    {
                        if (System.AppDomain.CurrentDomain.FriendlyName != "LINQPad.UserQuery.dll")
                        {
                            throw new System.Exception("Don't know how to determine app entry point");
                        }
                        fileName = "Default";
                    }
                    else
                    {
                        fileName = entryPoint.DeclaringType.Name;
                    }
                    path = path + fileName + ".txt";
                }
                catch (System.Exception)
                {
                }
                return path;
            }
        }
    }

    public sealed class Exception_LogOnly : System.Exception
    {
        private static System.Type _CachedType;
        /// <summary>
        /// Lazily caches the Type object on first read; typeof yields the same instance each time,
        /// so the cache only saves the repeated lookup.
        /// </summary>
        public static System.Type CachedType
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get
            {
                if (_CachedType == null) { _CachedType = typeof(Exception_LogOnly); }
                return _CachedType;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Exception_LogOnly(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// Lets logging code read extra text, a level hint and an exposure flag from an exception
    /// without knowing its concrete type.
    /// </summary>
    public interface IExceptionMetadata
    {
        string AdditionalTextToLog { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        bool IsInfoLogLevel { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        bool IsExposable { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }

    public sealed class Exception_Info : System.Exception, IExceptionMetadata
    {
        private static System.Type _CachedType;
        /// <summary>
        /// Same lazy type cache as Exception_LogOnly.
        /// </summary>
        public static System.Type CachedType
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get
            {
                if (_CachedType == null) { _CachedType = typeof(Exception_Info); }
                return _CachedType;
            }
        }

        /// <summary>
        /// No setter or constructor argument reaches these fields, so they keep their initial
        /// values: empty additional text, info level and exposable.
        /// </summary>
        private string _AdditionalTextToLog = "";
        public string AdditionalTextToLog
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return _AdditionalTextToLog; }
        }

        private bool _IsInfoLogLevel = true;
        public bool IsInfoLogLevel
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return _IsInfoLogLevel; }
        }

        private bool _IsExposable = true;
        public bool IsExposable
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return _IsExposable; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Exception_Info(string message) : base(message)
        {
        }
    }

    public sealed class InfoException : System.Exception, IExceptionMetadata
    {
        private static System.Type _CachedType;
        public static System.Type CachedType
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get
            {
                if (_CachedType == null) { _CachedType = typeof(InfoException); }
                return _CachedType;
            }
        }

        /// <summary>
        /// Same fixed metadata values as Exception_Info; LogException_MsgBox checks for this type
        /// to route it to the informational path.
        /// </summary>
        private string _AdditionalTextToLog = "";
        public string AdditionalTextToLog
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return _AdditionalTextToLog; }
        }

        private bool _IsInfoLogLevel = true;
        public bool IsInfoLogLevel
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return _IsInfoLogLevel; }
        }

        private bool _IsExposable = true;
        public bool IsExposable
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return _IsExposable; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public InfoException(string message) : base(message)
        {
        }
    }

    public class Exception_InvalidCredential : System.Exception
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Exception_InvalidCredential(string message) : base(message)
        {
        }
    }

    public class AccessDeniedException : System.Exception
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AccessDeniedException(string message) : base(message)
        {
        }
    }

    public class xException : System.Exception
    {
        /// <summary>
        /// The message is built with string.Format, so a placeholder index beyond the supplied args
        /// throws FormatException during construction, e.g. ("{1}", "a").
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public xException(string messageFormat, params object[] args) : base(string.Format(messageFormat, args))
        {
        }
    }

    public partial class solvodexLogger
    {
        public delegate void DatabaseLoggerDelegate(object db, LogLevel logLevel, System.Reflection.Assembly assembly, string methodName, string stackTrace, solvodexDictionary additionalDetails);
        /// <summary>
        /// NLog logger chosen by name in the constructor; every log line reaches it through
        /// LogToFile.
        /// </summary>
        private NLog.Logger MyLogger;
        /// <summary>
        /// Receives the level and the text without the method-name prefix; exceptions it throws are
        /// swallowed by LogToFile.
        /// </summary>
        public System.Action<LogLevel, string> AdditionalLogger;

        public delegate void ExceptionHandlerDelegate(System.Exception ex);
        public ExceptionHandlerDelegate ExceptionHandler;

        public delegate void CustomMsgBoxDelegate(string message);
        public CustomMsgBoxDelegate CustomMsgBox;

        public delegate string GetUsernameDelegate();
        public GetUsernameDelegate GetUsername;


        /// <summary>
        /// fileName is the NLog logger name. All callbacks are optional here;
        /// LogException_MsgBox, LogIgnoredException and MsgBox skip ExceptionHandler and
        /// CustomMsgBox when they are null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public solvodexLogger(string fileName, System.Action<LogLevel, string> setAdditionalLogger = null, ExceptionHandlerDelegate setExceptionHandler = null, CustomMsgBoxDelegate setMsgBox = null)
        {
            // LogManager returns the same logger for the same name, so several solvodexLogger
            // instances built with one fileName write through one NLog logger.
            MyLogger = LogManager.GetLogger(fileName);
            AdditionalLogger = setAdditionalLogger;
            ExceptionHandler = setExceptionHandler;
            CustomMsgBox = setMsgBox;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [DebuggerStepThrough]
        public void Log(solvodexDictionary messageKvps)
        {
            // Dictionary overloads flatten the entries to text with ToDebugString and then follow
            // the string overloads, so they share the same default level and caller handling.
            string logText = messageKvps.ToDebugString(false, 0);
            Log(logText);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [DebuggerStepThrough]
        public void Log(solvodexDictionary messageKVPs, LogLevel logLevel)
        {
            string logText = messageKVPs.ToDebugString(false, 0);
            Log(logText, logLevel);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [DebuggerStepThrough]
        public void Log(solvodexDictionary messageKVPs, LogLevel logLevel, string callingMethod)
        {
            string logText = messageKVPs.ToDebugString(false, 0);
            Log(logText, logLevel, callingMethod);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [DebuggerStepThrough]
        public void LogBatchUpload(string message)
        {
            // Batch upload messages go out at Info level rather than the Debug default of
            // Log(string).
            Log(message, LogLevel.Info);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [DebuggerStepThrough]
        public void Log(string message)
        {
            // String overloads default to Debug level and an empty caller, which LogToFile treats
            // as no caller prefix.
            Log(message, LogLevel.Debug, "");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [DebuggerStepThrough]
        public void Log(string message, LogLevel logLevel)
        {
            Log(message, logLevel, "");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [DebuggerStepThrough]
        public void Log(string message, LogLevel logLevel, string caller)
        {
            LogToFile(this, message, logLevel, caller);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [DebuggerStepThrough]
        public void LogCaller(string message)
        {
            // Gives the same output as Log(string) with one stack frame fewer, since it calls
            // LogToFile directly.
            LogToFile(this, message, LogLevel.Debug, "");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [DebuggerStepThrough]
        public void LogIfNotNull(string prefix, string message, string suffix = "")
        {
            // Only a null message is skipped; an empty string still logs prefix plus suffix.
            if (message != null) Log(prefix + message + suffix);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [DebuggerStepThrough]
        private static void LogToFile(solvodexLogger logger, string message, LogLevel logLevel, string callingMethod)
        {
            // Frame 0 is LogToFile itself, so the walk starts at index 1.
            var stackTrace = new StackTrace();
            string methodName;
            int stackIndex = 1;
            MethodBase lastMethod = null;
            // Frames whose method name exactly matches one of these entries are passed over, so
            // the reported name comes from a method further up the stack.
            var methodsToIgnore = new System.Collections.Generic.HashSet<string>()
            {
                "LoggingInformation_BatchUpdate",
                "_",
                "LoggingInformation_chgSelectedDate",
                "LoggingInformation_grid_GridEvents_Event",
                "LoggingInformation_grid_Loaded",
                "LoggingInformation_installerDataSettings_Loaded",
                "_Loaded",
                "_lstSchedule_Click",
                "_lstSchedule_DoubleClick",
                "LoggingInformation_lstSchedule_SelectionChanged",
                "_lstSchedule_SizeChanged",
                "_UserControl_Loaded",
                "_UserControl_Loaded1",
                "LoggingInformation_UserControl_SizeChanged",
            };
            // Walks outward until it finds a method whose type is not solvodexLogger or reaches an
            // assembly that AssemblyIsLowLevel flags. Example: App.Save calls Log(string), which
            // calls Log(string, level, caller), which calls LogToFile; frames 1 and 2 are logger
            // methods, recorded but not stopping the walk, and frame 3 is Save, which stops it and
            // gives [Save].
            while (stackIndex < stackTrace.FrameCount)
            {
                var methodBase = stackTrace.GetFrame(stackIndex).GetMethod();
                Type declaringType = methodBase.DeclaringType;

                if (solvodexLogger.AssemblyIsLowLevel(declaringType.Assembly.GetName().Name))
                {
                    // At a low-level assembly the method just below it is used if nothing was
                    // recorded yet; when that happens on the first frame examined, this is frame
                    // 0, LogToFile itself.
                    if (lastMethod == null) lastMethod = stackTrace.GetFrame(stackIndex - 1).GetMethod();
                    break;
                }
                // Methods marked CompilerGenerated are never recorded, so the walk moves on to
                // their caller.
                if (methodBase.IsDefined(typeof(System.Runtime.CompilerServices.CompilerGeneratedAttribute), false) == false)
                {
                    if (methodsToIgnore.Contains(methodBase.Name) == false)
                    {
                        lastMethod = methodBase;
                        if (declaringType != typeof(solvodexLogger)) break;
                    }
                }
                stackIndex = stackIndex + 1;
            }
            // If the stack runs out without any recordable frame the name falls back to Unknown.
            if ((lastMethod != null))
            {
                methodName = lastMethod.Name;
            }
            else methodName = "Unknown";

            string logText;
            // A non-empty caller is wrapped in parentheses before the message, e.g. caller Btn and
            // message saved give (Btn) saved, and the NLog line becomes [Save] (Btn) saved.
            if (string.IsNullOrEmpty(callingMethod) == false)
            {
                logText = "(" + callingMethod + ") " + message;
            }
            else
            {
                logText = message;
            }


            // Debugger output adds the level name in front of the same text NLog receives.
            if (Debugger.IsAttached)
            {
                System.Diagnostics.Debug.WriteLine(logLevel.ToString() + " [" + methodName + "] " + logText);
            }

            // The level is re-resolved through its ordinal, which yields the same NLog level.
            logger.MyLogger.Log(NLog.LogLevel.FromOrdinal((int)logLevel), "[" + methodName + "] " + logText);

            if (logger.AdditionalLogger != null)
            {
                // A failing extra logger must not break the call that was only trying to log, so
                // its exception goes to debug output and is dropped.
                try
                {
                    logger.AdditionalLogger(logLevel, logText);
                }
                catch (Exception ex)
                {
                    // eating exceptions from the additional logger
                    System.Diagnostics.Debug.WriteLine(ex.ToString());
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LogException_MsgBox(Exception ex, string caller = "")
        {
            // InfoException skips the message box and the Error entry; LogIgnoredException logs it
            // at Info and still calls ExceptionHandler.
            if (ex is InfoException)
            {
                LogIgnoredException(ex);
            }
            else
            {
                // Order is message box, then the Error log line, then ExceptionHandler; an empty
                // caller is replaced by the value of getStackMethod for the exception. The logged
                // text is the type name and message, e.g. IOException: disk full.
                if (CustomMsgBox != null) CustomMsgBox(ex.Message);
                if (caller == "") caller = ex.getStackMethod();
                Log(((ex.GetType().Name + ": ") + ex.Message), LogLevel.Error, caller);
                if (ExceptionHandler != null) ExceptionHandler(ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LogIgnoredException(Exception ex)
        {
            LogIgnoredException(ex, "");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LogIgnoredException(Exception ex, string ignoreReason)
        {
            // A non-empty reason logs the full ex.ToString() at Debug level; an empty reason logs
            // only class_FullName at Info with getStackMethod as the caller. A null reason is not
            // equal to the empty string, so it takes the first branch.
            if (ignoreReason != "") Log(ex.ToString());
            else Log(ex.class_FullName(), LogLevel.Info, ex.getStackMethod());

            if (ExceptionHandler != null) ExceptionHandler(ex);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Shutdown()
        {
            // Writes directly through LogToFile at Info level with Application as the caller.
            LogToFile(this, "Application Exiting", LogLevel.Info, "Application");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MsgBox(string message)
        {
            // Logs before showing, so the entry is written even if CustomMsgBox blocks or throws.
            Log(message, LogLevel.Debug, "Application");
            if (CustomMsgBox != null) CustomMsgBox(message);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BackgroundThread(System.Action method, RunWorkerCompletedEventHandler WorkCompletedHandler=null)
        {
            // Each overload wraps the delegate and its arguments in a MethodContainer, which
            // decides whether the work actually starts.
            var container = new MethodContainer(method);
            container.InvokeBackgroundThread(this, WorkCompletedHandler);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BackgroundThread(System.Action<object> method, object arg, RunWorkerCompletedEventHandler WorkCompletedHandler = null)
        {
            var container = new MethodContainer(method, arg);
            container.InvokeBackgroundThread(this, WorkCompletedHandler);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BackgroundThread(System.Action<object, object> method, object arg1, object arg2, RunWorkerCompletedEventHandler WorkCompletedHandler = null)
        {
            var container = new MethodContainer(method, arg1, arg2);
            container.InvokeBackgroundThread(this, WorkCompletedHandler);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BackgroundThread(System.Action<object, object, object> method, object arg1, object arg2, object arg3, RunWorkerCompletedEventHandler WorkCompletedHandler = null)
        {
            var container = new MethodContainer(method, arg1, arg2, arg3);
            container.InvokeBackgroundThread(this, WorkCompletedHandler);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BackgroundThread(System.Action<object, object, object, object> method, object arg1, object arg2, object arg3, object arg4, RunWorkerCompletedEventHandler WorkCompletedHandler = null)
        {
            var container = new MethodContainer(method, arg1, arg2, arg3, arg4);
            container.InvokeBackgroundThread(this, WorkCompletedHandler);
        }
    }

    public class MethodContainer
    {
        /// <summary>
        /// Each constructor with a delegate sets exactly one of these five fields; T1 to T4 hold
        /// the arguments DoWork passes to it.
        /// </summary>
        public System.Action Method;
        public System.Action<object> MethodT1;
        public System.Action<object, object> MethodT2;
        public System.Action<object, object, object> MethodT3;
        public System.Action<object, object, object, object> MethodT4;
        public object T1;
        public object T2;
        public object T3;
        public object T4;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MethodContainer()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MethodContainer(System.Action method)
        {
            Method = method;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MethodContainer(System.Action<object> method, object setT)
        {
            MethodT1 = method;
            T1 = setT;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MethodContainer(System.Action<object, object> method, object setT1, object setT2)
        {
            MethodT2 = method;
            T1 = setT1;
            T2 = setT2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MethodContainer(System.Action<object, object, object> method, object setT1, object setT2, object setT3)
        {
            MethodT3 = method;
            T1 = setT1;
            T2 = setT2;
            T3 = setT3;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MethodContainer(System.Action<object, object, object, object> method, object setT1, object setT2, object setT3, object setT4)
        {
            MethodT4 = method;
            T1 = setT1;
            T2 = setT2;
            T3 = setT3;
            T4 = setT4;
        }

        public System.Reflection.MethodInfo MethodInfo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returns the method of the first non-null delegate in field order, or null when
                // the container holds none, as after the parameterless constructor.
                if (Method != null) return Method.GetMethodInfo();
                if (MethodT1 != null) return MethodT1.GetMethodInfo();
                if (MethodT2 != null) return MethodT2.GetMethodInfo();
                if (MethodT3 != null) return MethodT3.GetMethodInfo();
                if (MethodT4 != null) return MethodT4.GetMethodInfo();
                return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InvokeBackgroundThread(solvodexLogger logger, RunWorkerCompletedEventHandler WorkCompletedMethod = null)
        {
            // Nothing runs when no delegate is set or when the process is not user-interactive,
            // such as a Windows service; both cases only log a Debug line and return without
            // calling WorkCompletedMethod.
            if (MethodInfo == null) logger.LogCaller("BackgroundThread method is null");
            else if (Environment.UserInteractive == false) logger.LogCaller("User not interactive");
            else
            {
                // DoWork runs on a thread-pool thread; an exception thrown there is captured by
                // BackgroundWorker and handed to RunWorkerCompleted in its Error property rather
                // than thrown to the caller. A null WorkCompletedMethod adds no handler.
                var worker = new BackgroundWorker();
                worker.DoWork += this.DoWork;
                worker.WorkerSupportsCancellation = false;
                worker.RunWorkerCompleted += WorkCompletedMethod;
                worker.RunWorkerAsync();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Every non-null delegate is invoked in this order, so if several were assigned
            // through the public fields they would all run with the same T1 to T4 arguments.
            if (Method != null) Method.Invoke();
            if (MethodT1 != null) MethodT1.Invoke(T1);
            if (MethodT2 != null) MethodT2.Invoke(T1, T2);
            if (MethodT3 != null) MethodT3.Invoke(T1, T2, T3);
            if (MethodT4 != null) MethodT4.Invoke(T1, T2, T3, T4);
        }
    }

}
