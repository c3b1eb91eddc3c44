/*
 * Writes log entries as database rows through an error-log context and also acts as a
 * Microsoft.Extensions.Logging logger. Each logging method takes the calling method's name from
 * the stack trace, uses Source instead when it is set, and hands everything to WriteLogEntryDB,
 * which adds one row and saves it. Only the Batch methods tag rows with Batch, which a logger with
 * a ParentLogger takes from the topmost logger of that chain. BeginScope returns a LoggerScope
 * that assigns a fresh batch GUID and restores the batch and source it captured when disposed.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Internal;
using Microsoft.Extensions.Logging;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Talrenia.Common.EFCore;
using Talrenia.Common.Models;


namespace Talrenia.Common.Helpers
{
    public class Logger<TKey> : ILogger, Microsoft.Extensions.Logging.ILogger where TKey : struct, IEquatable<TKey>
    {
        private readonly IErrorLogDbContext<TKey> db;

        public Logger(IErrorLogDbContext<TKey> db)
        {
            this.db = db;
        }
        public string Source { get; set; }
        /// <summary>
        /// The logger's own batch value; the getter overwrites it from the parent chain whenever
        /// ParentLogger is set.
        /// </summary>
        private Guid? _Batch;

        public Guid? Batch {
            get
            {
                // inherit batch from parent
                if(ParentLogger != null)
                {
                    ILogger parent = ParentLogger;
                    // Walks up to the root: each step overwrites _Batch, so the topmost ancestor's
                    // Batch wins and stays stored in _Batch.
                    while (parent != null)
                    {
                        _Batch = parent.Batch;
                        parent = parent.ParentLogger;
                    }
                }
                return _Batch;
            } 
            set
            {
                _Batch = value;
            }
        }

        public ILogger ParentLogger { get; set; }

        public virtual void WriteLogEntryDB(LogEntryErrorLevel ErrorLevel, string Source, string Message, string? StackTrace = null, Guid? Batch = null)
        {
            IErrorLog<TKey>? errorLog = null;
            try
            {
                errorLog = db.ErrorLog.New();

                errorLog.ErrorLevel = ErrorLevel.ToString();
                errorLog.Source = Source;
                errorLog.Message = Message;
                errorLog.StackTrace = StackTrace;
                errorLog.Batch = Batch;

                db.ErrorLog.Add(errorLog);

                // Each entry is saved immediately, one save per log call.
                db.SaveChanges();


            }

            /* On error log write failure only stop tracking the row that was not written */
            catch (Exception)
            {
                // A failed write is swallowed and not rethrown; detaching keeps the unsaved row
                // from being retried by later saves on the same context.
                if (errorLog != null)
                    db.Entry(errorLog).State = EntityState.Detached;
            }
        }

        /// <summary>
        /// Handed out by BeginScope: construction assigns a new batch GUID to the logger, and
        /// Dispose puts back the batch and source captured at creation.
        /// </summary>
        public class LoggerScope  : IDisposable
        {
            readonly Logger<TKey> logger;
            readonly Guid? batch;
            readonly string source;

            public LoggerScope(Logger<TKey> logger ,  Guid? batch, string source)
            {
                this.logger = logger;
                this.batch = batch;
                this.source = source;
                logger.Batch = Guid.NewGuid();

            }

            public void Dispose()
            {
                logger.Batch = batch;
                logger.Source = source;

            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LogErrorBatch(Exception ex)
        {
            // Frame 0 is this method and frame 1 its caller; NoInlining keeps this method as its
            // own frame, so the name read is the caller's.
            StackTrace st = new StackTrace();
            StackFrame? sf = st.GetFrame(1);
            var caller = sf?.GetMethod()?.Name;

            var message = ex.Message;
            var stackTrace = ex.StackTrace;

            // Only one inner level is added to message and stack trace; deeper inner exceptions
            // are dropped.
            if (ex.InnerException != null)
            {
                message += "\r\n" + ex.InnerException.Message;
                stackTrace += "\r\n" + ex.InnerException.StackTrace;
            }

            // An explicit Source takes precedence over the caller name; Batch ties the row to the
            // current batch.
            WriteLogEntryDB(LogEntryErrorLevel.Error, Source ?? caller, message, stackTrace, Batch);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LogError(Exception ex)
        {
            StackTrace st = new StackTrace();
            StackFrame? sf = st.GetFrame(1);
            var caller = sf?.GetMethod()?.Name;

            var message = ex.Message;
            var stackTrace = ex.StackTrace;

            if (ex.InnerException != null)
            {
                message += "\r\n" + ex.InnerException.Message;
                stackTrace += "\r\n" + ex.InnerException.StackTrace;
            }

            // Unlike LogErrorBatch, no batch is passed, so the row's Batch stays null.
            WriteLogEntryDB(LogEntryErrorLevel.Error, Source ?? caller, message, stackTrace);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LogError(string Message)
        {
            StackTrace st = new StackTrace();
            StackFrame? sf = st.GetFrame(1);
            var caller = sf?.GetMethod()?.Name;

            WriteLogEntryDB(LogEntryErrorLevel.Error, Source ?? caller, Message);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LogError(HttpResponseMessage? Response)
        {
            StackTrace st = new StackTrace();
            StackFrame? sf = st.GetFrame(1);
            var caller = sf?.GetMethod()?.Name;

            // With a null response both operands give null, and the message is just the line
            // break.
            var message = Response?.StatusCode.ToString() + "\r\n" + Response?.RequestMessage;

            WriteLogEntryDB(LogEntryErrorLevel.Error, Source ?? caller, message);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LogMessageBatch(LogEntryErrorLevel LogEntryLevel, string Message)
        {
            StackTrace st = new StackTrace();
            StackFrame? sf = st.GetFrame(1);
            var caller = sf?.GetMethod()?.Name;

            WriteLogEntryDB(LogEntryLevel, Source ?? caller, Message, null, Batch);

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LogMessage(LogEntryErrorLevel LogEntryLevel, string Message)
        {
            StackTrace st = new StackTrace();
            StackFrame? sf = st.GetFrame(1);
            var caller = sf?.GetMethod()?.Name;

            WriteLogEntryDB(LogEntryLevel, Source ?? caller, Message);

        }


        #region ILogger Implementation

        [MethodImpl(MethodImplOptions.NoInlining)]
        void Microsoft.Extensions.Logging.ILogger.Log<TState>(Microsoft.Extensions.Logging.LogLevel logLevel, Microsoft.Extensions.Logging.EventId eventId, TState state, Exception? exception, Func<TState, Exception?, string> formatter)
        {
            StackTrace st = new StackTrace();
            StackFrame? sf = st.GetFrame(1);
            var caller = sf?.GetMethod()?.Name;

            // Only stack traces are gathered here; the message text comes wholly from formatter,
            // which also receives the exception.
            var stackTrace = exception?.StackTrace;

            if (exception?.InnerException != null)
            {
                stackTrace += "\r\n" + exception.InnerException.StackTrace;
            }

            // No batch is passed, so rows from this path carry none, even inside a BeginScope
            // scope.
            WriteLogEntryDB(GetLogEntryErrorLevel(logLevel), Source ?? caller, formatter(state, exception), stackTrace);
        }



        /// <summary>
        /// Not called within this library; several entry levels all map to Information.
        /// </summary>
        private LogLevel GetLogLevel(LogEntryErrorLevel logEntryLevel)
        {
            return logEntryLevel switch
            {
                LogEntryErrorLevel.Information => LogLevel.Information,
                LogEntryErrorLevel.Warning => LogLevel.Warning,
                LogEntryErrorLevel.Debug => LogLevel.Debug,
                LogEntryErrorLevel.Error => LogLevel.Error,
                LogEntryErrorLevel.Response => LogLevel.Information,
                LogEntryErrorLevel.Request => LogLevel.Information,
                LogEntryErrorLevel.JobRun => LogLevel.Information,
                _ => LogLevel.Information,
            };
        }
        private LogEntryErrorLevel GetLogEntryErrorLevel(LogLevel logLevel)
        {

            // Critical is stored as Error; Trace and None fall back to Information.
            return logLevel switch
            {
                LogLevel.Information => LogEntryErrorLevel.Information,
                LogLevel.Warning => LogEntryErrorLevel.Warning,
                LogLevel.Debug => LogEntryErrorLevel.Debug,
                LogLevel.Error => LogEntryErrorLevel.Error,
                LogLevel.Critical => LogEntryErrorLevel.Error,
                _ => LogEntryErrorLevel.Information,
            };
        }

        /// <summary>
        /// Every level is reported as enabled, so callers checking this never filter and each call
        /// becomes a database write.
        /// </summary>
        bool Microsoft.Extensions.Logging.ILogger.IsEnabled(LogLevel logLevel)
        {
            return true;
        }

        IDisposable? Microsoft.Extensions.Logging.ILogger.BeginScope<TState>(TState state)
        {
            // Captures the current Batch, which follows the parent chain when one is set, so that
            // Dispose can put it back.
            return new LoggerScope(this, this.Batch, Source);
        }
        #endregion ILogger Implementation
    }
}
