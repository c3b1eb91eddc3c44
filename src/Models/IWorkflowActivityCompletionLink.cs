/*
 * Defines a link from a workflow activity to the activity it completes. Each side is held both as
 * an int key and as an IWorkflowActivity navigation property.
 */
namespace Talrenia.Common.Models;

public interface IWorkflowActivityCompletionLink<TKey> : IAudit where TKey : struct, IEquatable<TKey>
{
    IWorkflowActivity<TKey> CompletesWorkflowActivity { get; set; }
    int CompletesWorkflowActivityID { get; set; }
    int IDWorkflowActivityCompletionLink { get; set; }
    IWorkflowActivity<TKey> WorkflowActivity { get; set; }
    int WorkflowActivityID { get; set; }
}
