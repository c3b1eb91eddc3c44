/*
 * Contract for steps that rewrite a parsed HTML email template in place.
 */
using HtmlAgilityPack;

namespace Talrenia.Common.Email.Rendering;
public interface ITemplatePreprocessor
{
    void Process(HtmlDocument document);
}
