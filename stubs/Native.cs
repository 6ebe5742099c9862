// Stand-in for the native well-data library: its struct types and the calls the wrappers make.
// The project database is the SQLite file named by CALLEREL_PROJECT.

using System;
using System.Data;
using System.Runtime.InteropServices;
using Microsoft.Data.Sqlite;

namespace ATL
{
	public struct CString { public int m_nLength; }
}

public struct CStringList { public int m_nCount, m_nBlockSize; }
public struct CArrayList { public int m_nCount, m_nBlockSize; }
public struct CArrayIndexedList { public int m_nCount, m_nBlockSize; }
public struct COrdinateList { public int m_nCount, m_nBlockSize; }
public struct CCoordinateList { public int m_nCount, m_nBlockSize; }
public struct CGGXSurveyPts { }
public struct CGGXTemporaryUWITable { }
public struct _CrtMemState { }

public unsafe struct CRecordset
{
	private IntPtr m_hReader;
	private bool m_bEOF;

	public static CRecordset* Open(string name, string filter, string sort, bool readOnly)
	{
		SqliteConnection connection = null;
		SqliteDataReader reader;
		try
		{
			connection = NativeMethods.OpenProject(readOnly);
			SqliteCommand command = connection.CreateCommand();
			command.CommandText = "SELECT * FROM " + name
				+ (string.IsNullOrEmpty(filter) ? "" : " WHERE " + filter)
				+ (string.IsNullOrEmpty(sort) ? "" : " ORDER BY " + sort);
			reader = command.ExecuteReader(CommandBehavior.CloseConnection);
		}
		catch (SqliteException)
		{
			connection?.Dispose();
			return null;
		}
		CRecordset* pSet = (CRecordset*)NativeMethods.Allocate((uint)sizeof(CRecordset));
		pSet->m_hReader = GCHandle.ToIntPtr(GCHandle.Alloc(reader));
		pSet->m_bEOF = !reader.Read();
		return pSet;
	}

	private SqliteDataReader Reader => (SqliteDataReader)GCHandle.FromIntPtr(m_hReader).Target;

	public short GetNumFields() => (short)Reader.FieldCount;

	public string GetFieldName(short index) => Reader.GetName(index);

	public bool IsEOF() => m_bEOF;

	// 0 on landing on a record, 100 (SQL_NO_DATA) past the last one.
	public int MoveNext()
	{
		m_bEOF = m_bEOF || !Reader.Read();
		return m_bEOF ? 100 : 0;
	}

	public object GetFieldValue(short index) => Reader.GetValue(index);

	public void Close()
	{
		Reader.Dispose();
		GCHandle.FromIntPtr(m_hReader).Free();
	}
}

public static unsafe class NativeMethods
{
	private static void* s_pFilter;
	private static bool s_bFilterPrevented;

	public static void* Allocate(uint size) => NativeMemory.Alloc(size);

	public static void Free(void* p) => NativeMemory.Free(p);

	public static ATL.CString* ConstructCString(ATL.CString* p)
	{
		*p = new ATL.CString();
		return p;
	}

	public static CStringList* ConstructStringList(CStringList* p, int nBlockSize)
	{
		*p = new CStringList { m_nBlockSize = nBlockSize };
		return p;
	}

	public static CArrayList* ConstructArrayList(CArrayList* p, int nBlockSize)
	{
		*p = new CArrayList { m_nBlockSize = nBlockSize };
		return p;
	}

	public static CArrayIndexedList* ConstructArrayIndexedList(CArrayIndexedList* p, int nBlockSize)
	{
		*p = new CArrayIndexedList { m_nBlockSize = nBlockSize };
		return p;
	}

	public static COrdinateList* ConstructOrdinateList(COrdinateList* p, int nBlockSize)
	{
		*p = new COrdinateList { m_nBlockSize = nBlockSize };
		return p;
	}

	public static CCoordinateList* ConstructCoordinateList(CCoordinateList* p, int nBlockSize)
	{
		*p = new CCoordinateList { m_nBlockSize = nBlockSize };
		return p;
	}

	internal static SqliteConnection OpenProject(bool readOnly)
	{
		SqliteConnection connection = new SqliteConnection(new SqliteConnectionStringBuilder
		{
			DataSource = Environment.GetEnvironmentVariable("CALLEREL_PROJECT"),
			Mode = readOnly ? SqliteOpenMode.ReadOnly : SqliteOpenMode.ReadWrite
		}.ToString());
		connection.Open();
		return connection;
	}

	public static string GetProjectSetting(string name)
	{
		using SqliteConnection connection = OpenProject(true);
		SqliteCommand command = connection.CreateCommand();
		command.CommandText = "SELECT Value FROM ProjectSettings WHERE Name = $name";
		command.Parameters.AddWithValue("$name", name);
		return Convert.ToString(command.ExecuteScalar());
	}

	// Holds the filter and returns the one held before; once prevented, the held filter stays.
	public static void* SetUnhandledExceptionFilter(void* pFilter)
	{
		void* pPrevious = s_pFilter;
		if (!s_bFilterPrevented)
		{
			s_pFilter = pFilter;
		}
		return pPrevious;
	}

	public static int PreventSetUnhandledExceptionFilter()
	{
		s_bFilterPrevented = true;
		return 1;
	}

	[DllImport("libc")]
	public static extern void abort();
}
