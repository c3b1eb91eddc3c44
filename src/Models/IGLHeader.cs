/*
 * Defines a GL header that IGLDetail lines point to, with description, status code, journal note,
 * optional post date and audit stamps.
 */
namespace Talrenia.Common.Models;

public interface IGLHeader<TKey> where TKey : struct, IEquatable<TKey>
{
    DateTime? AddDate { get; set; }
    string AddUser { get; set; }
    DateTime? ChangeDate { get; set; }
    string ChangeUser { get; set; }
    string Description { get; set; }
    string GLHeaderStatusSys { get; set; }
    TKey IDGLHeader { get; set; }
    string JournalNote { get; set; }
    DateTime? PostDate { get; set; }
    /// <summary>
    /// RecordID and TableName pair a row key with a table name, so one header shape can refer to
    /// rows in different tables.
    /// </summary>
    TKey RecordID { get; set; }
    string TableName { get; set; }
}
