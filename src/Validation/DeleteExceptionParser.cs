/*
 * Recognises a delete-conflict error message, pulls out its constraint, database, table and
 * column, and labels the table with a display name from TableInfos when one matches.
 * SqlExceptionParser creates an instance for each call and sets TableInfos first.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

using Talrenia.Common.Helpers;

namespace Talrenia.Common.Validation
{
    public class DeleteExceptionParser : ISqlExceptionParser
    {
        public IReadOnlyList<TableInfo> TableInfos { get; set; } = new List<TableInfo>();

        public virtual bool Parse(string exceptionMessage, out SqlForeignKeyExceptionData? result)
        {
            // The pattern is unanchored, its named groups are lazy, and '.' excludes newlines, so
            // the fragments must sit on one line; e.g. ...table "dbo.Orders", column 'CustomerID'.
            // gives Table dbo.Orders and Column CustomerID.
            var deleteRegex = new Regex(@"The DELETE statement conflicted with the REFERENCE constraint ""(?<constraint>.+?)"".+?The conflict occurred in database ""(?<database>.+?)"", table ""(?<table>.+?)"", column '(?<column>.+?)'\.");
            var match = deleteRegex.Match(exceptionMessage);
            if (match.Success)
            {
                var data = new SqlForeignKeyExceptionData
                {
                    Constraint = match.Groups["constraint"].Value,
                    Database = match.Groups["database"].Value,
                    Table = match.Groups["table"].Value,
                    Column = match.Groups["column"].Value
                };
                // Both names must match exactly and case-sensitively, and the first hit wins; with
                // no hit DisplayName stays null, so ToString falls back to Table.
                var info = TableInfos.Where(a => a.DatabaseName == data.Database && a.FullName == data.Table).FirstOrDefault();
                if (info != null)
                    data.DisplayName = info.DisplayName;
                result = data;
                return true;
            }
            result = null;
            return false;
        }
    }
}
