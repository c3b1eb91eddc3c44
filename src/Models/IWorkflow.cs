/*
 * Declares the contract for a workflow instance, generic over a non-nullable value-type key that
 * supports equality checks, combining audit fields with status, pause and completion dates and
 * links to its template and current activity.
 */
using System;

namespace Talrenia.Common.Models
{
    public interface IWorkflow<TKey> : IAudit where TKey : struct, IEquatable<TKey>
    {
        bool BlocksOtherScenarios { get; set; }
        DateTime? CompletedDate { get; set; }
        string Description { get; set; }
        int IDWorkflow { get; set; }
        bool Paused { get; set; }
        DateTime? PausedDate { get; set; }
        /// <summary>
        /// TKey is constrained to a struct, so this identifier always holds a value and is never
        /// null.
        /// </summary>
        TKey RecordID { get; set; }
        bool Regenerated { get; set; }
        DateTime? StartDate { get; set; }
        ISysCode SysWorkflowStatus { get; set; }
        string TableName { get; set; }
        string WorkflowStatusSys { get; set; }
        IWorkflowTemplate WorkflowTemplate { get; set; }
        int WorkflowTemplateID { get; set; }
        /// <summary>
        /// Both current-activity IDs are nullable, so a workflow can exist with no current activity
        /// set.
        /// </summary>
        int? CurrentWorkflowActivityID { get; set; }
        int? CurrentWorkflowActivityTemplateID { get; set; }
    }
}
