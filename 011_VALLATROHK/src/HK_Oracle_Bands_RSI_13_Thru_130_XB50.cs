/*
 * Builds the same ten-RSI breadth score as its siblings, but signals the bars where that score
 * falls below the fixed 50 level. Run stores the provider, turns RSI series of the close with
 * periods 13 to 130 into 0/1 flags at the 50 line, and sums and scales them into Total. It also
 * builds a three-bar average of Total and eleven constant band levels. Only the Event series is
 * packaged for the caller.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

// Automatically Created Imports
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_RSI_13_Thru_130_XB50 : FormulaBase
    {
        public HK_Oracle_Bands_RSI_13_Thru_130_XB50() { }

        /// <summary>
        /// DP is optional and defaults to null. It is assigned to the base before any series is
        /// derived.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP = null)
        {
            DataProvider = DP;
            
			// The periods step by 13 from 13 to 130; the number in each variable name is not its
			// period.
			FormulaData RSI_5 = RSI(CLOSE, 13);
                        RSI_5.Name = "PlotRSI5";
			FormulaData RSI_10 = RSI(CLOSE, 26);
                        RSI_10.Name = "PlotRSI10";
			FormulaData RSI_15 = RSI(CLOSE, 39);
                        RSI_15.Name = "PlotRSI15";
			FormulaData RSI_20 = RSI(CLOSE, 52);
                        RSI_20.Name = "PlotRSI20";
			FormulaData RSI_25 = RSI(CLOSE, 65);
                        RSI_25.Name = "PlotRSI25";
			FormulaData RSI_30 = RSI(CLOSE, 78);
                        RSI_30.Name = "PlotRSI30";
			FormulaData RSI_35 = RSI(CLOSE, 91);
                        RSI_35.Name = "PlotRSI35";
			FormulaData RSI_40 = RSI(CLOSE, 104);
                        RSI_40.Name = "PlotRSI40";
			FormulaData RSI_45 = RSI(CLOSE, 117);
                        RSI_45.Name = "PlotRSI45";
			FormulaData RSI_50 = RSI(CLOSE, 130);
                        RSI_50.Name = "PlotRSI50";
			// The grid constants give BandWidth = (110 - 0) / 11 = 10.
			FormulaData width = 11;
                        width.Name = "width";
			FormulaData lowest = 0;
                        lowest.Name = "lowest";
			FormulaData highest = 110;
                        highest.Name = "highest";
			FormulaData BandWidth = (highest - lowest) / width;
                        BandWidth.Name = "BandWidth";
			// Bands descend by 10 from 100 at band1 to 0 at band11, each drawn black at width 2.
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
			// Each flag is 1 for an RSI of 50 or more, including exactly 50, and 0 below it.
			FormulaData A5 = IF(RSI_5 >= 50, 1, 0);
                        A5.Name = "A5";
			FormulaData A10 = IF(RSI_10 >= 50, 1, 0);
                        A10.Name = "A10";
			FormulaData A15 = IF(RSI_15 >= 50, 1, 0);
                        A15.Name = "A15";
			FormulaData A20 = IF(RSI_20 >= 50, 1, 0);
                        A20.Name = "A20";
			FormulaData A25 = IF(RSI_25 >= 50, 1, 0);
                        A25.Name = "A25";
			FormulaData A30 = IF(RSI_30 >= 50, 1, 0);
                        A30.Name = "A30";
			FormulaData A35 = IF(RSI_35 >= 50, 1, 0);
                        A35.Name = "A35";
			FormulaData A40 = IF(RSI_40 >= 50, 1, 0);
                        A40.Name = "A40";
			FormulaData A45 = IF(RSI_45 >= 50, 1, 0);
                        A45.Name = "A45";
			FormulaData A50 = IF(RSI_50 >= 50, 1, 0);
                        A50.Name = "A50";
			// Summing ten 0/1 flags and multiplying by 10 bounds Total to 0 through 100 in
			// multiples of 10. Four RSIs at or above 50 give 40.
			FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
                        Total.Name = "Total";
                        Total.SetAttrs("Width2,ColorBlack");
			// Three-bar moving average of Total, styled in red.
			FormulaData TotalA = MA(Total, 3);
                        TotalA.Name = "TotalA";
                        TotalA.SetAttrs("Width2,ColorRed");
			// Event fires when Total crosses below the constant 50. Because Total only moves in
			// steps of 10, that means going from 50 or more to 40 or less, for example from 60
			// down to 40.
			FormulaData Event = CROSSBELOW(Total, 50);
                        Event.Name = "Event";
                        Event.SetAttrs("width2,colorRed");
            // The package carries only Event, so the bands and averages are not part of what the
            // caller receives.
            return new FormulaPackage(new[] { Event }, "");
		}

		/// <summary>
		/// The long name and description are constant strings.
		/// </summary>
		public override string LongName { get { return "Event"; } } //Optional
		public override string Description { get { return ""; } } //Optional
    }
}
