/*
 * Builds a 0-to-100 score from ten price-to-average deviations and returns one event series
 * derived from it. Run first stores the data provider, then measures how far the close sits from
 * MA(CLOSE, n) for ten periods from 13 to 130. Each deviation becomes a 0/1 flag, and the flags
 * are summed into Total. Event is CROSSBELOW of Total against the fixed level 50, and it is the
 * only series handed back. Band lines and TotalA are computed and styled along the way.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK {
		/// <summary>
		/// HK_Oracle.Bands.Bias.13.Thru.130.XB50
		/// </summary>
		[JalveVel.Edge.UserCategory("HK")]
		public class HK_Oracle_Bands_Bias_13_Thru_130_XB50 : FormulaBase
		{
			public HK_Oracle_Bands_Bias_13_Thru_130_XB50 ()
			{
			}
		
			public override FormulaPackage Run (IDataProvider DP)
			{
				// The provider is stored before any CLOSE or MA term appears, so every series
				// below is built after DataProvider has been set from DP.
				this.DataProvider = DP;
        
        //Code Body From Here!
        FormulaData Bias5 = ((CLOSE - MA(CLOSE, 13)) / MA(CLOSE, 13)) * 100;
        // Bias5 is the close's percentage distance from MA(CLOSE, 13). For example, a close of 105
        // against an average of 100 gives (105-100)/100*100 = 5, and a close of 95 gives -5.
        Bias5.Name = "BIAS5";
        // The other nine biases repeat the formula with periods 26, 39 and so on up to 130, all
        // multiples of 13. The numeric suffix in each name steps by 5 and does not equal the
        // period.
        FormulaData Bias10 = ((CLOSE-MA(CLOSE,26))/MA(CLOSE,26))*100;
        Bias10.Name = "BIAS10";
        FormulaData Bias15 = ((CLOSE-MA(CLOSE,39))/MA(CLOSE,39))*100;
        Bias15.Name = "BIAS15";
        FormulaData Bias20 = ((CLOSE-MA(CLOSE,52))/MA(CLOSE,52))*100;
        Bias20.Name = "BIAS20";
        FormulaData Bias25 = ((CLOSE-MA(CLOSE,65))/MA(CLOSE,65))*100;
        Bias25.Name = "BIAS25";
        FormulaData Bias30 = ((CLOSE - MA(CLOSE, 78)) / MA(CLOSE, 78)) * 100;
        Bias30.Name = "BIAS30";
        FormulaData Bias35 = ((CLOSE-MA(CLOSE,91))/MA(CLOSE,91))*100;
        Bias35.Name = "BIAS35";
        FormulaData Bias40 = ((CLOSE-MA(CLOSE,104))/MA(CLOSE,104))*100;
        Bias40.Name = "BIAS40";
        FormulaData Bias45 = ((CLOSE-MA(CLOSE,117))/MA(CLOSE,117))*100;
        Bias45.Name = "BIAS45";
        FormulaData Bias50 = ((CLOSE-MA(CLOSE,130))/MA(CLOSE,130))*100;
        Bias50.Name = "BIAS50";
				// BandWidth works out to (110 - 0) / 11 = 10, so band1 through band11 step down
				// from 100 to 0 in tens. That is the same 0-to-100 grid Total lands on.
				FormulaData width = 11;
        width.Name = "width";
				FormulaData lowest = 0;
        lowest.Name = "lowest";
				
				FormulaData highest = 110;
        highest.Name = "highest";
				FormulaData BandWidth = (highest - lowest) / width;
        BandWidth.Name = "BandWidth";
				// Each band is the previous one minus BandWidth, so changing highest, lowest or
				// width moves all eleven lines together.
				FormulaData band1 = highest - BandWidth;
        band1.Name = "band1";
        band1.SetAttrs("Width2,ColorBlack");
				FormulaData band2 = band1 - BandWidth;
        band2.Name = "band2";
        band2.SetAttrs("Width2,ColorBlack");
				FormulaData band3 = band2 - BandWidth;
        band3.Name = "band3";
        band3.SetAttrs("Width2,ColorBlack");
				FormulaData band4 = band3 - BandWidth;
        band4.Name = "band4";
        band4.SetAttrs("Width2,ColorBlack");
				FormulaData band5 = band4 - BandWidth;
        band5.Name = "band5";
        band5.SetAttrs("Width2,ColorBlack");
				FormulaData band6 = band5 - BandWidth;
        band6.Name = "band6";
        band6.SetAttrs("Width2,ColorBlack");
				FormulaData band7 = band6 - BandWidth;
        band7.Name = "band7";
        band7.SetAttrs("Width2,ColorBlack");
				FormulaData band8 = band7 - BandWidth;
        band8.Name = "band8";
        band8.SetAttrs("Width2,ColorBlack");
				FormulaData band9 = band8 - BandWidth;
        band9.Name = "band9";
        band9.SetAttrs("Width2,ColorBlack");
				FormulaData band10 = band9 - BandWidth;
        band10.Name = "band10";
        band10.SetAttrs("Width2,ColorBlack");
				FormulaData band11 = band10 - BandWidth;
        band11.Name = "band11";
        band11.SetAttrs("Width2,ColorBlack");
				
				// A flag is 1 when its bias is zero or positive and 0 otherwise, so a close
				// exactly on its average counts on the upper side.
				FormulaData A5 = IF(Bias5 >= 0,1, 0);
        A5.Name = "A5";
				FormulaData A10 = IF(Bias10 >= 0,1, 0);
        A10.Name = "A10";
				FormulaData A15 = IF(Bias15 >= 0,1, 0);
        A15.Name = "A15";
				FormulaData A20 = IF(Bias20 >= 0,1, 0);
        A20.Name = "A20";
				FormulaData A25 = IF(Bias25 >= 0,1, 0);
        A25.Name = "A25";
				FormulaData A30 = IF(Bias30 >= 0,1, 0);
        A30.Name = "A30";
				FormulaData A35 = IF(Bias35 >= 0,1, 0);
        A35.Name = "A35";
				FormulaData A40 = IF(Bias40 >= 0,1, 0);
        A40.Name = "A40";
				FormulaData A45 = IF(Bias45 >= 0,1, 0);
        A45.Name = "A45";
				FormulaData A50 = IF(Bias50 >= 0,1, 0);
        A50.Name = "A50";
				// Ten flags times 10 puts Total in the range 0 to 100 in steps of 10. For example,
				// seven non-negative biases give 70.
				FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
        Total.Name = "Total";
        Total.SetAttrs("width2,ColorBlack");
				FormulaData TotalA = MA(Total,3);
        TotalA.Name = "TotalA";
        TotalA.SetAttrs("Width2,ColorRed");
				
				// The level 50 is one of Total's reachable values, for example when five flags are
				// set, so Total can sit exactly on the level rather than jump past it.
				FormulaData Event = CROSSBELOW(Total,50);
        Event.Name = "Event";
        Event.SetAttrs("Width2,ColorRed");
        
				
        // Only Event is placed in the package, so it is the sole output of Run.
        return new FormulaPackage (new FormulaData[] {
          Event
        }, "");
			}
			
			public override string LongName {
				get {
					return "Event";
				}
			}
 
			public override string Description {
				get {
					return "";
				}
			}
		}
}
