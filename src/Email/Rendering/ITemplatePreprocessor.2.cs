using HtmlAgilityPack;

namespace Talrenia.Common.Email.Rendering;
/// <summary>
/// Lets a template be changed in place before it is rendered.
/// </summary>
public interface ITemplatePreprocessor
{
    void Process(HtmlDocument document);
}
