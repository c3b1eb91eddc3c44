/*
 * Runs DataShowIf and then DataSubtable over one HTML document, in the order they were added to
 * the options.
 */
using HtmlAgilityPack;
using Talrenia.Common.Email;
using Talrenia.Common.Email.Rendering;

namespace Talrenia.Common.Tests.Email;

public class TemplatePreprocessorTests
{
    [Fact]
    public void Preprocessors_WrapShowIfElementsAndSubtableRows()
    {
        var options = new EmaiClientOptions();
        options.TemplatePreprocessors.Add(new DataShowIf());
        options.TemplatePreprocessors.Add(new DataSubtable());
        var document = new HtmlDocument();
        document.LoadHtml(
            "<p data-show-if=\"Model.Late\">Late</p>" +
            "<table data-subtable=\"items\"><tr><th>Name</th></tr><tr><td>@items.Name</td></tr><tr><td>end</td></tr></table>" +
            "<table data-subtable=\"empty\"><tr><th>Only</th></tr></table>");

        foreach (var preprocessor in options.TemplatePreprocessors)
            preprocessor.Process(document);

        // The data-show-if element is wrapped in a Razor @if on its attribute value. In a
        // data-subtable table, only the row after the header is wrapped in an @foreach over the
        // ViewBag entry of that name, and the last row stays outside. A table with only a header
        // is left as it is.
        Assert.Equal(
            "@if(Model.Late){<p data-show-if=\"Model.Late\">Late</p>}" +
            "<table data-subtable=\"items\"><tr><th>Name</th></tr>@foreach(var items in @ViewBag.items){<tr><td>@items.Name</td></tr>}<tr><td>end</td></tr></table>" +
            "<table data-subtable=\"empty\"><tr><th>Only</th></tr></table>",
            document.DocumentNode.OuterHtml);
    }
}
