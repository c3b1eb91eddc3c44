/*
 * Holds one optional column name in a lower-case property.
 */
namespace Talrenia.Common.EFCore;
public class SysColumn
{
    public string? name { get; set; }
}
