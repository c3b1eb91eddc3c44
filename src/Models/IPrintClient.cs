/*
 * Defines a print client machine with a secret, version, last connection time and the IAudit
 * members.
 */
namespace Talrenia.Common.Models;

public interface IPrintClient<TKey> : IAudit where TKey : struct, IEquatable<TKey>
{
    string ClientSecret { get; set; }
    TKey IDPrintClient { get; set; }
    DateTime LastConnection { get; set; }
    string MachineName { get; set; }
    string Version { get; set; }

}
