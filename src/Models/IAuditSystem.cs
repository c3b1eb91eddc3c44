/*
 * Extends IAudit with optional AddSystem and ChangeSystem string properties.
 */
namespace Talrenia.Common.Models
{


    public interface IAuditSystem : IAudit
    {


        string? AddSystem { get; set; }

        string? ChangeSystem { get; set; }
    }
}
