/*
 * Turns a table marked data-subtable into a Razor-style loop over its second row, leaving the
 * first row as a header. The value items yields @foreach(var items in @ViewBag.items){ before that
 * row and } after it.
 */
using System;
using System.Linq;
using HtmlAgilityPack;

namespace Talrenia.Common.Email.Rendering;

public class DataSubtable : ITemplatePreprocessor
{
    public virtual void Process(HtmlDocument document)
    {
        var nodes = document.DocumentNode.Descendants("table").Where(a => a.Attributes.Contains("data-subtable")).ToList();
        foreach (var node in nodes)
        {
            var value = node.Attributes["data-subtable"].Value;
            // Tables with fewer than two rows are left unchanged; Descendants also counts rows of
            // nested tables.
            var trNode = node.Descendants("tr").Skip(1).FirstOrDefault();
            if (trNode != null)
            {
                trNode.ParentNode.InsertBefore(document.CreateTextNode("@foreach(var " + value + " in @ViewBag." + value + "){"), trNode);
                trNode.ParentNode.InsertAfter(document.CreateTextNode("}"), trNode);
            }
        }
    }
}
