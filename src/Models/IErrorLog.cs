/*
 * An error-log row keyed by TKey, holding the level, source, message, optional stack trace and
 * batch id, plus the IAudit fields.
 */
namespace Talrenia.Common.Models;

public interface IErrorLog<TKey> : IAudit where TKey : struct, IEquatable<TKey>
{
    public Guid? Batch { get; set; }
    public string ErrorLevel { get; set; }
    public TKey IDErrorLog { get; set; }
    public string Message { get; set; }
    public string Source { get; set; }
    public string? StackTrace { get; set; }
}
