/*
 * Pairs two workflow template activities: the one holding the link and the one it blocks. Each
 * side is available as an integer key and as a navigation object.
 */
namespace Talrenia.Common.Models
{
    public interface IWorkflowTemplateWorkflowTemplateActivityBlockingLink : IAudit
    {
        int BlocksWorkflowTemplateActivityID { get; set; }
        IWorkflowTemplateActivity BlocksWorkflowTemplateActivityLink { get; set; }
        int IDWorkflowTemplateWorkflowTemplateActivityBlockingLink { get; set; }
        IWorkflowTemplateActivity WorkflowTemplateActivity { get; set; }
        int WorkflowTemplateActivityID { get; set; }
    }
}
