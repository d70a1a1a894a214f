// Example: runs one job of the Cotizacion transaction from the command line, through cotizacion__default,
// on the SQLite database file named by the first argument.
using System;
using System.Globalization;
using System.IO;
using GeneXus.Data.NTier;
using Microsoft.Data.Sqlite;

namespace GeneXus.Programs
{
	/// <summary>
	/// Runs one Cotizacion command against a SQLite file by calling numbered cursors of
	/// cotizacion__default through a DataStoreProvider. Going by how the cursors are used below: 0
	/// and 6 read a row ahead of update and delete, 1 and 2 read a full row, 3 checks that a key
	/// exists, 4 and 5 find the next and the previous key, 7 inserts, 8 updates, 9 deletes, and 10
	/// lists all keys.
	/// </summary>
	public class cotizaciones_main
	{
		/// <summary>
		/// Each column is a one-element array, and a cursor writes its result into element 0. These
		/// buffers are static and shared by several cursors, so a later read overwrites an earlier
		/// one.
		/// </summary>
		static Object[] row = { new string[1], new DateTime[1], new decimal[1], new DateTime[1], new bool[1] };
		static Object[] key = { new string[1], new DateTime[1] };
		static DataStoreProvider pr_default;
		static string moneda;
		static DateTime fecha;

		public static int Main( string[] args )
		{
			// With the invariant culture, decimal.Parse and the printed output both use '.' as the
			// decimal point on every machine.
			CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
			string command = args.Length > 1 ? args[1] : "";
			// count is how many arguments follow the command, and -1 marks an unknown command. For
			// example, "get" needs args[2] and args[3], so args.Length must be at least 4.
			int count = command switch { "add" or "update" => 5, "get" or "delete" or "next" or "prev" => 2, "list" => 0, _ => -1 };
			if ( count < 0 || args.Length < count + 2 )
			{
				Console.Error.WriteLine( "usage: Cotizaciones DATABASE add|update MONEDA FECHA TIPOCAMBIO FECHAREAL VERIFICADA\n       Cotizaciones DATABASE get|delete|next|prev MONEDA FECHA\n       Cotizaciones DATABASE list" );
				return 2;
			}
			string cs = "Data Source=" + args[0];
			// The schema is loaded only when the file is absent, and the check must come before
			// Open, because opening a SQLite connection creates the file.
			if ( !File.Exists( args[0] ) )
				using ( SqliteConnection connection = new SqliteConnection( cs ) )
				{
					connection.Open( );
					SqliteCommand create = connection.CreateCommand( );
					create.CommandText = File.ReadAllText( Path.Combine( AppContext.BaseDirectory, "Cotizacion.sql" ) );
					create.ExecuteNonQuery( );
				}
			// A buffer's position in this list is the number of the cursor that fills it. Cursors
			// 7 to 9 return no rows, so their buffers are null.
			pr_default = new DataStoreProvider( cs, new cotizacion__default( ), row, row, row, key, key, key, row, null, null, null, key );
			if ( count > 0 )
			{
				moneda = args[2];
				fecha = date( args[3] );
			}
			// values is built only for add and update, the only cases that index it.
			Object[] values = count == 5 ? new Object[] { decimal.Parse( args[4] ), date( args[5] ), bool.Parse( args[6] ) } : null;
			switch ( command )
			{
				case "add" :
					pr_default.execute( 7, moneda, fecha, values[0], values[1], values[2] );
					// Status 1 is returned when the insert hits an existing primary key.
					if ( pr_default.getStatus( 7 ) == 1 )
						return fail( "{0} {1:yyyy-MM-dd} already exists" );
					break;
				case "get" :
					pr_default.execute( 3, moneda, fecha );
					// Status 101 means no row was found. Cursor 3 only tests the key, and cursor 2
					// then loads the whole row into row for printing.
					if ( pr_default.getStatus( 3 ) == 101 )
						return fail( "{0} {1:yyyy-MM-dd} not found" );
					pr_default.execute( 2, moneda, fecha );
					print( row );
					break;
				case "update" :
					pr_default.execute( 0, moneda, fecha );
					if ( pr_default.getStatus( 0 ) == 101 )
						return fail( "{0} {1:yyyy-MM-dd} not found" );
					pr_default.close( 0 );
					// The new values come first, then the key that selects the row.
					pr_default.execute( 8, values[0], values[1], values[2], moneda, fecha );
					break;
				case "delete" :
					pr_default.execute( 6, moneda, fecha );
					if ( pr_default.getStatus( 6 ) == 101 )
						return fail( "{0} {1:yyyy-MM-dd} not found" );
					pr_default.close( 6 );
					pr_default.execute( 9, moneda, fecha );
					break;
				case "list" :
					// Cursor 10 fills key, and cursor 1 fills row, so fetching each full row does
					// not disturb the listing.
					for ( pr_default.execute( 10 ); pr_default.getStatus( 10 ) != 101; pr_default.readNext( 10 ) )
					{
						pr_default.execute( 1, ((string[])key[0])[0], ((DateTime[])key[1])[0] );
						print( row );
					}
					break;
				default :
					// By this point only next and prev remain, because the count check rejected
					// every other command.
					int cursor = command == "next" ? 4 : 5;
					pr_default.execute( cursor, moneda, fecha );
					if ( pr_default.getStatus( cursor ) == 101 )
						return fail( "no key " + (cursor == 4 ? "after" : "before") + " {0} {1:yyyy-MM-dd}" );
					print( key );
					break;
			}
			return 0;
		}

		static DateTime date( string text )
		{
			return DateTime.ParseExact( text, "yyyy-MM-dd", null );
		}

		static int fail( string message )
		{
			// message is a composite format, with {0} taking moneda and {1} taking fecha. The
			// message goes to standard output, and the program exits with code 1.
			Console.WriteLine( message, moneda, fecha );
			return 1;
		}

		static void print( Object[] buf )
		{
			Console.Write( "{0} {1:yyyy-MM-dd}", ((string[])buf[0])[0], ((DateTime[])buf[1])[0] );
			// A key buffer has two elements, so only a row buffer prints the three further
			// columns.
			if ( buf.Length == 5 )
				Console.Write( " {0} {1:yyyy-MM-dd} {2}", ((decimal[])buf[2])[0], ((DateTime[])buf[3])[0], ((bool[])buf[4])[0] );
			Console.WriteLine( );
		}
	}
}
