/*
 * Records who added and who last changed a record, with nullable offset-aware timestamps.
 */
using System;

namespace Talrenia.Common.Models
{
    public interface IAuditUtc
    {
        string AddUser { get; set; }
        DateTimeOffset? AddDate { get; set; }
        string ChangeUser { get; set; }
        DateTimeOffset? ChangeDate { get; set; }
    }
}
