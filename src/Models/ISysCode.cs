/*
 * A system value entry with description, active flag and sequence, plus the four audit fields
 * declared directly.
 */
namespace Talrenia.Common.Models;
public interface ISysCode
{
    string SysValue { get; set; }
    string Description { get; set; }
    bool Active { get; set; }
    int Sequence { get; set; }
    string? AddUser { get; set; }
    DateTime? AddDate { get; set; }
    string? ChangeUser { get; set; }
    DateTime? ChangeDate { get; set; }
}
