/*
 * Defines one named parameter of a report subscription, keyed to that subscription, with its value
 * always held as a string in ParamaterValue.
 */
namespace Talrenia.Common.Models;

public interface IReportSubscriptionParameter<TKey> : IAudit where TKey : struct, IEquatable<TKey>
{
    TKey IDReportSubscriptionParameter { get; set; }
    /// <summary>
    /// Five separate Is flags say which type the string value holds. The interface itself does not
    /// keep them mutually exclusive.
    /// </summary>
    bool IsBool { get; set; }
    bool IsDateTime { get; set; }
    bool IsDecimal { get; set; }
    bool IsInteger { get; set; }
    bool IsString { get; set; }
    string ParamaterValue { get; set; }
    string ParameterName { get; set; }
    TKey ReportSubscriptionTelerikID { get; set; }
}
