/*
 * Defines one activity slot within a workflow template, with its ordering, hour offset and links
 * to its activity template, owning workflow template and an optional parent.
 */
namespace Talrenia.Common.Models
{
    public interface IWorkflowTemplateActivity : IAudit
    {
        bool BackfillDates { get; set; }
        string EmailTemplateTitle { get; set; }
        int HoursFrom { get; set; }
        int IDWorkflowTemplateActivity { get; set; }
        /// <summary>
        /// Points back to the same interface type, so activities can chain to a parent; the
        /// nullable ID below allows no parent.
        /// </summary>
        IWorkflowTemplateActivity ParentActivityLink { get; set; }
        int? ParentWorkflowActivityTemplateID { get; set; }
        int Sequence { get; set; }
        bool SysFlag { get; set; }
        IWorkflowActivityTemplate WorkflowActivityTemplate { get; set; }
        int? WorkflowActivityTemplateID { get; set; }
        IWorkflowTemplate WorkflowTemplate { get; set; }
        int WorkflowTemplateID { get; set; }
    }
}
