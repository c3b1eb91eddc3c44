/*
 * Holds the template preprocessors; the list has no setter, so callers add to the existing
 * instance.
 */
using System.Collections.Generic;
using Talrenia.Common.Email.Rendering;

namespace Talrenia.Common.Email
{
    public class EmaiClientOptions
    {
        public List<ITemplatePreprocessor> TemplatePreprocessors { get; } = new();
    }
}
