/*
 * Carries the database, table and display name parsed from an error; the foreign-key subclass adds
 * the constraint and column.
 */
using Talrenia.Common.Helpers;

namespace Talrenia.Common.Validation
{
    public class SqlExceptionData
    {
        public string? Database { get; set; }
        public string? Table { get; set; }
        public string? DisplayName { get; set; }
    }

    public class SqlForeignKeyExceptionData : SqlExceptionData
    {
        public string? Constraint { get; set; }
        public string? Column { get; set; }

        public override string ToString()
        {
            // Uses DisplayName when set, else Table; e.g. Table "dbo.Orders" with no display name
            // yields "...related data in dbo.Orders."
            return $"Unable to delete this record due to related data in {DisplayName ?? Table}.";
        }
    }
}
