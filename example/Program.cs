// Plays the host application's part: builds a project database, then reads it through the library.
// Arguments: [script.sql] [table] [filter] [sort]
using System;
using System.IO;
using Microsoft.Data.Sqlite;

// Builds a fresh SQLite database in the temp folder from a SQL script and points CALLEREL_PROJECT
// at it. It then prints the project and display units and the active strat column through
// LorbeLia's DataProvider. Finally it opens a recordset on the chosen table with an optional
// filter and sort, and prints a tab-separated header of field names followed by one line per
// record.
string script = args.Length > 0 ? args[0] : "stubs/project.sql";
string table = args.Length > 1 ? args[1] : "Well";
string filter = args.Length > 2 ? args[2] : null;
string sort = args.Length > 3 ? args[3] : null;

string database = Path.Combine(Path.GetTempPath(), "callerel_example.db");
// File.Delete does not throw when the file is absent, and clearing it means CREATE statements in
// the script never meet tables left by an earlier run.
File.Delete(database);
// With pooling off, disposing the connection really closes the file, so no idle pooled connection
// keeps holding it.
using (SqliteConnection connection = new SqliteConnection("Data Source=" + database + ";Pooling=False"))
{
	connection.Open();
	SqliteCommand command = connection.CreateCommand();
	command.CommandText = File.ReadAllText(script);
	command.ExecuteNonQuery();
}
Environment.SetEnvironmentVariable("CALLEREL_PROJECT", database);

LorbeLia.DataProvider provider = new LorbeLia.DataProvider();
provider.Connect();
Console.WriteLine($"Project depth unit: {provider.GetProjectDepthUnit()}");
Console.WriteLine($"Display depth unit: {provider.GetDisplayDepthUnit()}");
Console.WriteLine($"Project distance unit: {provider.GetProjectDistanceUnit()}");
Console.WriteLine($"Display distance unit: {provider.GetDisplayDistanceUnit()}");
Console.WriteLine($"Active strat column: {provider.GetActiveStratColumnName()}");
Console.WriteLine();

using LorbeLia.ManagedRecordset set = LorbeLia.ManagedDataProvider.GetCALLERELRecordset(table, filter, sort);
// A missing table or a filter that is not valid SQL gives null, as the tests check.
if (set == null)
{
	Console.WriteLine($"The table {table} could not be opened.");
	return;
}
// One array, sized by the field count, is reused for the header and for every row.
string[] values = new string[set.GetNumFields()];
for (short i = 0; i < values.Length; i++)
{
	values[i] = set.GetFieldName(i);
}
Console.WriteLine(string.Join("\t", values));
// EOF is checked before the first read, so an empty result prints only the header line.
for (; !set.IsEOF(); set.MoveNext())
{
	for (short i = 0; i < values.Length; i++)
	{
		// A NULL column is DBNull, which Convert.ToString turns into an empty string, leaving an
		// empty tab-separated cell.
		values[i] = Convert.ToString(set.GetFieldValue(i));
	}
	Console.WriteLine(string.Join("\t", values));
}
