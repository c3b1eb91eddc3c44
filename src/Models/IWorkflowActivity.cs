/*
 * Defines one activity inside a workflow. It links by key and navigation property to its
 * IWorkflow, its activity template, an optional parent activity and an optional plug-in IWorkflow.
 * It also holds estimated, started, completed and skipped dates, status notes, reminder and
 * closing flags, and a source table and row.
 */
namespace Talrenia.Common.Models;

public interface IWorkflowActivity<TKey> : IAudit where TKey : struct, IEquatable<TKey>
{
    bool BackfillDates { get; set; }
    DateTime? CompletedDate { get; set; }
    int? ContactID { get; set; }
    string EmailTemplateTitle { get; set; }
    DateTime? EstimatedDate { get; set; }
    int HoursFrom { get; set; }
    int IDWorkflowActivity { get; set; }
    string InternalStatusNote { get; set; }
    bool IsReminder { get; set; }
    /// <summary>
    /// Typed as this same interface, so activities can chain to a parent through
    /// ParentWorkflowActivityID.
    /// </summary>
    IWorkflowActivity<TKey> ParentWorkflowActivity { get; set; }
    int? ParentWorkflowActivityID { get; set; }
    IWorkflow<TKey> PluginWorkflowTemplate { get; set; }
    int? PluginWorkflowTemplateID { get; set; }
    bool RepeatingReminder { get; set; }
    bool ClosingActivity { get; set; }
    /// <summary>
    /// Sequence is decimal while TotalSequence is a nullable int.
    /// </summary>
    decimal Sequence { get; set; }
    DateTime? SkippedDate { get; set; }
    int? SourceRecordID { get; set; }
    string SourceTableName { get; set; }
    DateTime? StartedDate { get; set; }
    string StatusNote { get; set; }
    int? TotalSequence { get; set; }
    IWorkflow<TKey> Workflow { get; set; }
    IWorkflowActivityTemplate WorkflowActivityTemplate { get; set; }
    int? WorkflowActivityTemplateID { get; set; }
    int WorkflowID { get; set; }
}
