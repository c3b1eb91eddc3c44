/*
 * Extends ICode with a required, non-nullable GLCategorySys string.
 */
namespace Talrenia.Common.Models
{
    public interface ICodeGLSubcategory : ICode
    {


        string GLCategorySys { get; set; }
    }
}
