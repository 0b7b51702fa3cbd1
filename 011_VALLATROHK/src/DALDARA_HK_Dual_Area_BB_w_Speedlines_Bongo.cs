//【DALDARA motion chart 指標】

using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;


namespace VALLATRO.HK
{
    /// <summary>
    /// Plots two Bollinger-style bands of the close and two shifted Butterworth speedlines of the
    /// typical price, shades the gaps between them, and colours price candles by one of three rules
    /// chosen by the DALDARA input. Run builds every series from the bar data set on DataProvider,
    /// so that assignment has to come first. The bands and speedlines feed both the shaded regions
    /// and the candle rules. Mode 1 combines the speedline envelope with daily Bongo signals
    /// through Sys. Mode 2 uses the envelope alone, and mode 3 uses the short band's middle line.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_Dual_Area_BB_w_Speedlines_Bongo : FormulaBase
    {
		public double BB1; 
		public double BB2; 
		public double P; 
		public double N1; 
		public double N2; 
		public double DISPLACE; 
		public double DALDARA; 
	
	/// <summary>
	/// Each input gets a default and a range. N1 cannot go below 3, N2 cannot go below 5, and P,
	/// the band width in standard deviations, runs from 1 to 3.
	/// </summary>
	public DALDARA_HK_Dual_Area_BB_w_Speedlines_Bongo() 
	{
	AddParam("BB1", "20", "0","100","",FormulaParamType.Int); 
	AddParam("BB2", "60", "0","100","",FormulaParamType.Int); 
	AddParam("P", "2", "1","3","",FormulaParamType.Int);
	AddParam("N1", "3", "3","100","",FormulaParamType.Int);
	AddParam("N2", "5", "5","100","",FormulaParamType.Int);
	AddParam("Displace", "2", "0","5","",FormulaParamType.Int); 
	AddParam("DALDARA", "1", "0","3","",FormulaParamType.Int); 
}

		public override FormulaPackage Run(IDataProvider DP)
		{	
			DataProvider = DP;

        // The short band is a BB1-bar mean of the close, plus and minus P population standard
        // deviations. With BB1 20 and P 2, a mean of 100 and a deviation of 1.5 give bands of 103
        // and 97. A fill condition of 1 shades the whole band on every bar.
        FormulaData MID1 = MA(CLOSE, BB1); MID1.Name = "MID1"; MID1.SetAttrs("width3,ColorGreen"); 
		FormulaData UPPER1 = MID1 + P * STDP(CLOSE, BB1); UPPER1.Name = "UPPER1"; UPPER1.SetAttrs("Width2,ColorBlack");
        FormulaData LOWER1 = MID1 - P * STDP(CLOSE, BB1); LOWER1.Name = "LOWER1"; LOWER1.SetAttrs("Width2,ColorBlack");
        FormulaData BBB11 = FILLRGN(1, LOWER1, UPPER1); BBB11.SetAttrs("Brush#50C0C0C0");
		
		// The long band is built the same way over BB2 bars, 60 by default.
		FormulaData MID2 = MA(CLOSE, BB2); MID2.Name = "MID2"; MID2.SetAttrs("Width2,ColorRed"); 
		FormulaData UPPER2 = MID2 + P * STDP(CLOSE, BB2); UPPER2.Name = "UPPER2"; UPPER2.SetAttrs("width2,ColorBlue"); 
        FormulaData LOWER2 = MID2 - P * STDP(CLOSE, BB2); LOWER2.Name = "LOWER2"; LOWER2.SetAttrs("width2,ColorBlue");
        FormulaData BBB22 = FILLRGN(1, LOWER2, UPPER2); BBB22.SetAttrs("Brush#10D3D3D3");
        // These two fills shade only where the short band pokes outside the long one: above it on
        // the upper edge and below it on the lower edge.
        FormulaData BBUP = FILLRGN(UPPER1 > UPPER2, UPPER1, UPPER2); BBUP.SetAttrs("Brush#95A9A9A9");
        FormulaData BBDN = FILLRGN(LOWER1 < LOWER2, LOWER1, LOWER2); BBDN.SetAttrs("Brush#95A9A9A9");
		
		SETTEXTVISIBLE(MID1,false); SETTEXTVISIBLE(MID2,false); 
		SETTEXTVISIBLE(UPPER1,false); SETTEXTVISIBLE(UPPER2,false);
		SETTEXTVISIBLE(LOWER1,false); SETTEXTVISIBLE(LOWER2,false);
		
		// The speedlines smooth the typical price (high+low+close)/3 with a two-pole Butterworth
		// filter, using N1 for the first line and N2 for the second. A bar with high 12, low 9 and
		// close 9 feeds in 10.
		FormulaData SLMy = BUTTERWORTHFILTER_2POLE(((HIGH+LOW+CLOSE)/3), N1); 
		// REF shifts each filtered line by DISPLACE bars. With DISPLACE at 2, the line on a given
		// bar shows the filter value from two bars earlier.
		FormulaData SL1 = REF(SLMy, DISPLACE); SL1.Name = "SL1"; SL1.SetAttrs("width3,ColorCyan"); 
		FormulaData SLMz = BUTTERWORTHFILTER_2POLE(((HIGH+LOW+CLOSE)/3), N2); 
		FormulaData SL2 = REF(SLMz, DISPLACE); SL2.Name = "SL2"; SL2.SetAttrs("width3,ColorMagenta"); 
        // ROCK shades where SL1 is above SL2, and ROLL shades where SL2 is above SL1. Neither
        // shades on bars where the two lines are equal.
        FormulaData ROCK = FILLRGN(SL1 > SL2, SL1, SL2); ROCK.SetAttrs("Brush#FF0000FF");
        FormulaData ROLL = FILLRGN(SL2 > SL1, SL1, SL2); ROLL.SetAttrs("Brush#FFFF0000");
        // SLMx and SLMn are the upper and lower edges of the speedline pair on each bar. They are
        // not returned, but they drive the fills and candle rules below.
        FormulaData SLMx = MAX(SL1,SL2); SLMx.Name = "SLMx";
        FormulaData SLMn = MIN(SL1,SL2); SLMn.Name = "SLMn";
		
		SETTEXTVISIBLE(SL1,false); SETTEXTVISIBLE(SL2,false);
		// SLMXD shades between MID1 and the speedlines when both lines sit above MID1, and SLMNU
		// does the same when both sit below it.
		FormulaData SLMXD = FILLRGN(SLMn > MID1, SLMn, MID1); 
		SLMXD.SetAttrs("Brush#2000FF00"); 
        FormulaData SLMNU = FILLRGN(SLMx < MID1, MID1, SLMx);
        SLMNU.SetAttrs("Brush#20FF0000"); 
	
		// These lines read the BongoDn and BongoUp outputs of the Bongo formula at the DAY1 cycle.
		// Sys is 1 only when the up flag is 1 and the close is at or above both speedlines. It is
		// -1 only when the down flag is 1 and the close is below both, and 0 otherwise.
		FormulaData DailyDn = FML(DP, "Bongo[BongoDn]#DAY1"); DailyDn.Name = "DailyDn";
		FormulaData DailyUp = FML(DP, "Bongo[BongoUp]#DAY1"); DailyUp.Name = "DailyUp"; 
		FormulaData Sys = IF(DailyUp == 1 & CLOSE >= SLMx, 1, IF(CLOSE < SLMn & DailyDn == 1, -1, 0)); Sys.Name = "Sys";
		// Closeup and CloseDn are complements against the previous close, so an unchanged close
		// counts as up.
		FormulaData Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup"; 
        FormulaData CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";
		
		// Each candle series holds STOCK only where its condition holds and NaN elsewhere, so on
		// any bar at most one series in the active DALDARA mode draws a candle; hollow white bodies
		// mark up closes, filled bodies down closes.
		FormulaData AA1 = IF(DALDARA == 1 & Sys == -1 & Closeup, STOCK, double.NaN); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
		FormulaData AA2 = IF(DALDARA == 1 & Sys == -1 & CloseDn, STOCK, double.NaN); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
		FormulaData AA3 = IF(DALDARA == 1 & Sys == 1 & Closeup, STOCK, double.NaN); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
		FormulaData AA4 = IF(DALDARA == 1 & Sys == 1 & CloseDn, STOCK, double.NaN); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
		FormulaData AA5 = IF(DALDARA == 1 & Sys == 0 & Closeup, STOCK, double.NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
		FormulaData AA6 = IF(DALDARA == 1 & Sys == 0 & CloseDn, STOCK, double.NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
		
        // Mode 2 ignores the Bongo flags. A close below SLMn is red, a close at or above SLMx is
        // blue, and anything in between is gold. For example, with SLMn 50 and SLMx 52, an up
        // close of 51 draws a hollow gold candle through AA11.
        FormulaData AA7 = IF(DALDARA == 2 & CLOSE < SLMn & Closeup, STOCK, double.NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
		FormulaData AA8 = IF(DALDARA == 2 & CLOSE < SLMn & CloseDn, STOCK, double.NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
		FormulaData AA9 = IF(DALDARA == 2 & CLOSE >= SLMx & Closeup, STOCK, double.NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
		FormulaData AA10 = IF(DALDARA == 2 & CLOSE >= SLMx & CloseDn, STOCK, double.NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
		// A close exactly equal to SLMn, below SLMx, draws a gold mode 2 candle.
		FormulaData AA11 = IF(DALDARA == 2 & CLOSE < SLMx & CLOSE >= SLMn & Closeup, STOCK, double.NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
		FormulaData AA12 = IF(DALDARA == 2 & CLOSE < SLMx & CLOSE >= SLMn & CloseDn, STOCK, double.NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
		
        // Mode 3 colours by the close against the short band's middle line only; DALDARA 0 draws no
        // coloured candles.
        FormulaData AA13 = IF(DALDARA == 3 & CLOSE < MID1 & Closeup, STOCK, double.NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
		FormulaData AA14 = IF(DALDARA == 3 & CLOSE < MID1 & CloseDn, STOCK, double.NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
		// A close exactly equal to MID1 counts as blue.
		FormulaData AA15 = IF(DALDARA == 3 & CLOSE >= MID1 & Closeup, STOCK, double.NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
		FormulaData AA16 = IF(DALDARA == 3 & CLOSE >= MID1 & CloseDn, STOCK, double.NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

		
		// Text is switched off for every candle series. Sys and the fills are not passed to
		// SETTEXTVISIBLE.
		SETTEXTVISIBLE(AA1,false); SETTEXTVISIBLE(AA2,false); SETTEXTVISIBLE(AA3,false); SETTEXTVISIBLE(AA4,false); 
		SETTEXTVISIBLE(AA5,false); SETTEXTVISIBLE(AA6,false); SETTEXTVISIBLE(AA7,false); SETTEXTVISIBLE(AA8,false); 
		SETTEXTVISIBLE(AA9,false); SETTEXTVISIBLE(AA10,false); SETTEXTVISIBLE(AA11,false); SETTEXTVISIBLE(AA12,false); 
		SETTEXTVISIBLE(AA13,false); SETTEXTVISIBLE(AA14,false); SETTEXTVISIBLE(AA15,false); SETTEXTVISIBLE(AA16,false);

        // Only the series listed here are handed back. The Bongo flags, Closeup, CloseDn, SLMx and
        // SLMn stay internal.
        return new FormulaPackage (new FormulaData[] {MID1,UPPER1,LOWER1,BBB11,MID2,UPPER2,LOWER2,BBB22,BBUP,BBDN,
		SL1,SL2,ROCK,ROLL,SLMXD,SLMNU,Sys,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16},"");
        }
			/// <summary>
			/// The display name is Bands, and Description below returns an empty string.
			/// </summary>
			public override string LongName
			{
				get
				{
					return "Bands";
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
