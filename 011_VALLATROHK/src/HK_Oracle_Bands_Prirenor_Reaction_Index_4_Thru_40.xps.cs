/*
 * Three chart formulas share one computation over price bars and differ only in the crossing they
 * report. Each Run stores the data provider and builds eleven horizontal levels from 100 down to
 * 0. It then scores every bar from 0 to 100 by checking ten lookbacks, 4 through 40 bars, for a
 * range-and-volume-weighted close change that is not negative. That score, Total, is averaged over
 * 3 bars into TotalA. The one series returned, Event, marks where Total crosses above TotalA,
 * below 50, or below TotalA, depending on the class, and since the classes hold no fields, each
 * Run call starts fresh.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Reports bars where the score Total crosses above its 3-bar average TotalA; the other two
	/// classes repeat the same steps and change only the final crossing test.
	/// </summary>
	[UserCategory("HK")]
	/// <summary>
	/// HK_Oracle_Bands_Prirenor_Reaction_Index_4_Thru_40_LANDANIX's LANDANIX
	/// </summary>	
	public class HK_Oracle_Bands_Prirenor_Reaction_Index_4_Thru_40_LANDANIX : JalveVel.Edge.Scripting.FormulaBase
	{
	    public HK_Oracle_Bands_Prirenor_Reaction_Index_4_Thru_40_LANDANIX() 
		{
		}

public override FormulaPackage Run(IDataProvider DP)
{
    // Stores the caller's provider on the base class first, ahead of every series expression
    // below.
    DataProvider = DP;

    // With width 11 and the span from lowest 0 to highest 110, BandWidth works out to 110 / 11 =
    // 10.
    var width = (FormulaData)11;
    width.Name = "width";

    var lowest = (FormulaData)0;
    lowest.Name = "lowest";

    var highest = (FormulaData)110;
    highest.Name = "highest";

    var BandWidth = (highest - lowest) / width;
    BandWidth.Name = "BandWidth";

    // Each band steps down one BandWidth from the previous one, giving band1 = 100, band2 = 90 and
    // so on to band11 = 0, the same 0 to 100 range and step of 10 that Total takes.
    var band1 = highest - BandWidth;
    band1.Name = "band1";
    band1.SetAttrs("Width2,ColorBlack");

    var band2 = band1 - BandWidth;
    band2.Name = "band2";
    band2.SetAttrs("Width2,ColorBlack");

    var band3 = band2 - BandWidth;
    band3.Name = "band3";
    band3.SetAttrs("Width2,ColorBlack");

    var band4 = band3 - BandWidth;
    band4.Name = "band4";
    band4.SetAttrs("Width2,ColorBlack");

    var band5 = band4 - BandWidth;
    band5.Name = "band5";
    band5.SetAttrs("Width2,ColorBlack");

    var band6 = band5 - BandWidth;
    band6.Name = "band6";
    band6.SetAttrs("Width2,ColorBlack");

    var band7 = band6 - BandWidth;
    band7.Name = "band7";
    band7.SetAttrs("Width2,ColorBlack");

    var band8 = band7 - BandWidth;
    band8.Name = "band8";
    band8.SetAttrs("Width2,ColorBlack");

    var band9 = band8 - BandWidth;
    band9.Name = "band9";
    band9.SetAttrs("Width2,ColorBlack");

    var band10 = band9 - BandWidth;
    band10.Name = "band10";
    band10.SetAttrs("Width2,ColorBlack");

    var band11 = band10 - BandWidth;
    band11.Name = "band11";
    band11.SetAttrs("Width2,ColorBlack");
    // For lookback n, the bar's range over its n-bar EMA is divided by volume over its n-bar EMA
    // and multiplied by the n-bar close change; the flag is 1 when that product is zero or
    // positive, else 0. With positive ranges and volumes both ratios are positive, so the flag
    // follows the sign of C - REF(C,n): a close at or above the close n bars ago gives 1.
    var A5 = IF(( (H - L) / EMA(H - L,4) / (V / EMA(V,4)) * (C - REF(C,4)) >= 0 ),1,0);
    A5.Name = "A5";

    // Each name's number is 1.25 times its lookback, so A10 uses 8 bars and A50 uses 40.
    var A10 = IF(( (H - L) / EMA(H - L,8) / (V / EMA(V,8)) * (C - REF(C,8)) >= 0 ),1,0);
    A10.Name = "A10";

    var A15 = IF(( (H - L) / EMA(H - L,12) / (V / EMA(V,12)) * (C - REF(C,12)) >= 0 ),1,0);
    A15.Name = "A15";

    var A20 = IF(( (H - L) / EMA(H - L,16) / (V / EMA(V,16)) * (C - REF(C,16)) >= 0 ),1,0);
    A20.Name = "A20";

    var A25 = IF(( (H - L) / EMA(H - L,20) / (V / EMA(V,20)) * (C - REF(C,20)) >= 0 ),1,0);
    A25.Name = "A25";

    var A30 = IF(( (H - L) / EMA(H - L,24) / (V / EMA(V,24)) * (C - REF(C,24)) >= 0 ),1,0);
    A30.Name = "A30";

    var A35 = IF(( (H - L) / EMA(H - L,28) / (V / EMA(V,28)) * (C - REF(C,28)) >= 0 ),1,0);
    A35.Name = "A35";

    var A40 = IF(( (H - L) / EMA(H - L,32) / (V / EMA(V,32)) * (C - REF(C,32)) >= 0 ),1,0);
    A40.Name = "A40";

    var A45 = IF(( (H - L) / EMA(H - L,36) / (V / EMA(V,36)) * (C - REF(C,36)) >= 0 ),1,0);
    A45.Name = "A45";

    var A50 = IF(( (H - L) / EMA(H - L,40) / (V / EMA(V,40)) * (C - REF(C,40)) >= 0 ),1,0);
    A50.Name = "A50";

    // Ten 0-or-1 flags sum to 0 through 10, scaled by 10 to 0 through 100; for example, seven
    // lookbacks with a non-negative weighted change give Total = 70.
    var Total = ( A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50 ) * 10;
    Total.Name = "Total";
    Total.SetAttrs("Width2,ColorBlack");

    #region LinReg()
    // TotalA trails Total because it mixes in the two previous bars, and that lag is what lets a
    // jump in Total cross it.
    var TotalA = MA(Total, 3);
    TotalA.Name = "TotalA";
    TotalA.SetAttrs("Width2,ColorRed");
    #endregion

     // Event marks a bar where Total moves from at or below TotalA to above it; for example, Total
     // 40, 40, 40, 70 gives TotalA 40 and then (40 + 40 + 70) / 3 = 50 on the last bar, where 70
     // now exceeds 50.
     var Event = CROSSABOVE(Total,TotalA);
    Event.Name = "Event";
    Event.SetAttrs("Width2,ColorGreen");
    
    // The returned package holds the single Event series, with an empty second argument.
    return new FormulaPackage(new FormulaData[]{ Event }, "");
    
}

		/// <summary>
		/// LongName is "Event" in all three classes, so only the class name tells them apart.
		/// </summary>
		public override string LongName 
		{
		    get 
		    {
		        return "Event";
		    }
		}
	
		/// <summary>
		/// Description is empty, so no explanatory text accompanies the formula.
		/// </summary>
		public override string Description 
		{
		    get 
		    {
		        return "";
		    }
		}

	}
	/// <summary>
	/// Same score as the class above, but Event tests Total against the fixed level 50 rather than
	/// against TotalA.
	/// </summary>
	[UserCategory("HK")]
	/// <summary>
	/// HK_Oracle_Bands_Prirenor_Reaction_Index_4_Thru_40_XB50's XB50
	/// </summary>	
	public class HK_Oracle_Bands_Prirenor_Reaction_Index_4_Thru_40_XB50 : JalveVel.Edge.Scripting.FormulaBase
	{
	    public HK_Oracle_Bands_Prirenor_Reaction_Index_4_Thru_40_XB50() 
		{
		}

public override FormulaPackage Run(IDataProvider DP)
{
    DataProvider = DP;

    var width = (FormulaData)11;
    width.Name = "width";

    var lowest = (FormulaData)0;
    lowest.Name = "lowest";

    var highest = (FormulaData)110;
    highest.Name = "highest";

    var BandWidth = (highest - lowest) / width;
    BandWidth.Name = "BandWidth";

    var band1 = highest - BandWidth;
    band1.Name = "band1";
    band1.SetAttrs("Width2,ColorBlack");

    var band2 = band1 - BandWidth;
    band2.Name = "band2";
    band2.SetAttrs("Width2,ColorBlack");

    var band3 = band2 - BandWidth;
    band3.Name = "band3";
    band3.SetAttrs("Width2,ColorBlack");

    var band4 = band3 - BandWidth;
    band4.Name = "band4";
    band4.SetAttrs("Width2,ColorBlack");

    var band5 = band4 - BandWidth;
    band5.Name = "band5";
    band5.SetAttrs("Width2,ColorBlack");

    var band6 = band5 - BandWidth;
    band6.Name = "band6";
    band6.SetAttrs("Width2,ColorBlack");

    var band7 = band6 - BandWidth;
    band7.Name = "band7";
    band7.SetAttrs("Width2,ColorBlack");

    var band8 = band7 - BandWidth;
    band8.Name = "band8";
    band8.SetAttrs("Width2,ColorBlack");

    var band9 = band8 - BandWidth;
    band9.Name = "band9";
    band9.SetAttrs("Width2,ColorBlack");

    var band10 = band9 - BandWidth;
    band10.Name = "band10";
    band10.SetAttrs("Width2,ColorBlack");

    var band11 = band10 - BandWidth;
    band11.Name = "band11";
    band11.SetAttrs("Width2,ColorBlack");
    var A5 = IF(( (H - L) / EMA(H - L,4) / (V / EMA(V,4)) * (C - REF(C,4)) >= 0 ),1,0);
    A5.Name = "A5";

    var A10 = IF(( (H - L) / EMA(H - L,8) / (V / EMA(V,8)) * (C - REF(C,8)) >= 0 ),1,0);
    A10.Name = "A10";

    var A15 = IF(( (H - L) / EMA(H - L,12) / (V / EMA(V,12)) * (C - REF(C,12)) >= 0 ),1,0);
    A15.Name = "A15";

    var A20 = IF(( (H - L) / EMA(H - L,16) / (V / EMA(V,16)) * (C - REF(C,16)) >= 0 ),1,0);
    A20.Name = "A20";

    var A25 = IF(( (H - L) / EMA(H - L,20) / (V / EMA(V,20)) * (C - REF(C,20)) >= 0 ),1,0);
    A25.Name = "A25";

    var A30 = IF(( (H - L) / EMA(H - L,24) / (V / EMA(V,24)) * (C - REF(C,24)) >= 0 ),1,0);
    A30.Name = "A30";

    var A35 = IF(( (H - L) / EMA(H - L,28) / (V / EMA(V,28)) * (C - REF(C,28)) >= 0 ),1,0);
    A35.Name = "A35";

    var A40 = IF(( (H - L) / EMA(H - L,32) / (V / EMA(V,32)) * (C - REF(C,32)) >= 0 ),1,0);
    A40.Name = "A40";

    var A45 = IF(( (H - L) / EMA(H - L,36) / (V / EMA(V,36)) * (C - REF(C,36)) >= 0 ),1,0);
    A45.Name = "A45";

    var A50 = IF(( (H - L) / EMA(H - L,40) / (V / EMA(V,40)) * (C - REF(C,40)) >= 0 ),1,0);
    A50.Name = "A50";

    var Total = ( A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50 ) * 10;
    Total.Name = "Total";
    Total.SetAttrs("Width2,ColorBlack");

    #region LinReg()
    var TotalA = MA(Total, 3);
    TotalA.Name = "TotalA";
    TotalA.SetAttrs("Width2,ColorRed");
    #endregion
   
     // Because Total moves in steps of 10, a cross below 50 is a move from 50 or more down to 40
     // or less, for example 60 on one bar and 40 on the next.
     var Event = CROSSBELOW(Total,50);
    Event.Name = "Event";
    // Drawn red here, where the cross-above class draws Event green.
    Event.SetAttrs("Width2,ColorRed");
    
    return new FormulaPackage(new FormulaData[]{ Event }, "");
    
}

		public override string LongName 
		{
		    get 
		    {
		        return "Event";
		    }
		}
	
		public override string Description 
		{
		    get 
		    {
		        return "";
		    }
		}

	}
	/// <summary>
	/// Mirrors the first class: Event marks where Total crosses below its 3-bar average TotalA
	/// instead of above it.
	/// </summary>
	[UserCategory("HK")]
	/// <summary>
	/// HK_Oracle_Bands_Prirenor_Reaction_Index_4_Thru_40_XBS's XBS
	/// </summary>	
	public class HK_Oracle_Bands_Prirenor_Reaction_Index_4_Thru_40_XBS : JalveVel.Edge.Scripting.FormulaBase
	{
	    public HK_Oracle_Bands_Prirenor_Reaction_Index_4_Thru_40_XBS() 
		{
		}

public override FormulaPackage Run(IDataProvider DP)
{
    DataProvider = DP;

    var width = (FormulaData)11;
    width.Name = "width";

    var lowest = (FormulaData)0;
    lowest.Name = "lowest";

    var highest = (FormulaData)110;
    highest.Name = "highest";

    var BandWidth = (highest - lowest) / width;
    BandWidth.Name = "BandWidth";

    var band1 = highest - BandWidth;
    band1.Name = "band1";
    band1.SetAttrs("Width2,ColorBlack");

    var band2 = band1 - BandWidth;
    band2.Name = "band2";
    band2.SetAttrs("Width2,ColorBlack");

    var band3 = band2 - BandWidth;
    band3.Name = "band3";
    band3.SetAttrs("Width2,ColorBlack");

    var band4 = band3 - BandWidth;
    band4.Name = "band4";
    band4.SetAttrs("Width2,ColorBlack");

    var band5 = band4 - BandWidth;
    band5.Name = "band5";
    band5.SetAttrs("Width2,ColorBlack");

    var band6 = band5 - BandWidth;
    band6.Name = "band6";
    band6.SetAttrs("Width2,ColorBlack");

    var band7 = band6 - BandWidth;
    band7.Name = "band7";
    band7.SetAttrs("Width2,ColorBlack");

    var band8 = band7 - BandWidth;
    band8.Name = "band8";
    band8.SetAttrs("Width2,ColorBlack");

    var band9 = band8 - BandWidth;
    band9.Name = "band9";
    band9.SetAttrs("Width2,ColorBlack");

    var band10 = band9 - BandWidth;
    band10.Name = "band10";
    band10.SetAttrs("Width2,ColorBlack");

    var band11 = band10 - BandWidth;
    band11.Name = "band11";
    band11.SetAttrs("Width2,ColorBlack");
    var A5 = IF(( (H - L) / EMA(H - L,4) / (V / EMA(V,4)) * (C - REF(C,4)) >= 0 ),1,0);
    A5.Name = "A5";

    var A10 = IF(( (H - L) / EMA(H - L,8) / (V / EMA(V,8)) * (C - REF(C,8)) >= 0 ),1,0);
    A10.Name = "A10";

    var A15 = IF(( (H - L) / EMA(H - L,12) / (V / EMA(V,12)) * (C - REF(C,12)) >= 0 ),1,0);
    A15.Name = "A15";

    var A20 = IF(( (H - L) / EMA(H - L,16) / (V / EMA(V,16)) * (C - REF(C,16)) >= 0 ),1,0);
    A20.Name = "A20";

    var A25 = IF(( (H - L) / EMA(H - L,20) / (V / EMA(V,20)) * (C - REF(C,20)) >= 0 ),1,0);
    A25.Name = "A25";

    var A30 = IF(( (H - L) / EMA(H - L,24) / (V / EMA(V,24)) * (C - REF(C,24)) >= 0 ),1,0);
    A30.Name = "A30";

    var A35 = IF(( (H - L) / EMA(H - L,28) / (V / EMA(V,28)) * (C - REF(C,28)) >= 0 ),1,0);
    A35.Name = "A35";

    var A40 = IF(( (H - L) / EMA(H - L,32) / (V / EMA(V,32)) * (C - REF(C,32)) >= 0 ),1,0);
    A40.Name = "A40";

    var A45 = IF(( (H - L) / EMA(H - L,36) / (V / EMA(V,36)) * (C - REF(C,36)) >= 0 ),1,0);
    A45.Name = "A45";

    var A50 = IF(( (H - L) / EMA(H - L,40) / (V / EMA(V,40)) * (C - REF(C,40)) >= 0 ),1,0);
    A50.Name = "A50";

    var Total = ( A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50 ) * 10;
    Total.Name = "Total";
    Total.SetAttrs("Width2,ColorBlack");
    #region LinReg()
    var TotalA = MA(Total, 3);
    TotalA.Name = "TotalA";
    TotalA.SetAttrs("Width2,ColorRed");
    #endregion
   
    // For example, Total 70, 70, 70, 40 gives TotalA 70 and then (70 + 70 + 40) / 3 = 60 on the
    // last bar, where 40 has dropped under 60.
    var Event = CROSSBELOW(Total,TotalA);
    Event.Name = "Event";
    Event.SetAttrs("Width2,ColorRed");
    
    return new FormulaPackage(new FormulaData[]{ Event }, "");
    
}

		public override string LongName 
		{
		    get 
		    {
		        return "Event";
		    }
		}
	
		public override string Description 
		{
		    get 
		    {
		        return "";
		    }
		}

	}
}
