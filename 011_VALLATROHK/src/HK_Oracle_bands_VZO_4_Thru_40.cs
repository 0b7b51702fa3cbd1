/*
 * Builds a volume-based chart indicator from one provider's price and volume bars. It signs each
 * bar's volume by the close's direction and turns that into ten volume zone oscillators with EMA
 * periods 4 to 40. Each oscillator's sign becomes a 0/1 flag. The flags are summed into a 0–100
 * score with a short moving average. Each flag also colours its own fixed horizontal strip on a
 * 0–100 scale, the longest period at the top. All work happens in one pass through Run, which
 * returns the score lines and the strip series as one package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    /// <summary>
    /// Places the formula under the "HK" user category.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_bands_VZO_4_Thru_40: FormulaBase
    {
        public HK_Oracle_bands_VZO_4_Thru_40() : base()
        {

        }

        /// <summary>
        /// Builds every series in order, each from ones defined above it, and returns only the
        /// score, its average and the strip tracks and fills.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stores the provider on the base before any price or volume series is referenced
            // below.
            this.DataProvider = DP;
			
			// Signed volume: positive on up closes, negative otherwise
			FormulaData R = IF(C > REF(C, 1), V, -V);
			R.Name = "R";

			// Volume zone oscillator for each period
			FormulaData VZO5 = 100 * (EMA(R, 4) / EMA(V, 4));
			VZO5.Name = "VZO5";
			// The remaining oscillators repeat the same formula with EMA periods 8 through 40 in
			// steps of 4; only the period differs.
			FormulaData VZO10 = 100 * (EMA(R, 8) / EMA(V, 8));
			VZO10.Name = "VZO10";
			FormulaData VZO15 = 100 * (EMA(R, 12) / EMA(V, 12));
			VZO15.Name = "VZO15";
			FormulaData VZO20 = 100 * (EMA(R, 16) / EMA(V, 16));
			VZO20.Name = "VZO20";
			FormulaData VZO25 = 100 * (EMA(R, 20) / EMA(V, 20));
			VZO25.Name = "VZO25";
			FormulaData VZO30 = 100 * (EMA(R, 24) / EMA(V, 24));
			VZO30.Name = "VZO30";
			FormulaData VZO35 = 100 * (EMA(R, 28) / EMA(V, 28));
			VZO35.Name = "VZO35";
			FormulaData VZO40 = 100 * (EMA(R, 32) / EMA(V, 32));
			VZO40.Name = "VZO40";
			FormulaData VZO45 = 100 * (EMA(R, 36) / EMA(V, 36));
			VZO45.Name = "VZO45";
			FormulaData VZO50 = 100 * (EMA(R, 40) / EMA(V, 40));
			VZO50.Name = "VZO50";
			
			//=======计算指标布林带=========
			FormulaData width = 11;
			width.Name = "width";
			
			FormulaData lowest = 0;
			lowest.Name = "lowest";
			
			FormulaData highest = 110;
			highest.Name = "highest";
			
			// (110 - 0) / 11 = 10. Each band below sits one step under the previous one, so band1
			// = 100, band2 = 90, down to band11 = 0.
			FormulaData BandWidth = (highest - lowest) / width;
			BandWidth.Name = "BandWidth";

			//计算布林带上下轨道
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
			
			// 10 - 10 = 0, so the last band lands on lowest and the eleven bands bound ten strips.
			FormulaData band11 = band10 - BandWidth;
			band11.Name = "band11";
			band11.SetAttrs("Width2,ColorBlack");
			
			FormulaData TYP = (HIGH + LOW + CLOSE) / 3;
			TYP.Name = "TYP";

			// SIGNAL_1
			FormulaData H5 = IF(VZO5 >= 0, 1, 0);
			H5.Name = "A5";
			FormulaData H10 = IF(VZO10 >= 0, 1, 0);
			H10.Name = "A10";
			FormulaData H15 = IF(VZO15 >= 0, 1, 0);
			H15.Name = "A15";
			FormulaData H20 = IF(VZO20 >= 0, 1, 0);
			H20.Name = "A20";
			FormulaData H25 = IF(VZO25 >= 0, 1, 0);
			H25.Name = "A25";
			FormulaData H30 = IF(VZO30 >= 0, 1, 0);
			H30.Name = "A30";
			FormulaData H35 = IF(VZO35 >= 0, 1, 0);
			H35.Name = "A35";
			FormulaData H40 = IF(VZO40 >= 0, 1, 0);
			H40.Name = "A40";
			FormulaData H45 = IF(VZO45 >= 0, 1, 0);
			H45.Name = "A45";
			FormulaData H50 = IF(VZO50 >= 0, 1, 0);
			H50.Name = "A50";

			// Counts how many of the ten flags are 1 and scales by 10, giving 0–100 on the same
			// scale as the bands. Seven non-negative oscillators give 70.
			FormulaData Total = (H5 + H10 + H15 + H20 + H25 + H30 + H35 + H40 + H45 + H50) * 10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			// Smooths the score over 3 bars. Scores of 70, 80 and 90 give 80.
			FormulaData TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");

			// SIGNAL_2
			FormulaData track1_AR50 = IF(H50 == 1, band1, band2);
			// The period-40 flag owns the top strip, band1 (100) to band2 (90). When the flag is
			// 1, track1 is the upper band and track2 the lower; otherwise they swap, so the pair
			// always spans the same strip.
			track1_AR50.Name = "track1_AR50";
			track1_AR50.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR50 = IF(H50 == 1, band2, band1);
			track2_AR50.Name = "track2_AR50";
			track2_AR50.SetAttrs("width2,ColorBlack");
			// The flag is 0 or 1, so on each bar exactly one of these two fills has a true
			// condition. The strip gets the up brush or the down brush.
			FormulaData Render_AR50_up = FILLRGN(H50 == 1, track1_AR50, track2_AR50);
			Render_AR50_up.SetAttrs("Brush#70008000");
			FormulaData Render_AR50_down = FILLRGN(H50 == 0, track1_AR50, track2_AR50);
			Render_AR50_down.SetAttrs("Brush#70800000");

			// Each following block moves one strip lower and one period shorter. The period-36
			// flag covers 90 to 80.
			FormulaData track1_AR45 = IF(H45 == 1, band2, band3);
			track1_AR45.Name = "track1_AR45";
			track1_AR45.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR45 = IF(H45 == 1, band3, band2);
			track2_AR45.Name = "track2_AR45";
			track2_AR45.SetAttrs("width2,ColorBlack");
			FormulaData Render_AR45_up = FILLRGN(H45 == 1, track1_AR45, track2_AR45);
			Render_AR45_up.SetAttrs("Brush#70008000");
			FormulaData Render_AR45_down = FILLRGN(H45 == 0, track1_AR45, track2_AR45);
			Render_AR45_down.SetAttrs("Brush#70800000");

			FormulaData track1_AR40 = IF(H40 == 1, band3, band4);
			track1_AR40.Name = "track1_AR40";
			track1_AR40.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR40 = IF(H40 == 1, band4, band3);
			track2_AR40.Name = "track2_AR40";
			track2_AR40.SetAttrs("width2,ColorBlack");
			FormulaData Render_AR40_up = FILLRGN(H40 == 1, track1_AR40, track2_AR40);
			Render_AR40_up.SetAttrs("Brush#70008000");
			FormulaData Render_AR40_down = FILLRGN(H40 == 0, track1_AR40, track2_AR40);
			Render_AR40_down.SetAttrs("Brush#70800000");

			FormulaData track1_AR35 = IF(H35 == 1, band4, band5);
			track1_AR35.Name = "track1_AR35";
			track1_AR35.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR35 = IF(H35 == 1, band5, band4);
			track2_AR35.Name = "track2_AR35";
			track2_AR35.SetAttrs("width2,ColorBlack");
			FormulaData Render_AR35_up = FILLRGN(H35 == 1, track1_AR35, track2_AR35);
			Render_AR35_up.SetAttrs("Brush#70008000");
			FormulaData Render_AR35_down = FILLRGN(H35 == 0, track1_AR35, track2_AR35);
			Render_AR35_down.SetAttrs("Brush#70800000");

			FormulaData track1_AR30 = IF(H30 == 1, band5, band6);
			track1_AR30.Name = "track1_AR30";
			track1_AR30.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR30 = IF(H30 == 1, band6, band5);
			track2_AR30.Name = "track2_AR30";
			track2_AR30.SetAttrs("width2,ColorBlack");
			FormulaData Render_AR30_up = FILLRGN(H30 == 1, track1_AR30, track2_AR30);
			Render_AR30_up.SetAttrs("Brush#70008000");
			FormulaData Render_AR30_down = FILLRGN(H30 == 0, track1_AR30, track2_AR30);
			Render_AR30_down.SetAttrs("Brush#70800000");

			FormulaData track1_AR25 = IF(H25 == 1, band6, band7);
			track1_AR25.Name = "track1_AR25";
			track1_AR25.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR25 = IF(H25 == 1, band7, band6);
			track2_AR25.Name = "track2_AR25";
			track2_AR25.SetAttrs("width2,ColorBlack");
			FormulaData Render_AR25_up = FILLRGN(H25 == 1, track1_AR25, track2_AR25);
			Render_AR25_up.SetAttrs("Brush#70008000");
			FormulaData Render_AR25_down = FILLRGN(H25 == 0, track1_AR25, track2_AR25);
			Render_AR25_down.SetAttrs("Brush#70800000");

			FormulaData track1_AR20 = IF(H20 == 1, band7, band8);
			track1_AR20.Name = "track1_AR20";
			track1_AR20.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR20 = IF(H20 == 1, band8, band7);
			track2_AR20.Name = "track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack");
			FormulaData Render_AR20_up = FILLRGN(H20 == 1, track1_AR20, track2_AR20);
			Render_AR20_up.SetAttrs("Brush#70008000");
			FormulaData Render_AR20_down = FILLRGN(H20 == 0, track1_AR20, track2_AR20);
			Render_AR20_down.SetAttrs("Brush#70800000");

			FormulaData track1_AR15 = IF(H15 == 1, band8, band9);
			track1_AR15.Name = "track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR15 = IF(H15 == 1, band9, band8);
			track2_AR15.Name = "track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack");
			FormulaData Render_AR15_up = FILLRGN(H15 == 1, track1_AR15, track2_AR15);
			Render_AR15_up.SetAttrs("Brush#70008000");
			FormulaData Render_AR15_down = FILLRGN(H15 == 0, track1_AR15, track2_AR15);
			Render_AR15_down.SetAttrs("Brush#70800000");

			FormulaData track1_AR10 = IF(H10 == 1, band9, band10);
			track1_AR10.Name = "track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR10 = IF(H10 == 1, band10, band9);
			track2_AR10.Name = "track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack");
			FormulaData Render_AR10_up = FILLRGN(H10 == 1, track1_AR10, track2_AR10);
			Render_AR10_up.SetAttrs("Brush#70008000");
			FormulaData Render_AR10_down = FILLRGN(H10 == 0, track1_AR10, track2_AR10);
			Render_AR10_down.SetAttrs("Brush#70800000");

			// The period-4 flag takes the bottom strip, band10 (10) to band11 (0). Its fills are
			// named Render_75_up and Render_75_down and are exported under those names.
			FormulaData track1_AR5 = IF(H5 == 1, band10, band11);
			track1_AR5.Name = "track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5 = IF(H5 == 1, band11, band10);
			track2_AR5.Name = "track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData Render_75_up = FILLRGN(H5 == 1, track1_AR5, track2_AR5);
			Render_75_up.SetAttrs("Brush#70008000");
			FormulaData Render_75_down = FILLRGN(H5 == 0, track1_AR5, track2_AR5);
			Render_75_down.SetAttrs("Brush#70800000");

			// Turns off text visibility for all twenty track series. The tracks stay in the
			// package that carries the fills.
			SETTEXTVISIBLE(track1_AR5, false);
			SETTEXTVISIBLE(track2_AR5, false);
			SETTEXTVISIBLE(track1_AR10, false);
			SETTEXTVISIBLE(track2_AR10, false);
			SETTEXTVISIBLE(track1_AR15, false);
			SETTEXTVISIBLE(track2_AR15, false);
			SETTEXTVISIBLE(track1_AR20, false);
			SETTEXTVISIBLE(track2_AR20, false);
			SETTEXTVISIBLE(track1_AR25, false);
			SETTEXTVISIBLE(track2_AR25, false);
			SETTEXTVISIBLE(track1_AR30, false);
			SETTEXTVISIBLE(track2_AR30, false);
			SETTEXTVISIBLE(track1_AR35, false);
			SETTEXTVISIBLE(track2_AR35, false);
			SETTEXTVISIBLE(track1_AR40, false);
			SETTEXTVISIBLE(track2_AR40, false);
			SETTEXTVISIBLE(track1_AR45, false);
			SETTEXTVISIBLE(track2_AR45, false);
			SETTEXTVISIBLE(track1_AR50, false);
			SETTEXTVISIBLE(track2_AR50, false);

			// Returns Total and TotalA first, then each strip's two tracks and two fills, from the
			// top strip down. Only these series are returned; the band, oscillator and flag series
			// feed them but are not returned themselves.
			return new FormulaPackage(new FormulaData[] {
				 Total, TotalA
				, track1_AR50, track2_AR50, Render_AR50_up, Render_AR50_down
				, track1_AR45, track2_AR45, Render_AR45_up, Render_AR45_down
				, track1_AR40, track2_AR40, Render_AR40_up, Render_AR40_down
				, track1_AR35, track2_AR35, Render_AR35_up, Render_AR35_down
				, track1_AR30, track2_AR30, Render_AR30_up, Render_AR30_down
				, track1_AR25, track2_AR25, Render_AR25_up, Render_AR25_down
				, track1_AR20, track2_AR20, Render_AR20_up, Render_AR20_down
				, track1_AR15, track2_AR15, Render_AR15_up, Render_AR15_down
				, track1_AR10, track2_AR10, Render_AR10_up, Render_AR10_down
				, track1_AR5, track2_AR5, Render_75_up, Render_75_down
			}, "");
		}

        /// <summary>
        /// Display name reported for the formula.
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }

        /// <summary>
        /// The description is an empty string.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
    }
}
