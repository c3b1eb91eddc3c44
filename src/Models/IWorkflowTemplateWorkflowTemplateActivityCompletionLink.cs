/*
 * Pairs two workflow template activities: the owning one and the one it completes. Both navigation
 * properties share the same interface type.
 */
namespace Talrenia.Common.Models
{
    public interface IWorkflowTemplateWorkflowTemplateActivityCompletionLink : IAudit
    {
        int CompletesWorkflowTemplateActivityID { get; set; }
        int IDWorkflowTemplateWorkflowTemplateActivityCompletionLink { get; set; }
        IWorkflowTemplateActivity WorkflowTemplateActivity { get; set; }
        IWorkflowTemplateActivity WorkflowTemplateActivity1 { get; set; }
        int WorkflowTemplateActivityID { get; set; }
    }
}
