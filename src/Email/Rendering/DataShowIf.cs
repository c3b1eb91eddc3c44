/*
 * Wraps each element carrying data-show-if in Razor-style text that uses the attribute value as
 * the condition. For example, Model.Paid yields @if(Model.Paid){ before the element and } after
 * it.
 */
using System;
using System.Linq;
using HtmlAgilityPack;

namespace Talrenia.Common.Email.Rendering;

public class DataShowIf : ITemplatePreprocessor
{
    public virtual void Process(HtmlDocument document)
    {
        // Matches are collected with ToList first, because the loop inserts nodes into the tree
        // being walked.
        var nodes = document.DocumentNode.Descendants().Where(a => a.Attributes.Contains("data-show-if")).ToList();
        foreach (var node in nodes)
        {
            var value = node.Attributes["data-show-if"].Value;
            node.ParentNode.InsertBefore(document.CreateTextNode("@if(" + value + "){"), node);
            node.ParentNode.InsertAfter(document.CreateTextNode("}"), node);

        }
    }
}
