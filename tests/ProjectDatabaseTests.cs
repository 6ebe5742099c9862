/*
 * The static constructor creates a uniquely named database holding ProjectSettings and Wells, and
 * sets CALLEREL_PROJECT before either test runs. One test reads Wells through the LorbeLia and
 * CyriBex recordset wrappers, checking the filter, the sort, NULLs, end-of-data codes, null
 * results on bad input, and that disposing frees the database for a writer. The other checks the
 * settings DataProvider returns.
 */
using System;
using System.IO;
using Microsoft.Data.Sqlite;
using Xunit;

// Both tests read the project database that CALLEREL_PROJECT names, so they share one class.
public class ProjectDatabaseTests
{
	static ProjectDatabaseTests()
	{
		// A new file name for each run keeps CREATE TABLE from meeting leftover tables.
		string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
		using (SqliteConnection connection = new SqliteConnection("Data Source=" + path))
		{
			connection.Open();
			SqliteCommand command = connection.CreateCommand();
			command.CommandText = @"
CREATE TABLE ProjectSettings (Name TEXT, Value TEXT);
INSERT INTO ProjectSettings VALUES ('ProjectDepthUnit', '3'), ('DisplayDepthUnit', '4'),
	('ProjectDistanceUnit', '5'), ('DisplayDistanceUnit', '6'), ('ActiveStratColumn', 'Tops');
CREATE TABLE Wells (UWI TEXT, Depth REAL);
INSERT INTO Wells VALUES ('A', 300), ('B', 50), ('C', 900), ('D', NULL);";
			command.ExecuteNonQuery();
		}
		Environment.SetEnvironmentVariable("CALLEREL_PROJECT", path);
	}

	[Fact]
	public void OpensFilteredSortedTableAndReadsIt()
	{
		// The filter keeps A, C and D. SQLite sorts NULL lowest, so DESC gives C (900), A (300),
		// then D (NULL) last.
		using (LorbeLia.ManagedRecordset set = LorbeLia.ManagedDataProvider.GetCALLERELRecordset("Wells", "Depth > 100 OR Depth IS NULL", "Depth DESC"))
		{
			Assert.Equal(2, set.GetNumFields());
			Assert.Equal("UWI", set.GetFieldName(0));
			Assert.Equal("Depth", set.GetFieldName(1));
			Assert.False(set.IsEOF());
			Assert.Equal("C", set.GetFieldValue(0));
			Assert.Equal(900.0, set.GetFieldValue(1));
			// MoveNext gives 0 while it lands on a record. The third call passes D and gives 100,
			// and so does any call after that.
			Assert.Equal(0, set.MoveNext());
			Assert.Equal("A", set.GetFieldValue(0));
			Assert.Equal(0, set.MoveNext());
			Assert.Equal(DBNull.Value, set.GetFieldValue(1));
			Assert.Equal(100, set.MoveNext());
			Assert.True(set.IsEOF());
			Assert.Equal(100, set.MoveNext());
		}
		// Disposing the wrapper closes the recordset it holds, so its read lock no longer blocks a writer.
		LorbeLia.ManagedDataProvider.GetCALLERELRecordset("Wells", null, null).Dispose();
		// A one-second timeout makes BEGIN EXCLUSIVE throw if a leftover reader still held its
		// lock, which fails the test instead of letting it wait.
		using (SqliteConnection connection = new SqliteConnection("Data Source=" + Environment.GetEnvironmentVariable("CALLEREL_PROJECT") + ";Default Timeout=1"))
		{
			connection.Open();
			SqliteCommand command = connection.CreateCommand();
			command.CommandText = "BEGIN EXCLUSIVE; COMMIT;";
			command.ExecuteNonQuery();
		}
		// An unknown table and the incomplete filter "Depth >" are both SQL errors. Each is
		// expected to come back as null rather than as an exception.
		Assert.Null(LorbeLia.ManagedDataProvider.GetCALLERELRecordset("NoSuchTable", null, null));
		Assert.Null(LorbeLia.ManagedDataProvider.GetCALLERELRecordset("Wells", "Depth >", null));

		// Only well B matches, so its depth 50 is read and the very first MoveNext already reports
		// 100.
		using (CyriBex.ManagedRecordset set = CyriBex.ManagedDataProvider.GetCALLERELRecordset("Wells", "UWI = 'B'", null, null))
		{
			Assert.Equal(50.0, set.GetFieldValue(1));
			Assert.Equal(100, set.MoveNext());
		}
	}

	[Fact]
	public void DataProviderGivesProjectSettings()
	{
		LorbeLia.DataProvider provider = new LorbeLia.DataProvider();
		Assert.True(provider.Connect());
		Assert.Equal(3, provider.GetProjectDepthUnit());
		Assert.Equal(4, provider.GetDisplayDepthUnit());
		Assert.Equal(5, provider.GetProjectDistanceUnit());
		Assert.Equal(6, provider.GetDisplayDistanceUnit());
		Assert.Equal("Tops", provider.GetActiveStratColumnName());
	}
}
