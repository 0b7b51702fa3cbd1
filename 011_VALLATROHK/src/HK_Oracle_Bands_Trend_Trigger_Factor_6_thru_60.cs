/*
 * Builds a chart study from the bar series H and L at ten lookbacks, 6 through 60 in steps of 6.
 * For each lookback it forms bp and sp from HHV, LLV and REF, divides their difference by half
 * their sum, and scales the result by 100 into ttf. It then keeps only whether ttf is
 * non-negative, as a 0/1 flag. The ten flags are summed into a 0–100 Total with a 3-bar MA, and
 * each flag also picks the brush of one fixed horizontal strip in a stack of eleven band levels
 * from 100 down to 0. Run returns Total, its average, and every strip's lines and fills in one
 * FormulaPackage.
 */
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	/// <summary>
	/// Registered under the "HK" user category. The parameterless constructor only forwards to
	/// FormulaBase, and all the work happens in Run.
	/// </summary>
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Oracle_Bands_Trend_Trigger_Factor_6_thru_60 : FormulaBase
	{
		public HK_Oracle_Bands_Trend_Trigger_Factor_6_thru_60()
			:base()
		{
		}

		/// <summary>
		/// Computes every output as a whole series in one straight run of statements, with no loops
		/// or branches in C# itself. The only ordering rule is that each series is built from ones
		/// declared above it. Apart from the DataProvider assignment, nothing is stored on the
		/// instance between calls.
		/// </summary>
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Assigned before any series below is built from H or L.
			this.DataProvider = DP;

             // Each group pairs a name suffix with a lookback 1.2 times as large: suffix 5 uses 6,
             // and suffix 50 uses 60. REF shifts by that same lookback. bp is the current HHV of H
             // minus the LLV of L shifted back by the lookback. sp mirrors it: the shifted HHV of
             // H minus the current LLV of L.
             FormulaData bp5 = HHV(H, 6) - REF(LLV(L, 6), 6); bp5.Name = "bp5";
            FormulaData sp5 = REF(HHV(H, 6), 6) - LLV(L, 6); sp5.Name = "sp5";
            // ttf is the difference of bp and sp over their mean, as a percentage. With bp = 3 and
            // sp = 1 it gives (3 − 1) / (0.5 × 4) × 100 = 100, and with bp equal to sp it gives 0.
            // Only its sign is used further down.
            FormulaData ttf5 = ((bp5 - sp5) / (.5 * (bp5 + sp5))) * 100; ttf5.Name = "ttf5";

            // Same three formulas at lookback 12. The groups below repeat them at 18, 24, 30, 36,
            // 42, 48, 54 and 60 with nothing else changed.
            FormulaData bp10 = HHV(H, 12) - REF(LLV(L, 12), 12); bp10.Name = "bp10";
            FormulaData sp10 = REF(HHV(H, 12), 12) - LLV(L, 12); sp10.Name = "sp10";
            FormulaData ttf10 = ((bp10 - sp10) / (.5 * (bp10 + sp10))) * 100; ttf10.Name = "ttf10";

            FormulaData bp15 = HHV(H, 18) - REF(LLV(L, 18), 18); bp15.Name = "bp15";
            FormulaData sp15 = REF(HHV(H, 18), 18) - LLV(L, 18); sp15.Name = "sp15";
            FormulaData ttf15 = ((bp15 - sp15) / (.5 * (bp15 + sp15))) * 100; ttf15.Name = "ttf15";

            FormulaData bp20 = HHV(H, 24) - REF(LLV(L, 24), 24); bp20.Name = "bp20";
            FormulaData sp20 = REF(HHV(H, 24), 24) - LLV(L, 24); sp20.Name = "sp20";
            FormulaData ttf20 = ((bp20 - sp20) / (.5 * (bp20 + sp20))) * 100; ttf20.Name = "ttf20";

            FormulaData bp25 = HHV(H, 30) - REF(LLV(L, 30), 30); bp25.Name = "bp25";
            FormulaData sp25 = REF(HHV(H, 30), 30) - LLV(L, 30); sp25.Name = "sp25";
            FormulaData ttf25 = ((bp25 - sp25) / (.5 * (bp25 + sp25))) * 100; ttf25.Name = "ttf25";

            FormulaData bp30 = HHV(H, 36) - REF(LLV(L, 36), 36); bp30.Name = "bp30";
            FormulaData sp30 = REF(HHV(H, 36), 36) - LLV(L, 36); sp30.Name = "sp30";
            FormulaData ttf30 = ((bp30 - sp30) / (.5 * (bp30 + sp30))) * 100; ttf30.Name = "ttf30";

            FormulaData bp35 = HHV(H, 42) - REF(LLV(L, 42), 42); bp35.Name = "bp35";
            FormulaData sp35 = REF(HHV(H, 42), 42) - LLV(L, 42); sp35.Name = "sp35";
            FormulaData ttf35 = ((bp35 - sp35) / (.5 * (bp35 + sp35))) * 100; ttf35.Name = "ttf35";

            FormulaData bp40 = HHV(H, 48) - REF(LLV(L, 48), 48); bp40.Name = "bp40";
            FormulaData sp40 = REF(HHV(H, 48), 48) - LLV(L, 48); sp40.Name = "sp40";
            FormulaData ttf40 = ((bp40 - sp40) / (.5 * (bp40 + sp40))) * 100; ttf40.Name = "ttf40";

            FormulaData bp45 = HHV(H, 54) - REF(LLV(L, 54), 54); bp45.Name = "bp45";
            FormulaData sp45 = REF(HHV(H, 54), 54) - LLV(L, 54); sp45.Name = "sp45";
            FormulaData ttf45 = ((bp45 - sp45) / (.5 * (bp45 + sp45))) * 100; ttf45.Name = "ttf45";

            // Longest lookback, 60. Its flag A50 drives the top strip of the stack.
            FormulaData bp50 = HHV(H, 60) - REF(LLV(L, 60), 60); bp50.Name = "bp50";
            FormulaData sp50 = REF(HHV(H, 60), 60) - LLV(L, 60); sp50.Name = "sp50";
            FormulaData ttf50 = ((bp50 - sp50) / (.5 * (bp50 + sp50))) * 100; ttf50.Name = "ttf50";

            // These constants split the 0–110 range into 11 steps: BandWidth = (110 − 0) / 11 =
            // 10.
            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";

            // The eleven levels step down from the top by BandWidth: band1 = 100, band2 = 90, and
            // so on to band10 = 10 and band11 = 0. Adjacent pairs therefore bound ten strips, each
            // 10 high, one per lookback. Changing width, lowest or highest moves every strip,
            // while Total stays on its own fixed 0–100 scale.
            FormulaData band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

            // Each flag is 1 when its ttf is zero or positive and 0 otherwise, so a ttf of exactly
            // 0 counts as 1.
            FormulaData A5 = IF(ttf5 >= 0, 1, 0); A5.Name = "A5";
            FormulaData A10 = IF(ttf10 >= 0, 1, 0); A10.Name = "A10";
            FormulaData A15 = IF(ttf15 >= 0, 1, 0); A15.Name = "A15";
            FormulaData A20 = IF(ttf20 >= 0, 1, 0); A20.Name = "A20";
            FormulaData A25 = IF(ttf25 >= 0, 1, 0); A25.Name = "A25";
            FormulaData A30 = IF(ttf30 >= 0, 1, 0); A30.Name = "A30";
            FormulaData A35 = IF(ttf35 >= 0, 1, 0); A35.Name = "A35";
            FormulaData A40 = IF(ttf40 >= 0, 1, 0); A40.Name = "A40";
            FormulaData A45 = IF(ttf45 >= 0, 1, 0); A45.Name = "A45";
            FormulaData A50 = IF(ttf50 >= 0, 1, 0); A50.Name = "A50";

            // Counts the flags that are 1 and multiplies by 10, so Total runs from 0 to 100 in
            // steps of 10. For example, seven non-negative ttf values give 70. TotalA is the 3-bar
            // MA of that series.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // Strip for the lookback-60 flag, between band1 (100) and band2 (90). The two tracks
            // always hold these same two levels and only swap which one is track1 when A50
            // changes, so the strip's bounds stay fixed. Because A50 is only ever 0 or 1, the
            // conditions A50 == 1 and A50 == 0 are complementary. Each bar therefore meets exactly
            // one of the two FILLRGN conditions and gets either the first brush or the second.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
            FormulaData FT50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            FT50.SetAttrs("Brush#70008000");
            FormulaData FTm50 = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            FTm50.SetAttrs("Brush#70800000");

            // Same pattern one row down, band2 to band3 (90 to 80), for the lookback-54 flag. Each
            // later block moves one band lower and one lookback shorter.
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData FT45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            FT45.SetAttrs("Brush#70008000");
            FormulaData FTm45 = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            FTm45.SetAttrs("Brush#70800000");

            FormulaData track1_AR40 = IF(A40 == 1, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData FT40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            FT40.SetAttrs("Brush#70008000");
            FormulaData FTm40 = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            FTm40.SetAttrs("Brush#70800000");

            FormulaData track1_AR35 = IF(A35 == 1, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData FT35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            FT35.SetAttrs("Brush#70008000");
            FormulaData FTm35 = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            FTm35.SetAttrs("Brush#70800000");

            FormulaData track1_AR30 = IF(A30 == 1, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData FT30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            FT30.SetAttrs("Brush#70008000");
            FormulaData FTm30 = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            FTm30.SetAttrs("Brush#70800000");

            FormulaData track1_AR25 = IF(A25 == 1, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData FT25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            FT25.SetAttrs("Brush#70008000");
            FormulaData FTm25 = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            FTm25.SetAttrs("Brush#70800000");

            FormulaData track1_AR20 = IF(A20 == 1, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData FT20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            FT20.SetAttrs("Brush#70008000");
            FormulaData FTm20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            FTm20.SetAttrs("Brush#70800000");

            FormulaData track1_AR15 = IF(A15 == 1, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData FT15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            FT15.SetAttrs("Brush#70008000");
            FormulaData FTm15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            FTm15.SetAttrs("Brush#70800000");

            FormulaData track1_AR10 = IF(A10 == 1, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData FT10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            FT10.SetAttrs("Brush#70008000");
            FormulaData FTm10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            FTm10.SetAttrs("Brush#70800000");

            // Bottom strip, from band10 (10) to band11 (0), for the shortest lookback, 6.
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData FT5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            FT5.SetAttrs("Brush#70008000");
            FormulaData FTm5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            FTm5.SetAttrs("Brush#70800000");

            // Turns text display off for all twenty track series. Total, TotalA and the fills are
            // not passed to SETTEXTVISIBLE.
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

            // Returns 42 series: Total and TotalA first, then, for each strip from top to bottom,
            // its two tracks followed by its two fills. The ttf values, flags and band levels are
            // not in the package. They reach the chart only through the series built from them.
            return new FormulaPackage(new FormulaData[]{
                Total, TotalA, track1_AR50, track2_AR50, 
                FT50, FTm50, track1_AR45, track2_AR45, 
                FT45, FTm45, track1_AR40, track2_AR40, 
                FT40, FTm40, track1_AR35, track2_AR35,
                FT35, FTm35, track1_AR30, track2_AR30, 
                FT30, FTm30, track1_AR25, track2_AR25, 
                FT25, FTm25, track1_AR20, track2_AR20,
                FT20, FTm20, track1_AR15, track2_AR15,
                FT15, FTm15, track1_AR10, track2_AR10, 
                FT10, FTm10, track1_AR5, track2_AR5, 
                FT5, FTm5
            }, "");
        }

        /// <summary>
        /// Name reported to the host for this study.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }

        /// <summary>
        /// Returns an empty description.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }
	}
} // End of Class

//End of File
