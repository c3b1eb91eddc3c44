/*
 * Describes an ordered action attached to a template activity, identified by a type name string
 * and options held as JSON text.
 */
namespace Talrenia.Common.Models
{
    public interface IWorkflowTemplateActivityAction : IAudit
    {
        int IDWorkflowTemplateActivityAction { get; set; }
        string OptionsJson { get; set; }
        int Sequence { get; set; }
        string TypeFullName { get; set; }
        IWorkflowTemplateActivity WorkflowTemplateActivity { get; set; }
        int? WorkflowTemplateActivityID { get; set; }
    }
}
