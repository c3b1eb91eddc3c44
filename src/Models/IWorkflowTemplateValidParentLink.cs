/*
 * Links a workflow activity template to a workflow template, exposing each side both as an integer
 * key and as a navigation object.
 */
namespace Talrenia.Common.Models
{
    public interface IWorkflowTemplateValidParentLink : IAudit
    {
        int IDScenarioTemplateValidParentLink { get; set; }
        IWorkflowActivityTemplate WorkflowActivityTemplate { get; set; }
        int WorkflowActivityTemplateID { get; set; }
        IWorkflowTemplate WorkflowTemplate { get; set; }
        int WorkflowTemplateID { get; set; }
    }
}
