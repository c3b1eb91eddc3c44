/*
 * Links an activity template to a GroupId under a role type code, with navigation properties to
 * the template and to the role's ISysCode.
 */
namespace Talrenia.Common.Models;

public interface IWorkflowActivityTemplateRoleLink : IAudit
{
    string ActivityRoleTypeSys { get; set; }
    string GroupId { get; set; }
    int IDWorkflowActivityTemplateRoleLink { get; set; }
    ISysCode SysActivityRoleType { get; set; }
    IWorkflowActivityTemplate WorkflowActivityTemplate { get; set; }
    int WorkflowActivityTemplateID { get; set; }
}
