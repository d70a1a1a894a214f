// Stand-in for the GeneXus runtime's data layer, written from what cotizacion__default calls:
// the cursors of a data-store helper, run by a DataStoreProvider on SQLite in place of SQL Server.
using System;
using GeneXus.Data.NTier.ADO;
using Microsoft.Data.Sqlite;

namespace GeneXus.Data
{
	public enum GxErrorMask
	{
		GX_NOMASK
	}
}

namespace GeneXus.Data.NTier
{
	public interface IFieldGetter
	{
		string getVarchar( int id );
		DateTime getGXDate( int id );
		decimal getDecimal( int id );
		bool getBool( int id );
	}

	public interface IFieldSetter
	{
		void SetParameter( int id, Object value );
	}

	public interface IDataStoreHelper
	{
		ICursor[] getCursors( );
		void getResults( int cursor, IFieldGetter rslt, Object[] buf );
		void setParameters( int cursor, IFieldSetter stmt, Object[] parms );
	}

	public class DataStoreHelperBase
	{
	}

	public class CursorDef
	{
		public string stmt;
		public Object[] parms;

		public CursorDef( string name, string stmt, bool hasNext, GxErrorMask errorMask, bool blocking, IDataStoreHelper parent, Object[] parms, int fetchSize, int timeout, bool cached, bool topOne ) : this( name, stmt, errorMask, parms )
		{
		}

		public CursorDef( string name, string stmt, GxErrorMask errorMask, Object[] parms )
		{
			this.stmt = stmt;
			this.parms = parms;
		}
	}

	public interface ICursor
	{
		int status { get; }
		void execute( SqliteConnection connection, IDataStoreHelper helper, int cursor, Object[] parms, Object[] buf );
		void readNext( );
		void close( );
	}

	public abstract class Cursor : ICursor
	{
		protected CursorDef def;
		protected GxCommand command;
		protected IDataStoreHelper helper;
		protected int cursor;
		protected Object[] buf;

		public int status { get; protected set; }

		protected Cursor( CursorDef def )
		{
			this.def = def;
		}

		public virtual void execute( SqliteConnection connection, IDataStoreHelper helper, int cursor, Object[] parms, Object[] buf )
		{
			close( );
			command = new GxCommand( connection, def.stmt, def.parms );
			this.helper = helper;
			this.cursor = cursor;
			this.buf = buf;
			helper.setParameters( cursor, command, parms );
		}

		public virtual void readNext( )
		{
		}

		public void close( )
		{
			command?.Dispose( );
			command = null;
		}
	}

	public class ForEachCursor : Cursor
	{
		public ForEachCursor( CursorDef def ) : base( def )
		{
		}

		public override void execute( SqliteConnection connection, IDataStoreHelper helper, int cursor, Object[] parms, Object[] buf )
		{
			base.execute( connection, helper, cursor, parms, buf );
			readNext( );
		}

		public override void readNext( )
		{
			status = command.read( ) ? 0 : 101;
			if ( status == 0 )
				helper.getResults( cursor, command, buf );
		}
	}

	public class UpdateCursor : Cursor
	{
		public UpdateCursor( CursorDef def ) : base( def )
		{
		}

		public override void execute( SqliteConnection connection, IDataStoreHelper helper, int cursor, Object[] parms, Object[] buf )
		{
			base.execute( connection, helper, cursor, parms, buf );
			status = command.executeUpdate( );
			close( );
		}
	}

	public class DataStoreProvider
	{
		SqliteConnection connection;
		IDataStoreHelper helper;
		ICursor[] cursors;
		Object[][] buffers;

		public DataStoreProvider( string connectionString, IDataStoreHelper helper, params Object[][] buffers )
		{
			connection = new SqliteConnection( connectionString );
			connection.Open( );
			this.helper = helper;
			this.buffers = buffers;
			cursors = helper.getCursors( );
		}

		public void execute( int cursor, params Object[] parms )
		{
			cursors[cursor].execute( connection, helper, cursor, parms, buffers[cursor] );
		}

		public void readNext( int cursor )
		{
			cursors[cursor].readNext( );
		}

		public int getStatus( int cursor )
		{
			return cursors[cursor].status;
		}

		public void close( int cursor )
		{
			cursors[cursor].close( );
		}
	}
}
