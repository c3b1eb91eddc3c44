/*
 * Defines a link stating that one workflow activity blocks another. Each side is held both as an
 * int key and as an IWorkflowActivity navigation property.
 */
namespace Talrenia.Common.Models;

public interface IWorkflowActivityBlockingLink<TKey> : IAudit where TKey : struct, IEquatable<TKey>
{
    IWorkflowActivity<TKey> BlocksActivityInstanceLink { get; set; }
    int BlocksWorkflowActivityID { get; set; }
    int IDWorkflowActivityBlockingLink { get; set; }
    int WorkflowActivityID { get; set; }
    IWorkflowActivity<TKey> WorkflowActivityLink { get; set; }
}
