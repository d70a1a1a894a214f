/*
 * Maps the Cotizacion table, keyed by CotizacionMoneda and CotizacionFecha, onto eleven cursors:
 * locked and unlocked keyed reads, an existence probe, next and previous key navigation, insert,
 * update, delete and a full key scan. cursorDefinitions builds the SQL and parameter layouts once
 * into a static array, and getCursors wraps each entry in a read or write cursor at the same
 * index. That index is the cursor number later passed to setParameters, which binds values by
 * position before execution, and to getResults, which copies each fetched row into caller buffers.
 * A change to one statement's columns or parameters must be mirrored in all three places at the
 * same index.
 */
using System;
using System.Data;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;

namespace GeneXus.Programs
{
	/// <summary>
	/// Cursor numbers 0 to 10 are shared by getCursors, def, setParameters and getResults, so
	/// reordering any one of them binds or reads the wrong statement.
	/// </summary>
	public class cotizacion__default : DataStoreHelperBase, IDataStoreHelper
	{
		public ICursor[] getCursors( )
		{
			// Must run first, because def is null until cursorDefinitions fills it and indexing it
			// would throw.
			cursorDefinitions();
			// Indexes 7 to 9 are the INSERT, UPDATE and DELETE statements, so they get
			// UpdateCursor; every other index is a SELECT and gets ForEachCursor.
			return new Cursor[] {new ForEachCursor(def[0])
			 , new ForEachCursor(def[1])
			 , new ForEachCursor(def[2])
			 , new ForEachCursor(def[3])
			 , new ForEachCursor(def[4])
			 , new ForEachCursor(def[5])
			 , new ForEachCursor(def[6])
			 , new UpdateCursor(def[7])
			 , new UpdateCursor(def[8])
			 , new UpdateCursor(def[9])
			 , new ForEachCursor(def[10])
		};
	}

	/// <summary>
	/// Static, so the definitions are built once and reused by every instance of this helper.
	/// </summary>
	private static CursorDef[] def;
	private void cursorDefinitions( )
	{
		// After the first call the existing definitions are kept and nothing is rebuilt.
		if ( def == null )
		{
		 Object[] prmT000S2;
		 prmT000S2 = new Object[] {
		new Object[] {"@CotizacionMoneda",SqlDbType.VarChar,3,0} ,
		new Object[] {"@CotizacionFecha",SqlDbType.DateTime,8,0}
		};
		 Object[] prmT000S3;
		 prmT000S3 = new Object[] {
		new Object[] {"@CotizacionMoneda",SqlDbType.VarChar,3,0} ,
		new Object[] {"@CotizacionFecha",SqlDbType.DateTime,8,0}
		};
		 Object[] prmT000S4;
		 prmT000S4 = new Object[] {
		new Object[] {"@CotizacionMoneda",SqlDbType.VarChar,3,0} ,
		new Object[] {"@CotizacionFecha",SqlDbType.DateTime,8,0}
		};
		 Object[] prmT000S5;
		 prmT000S5 = new Object[] {
		new Object[] {"@CotizacionMoneda",SqlDbType.VarChar,3,0} ,
		new Object[] {"@CotizacionFecha",SqlDbType.DateTime,8,0}
		};
		 Object[] prmT000S6;
		 prmT000S6 = new Object[] {
		new Object[] {"@CotizacionMoneda",SqlDbType.VarChar,3,0} ,
		new Object[] {"@CotizacionFecha",SqlDbType.DateTime,8,0}
		};
		 Object[] prmT000S7;
		 prmT000S7 = new Object[] {
		new Object[] {"@CotizacionMoneda",SqlDbType.VarChar,3,0} ,
		new Object[] {"@CotizacionFecha",SqlDbType.DateTime,8,0}
		};
		 Object[] prmT000S8;
		 prmT000S8 = new Object[] {
		new Object[] {"@CotizacionMoneda",SqlDbType.VarChar,3,0} ,
		new Object[] {"@CotizacionFecha",SqlDbType.DateTime,8,0}
		};
		 Object[] prmT000S9;
		 prmT000S9 = new Object[] {
		new Object[] {"@CotizacionMoneda",SqlDbType.VarChar,3,0} ,
		new Object[] {"@CotizacionFecha",SqlDbType.DateTime,8,0} ,
		new Object[] {"@CotizacionTipoCambio",SqlDbType.Decimal,8,3} ,
		new Object[] {"@CotizacionFechaReal",SqlDbType.DateTime,8,0} ,
		new Object[] {"@CotizacionVerificada",SqlDbType.Bit,4,0}
		};
		 // The update list puts the three non-key columns first and the two key columns last,
		 // matching the SET-before-WHERE order of the statement and case 8 of setParameters.
		 Object[] prmT000S10;
		 prmT000S10 = new Object[] {
		new Object[] {"@CotizacionTipoCambio",SqlDbType.Decimal,8,3} ,
		new Object[] {"@CotizacionFechaReal",SqlDbType.DateTime,8,0} ,
		new Object[] {"@CotizacionVerificada",SqlDbType.Bit,4,0} ,
		new Object[] {"@CotizacionMoneda",SqlDbType.VarChar,3,0} ,
		new Object[] {"@CotizacionFecha",SqlDbType.DateTime,8,0}
		};
		 Object[] prmT000S11;
		 prmT000S11 = new Object[] {
		new Object[] {"@CotizacionMoneda",SqlDbType.VarChar,3,0} ,
		new Object[] {"@CotizacionFecha",SqlDbType.DateTime,8,0}
		};
		 // Empty because the full key scan at index 10 has no WHERE clause, which is why
		 // setParameters has no case 10.
		 Object[] prmT000S12;
		 prmT000S12 = new Object[] {
		};
		 // UPDLOCK reads at 0 and 6 hold the row for a later write in the same transaction, while
		 // NOLOCK reads take no locks and can see uncommitted data. Index 4 finds the next key in
		 // (moneda, fecha) order: with rows (A, d1), (A, d2), (B, d0) and current key (A, d2), it
		 // returns (B, d0), since a greater moneda wins regardless of fecha. Index 5 mirrors this
		 // with reversed comparisons and descending order. Index 3 returns only the key, enough to
		 // test existence.
		 def= new CursorDef[] {
			 new CursorDef("T000S2", "SELECT [CotizacionMoneda], [CotizacionFecha], [CotizacionTipoCambio], [CotizacionFechaReal], [CotizacionVerificada] FROM [Cotizacion] WITH (UPDLOCK) WHERE [CotizacionMoneda] = @CotizacionMoneda AND [CotizacionFecha] = @CotizacionFecha ",true, GxErrorMask.GX_NOMASK, false, this,prmT000S2,1, 0,true,false )
			,new CursorDef("T000S3", "SELECT [CotizacionMoneda], [CotizacionFecha], [CotizacionTipoCambio], [CotizacionFechaReal], [CotizacionVerificada] FROM [Cotizacion] WITH (NOLOCK) WHERE [CotizacionMoneda] = @CotizacionMoneda AND [CotizacionFecha] = @CotizacionFecha ",true, GxErrorMask.GX_NOMASK, false, this,prmT000S3,1, 0,true,false )
			,new CursorDef("T000S4", "SELECT TM1.[CotizacionMoneda], TM1.[CotizacionFecha], TM1.[CotizacionTipoCambio], TM1.[CotizacionFechaReal], TM1.[CotizacionVerificada] FROM [Cotizacion] TM1 WITH (NOLOCK) WHERE TM1.[CotizacionMoneda] = @CotizacionMoneda and TM1.[CotizacionFecha] = @CotizacionFecha ORDER BY TM1.[CotizacionMoneda], TM1.[CotizacionFecha] ",true, GxErrorMask.GX_NOMASK, false, this,prmT000S4,100, 0,true,false )
			,new CursorDef("T000S5", "SELECT [CotizacionMoneda], [CotizacionFecha] FROM [Cotizacion] WITH (NOLOCK) WHERE [CotizacionMoneda] = @CotizacionMoneda AND [CotizacionFecha] = @CotizacionFecha ",true, GxErrorMask.GX_NOMASK, false, this,prmT000S5,1, 0,true,false )
			,new CursorDef("T000S6", "SELECT TOP 1 [CotizacionMoneda], [CotizacionFecha] FROM [Cotizacion] WITH (NOLOCK) WHERE ( [CotizacionMoneda] > @CotizacionMoneda or [CotizacionMoneda] = @CotizacionMoneda and [CotizacionFecha] > @CotizacionFecha) ORDER BY [CotizacionMoneda], [CotizacionFecha] ",true, GxErrorMask.GX_NOMASK, false, this,prmT000S6,1, 0,true,true )
			,new CursorDef("T000S7", "SELECT TOP 1 [CotizacionMoneda], [CotizacionFecha] FROM [Cotizacion] WITH (NOLOCK) WHERE ( [CotizacionMoneda] < @CotizacionMoneda or [CotizacionMoneda] = @CotizacionMoneda and [CotizacionFecha] < @CotizacionFecha) ORDER BY [CotizacionMoneda] DESC, [CotizacionFecha] DESC ",true, GxErrorMask.GX_NOMASK, false, this,prmT000S7,1, 0,true,true )
			,new CursorDef("T000S8", "SELECT [CotizacionMoneda], [CotizacionFecha], [CotizacionTipoCambio], [CotizacionFechaReal], [CotizacionVerificada] FROM [Cotizacion] WITH (UPDLOCK) WHERE [CotizacionMoneda] = @CotizacionMoneda AND [CotizacionFecha] = @CotizacionFecha ",true, GxErrorMask.GX_NOMASK, false, this,prmT000S8,1, 0,true,false )
			,new CursorDef("T000S9", "INSERT INTO [Cotizacion] ([CotizacionMoneda], [CotizacionFecha], [CotizacionTipoCambio], [CotizacionFechaReal], [CotizacionVerificada]) VALUES (@CotizacionMoneda, @CotizacionFecha, @CotizacionTipoCambio, @CotizacionFechaReal, @CotizacionVerificada)", GxErrorMask.GX_NOMASK,prmT000S9)
			,new CursorDef("T000S10", "UPDATE [Cotizacion] SET [CotizacionTipoCambio]=@CotizacionTipoCambio, [CotizacionFechaReal]=@CotizacionFechaReal, [CotizacionVerificada]=@CotizacionVerificada  WHERE [CotizacionMoneda] = @CotizacionMoneda AND [CotizacionFecha] = @CotizacionFecha", GxErrorMask.GX_NOMASK,prmT000S10)
			,new CursorDef("T000S11", "DELETE FROM [Cotizacion]  WHERE [CotizacionMoneda] = @CotizacionMoneda AND [CotizacionFecha] = @CotizacionFecha", GxErrorMask.GX_NOMASK,prmT000S11)
			,new CursorDef("T000S12", "SELECT [CotizacionMoneda], [CotizacionFecha] FROM [Cotizacion] WITH (NOLOCK) ORDER BY [CotizacionMoneda], [CotizacionFecha] ",true, GxErrorMask.GX_NOMASK, false, this,prmT000S12,100, 0,true,false )
		};
		}
	}

	/// <summary>
	/// Copies the current row into buf, where each element is a one-slot array written at position
	/// 0 so the caller sees the value; column ordinals start at 1 and follow the SELECT column
	/// order.
	/// </summary>
	public void getResults( int cursor ,
                            IFieldGetter rslt ,
                            Object[] buf )
	{
		// Cursors 7 to 9 have no case because writes return no rows, and an unmatched number
		// leaves buf unchanged.
		switch ( cursor )
		{
			case 0 :
				((string[]) buf[0])[0] = rslt.getVarchar(1);
				((System.DateTime[]) buf[1])[0] = rslt.getGXDate(2);
				((decimal[]) buf[2])[0] = rslt.getDecimal(3);
				((DateTime[]) buf[3])[0] = rslt.getGXDate(4);
				((bool[]) buf[4])[0] = rslt.getBool(5);
				break;
			case 1 :
				((string[]) buf[0])[0] = rslt.getVarchar(1);
				((System.DateTime[]) buf[1])[0] = rslt.getGXDate(2);
				((decimal[]) buf[2])[0] = rslt.getDecimal(3);
				((DateTime[]) buf[3])[0] = rslt.getGXDate(4);
				((bool[]) buf[4])[0] = rslt.getBool(5);
				break;
			case 2 :
				((string[]) buf[0])[0] = rslt.getVarchar(1);
				((System.DateTime[]) buf[1])[0] = rslt.getGXDate(2);
				((decimal[]) buf[2])[0] = rslt.getDecimal(3);
				((DateTime[]) buf[3])[0] = rslt.getGXDate(4);
				((bool[]) buf[4])[0] = rslt.getBool(5);
				break;
			// Cursors 3, 4, 5 and 10 select only the two key columns, so only buf[0] and buf[1]
			// are filled and the other slots keep whatever they held before.
			case 3 :
				((string[]) buf[0])[0] = rslt.getVarchar(1);
				((System.DateTime[]) buf[1])[0] = rslt.getGXDate(2);
				break;
			case 4 :
				((string[]) buf[0])[0] = rslt.getVarchar(1);
				((System.DateTime[]) buf[1])[0] = rslt.getGXDate(2);
				break;
			case 5 :
				((string[]) buf[0])[0] = rslt.getVarchar(1);
				((System.DateTime[]) buf[1])[0] = rslt.getGXDate(2);
				break;
			case 6 :
				((string[]) buf[0])[0] = rslt.getVarchar(1);
				((System.DateTime[]) buf[1])[0] = rslt.getGXDate(2);
				((decimal[]) buf[2])[0] = rslt.getDecimal(3);
				((DateTime[]) buf[3])[0] = rslt.getGXDate(4);
				((bool[]) buf[4])[0] = rslt.getBool(5);
				break;
			case 10 :
				((string[]) buf[0])[0] = rslt.getVarchar(1);
				((System.DateTime[]) buf[1])[0] = rslt.getGXDate(2);
				break;
		}
	}

	/// <summary>
	/// Binds parms by 1-based position; a value of another type makes the cast throw
	/// InvalidCastException, and a null passed where a DateTime, decimal or bool is expected throws
	/// NullReferenceException.
	/// </summary>
	public void setParameters( int cursor ,
                               IFieldSetter stmt ,
                               Object[] parms )
	{
		switch ( cursor )
		{
			case 0 :
				stmt.SetParameter(1, (string)parms[0]);
				stmt.SetParameter(2, (DateTime)parms[1]);
				break;
			case 1 :
				stmt.SetParameter(1, (string)parms[0]);
				stmt.SetParameter(2, (DateTime)parms[1]);
				break;
			case 2 :
				stmt.SetParameter(1, (string)parms[0]);
				stmt.SetParameter(2, (DateTime)parms[1]);
				break;
			case 3 :
				stmt.SetParameter(1, (string)parms[0]);
				stmt.SetParameter(2, (DateTime)parms[1]);
				break;
			case 4 :
				stmt.SetParameter(1, (string)parms[0]);
				stmt.SetParameter(2, (DateTime)parms[1]);
				break;
			case 5 :
				stmt.SetParameter(1, (string)parms[0]);
				stmt.SetParameter(2, (DateTime)parms[1]);
				break;
			case 6 :
				stmt.SetParameter(1, (string)parms[0]);
				stmt.SetParameter(2, (DateTime)parms[1]);
				break;
			// The insert binds all five columns in table order, matching prmT000S9.
			case 7 :
				stmt.SetParameter(1, (string)parms[0]);
				stmt.SetParameter(2, (DateTime)parms[1]);
				stmt.SetParameter(3, (decimal)parms[2]);
				stmt.SetParameter(4, (DateTime)parms[3]);
				stmt.SetParameter(5, (bool)parms[4]);
				break;
			// The update binds the new values first and the key last, so parms must arrive in that
			// order rather than the insert order.
			case 8 :
				stmt.SetParameter(1, (decimal)parms[0]);
				stmt.SetParameter(2, (DateTime)parms[1]);
				stmt.SetParameter(3, (bool)parms[2]);
				stmt.SetParameter(4, (string)parms[3]);
				stmt.SetParameter(5, (DateTime)parms[4]);
				break;
			// The delete needs only the key, so no other columns are bound.
			case 9 :
				stmt.SetParameter(1, (string)parms[0]);
				stmt.SetParameter(2, (DateTime)parms[1]);
				break;
		}
	}

}

}
