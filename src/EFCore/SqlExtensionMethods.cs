using Microsoft.EntityFrameworkCore;
using Talrenia.Common.Helpers;

namespace Talrenia.Common.EFCore;

public static class SqlExtensionMethods
{
    /// <summary>
    /// Runs the SQL on the context's connection and makes one T per row, setting each column on the
    /// property of the same name, ignoring case; DBNull becomes null.
    /// </summary>
    public static List<T> SQLexec<T>(this IDbContext context, string sql) where T : new()
    {
        var con = context.Database.GetDbConnection();
        if (con.State != System.Data.ConnectionState.Open)
        {
            con.Open();
        }

        var rows = new List<T>();
        using (var command = con.CreateCommand())
        {
            command.CommandText = sql;
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    T entity = new T();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        var value = reader.GetValue(i);
                        Reflection.ReflectionSetValue(entity, reader.GetName(i), value is DBNull ? null : value, true);
                    }
                    rows.Add(entity);
                }
            }
        }
        return rows;
    }
}
