/*
 * Describes one database table by entity type, database, table name, optional schema and display
 * name. DeleteExceptionParser matches its DatabaseName and FullName against names parsed from an
 * error message.
 */
namespace Talrenia.Common.Helpers
{
    public class TableInfo
    {
        public Type EntityType { get; set; }
        public string DatabaseName { get; set; }

        public string TableName { get; set; }

        public string? Schema { get; set; }
        /// <summary>
        /// Schema "dbo" with TableName "Orders" gives "dbo.Orders"; a null Schema gives just
        /// "Orders".
        /// </summary>
        public string FullName => (Schema != null ? (Schema + ".") : "") + TableName;

        public string DisplayName { get; set; }

        public TableInfo(Type entityType, string databaseName, string tableName, string? schema, string displayName)
        {
            EntityType = entityType;
            DatabaseName = databaseName;
            TableName = tableName;
            Schema = schema;
            DisplayName = displayName;
        }
    }
}
