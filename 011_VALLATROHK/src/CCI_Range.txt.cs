/*
 * Computes, for each bar, the sign of a CCI-style ratio of the typical price over ten lookback
 * windows of 4 to 40 bars, and draws the results as ten stacked horizontal strips plus a summary
 * line. Run first builds fixed band levels from 0 to 100. It then turns each window's ratio into a
 * 0/1 flag, sums the flags into Total and smooths Total into TotalA. Each flag picks which of two
 * adjacent band levels is the upper and which the lower track of its strip, and two fill regions
 * colour the strip by whether the flag is 1 or 0. All series come from one sequence of expressions
 * over the data provider set at the start of Run, and are returned together in a FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	/// <summary>
	/// Overrides FormulaBase: LongName and Description supply text only, and Run produces every
	/// plotted series.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_CCI_4_Thru_40 : FormulaBase
	{
		public override string LongName
		{
			get
			{
				// Short display name, returned unchanged on every call.
				return "Bands";
			}
		}

		public override string Description
		{
			get
			{
				// Returned as is; in Run the lookback windows go from 4 to 40 bars in steps of 4,
				// and the 3-bar smoothing is applied to Total.
				return "Displays an extremely high level (high, medium) band about every 5 periods for "+
				"a 40 period basis for CCI.  The 4 and 5 band signals "+
				"are especially significant. The entire sum is MA'ed by 3. Interrelationships "+
				"of prices for CCI with their moving averages measure momentum of the prices.";
			}
		}

		/// <summary>
		/// Empty constructor; all computation happens in Run.
		/// </summary>
		public HK_Oracle_Bands_CCI_4_Thru_40()
		{  }

		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Assigned before any price series is used, since HIGH, LOW and CLOSE below are read
            // only after this point.
            DataProvider = DP;
            // The 0..110 range is split into 11 equal steps: (110 - 0) / 11 = 10, so band1 through
            // band11 fall at 100, 90, ..., 10, 0.
            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";
            FormulaData bandwidth = (highest - lowest) / width; bandwidth.Name = "BandWidth";
            // Each band sits one step below the previous one. Adjacent pairs bound the ten strips,
            // from band1/band2 for A50 down to band10/band11 for A5. The band series are never
            // returned; they reach the chart only through the tracks.
            FormulaData band1 = highest - bandwidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = band1 - bandwidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - bandwidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - bandwidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - bandwidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - bandwidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - bandwidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - bandwidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = band8 - bandwidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - bandwidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = band10 - bandwidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");
            
            // Typical price, the mean of high, low and close; every ratio below is built from it.
            FormulaData TYP = ( HIGH + LOW + CLOSE) / 3; TYP.Name = "TYP";
            // Each flag applies the CCI formula (TYP minus its n-bar average, divided by 0.015
            // times the n-bar mean deviation) and tests it for >= 0, giving 1 when the result is
            // zero or positive and 0 otherwise. Because 0.015 * AVEDEV is never negative, the flag
            // follows the sign of TYP - MA(TYP, n) whenever the deviation is nonzero. Here n is 4;
            // the following lines use 8 through 40 in steps of 4.
            FormulaData A5 = IF(((TYP - MA(TYP, 4)) / (0.015*AVEDEV(TYP, 4)) >= 0), 1, 0); A5.Name = "A5";
            FormulaData A10 = IF(((TYP - MA(TYP, 8)) / (0.015*AVEDEV(TYP, 8)) >= 0), 1, 0); A10.Name = "A10";
            FormulaData A15 = IF(((TYP - MA(TYP, 12)) / (0.015*AVEDEV(TYP, 12)) >= 0), 1, 0); A15.Name = "A15";
            FormulaData A20 = IF(((TYP - MA(TYP, 16)) / (0.015*AVEDEV(TYP, 16)) >= 0), 1, 0); A20.Name = "A20";
            FormulaData A25 = IF(((TYP - MA(TYP, 20)) / (0.015*AVEDEV(TYP, 20)) >= 0), 1, 0); A25.Name = "A25";
            FormulaData A30 = IF(((TYP - MA(TYP, 24)) / (0.015*AVEDEV(TYP, 24)) >= 0), 1, 0); A30.Name = "A30";
            FormulaData A35 = IF(((TYP - MA(TYP, 28)) / (0.015*AVEDEV(TYP, 28)) >= 0), 1, 0); A35.Name = "A35";
            FormulaData A40 = IF(((TYP - MA(TYP, 32)) / (0.015*AVEDEV(TYP, 32)) >= 0), 1, 0); A40.Name = "A40";
            FormulaData A45 = IF(((TYP - MA(TYP, 36)) / (0.015*AVEDEV(TYP, 36)) >= 0), 1, 0); A45.Name = "A45";
            FormulaData A50 = IF(((TYP - MA(TYP, 40)) / (0.015*AVEDEV(TYP, 40)) >= 0), 1, 0); A50.Name = "A50";
            // Ten 0/1 flags times 10 give a 0..100 score on the same scale as the bands; for
            // example, 7 windows at or above their average give 70.
            FormulaData Total = (A5 + A10 + A15+ A20+ A25+ A30+ A35+ A40+ A45+ A50) * 10; Total.Name = "Total";Total.SetAttrs("width3,ColorBlack");
            // Three-bar moving average of Total; for example, Total values of 60, 70 and 80 give
            // 70.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA";TotalA.SetAttrs("Width3,ColorRed");
            // The strip for A50 lies between band1 (100) and band2 (90). When A50 is 1, track1 is
            // the top edge and track2 the bottom; otherwise the two swap. The pair therefore
            // always spans the same strip, and only its order records the flag.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
            // Two complementary fills cover the same strip: this one is drawn where A50 is 1 and
            // the next where A50 is 0, each with its own brush. Since a flag is only ever 0 or 1,
            // every bar gets exactly one of the two colours.
            FormulaData track1_AR50_fillrgn = FILLRGN(A50 == 1, track1_AR50, track2_AR50); track1_AR50_fillrgn.SetAttrs("extendLR,Brush#70008000");
            FormulaData track2_AR50_fillrgn = FILLRGN(A50 == 0, track1_AR50, track2_AR50); track2_AR50_fillrgn.SetAttrs("extendLR,Brush#70800000");
            // The same pattern repeats one step lower for each shorter window, from A45 at
            // band2/band3 down to A5 at band10/band11.
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track1_AR45_fillrgn = FILLRGN(A45 == 1, track1_AR45, track2_AR45); track1_AR45_fillrgn.SetAttrs("extendLR,Brush#70008000");
            FormulaData track2_AR45_fillrgn = FILLRGN(A45 == 0, track1_AR45, track2_AR45); track2_AR45_fillrgn.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR40 = IF(A40 == 1, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track1_AR40_fillrgn = FILLRGN(A40 == 1, track1_AR40, track2_AR40); track1_AR40_fillrgn.SetAttrs("extendLR,Brush#70008000");
            FormulaData track2_AR40_fillrgn = FILLRGN(A40 == 0, track1_AR40, track2_AR40); track2_AR40_fillrgn.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR35 = IF(A35 == 1, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track1_AR35_fillrgn = FILLRGN(A35 == 1, track1_AR35, track2_AR35); track1_AR35_fillrgn.SetAttrs("extendLR,Brush#70008000");
            FormulaData track2_AR35_fillrgn = FILLRGN(A35 == 0, track1_AR35, track2_AR35); track2_AR35_fillrgn.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR30 = IF(A30 == 1, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track1_AR30_fillrgn = FILLRGN(A30 == 1, track1_AR30, track2_AR30); track1_AR30_fillrgn.SetAttrs("extendLR,Brush#70008000");
            FormulaData track2_AR30_fillrgn = FILLRGN(A30 == 0, track1_AR30, track2_AR30); track2_AR30_fillrgn.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR25 = IF(A25 == 1, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track1_AR25_fillrgn = FILLRGN(A25 == 1, track1_AR25, track2_AR25); track1_AR25_fillrgn.SetAttrs("extendLR,Brush#70008000");
            FormulaData track2_AR25_fillrgn = FILLRGN(A25 == 0, track1_AR25, track2_AR25); track2_AR25_fillrgn.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR20 = IF(A20 == 1, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track1_AR20_fillrgn = FILLRGN(A20 == 1, track1_AR20, track2_AR20); track1_AR20_fillrgn.SetAttrs("extendLR,Brush#70008000");
            FormulaData track2_AR20_fillrgn = FILLRGN(A20 == 0, track1_AR20, track2_AR20); track2_AR20_fillrgn.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR15 = IF(A15 == 1, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track1_AR15_fillrgn = FILLRGN(A15 == 1, track1_AR15, track2_AR15); track1_AR15_fillrgn.SetAttrs("extendLR,Brush#70008000");
            FormulaData track2_AR15_fillrgn = FILLRGN(A15 == 0, track1_AR15, track2_AR15); track2_AR15_fillrgn.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR10 = IF(A10 == 1, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track1_AR10_fillrgn = FILLRGN(A10 == 1, track1_AR10, track2_AR10); track1_AR10_fillrgn.SetAttrs("extendLR,Brush#70008000");
            FormulaData track2_AR10_fillrgn = FILLRGN(A10 == 0, track1_AR10, track2_AR10); track2_AR10_fillrgn.SetAttrs("extendLR,Brush#70800000");
            // Bottom strip, from 10 down to 0, for the 4-bar flag A5.
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track1_AR5_fillrgn = FILLRGN(A5 == 1, track1_AR5, track2_AR5); track1_AR5_fillrgn.SetAttrs("extendLR,Brush#70008000");
            FormulaData track2_AR5_fillrgn = FILLRGN(A5 == 0, track1_AR5, track2_AR5); track2_AR5_fillrgn.SetAttrs("extendLR,Brush#70800000");
            // Text display is switched off for all twenty track series; Total, TotalA and the fill
            // regions are not passed to SETTEXTVISIBLE.
            SETTEXTVISIBLE(track1_AR5, false); SETTEXTVISIBLE(track2_AR5, false);
            SETTEXTVISIBLE(track1_AR10, false); SETTEXTVISIBLE(track2_AR10, false);
            SETTEXTVISIBLE(track1_AR15, false); SETTEXTVISIBLE(track2_AR15, false);
            SETTEXTVISIBLE(track1_AR20, false); SETTEXTVISIBLE(track2_AR20, false);
            SETTEXTVISIBLE(track1_AR25, false); SETTEXTVISIBLE(track2_AR25, false);
            SETTEXTVISIBLE(track1_AR30, false); SETTEXTVISIBLE(track2_AR30, false);
            SETTEXTVISIBLE(track1_AR35, false); SETTEXTVISIBLE(track2_AR35, false);
            SETTEXTVISIBLE(track1_AR40, false); SETTEXTVISIBLE(track2_AR40, false);
            SETTEXTVISIBLE(track1_AR45, false); SETTEXTVISIBLE(track2_AR45, false);
            SETTEXTVISIBLE(track1_AR50, false); SETTEXTVISIBLE(track2_AR50, false);
            // Output order is Total and TotalA first, then for each strip from top (A50) to bottom
            // (A5) its two tracks followed by its two fills. TYP, the flags and the bands are
            // computed but not returned.
            return new FormulaPackage(new FormulaData[] {
                Total, TotalA, track1_AR50, track2_AR50, track1_AR50_fillrgn, track2_AR50_fillrgn, track1_AR45, track2_AR45, track1_AR45_fillrgn, track2_AR45_fillrgn,
                track1_AR40, track2_AR40, track1_AR40_fillrgn, track2_AR40_fillrgn, track1_AR35, track2_AR35, track1_AR35_fillrgn, track2_AR35_fillrgn,
                track1_AR30, track2_AR30, track1_AR30_fillrgn, track2_AR30_fillrgn, track1_AR25, track2_AR25, track1_AR25_fillrgn, track2_AR25_fillrgn,
                track1_AR20, track2_AR20, track1_AR20_fillrgn, track2_AR20_fillrgn, track1_AR15 , track2_AR15, track1_AR15_fillrgn, track2_AR15_fillrgn,
                track1_AR10, track2_AR10, track1_AR10_fillrgn, track2_AR10_fillrgn, track1_AR5 , track2_AR5, track1_AR5_fillrgn, track2_AR5_fillrgn
            }, "");
        }
	}
}
