// Stand-in for the GeneXus runtime's ADO layer and for SQL Server: one cursor's statement as a SQLite command.
// SQLite lacks the T-SQL table hints and TOP n: the hints are dropped and TOP n becomes LIMIT n.
using System;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace GeneXus.Data.NTier.ADO
{
	public class GxCommand : IFieldSetter, IFieldGetter, IDisposable
	{
		SqliteCommand command;
		SqliteDataReader reader;
		Object[] parms;

		public GxCommand( SqliteConnection connection, string stmt, Object[] parms )
		{
			stmt = Regex.Replace( stmt, @" WITH \((NOLOCK|UPDLOCK)\)", "" );
			Match top = Regex.Match( stmt, @"^SELECT TOP (\d+) " );
			if ( top.Success )
				stmt = "SELECT " + stmt.Substring( top.Length ) + " LIMIT " + top.Groups[1].Value;
			command = connection.CreateCommand( );
			command.CommandText = stmt;
			this.parms = parms;
		}

		public void SetParameter( int id, Object value )
		{
			command.Parameters.AddWithValue( (string)((Object[])parms[id - 1])[0], value );
		}

		public bool read( )
		{
			reader ??= command.ExecuteReader( );
			return reader.Read( );
		}

		public int executeUpdate( )
		{
			try
			{
				command.ExecuteNonQuery( );
				return 0;
			}
			catch ( SqliteException e ) when ( e.SqliteExtendedErrorCode == SQLitePCL.raw.SQLITE_CONSTRAINT_PRIMARYKEY )
			{
				return 1;
			}
		}

		public string getVarchar( int id )
		{
			return reader.GetString( id - 1 );
		}

		public DateTime getGXDate( int id )
		{
			return reader.GetDateTime( id - 1 ).Date;
		}

		public decimal getDecimal( int id )
		{
			return reader.GetDecimal( id - 1 );
		}

		public bool getBool( int id )
		{
			return reader.GetBoolean( id - 1 );
		}

		public void Dispose( )
		{
			reader?.Dispose( );
			command.Dispose( );
		}
	}
}
