/*
 * Records a script by name together with the non-nullable date it ran.
 */
namespace Talrenia.Common.Models;

public interface IOneTimeScriptHistory<TKey> where TKey : struct, IEquatable<TKey>
{
    TKey IDOneTimeScriptHistory { get; set; }
    string ScriptName { get; set; }
    DateTime RunDate { get; set; }
}
