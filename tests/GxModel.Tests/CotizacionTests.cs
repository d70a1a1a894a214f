/*
 * Tests the Cotizacion cursors on a new SQLite database per test, set up with the same
 * cursor-to-buffer layout as the command-line example. The setup inserts four rows, USD and EUR on
 * days 1 and 2. Each test then runs cursors through DataStoreProvider and checks the shared row or
 * key buffer with rowIs or keyIs, which first require status 0. xUnit builds a new class instance
 * for each test, so every test starts from these four rows.
 */
using System;
using System.IO;
using GeneXus.Data.NTier;
using GeneXus.Programs;
using Microsoft.Data.Sqlite;
using Xunit;

namespace GxModel.Tests
{
	public class CotizacionTests
	{
		Object[] row = { new string[1], new DateTime[1], new decimal[1], new DateTime[1], new bool[1] };
		Object[] key = { new string[1], new DateTime[1] };
		DataStoreProvider pr_default;

		/// <summary>
		/// All test dates fall in one month, so day(d + 1) stays valid for every d used here.
		/// </summary>
		static DateTime day( int d )
		{
			return new DateTime( 2026, 12, d );
		}

		public CotizacionTests( )
		{
			// The GUID file name keeps each test's database apart, and the files are left in place
			// afterwards.
			string cs = "Data Source=" + Path.Combine( AppContext.BaseDirectory, Guid.NewGuid( ) + ".db" );
			using ( SqliteConnection connection = new SqliteConnection( cs ) )
			{
				connection.Open( );
				SqliteCommand create = connection.CreateCommand( );
				create.CommandText = File.ReadAllText( Path.Combine( AppContext.BaseDirectory, "Cotizacion.sql" ) );
				create.ExecuteNonQuery( );
			}
			pr_default = new DataStoreProvider( cs, new cotizacion__default( ), row, row, row, key, key, key, row, null, null, null, key );
			// The seed row for day d gets an exchange rate of 1.5 × d, a real date of day d + 1,
			// and false. For example, EUR on day 2 gets 3 and day 3, which is what the later tests
			// expect.
			foreach ( string moneda in new[] { "USD", "EUR" } )
				for ( int d = 1; d <= 2; d++ )
					pr_default.execute( 7, moneda, day( d ), 1.5m * d, day( d + 1 ), false );
		}

		void rowIs( int cursor, string moneda, DateTime fecha, decimal tipoCambio, DateTime fechaReal, bool verificada )
		{
			Assert.Equal( 0, pr_default.getStatus( cursor ) );
			Assert.Equal( new Object[] { moneda, fecha, tipoCambio, fechaReal, verificada }, new Object[] { ((string[])row[0])[0], ((DateTime[])row[1])[0], ((decimal[])row[2])[0], ((DateTime[])row[3])[0], ((bool[])row[4])[0] } );
		}

		void keyIs( int cursor, string moneda, DateTime fecha )
		{
			Assert.Equal( 0, pr_default.getStatus( cursor ) );
			Assert.Equal( new Object[] { moneda, fecha }, new Object[] { ((string[])key[0])[0], ((DateTime[])key[1])[0] } );
		}

		[Fact]
		public void insert_reads_back_and_refuses_a_repeated_key( )
		{
			pr_default.execute( 7, "UYU", day( 3 ), 39.875m, day( 4 ), true );
			Assert.Equal( 0, pr_default.getStatus( 7 ) );
			// Cursors 1 and 2 both fill row, so the same check holds for each of them.
			foreach ( int cursor in new[] { 1, 2 } )
			{
				pr_default.execute( cursor, "UYU", day( 3 ) );
				rowIs( cursor, "UYU", day( 3 ), 39.875m, day( 4 ), true );
			}
			// A repeated key gives status 1, and reading it again shows the first row unchanged.
			pr_default.execute( 7, "UYU", day( 3 ), 1m, day( 5 ), false );
			Assert.Equal( 1, pr_default.getStatus( 7 ) );
			pr_default.execute( 1, "UYU", day( 3 ) );
			rowIs( 1, "UYU", day( 3 ), 39.875m, day( 4 ), true );
		}

		[Fact]
		public void key_check_and_lock_reads_find_a_present_key_only( )
		{
			pr_default.execute( 3, "EUR", day( 2 ) );
			keyIs( 3, "EUR", day( 2 ) );
			pr_default.execute( 0, "EUR", day( 2 ) );
			rowIs( 0, "EUR", day( 2 ), 3m, day( 3 ), false );
			pr_default.execute( 6, "USD", day( 1 ) );
			rowIs( 6, "USD", day( 1 ), 1.5m, day( 2 ), false );
			// A key that is absent (day 3) gives status 101 from all three cursors.
			foreach ( int cursor in new[] { 3, 0, 6 } )
			{
				pr_default.execute( cursor, "EUR", day( 3 ) );
				Assert.Equal( 101, pr_default.getStatus( cursor ) );
			}
		}

		[Fact]
		public void update_changes_that_row_only( )
		{
			// The parameters are the new values first, then the key, the same order the example
			// program uses.
			pr_default.execute( 8, 9.125m, day( 9 ), true, "USD", day( 2 ) );
			pr_default.execute( 1, "USD", day( 2 ) );
			rowIs( 1, "USD", day( 2 ), 9.125m, day( 9 ), true );
			pr_default.execute( 1, "USD", day( 1 ) );
			rowIs( 1, "USD", day( 1 ), 1.5m, day( 2 ), false );
			pr_default.execute( 1, "EUR", day( 2 ) );
			rowIs( 1, "EUR", day( 2 ), 3m, day( 3 ), false );
		}

		[Fact]
		public void delete_removes_that_row_only( )
		{
			pr_default.execute( 9, "EUR", day( 1 ) );
			pr_default.execute( 3, "EUR", day( 1 ) );
			Assert.Equal( 101, pr_default.getStatus( 3 ) );
			pr_default.execute( 3, "EUR", day( 2 ) );
			keyIs( 3, "EUR", day( 2 ) );
			pr_default.execute( 3, "USD", day( 1 ) );
			keyIs( 3, "USD", day( 1 ) );
		}

		[Fact]
		public void next_and_previous_step_across_currencies_and_stop_at_the_ends( )
		{
			// Keys are ordered by currency, then by date, so EUR comes before USD. A next step
			// from EUR day 2 crosses to USD day 1, and stepping past either end gives status 101.
			pr_default.execute( 4, "EUR", day( 1 ) );
			keyIs( 4, "EUR", day( 2 ) );
			pr_default.execute( 4, "EUR", day( 2 ) );
			keyIs( 4, "USD", day( 1 ) );
			pr_default.execute( 4, "USD", day( 2 ) );
			Assert.Equal( 101, pr_default.getStatus( 4 ) );
			pr_default.execute( 5, "USD", day( 2 ) );
			keyIs( 5, "USD", day( 1 ) );
			pr_default.execute( 5, "USD", day( 1 ) );
			keyIs( 5, "EUR", day( 2 ) );
			pr_default.execute( 5, "EUR", day( 1 ) );
			Assert.Equal( 101, pr_default.getStatus( 5 ) );
		}

		[Fact]
		public void list_gives_every_key_in_order( )
		{
			// Cursor 10 is read one key at a time with readNext, giving EUR 1, EUR 2, USD 1, USD 2
			// and then status 101.
			pr_default.execute( 10 );
			foreach ( string moneda in new[] { "EUR", "USD" } )
				for ( int d = 1; d <= 2; d++ )
				{
					keyIs( 10, moneda, day( d ) );
					pr_default.readNext( 10 );
				}
			Assert.Equal( 101, pr_default.getStatus( 10 ) );
		}
	}
}
