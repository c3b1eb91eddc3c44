/*
 * Declares a non-generic contract of settable properties for a workflow activity: timestamps for
 * assignment, estimate, start, completion and skipping, a decimal ordering value, optional parent,
 * template and source-record links, and reminder flags. It carries no behavior, so implementers
 * decide all rules.
 */
using System;

namespace Talrenia.Common.Models
{
    public interface IWorkflowActivity
    {
        bool BackfillDates { get; set; }
        DateTime? CompletedDate { get; set; }
        string CompletedBy { get; set; }
        int? ContactID { get; set; }
        DateTime? AssignedDate { get; set; }
        string EmailTemplateTitle { get; set; }
        DateTime? EstimatedDate { get; set; }
        int HoursFrom { get; set; }
        int IDWorkflowActivity { get; set; }
        string InternalStatusNote { get; set; }
        bool IsReminder { get; set; }
        /// <summary>
        /// Nullable, so an activity need not point to a parent activity.
        /// </summary>
        int? ParentWorkflowActivityID { get; set; }
        int? PluginWorkflowTemplateID { get; set; }
        bool RepeatingReminder { get; set; }
        bool ClosingActivity { get; set; }
        decimal Sequence { get; set; }
        DateTime? SkippedDate { get; set; }
        int? SourceRecordID { get; set; }
        string SourceTableName { get; set; }
        DateTime? StartedDate { get; set; }
        string StatusNote { get; set; }
        int? TotalSequence { get; set; }
        /// <summary>
        /// The template object and the template ID below are separate members; nothing in this
        /// contract keeps them in step.
        /// </summary>
        IWorkflowActivityTemplate? WorkflowActivityTemplate { get; set; }
        int? WorkflowActivityTemplateID { get; set; }
        int WorkflowID { get; set; }
    }
}
