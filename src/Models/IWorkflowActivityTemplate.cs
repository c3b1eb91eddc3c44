/*
 * Defines a workflow activity template with title, description and status descriptions, an
 * activity type code, an optional email template key and sequence, notes, and flags. The flags
 * cover reminders, closing, individual assignment, membership, clearance, status, today-only and
 * system use.
 */
namespace Talrenia.Common.Models;

public interface IWorkflowActivityTemplate : IAudit
{
    string ActivityTypeCode { get; set; }
    /// <summary>
    /// ClosingActivity, IsReminder and RepeatingReminder also appear on IWorkflowActivity.
    /// </summary>
    bool ClosingActivity { get; set; }
    string Description { get; set; }
    int? EmailTemplateID { get; set; }
    string ExternalStatusDescription { get; set; }
    int IDWorkflowActivityTemplate { get; set; }
    bool IndividualAssignment { get; set; }
    bool IsReminder { get; set; }
    bool IsSuccessfulClearance { get; set; }
    bool MemberActivity { get; set; }
    string Notes { get; set; }
    bool RepeatingReminder { get; set; }
    int? Sequence { get; set; }
    bool StatusActive { get; set; }
    string StatusDescription { get; set; }
    bool SysFlag { get; set; }
    string Title { get; set; }
    bool TodayOnly { get; set; }
}
