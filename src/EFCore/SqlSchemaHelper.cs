/*
 * Checks an EF Core model against the database's actual columns and runs SQL script files found
 * under a Data/SQL folder. Compare reads INFORMATION_SCHEMA.COLUMNS through
 * SqlExtensionMethods.SQLexec and builds, for each mapped entity, a list of missing, extra and
 * type-mismatched columns. CheckSchema filters that list and throws a readable report. GetBasePath
 * locates the script root, the two listing methods return the sorted .sql files beneath it, and
 * RunStartupScripts executes each startup file, batch by batch through SplitSqlScript, inside one
 * transaction per file.
 */
using System.Data.Common;
using System.Text.RegularExpressions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;

namespace Talrenia.Common.EFCore;

public class SqlSchemaHelper
{
	/// <summary>
	/// Row shape for the INFORMATION_SCHEMA query; its property names match the aliases Name, Type
	/// and TableName in Compare's SELECT.
	/// </summary>
	private class SqlFieldInfo
	{
		public string TableName { get; set; }
		public string Name { get; set; }
		public string Type { get; set; }
	}

	public class SchemaComparisonResult
	{
		public string TableName { get; set; }
		public List<FieldDifference> FieldDifferences { get; set; }
	}

	/// <summary>
	/// One column difference. A null ExpectedType means the column exists only in the database; a
	/// null ActualType means it exists only in the model.
	/// </summary>
	public class FieldDifference
	{
		public string FieldName { get; set; }
		public string? ExpectedType { get; set; }
		public string? ActualType { get; set; }
	}

	/// <summary>
	/// Drops extra database columns (those with a null ExpectedType) and equal types, so only
	/// missing columns and type mismatches remain. If any table still has differences, it throws an
	/// Exception listing the table, field, actual type and expected type.
	/// </summary>
	public static void CheckSchema(IDbContext context)
	{
		var ret = Compare(context);

		foreach (var item in ret)
		{
			item.FieldDifferences = item.FieldDifferences.Where(b => b.ActualType != b.ExpectedType && b.ExpectedType != null).ToList();
		}
		ret = ret.Where(a => a.FieldDifferences.Count > 0).ToList();

		if (ret.Count > 0)
		{
			var sb = new System.Text.StringBuilder();
			foreach (var item in ret)
			{
				sb.AppendLine(item.TableName);
				foreach (var field in item.FieldDifferences)
				{
					sb.AppendLine($" Field: {field.FieldName}");
					sb.AppendLine($"  Actual Type: {field.ActualType}");
					sb.AppendLine($"  Expected Type: {field.ExpectedType}");
					sb.AppendLine();
				}
				sb.AppendLine();
			}

			throw new Exception("SQL Schema Mismatch\r\n\r\n" + sb.ToString());
		}
	}

	public static List<SchemaComparisonResult> Compare(IDbContext dbContext)
	{
		var model = dbContext.Model;
		var entityTypes = model.GetEntityTypes().ToList();

		// All database columns are loaded in one query and grouped by table name alone, so each
		// entity below only needs a dictionary lookup.
		var sqlFields = SqlExtensionMethods.SQLexec<SqlFieldInfo>(dbContext, "SELECT COLUMN_NAME AS Name, DATA_TYPE AS Type, TABLE_NAME as TableName FROM INFORMATION_SCHEMA.COLUMNS")
			.ToList()
			.GroupBy(a => a.TableName)
			.ToDictionary(a => a.Key, a => a.ToList());

		var ret = new List<SchemaComparisonResult>();

		foreach (var item in entityTypes)
		{
			// These entity types, and those mapped to no table, are left out of the comparison
			// entirely.
			if (item.ClrType.Name == "OrderListView" ||
				item.ClrType.Name == "OpenTripsCount" ||
				item.ClrType.Name == "OrderProjectedPricing" ||
				item.ClrType.Name == "CustView" ||
				item.GetTableName() == null
				)
				continue;

			var tableName = item.GetTableName();
			var schema = item.GetSchema();

			var storeObjectIdentifier = StoreObjectIdentifier.Table(tableName!, schema);

			// Column types are cut at the first '(', so nvarchar(50) becomes nvarchar and matches
			// DATA_TYPE, which has no length. Names and types are then compared with
			// case-sensitive ordinal equality.
			var tableFields = item.GetProperties().Select(p => new { Name = p.GetColumnName(storeObjectIdentifier), Type = p.GetColumnType().Split('(').First() });
			// A table missing from the database gives an empty list, so every model column for it
			// is reported as missing.
			var sqlFieldsItem = sqlFields.ContainsKey(tableName) ? sqlFields[tableName] : new List<SqlFieldInfo>();

			var missingFields = tableFields.Where(f => sqlFieldsItem.All(sf => sf.Name != f.Name))
				.Select(f => new FieldDifference  { FieldName = f.Name,  ExpectedType = f.Type, ActualType =  null })
				.ToList();

			var extraFields = sqlFieldsItem.Where(sf => tableFields.All(f => f.Name != sf.Name))
				.Select(sf => new FieldDifference  {  FieldName = sf.Name, ExpectedType =  null, ActualType = sf.Type })
				.ToList();

			// Mismatches only cover columns present on both sides, paired by name.
			var mismatchedFields = tableFields.Join(sqlFieldsItem, f => f.Name,  sf => sf.Name, (f, sf) => new { Field = f, SqlField = sf})
				.Where(f => f.Field.Type != f.SqlField.Type)
				.Select(f => new FieldDifference  {FieldName = f.Field.Name, ExpectedType = f.Field.Type, ActualType = f.SqlField.Type})
				.ToList();

			var schemaResult = new SchemaComparisonResult{
				TableName = tableName,
				FieldDifferences = missingFields.Concat(extraFields).Concat(mismatchedFields).ToList()
			};

			ret.Add(schemaResult);

		}

		return ret;
	}

	/// <summary>
	/// Prefers &lt;base&gt;/Data/SQL and otherwise returns &lt;base&gt;/bin/Data/SQL without
	/// checking that it exists; the callers below test the folder themselves.
	/// </summary>
	public static string GetBasePath()
	{
		var basePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "SQL");
		var binPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "bin", "Data", "SQL");

		if (Directory.Exists(basePath))
			return basePath;
		else
			return binPath;
	}
	public static string[] GetStartupScripts()
	{
		var path = Path.Combine(GetBasePath(), "AutoRun", "Startup");

		if (Directory.Exists(path))
		{
			var startupFiles = Directory.GetFiles(path, "*.sql", SearchOption.AllDirectories);
			// Sorts full paths with the default string comparison, not numerically, so 10_a.sql
			// comes before 2_b.sql and files in subfolders are ordered by folder name.
			Array.Sort(startupFiles);
			return startupFiles;
		}
		else
			return [];
	}

	public static string[] GetOneTimeScripts()
	{
		var path = Path.Combine(GetBasePath(), "AutoRun", "OneTime");
		if (Directory.Exists(path))
		{
			var oneTimeFiles = Directory.GetFiles(path, "*.sql", SearchOption.AllDirectories);
			Array.Sort(oneTimeFiles);

			return oneTimeFiles;
		}
		else
			return [];
	}

	public static void RunStartupScripts(IDbContext dbContext)
	{
		var con = dbContext.Database.GetDbConnection();
		// Opens the connection only if needed and does not close it here.
		if (con.State != System.Data.ConnectionState.Open)
		{
			con.Open();
		}

		var scriptNames = GetStartupScripts();
		foreach (var scriptName in scriptNames)
		{
			var sql = File.ReadAllText(scriptName);

			// Each file gets its own transaction, so all of its batches commit or roll back
			// together. A failure rethrows, which skips the later files while earlier files stay
			// committed.
			using (var transaction = con.BeginTransaction())
			{
				try
				{
					var sqlList = SplitSqlScript(sql);
					foreach (var sqlItem in sqlList)
					{

						using (var command = con.CreateCommand())
						{
							// Every command is enlisted explicitly in the file's transaction, so
							// its batches belong to that single commit or rollback.
							command.Transaction = transaction;

							command.CommandText = sqlItem;
							command.ExecuteNonQuery();
						}
					}


					transaction.Commit();
				}
				catch
				{
					transaction.Rollback();
					throw;
				}
			}
		}
	}

	/// <summary>
	/// Splits on lines holding only GO, in any case and with surrounding whitespace allowed, then
	/// trims each batch and drops empty ones. For example, "A\nGO\n\ngo\nB" gives ["A", "B"].
	/// </summary>
	public static List<string> SplitSqlScript(string sqlScript)
	{
		var sqlBlocks = new List<string>();
		var splitted = Regex.Split(sqlScript, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
		for (var i = 0; i < splitted.Length; i++)
		{
			var block = splitted[i].Trim();

			if (!string.IsNullOrWhiteSpace(block))
			{
				sqlBlocks.Add(block);
			}
		}
		return sqlBlocks;
	}
}
