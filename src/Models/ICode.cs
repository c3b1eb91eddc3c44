/*
 * A code-table entry with description, active flag, sequence and system flag; it declares the four
 * audit fields itself instead of inheriting IAudit.
 */
namespace Talrenia.Common.Models;
public interface ICode
{
    string Code { get; set; }
    string Description { get; set; }
    bool Active { get; set; }
    int Sequence { get; set; }
    bool SystemCode { get; set; }
    string? AddUser { get; set; }
    DateTime? AddDate { get; set; }
    string? ChangeUser { get; set; }
    DateTime? ChangeDate { get; set; }
}
