/*
 * Keeps an ordered list of parser types and runs them in turn over an error message. Each type
 * must implement ISqlExceptionParser and have a public parameterless constructor. Each Parse call
 * creates fresh instances, hands them the shared TableInfos and returns the first successful
 * result. The constructor registers DeleteExceptionParser, and ConfigureTableInfos must run before
 * Parse for display names to resolve.
 */
using System.Collections.Generic;

using Talrenia.Common.Helpers;

namespace Talrenia.Common.Validation
{
    public class SqlExceptionParser
    {
        public IReadOnlyList<TableInfo> TableInfos { get; set; } = new List<TableInfo>();

        public SqlExceptionParser()
        {
            // AddDefaultParsers is virtual, so an override runs here, before a derived class's
            // constructor body.
            AddDefaultParsers();
        }

        protected List<Type> _parsers = new List<Type>();

        public virtual void AddDefaultParsers()
        {
            AddParser(typeof(DeleteExceptionParser));
        }

        public void ConfigureTableInfos(IReadOnlyList<TableInfo> tableInfos)
        {
            TableInfos = tableInfos;
        }

        public IReadOnlyList<Type> Parsers { get => _parsers; }

        public virtual void AddParser(Type parser)
        {
            ValidateType(parser);
            // Duplicates are allowed, and list order decides which parser is tried first.
            _parsers.Add(parser);
        }

        public virtual void RemoveParser(Type parser)
        {
            // Removes only the first matching entry and does nothing if the type is absent.
            _parsers.Remove(parser);
        }

        public virtual bool Parse(string exceptionMessage, out SqlForeignKeyExceptionData? result)
        {
            foreach (var p in Parsers)
            {
                // Rechecked at each use, since subclasses can change the protected _parsers list
                // without going through AddParser.
                ValidateType(p);
                var i = (Activator.CreateInstance(p) as ISqlExceptionParser) ?? throw new InvalidOperationException("Could not create instance of parser.");
                i.TableInfos = TableInfos;
                // Stops at the first parser that succeeds; with an empty list the loop is skipped,
                // and Parse returns false with a null result.
                if (i.Parse(exceptionMessage, out result))
                {
                    return true;
                }
            }
            result = null;
            return false;
        }
        public virtual void ValidateType(Type parser)
        {
            var messages = new List<string>();
            if (!parser.IsAssignableTo(typeof(ISqlExceptionParser)))
            {
                messages.Add("Does not implement ISqlExceptionParser.");
            }
            if (parser.GetConstructor(Type.EmptyTypes) == null)
            {
                messages.Add("Does not have a parameterless constructor.");
            }
            if (messages.Count > 0)
            {
                // All problems are reported together, e.g. "...is invalid: Does not implement
                // ISqlExceptionParser., Does not have a parameterless constructor."
                throw new InvalidOperationException($"The parser type {parser.Name} is invalid: " + string.Join(", ", messages));
            }
        }
    }
}
