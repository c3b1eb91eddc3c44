/*
 * Defines a workflow template with code, description, optional company key, group code and group
 * ISysCode. It also holds three Freq strings, a starting month, and flags for recurrence, child
 * and plug-in use, blocking, completing the parent, pausing, penalties and default scenario.
 */
namespace Talrenia.Common.Models;

public interface IWorkflowTemplate : IAudit
{
    bool Active { get; set; }
    bool BlocksOtherScenarios { get; set; }
    bool BlocksParent { get; set; }
    string Code { get; set; }
    int? CompanyID { get; set; }
    bool CompletesParent { get; set; }
    bool DefaultScenario { get; set; }
    string Description { get; set; }
    /// <summary>
    /// Freq1 to Freq3 and StartingMonth are plain strings with no format fixed by this interface.
    /// </summary>
    string Freq1 { get; set; }
    string Freq2 { get; set; }
    string Freq3 { get; set; }
    int IDWorkflowTemplate { get; set; }
    bool ImposePenalty { get; set; }
    bool IsChild { get; set; }
    bool IsRecurring { get; set; }
    bool PausedWhenPluggedIn { get; set; }
    bool PluginScenario { get; set; }
    string StartingMonth { get; set; }
    bool SysFlag { get; set; }
    ISysCode SysWorkflowGroup { get; set; }
    string WorkflowGroupSys { get; set; }
}
