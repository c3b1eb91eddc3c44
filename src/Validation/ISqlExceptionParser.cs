/*
 * Contract for turning an exception message into foreign-key error data, consulting a settable
 * list of table information.
 */
using System.Collections.Generic;
using Talrenia.Common.Helpers;

namespace Talrenia.Common.Validation
{
    public interface ISqlExceptionParser
    {
        IReadOnlyList<TableInfo> TableInfos { get; set; }

        bool Parse(string exceptionMessage, out SqlForeignKeyExceptionData result);
    }
}
