/*
 * Extends ICode with a string that names the tag's email-note tag group.
 */
namespace Talrenia.Common.Models
{
    public interface ICodeEmailNoteTag : ICode
    {
        string EmailNoteTagGroupSys { get; set; }
    }
}
