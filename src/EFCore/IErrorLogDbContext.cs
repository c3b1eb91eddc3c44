/*
 * A context that also exposes an error-log set keyed by TKey.
 */
using Talrenia.Common.Models;

namespace Talrenia.Common.EFCore;
public interface IErrorLogDbContext<TKey> : IDbContext, IDisposable where TKey : struct, IEquatable<TKey>
{
    GenericDbSet<IErrorLog<TKey>> ErrorLog { get; }
}
