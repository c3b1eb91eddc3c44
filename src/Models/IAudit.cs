/*
 * Audit fields for who added and last changed a record, and when.
 */
namespace Talrenia.Common.Models;
public interface IAudit
{
    string? AddUser { get; set; }
    DateTime? AddDate { get; set; }
    string? ChangeUser { get; set; }
    DateTime? ChangeDate { get; set; }
}
