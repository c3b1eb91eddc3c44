/*
 * A status and message, with an optional map from each key to its array of error strings.
 */
using System.Text.Json.Nodes;

namespace Talrenia.Common.Helpers;
public interface IStatusResult
{
    public string? status { get; set; }
    public string? message { get; set; }
    public Dictionary<string, string[]>? errorList { get; set; }
}
