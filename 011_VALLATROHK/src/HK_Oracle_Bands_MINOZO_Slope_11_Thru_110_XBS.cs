/*
 * Turns a count of rising long and short exponential averages of the close into one event series.
 * Ten EMAs with periods 11 to 110, in steps of 11, each get a two-bar ROR, and every non-negative
 * ROR adds 10 to a Total that ranges from 0 to 100. Total is smoothed by a three-bar MA into
 * TotalA, and the returned series marks where Total crosses below that moving line. A ladder of
 * eleven bands is also derived, but only the crossing series is packaged.
 */
using VALLATRO;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;


/** Information
Clean top des 
#30 filter/trigger hk oracle-bands-minozo-slope-11-thru-110-50 XB
#31 filter/trigger hk oracle-bands-minozo-slope-11-thru-110-50 XS
*/
namespace VALLATRO.HK {
    /// <summary>
    /// Grouped under LANDERA beside the XB50 script, which crosses a fixed 50 instead.
    /// </summary>
    [UserCategory("HK")]  

	public class HK_Oracle_Bands_MINOZO_Slope_11_Thru_110_XBS : FormulaBase
	{
		public HK_Oracle_Bands_MINOZO_Slope_11_Thru_110_XBS() { }
		
		/// <summary>
		/// All inputs come from this.C of the provider, so the first step assigns DataProvider
		/// before any EMA is built.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			 this.DataProvider = DP;

                // The ROR of each EMA uses n:2, and later steps look only at whether it is
                // negative. The SLOPE and EMA labels run 5 to 50, while the real periods are 11 to
                // 110.
                var A5_ema5 = EMA(this.C, n:11); A5_ema5.Name = "EMA5";
                var A5_slope5 = ROR(A5_ema5,n:2); A5_slope5.Name = "SLOPE5";

                var A10_ema10 = EMA(this.C, n:22); A10_ema10.Name = "EMA10";
                var A10_slope10 = ROR(A10_ema10,n:2); A10_slope10.Name = "SLOPE10";
                                                
                var A15_ema15 = EMA(this.C, n:33); A15_ema15.Name = "EMA15";
                var A15_slope15 = ROR(A15_ema15,n:2); A15_slope15.Name = "SLOPE15";

                var A20_ema20 = EMA(this.C, n:44); A20_ema20.Name = "EMA20";
                var A20_slope20 = ROR(A20_ema20,n:2); A20_slope20.Name = "SLOPE20";
                var A25_ema25 = EMA(this.C, n:55); A25_ema25.Name = "EMA25";
                var A25_slope25 = ROR(A25_ema25,n:2); A25_slope25.Name = "SLOPE25";  

                var A30_ema30 = EMA(this.C, n:66); A30_ema30.Name = "EMA30";
                var A30_slope30 = ROR(A30_ema30,n:2); A30_slope30.Name = "SLOPE30";

                var A35_ema35 = EMA(this.C, n:77); A35_ema35.Name = "EMA35";
                var A35_slope35 = ROR(A35_ema35,n:2); A35_slope35.Name = "SLOPE35";

                var A40_ema40 = EMA(this.C, n:88); A40_ema40.Name = "EMA40";
                var A40_slope40 = ROR(A40_ema40,n:2); A40_slope40.Name = "SLOPE40";

                var A45_ema45 = EMA(this.C, n:99); A45_ema45.Name = "EMA45";
                var A45_slope45 = ROR(A45_ema45,n:2); A45_slope45.Name = "SLOPE45";
                var A50_ema50 = EMA(this.C, n:110); A50_ema50.Name = "EMA50";
                var A50_slope50 = ROR(A50_ema50,n:2); A50_slope50.Name = "SLOPE50";  


                // higest and lowest manually changed
                
				FormulaData width = 11; width.Name = "width";
				FormulaData lowest = 0; lowest.Name = "lowest";
				FormulaData highest = 110; highest.Name = "highest";

				// With highest 110, lowest 0 and width 11, BandWidth comes to 10, so the bands
				// fall 100, 90, down to band11 at 0.
				var BandWidth = (highest-lowest)/width; BandWidth.Name = "BandWidth";
				var band1 = highest - BandWidth; band1.Name="band1";band1.SetAttrs("Width2,ColorBlack");
				var band2 = band1 - BandWidth; band2.Name="band2";band2.SetAttrs("Width2,ColorBlack");  
                var band3 = band2 - BandWidth; band3.Name = "band3";band3.SetAttrs("Width2,ColorBlack");
				var band4 = band3 - BandWidth; band4.Name="band4";band4.SetAttrs("Width2,ColorBlack");
				var band5 = band4  - BandWidth; band5.Name="band5";band5.SetAttrs("Width2,ColorBlack");
				var band6 = band5 - BandWidth; band6.Name="band6";band6.SetAttrs("Width2,ColorBlack");
				var band7 = band6 - BandWidth; band7.Name="band7";band7.SetAttrs("Width2,ColorBlack");
				var band8 = band7 - BandWidth; band8.Name="band8";band8.SetAttrs("Width2,ColorBlack");
				var band9 = band8- BandWidth; band9.Name="band9";band9.SetAttrs("Width2,ColorBlack");
				var band10 = band9 - BandWidth; band10.Name = "band10";band10.SetAttrs("Width2,ColorBlack");
				var band11 = band10 - BandWidth; band11.Name="band11";band11.SetAttrs("Width2,ColorBlack");

                        // Total Section
                var A5 =  FormulaBase.IF(A5_slope5 >= 0, 1, 0); A5.Name = "A5";
                var A10 =  FormulaBase.IF(A10_slope10 >= 0, 1, 0); A10.Name = "A10";
                var A15 =  FormulaBase.IF(A15_slope15 >= 0, 1, 0); A15.Name = "A15";
                var A20 =  FormulaBase.IF(A20_slope20 >= 0, 1, 0); A20.Name = "A20";
                var A25 =  FormulaBase.IF(A25_slope25 >= 0, 1, 0); A25.Name = "A25";
                var A30 =  FormulaBase.IF(A30_slope30 >= 0, 1, 0); A30.Name = "A30";
                var A35 =  FormulaBase.IF(A35_slope35 >= 0, 1, 0); A35.Name = "A35";
                var A40 =  FormulaBase.IF(A40_slope40 >= 0, 1, 0); A40.Name = "A40";
                var A45 =  FormulaBase.IF(A45_slope45 >= 0, 1, 0); A45.Name = "A45";
                var A50 =  FormulaBase.IF(A50_slope50 >= 0, 1, 0); A50.Name = "A50";
                
                // A zero or positive slope scores 1 and a negative one scores 0. Ten scores times
                // 10 give Total in steps of 10, for example seven non-negative slopes give 70.
                var total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;total.Name="Total";total.SetAttrs("Width2,ColorBlack");
                // TotalA averages the current and two previous Totals, so it lags behind sudden
                // jumps in the count.
                var totalA = MA(total, n:3);totalA.Name ="TotalA";totalA.SetAttrs("Width2,ColorRed");
                
                // The reference here is the moving TotalA, not a fixed level. For example, totals
                // of 70, 70 and 70 give a TotalA of 70, and a following Total of 50 gives a TotalA
                // of about 63.3. Total then sits under its average, which registers the crossing.
                var _CROSSBELOW = CROSSBELOW(total, totalA);_CROSSBELOW.Name="Event";_CROSSBELOW.SetAttrs("width2,ColorRed");

				// The returned package contains just the Event series, with an empty second
				// argument.
				return new FormulaPackage(new FormulaData[] { _CROSSBELOW }, "");   
            }

        /// <summary>
        /// LongName returns the same Event label as the returned series, and Description returns an
        /// empty string.
        /// </summary>
        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
	}
}
