/*
 * Extends the standard logger with error and message overloads, an optional batch id, a source, a
 * parent logger and a direct database write of one entry.
 */
using Microsoft.EntityFrameworkCore;
using System.Net.Http;

namespace Talrenia.Common.Helpers;
public interface ILogger : Microsoft.Extensions.Logging.ILogger
{
    Guid? Batch { get; set; }

    ILogger ParentLogger { get; set; }

    string Source { get; set; }

    void LogError(Exception ex);

    void LogError(HttpResponseMessage Response);

    void LogError(string Message);

    void LogErrorBatch(Exception ex);

    void LogMessage(LogEntryErrorLevel LogEntryLevel, string Message);

    void LogMessageBatch(LogEntryErrorLevel LogEntryLevel, string Message);

    void WriteLogEntryDB(LogEntryErrorLevel ErrorLevel, string Source, string Message, string? StackTrace = null, Guid? Batch = default);
}
/// <summary>
/// Besides severities, the levels cover requests, responses and job runs.
/// </summary>
public enum LogEntryErrorLevel { Information, Warning, Debug, Error, Response, Request, JobRun }
