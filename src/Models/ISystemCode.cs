/*
 * Extends ICode with a single SystemCode flag.
 */
namespace Talrenia.Common.Models;

public interface ISystemCode : ICode
{
    bool SystemCode { get; set; }
}
