/*
 * RecordingLogger overrides WriteLogEntryDB to collect entries in memory, so Logger<int> can run
 * with no context. The in-memory tests check that the source is the calling method, how Batch
 * follows a parent logger and a scope, and how ILogger calls map onto LogEntryErrorLevel.
 * LoggerDbTests writes real ErrorLog rows through the shared fixture and checks levels, sources,
 * messages and batches.
 */
using System.Net;
using System.Runtime.CompilerServices;
using Microsoft.Extensions.Logging;
using Talrenia.Common.Helpers;
using Logger = Talrenia.Common.Helpers.Logger<int>;

namespace Talrenia.Common.Tests.Helpers;

/// <summary>
/// Records what the logger would write, with no database behind it.
/// </summary>
class RecordingLogger : Logger
{
    /// <summary>
    /// Passes no context; every write goes through the override below.
    /// </summary>
    public RecordingLogger() : base(null!)
    {
    }

    public List<(LogEntryErrorLevel Level, string Source, string Message, Guid? Batch)> Entries { get; } = new();
    public HashSet<string> Sources { get; } = new();

    public override void WriteLogEntryDB(LogEntryErrorLevel ErrorLevel, string Source, string Message, string? StackTrace = null, Guid? Batch = null)
    {
        Sources.Add(Source);
        Entries.Add((ErrorLevel, Source, Message, Batch));
    }
}

public class LoggerTests
{
    /// <summary>
    /// Kept out of line so it stays a real caller frame; 100,000 calls give tiered compilation time
    /// to optimise it, and the source must still be this method's name.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    static void LogTwoMessages(RecordingLogger logger)
    {
        logger.LogMessage(LogEntryErrorLevel.Information, "message");
        logger.LogMessageBatch(LogEntryErrorLevel.Information, "batch");
    }

    [Fact]
    public void LogMessage_SourceStaysTheCaller_OnceTheJitOptimises()
    {
        var logger = new RecordingLogger();
        for (int i = 0; i < 100_000; i++)
            LogTwoMessages(logger);

        Assert.Equal(new[] { nameof(LogTwoMessages) }, logger.Sources);
    }

    [Fact]
    public void Batch_ComesFromTheParent_AndAScopeRestoresBatchAndSource()
    {
        var parent = new RecordingLogger { Batch = Guid.NewGuid() };
        // The child reads its parent's Batch, so its own assignment does not show.
        var child = new RecordingLogger { ParentLogger = parent, Batch = Guid.NewGuid() };
        Assert.Equal(parent.Batch, child.Batch);

        var logger = new RecordingLogger { Source = "outer" };
        // Inside the scope, a batch message carries a batch id and the new Source; once the scope
        // ends, Source is back to outer and no batch is attached.
        using (((Microsoft.Extensions.Logging.ILogger)logger).BeginScope("state"))
        {
            logger.Source = "inner";
            logger.LogMessageBatch(LogEntryErrorLevel.Debug, "in scope");
        }
        logger.LogMessageBatch(LogEntryErrorLevel.Debug, "after");

        Assert.NotNull(logger.Entries[0].Batch);
        Assert.Equal(("inner", "outer"), (logger.Entries[0].Source, logger.Entries[1].Source));
        Assert.Null(logger.Entries[1].Batch);
    }

    [Fact]
    public void ILoggerLog_MapsLevels_AndFormatsTheMessage()
    {
        var logger = new RecordingLogger { Source = "s" };
        Microsoft.Extensions.Logging.ILogger log = logger;
        // Critical maps to Error, and the message template is formatted, so w {Value} with 1
        // becomes w 1.
        log.LogWarning("w {Value}", 1);
        log.LogDebug("d");
        log.LogError("e");
        log.LogCritical("c");

        Assert.Equal(new[] { LogEntryErrorLevel.Warning, LogEntryErrorLevel.Debug, LogEntryErrorLevel.Error, LogEntryErrorLevel.Error },
            logger.Entries.Select(e => e.Level));
        Assert.Equal("w 1", logger.Entries[0].Message);
    }
}

[Collection("db")]
public class LoggerDbTests
{
    readonly PostgresFixture fixture;

    public LoggerDbTests(PostgresFixture fixture)
    {
        this.fixture = fixture;
    }

    [Fact]
    public void Logger_WritesErrorLogRows()
    {
        using var db = fixture.NewContext();
        var logger = new Logger(db);
        Exception thrown;
        try
        {
            throw new InvalidOperationException("outer", new Exception("inner"));
        }
        catch (Exception ex)
        {
            thrown = ex;
        }

        // Seven rows: the string, the exception and the HTTP response all log as Error, only the
        // two Batch calls carry logger.Batch, and Source is this method's name until it is set to
        // Importer.
        logger.LogError("plain");
        logger.LogError(thrown);
        logger.LogError(new HttpResponseMessage(HttpStatusCode.NotFound) { RequestMessage = new HttpRequestMessage(HttpMethod.Get, "http://localhost/x") });
        logger.LogMessage(LogEntryErrorLevel.Warning, "careful");
        logger.Batch = Guid.NewGuid();
        logger.LogErrorBatch(thrown);
        logger.LogMessageBatch(LogEntryErrorLevel.JobRun, "job");
        logger.Source = "Importer";
        ((Microsoft.Extensions.Logging.ILogger)logger).LogInformation("via ILogger");

        var rows = db.ErrorLogs.OrderBy(e => e.IDErrorLog).ToList();
        Assert.Equal(new[] { "Error", "Error", "Error", "Warning", "Error", "JobRun", "Information" }, rows.Select(r => r.ErrorLevel));
        // Enumerable is qualified because inside this namespace the bare name would resolve to a
        // namespace of this library.
        Assert.Equal(System.Linq.Enumerable.Repeat(nameof(Logger_WritesErrorLogRows), 6).Append("Importer"), rows.Select(r => r.Source));
        // An exception's message joins outer and inner with CRLF, and an HTTP response's message
        // starts with its status name and then the request line.
        Assert.Equal("outer\r\ninner", rows[1].Message);
        Assert.Contains(nameof(Logger_WritesErrorLogRows), rows[1].StackTrace);
        Assert.StartsWith("NotFound\r\nMethod: GET, RequestUri: 'http://localhost/x'", rows[2].Message);
        Assert.Equal(new Guid?[] { null, null, null, null, logger.Batch, logger.Batch, null }, rows.Select(r => r.Batch));
        Assert.Equal("via ILogger", rows[6].Message);

        // A null source makes the write store no row without throwing, and the next message still
        // lands directly after the ILogger row.
        logger.WriteLogEntryDB(LogEntryErrorLevel.Error, null!, "refused: no source");
        logger.LogMessage(LogEntryErrorLevel.Information, "after a refused row");
        Assert.Equal(new[] { "via ILogger", "after a refused row" }, db.ErrorLogs.OrderBy(e => e.IDErrorLog).Skip(6).Select(e => e.Message));
    }
}
