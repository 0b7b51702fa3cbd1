/*
 * Builds a chart indicator that computes a trend trigger factor over ten lookbacks, from 7 to 70
 * bars in steps of 7, turns each one into a 0/1 flag, and draws the flags as a stack of ten filled
 * horizontal rows plus a score line. Run is the single entry point. It stores the provider,
 * derives every series from the high and low series H and L, and returns the drawable ones in one
 * package. The rows share one ladder of levels from 100 down to 0, so each lookback owns a
 * ten-unit row, with the longest lookback at the top. Total counts the positive flags on a 0 to
 * 100 scale, and TotalA smooths it over three bars.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Registered under the HK user category. All the computation sits in Run, and the two property
    /// overrides only supply fixed text.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Trend_Trigger_Factor_7_thru_70 : FormulaBase
    {

        public HK_Oracle_Bands_Trend_Trigger_Factor_7_thru_70() : base() { }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored on the base class before any series expression below is built
            // from H and L.
            DataProvider = DP;


            // Buying pressure for the 7-bar window is the highest high of the latest 7 bars minus
            // the lowest low of the 7 bars before them, because REF shifts the LLV series back by
            // its own length. The suffix 5 is not the period: each later block scales the same
            // way, with suffix 10 using 14 bars and so on up to suffix 50 using 70.
            var bp5 = (HHV(H, 7) - REF(LLV(L, 7), 7));
            bp5.Name = "bp5";
            // Selling pressure mirrors it: the highest high of the earlier 7-bar window minus the
            // lowest low of the current one, so each window feeds one term of each pressure.
            var sp5 = (REF(HHV(H, 7), 7) - LLV(L, 7));
            sp5.Name = "sp5";
            // The difference of the two pressures is divided by their mean and scaled to percent.
            // Example: bp5 = 6 and sp5 = 2 give (6 - 2) / (0.5 * 8) * 100 = 100. Swapping them
            // gives -100, and equal pressures give 0.
            var ttf5 = ((bp5 - sp5) / (.5 * (bp5 + sp5)) * 100);
            ttf5.Name = "ttf5";

            // The same three steps with a 14-bar window. Each later block only raises the length
            // by 7, up to 70. The window length and the REF shift are written as the same number,
            // so changing one period means editing every occurrence in its block.
            var bp10 = (HHV(H, 14) - REF(LLV(L, 14), 14));
            bp10.Name = "bp10";
            var sp10 = (REF(HHV(H, 14), 14) - LLV(L, 14));
            sp10.Name = "sp10";
            var ttf10 = ((bp10 - sp10) / (.5 * (bp10 + sp10)) * 100);
            ttf10.Name = "ttf10";

            var bp15 = (HHV(H, 21) - REF(LLV(L, 21), 21));
            bp15.Name = "bp15";
            var sp15 = (REF(HHV(H, 21), 21) - LLV(L, 21));
            sp15.Name = "sp15";
            var ttf15 = ((bp15 - sp15) / (.5 * (bp15 + sp15)) * 100);
            ttf15.Name = "ttf15";

            var bp20 = (HHV(H, 28) - REF(LLV(L, 28), 28));
            bp20.Name = "bp20";
            var sp20 = (REF(HHV(H, 28), 28) - LLV(L, 28));
            sp20.Name = "sp20";
            var ttf20 = ((bp20 - sp20) / (.5 * (bp20 + sp20)) * 100);
            ttf20.Name = "ttf20";

            var bp25 = (HHV(H, 35) - REF(LLV(L, 35), 35));
            bp25.Name = "bp25";
            var sp25 = (REF(HHV(H, 35), 35) - LLV(L, 35));
            sp25.Name = "sp25";
            var ttf25 = ((bp25 - sp25) / (.5 * (bp25 + sp25)) * 100);
            ttf25.Name = "ttf25";

            var bp30 = (HHV(H, 42) - REF(LLV(L, 42), 42));
            bp30.Name = "bp30";
            var sp30 = (REF(HHV(H, 42), 42) - LLV(L, 42));
            sp30.Name = "sp30";
            var ttf30 = ((bp30 - sp30) / (.5 * (bp30 + sp30)) * 100);
            ttf30.Name = "ttf30";

            var bp35 = (HHV(H, 49) - REF(LLV(L, 49), 49));
            bp35.Name = "bp35";
            var sp35 = (REF(HHV(H, 49), 49) - LLV(L, 49));
            sp35.Name = "sp35";
            var ttf35 = ((bp35 - sp35) / (.5 * (bp35 + sp35)) * 100);
            ttf35.Name = "ttf35";

            var bp40 = (HHV(H, 56) - REF(LLV(L, 56), 56));
            bp40.Name = "bp40";
            var sp40 = (REF(HHV(H, 56), 56) - LLV(L, 56));
            sp40.Name = "sp40";
            var ttf40 = ((bp40 - sp40) / (.5 * (bp40 + sp40)) * 100);
            ttf40.Name = "ttf40";

            var bp45 = (HHV(H, 63) - REF(LLV(L, 63), 63));
            bp45.Name = "bp45";
            var sp45 = (REF(HHV(H, 63), 63) - LLV(L, 63));
            sp45.Name = "sp45";
            var ttf45 = ((bp45 - sp45) / (.5 * (bp45 + sp45)) * 100);
            ttf45.Name = "ttf45";

            // The longest window is 70 bars, shifted back by another 70, so the two windows
            // together span 140 bars.
            var bp50 = (HHV(H, 70) - REF(LLV(L, 70), 70));
            bp50.Name = "bp50";
            var sp50 = (REF(HHV(H, 70), 70) - LLV(L, 70));
            sp50.Name = "sp50";
            var ttf50 = ((bp50 - sp50) / (.5 * (bp50 + sp50)) * 100);
            ttf50.Name = "ttf50";

            // Level ladder: with highest 110, lowest 0 and width 11, BandWidth is (110 - 0) / 11 =
            // 10.
            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
            var BandWidth = ((highest - lowest) / width);
            BandWidth.Name = "BandWidth";

            // band1 = 110 - 10 = 100, and each following band steps down another 10, giving band2
            // = 90 through band11 = 0. The bands are not in the returned package; they serve only
            // as the edges of the tracks below.
            var band1 = (highest - BandWidth);
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");

            var band2 = (band1 - BandWidth);
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");

            var band3 = (band2 - BandWidth);
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");

            var band4 = (band3 - BandWidth);
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");

            var band5 = (band4 - BandWidth);
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");

            var band6 = (band5 - BandWidth);
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");

            var band7 = (band6 - BandWidth);
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");

            var band8 = (band7 - BandWidth);
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");

            var band9 = (band8 - BandWidth);
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");

            var band10 = (band9 - BandWidth);
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");

            var band11 = (band10 - BandWidth);
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");


            // The flag is 1 when the factor is zero or positive and 0 otherwise, so a ttf of
            // exactly 0 counts as up.
            var A5 = IF(ttf5 >= 0, 1, 0);
            A5.Name = "A5";

            var A10 = IF(ttf10 >= 0, 1, 0);
            A10.Name = "A10";

            var A15 = IF(ttf15 >= 0, 1, 0);
            A15.Name = "A15";

            var A20 = IF(ttf20 >= 0, 1, 0);
            A20.Name = "A20";

            var A25 = IF(ttf25 >= 0, 1, 0);
            A25.Name = "A25";

            var A30 = IF(ttf30 >= 0, 1, 0);
            A30.Name = "A30";

            var A35 = IF(ttf35 >= 0, 1, 0);
            A35.Name = "A35";

            var A40 = IF(ttf40 >= 0, 1, 0);
            A40.Name = "A40";

            var A45 = IF(ttf45 >= 0, 1, 0);
            A45.Name = "A45";

            var A50 = IF(ttf50 >= 0, 1, 0);
            A50.Name = "A50";


            // The sum of the ten flags times 10 gives a score from 0 to 100 in steps of 10; for
            // example, seven non-negative windows give 70. That is the same 0 to 100 span the
            // ladder covers.
            var Total = ((A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10);
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // TotalA is a moving average of Total over the last three bars, so it can fall between
            // the steps of 10.
            var TotalA = (MA(Total, 3));
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // The top row, 100 to 90, belongs to the 70-bar flag A50. Both tracks always take the
            // same two levels. The flag only decides which track holds 100 and which holds 90, so
            // the pair swaps order whenever the flag changes.
            var track1_AR50 = (IF(A50 == 1, band1, band2));
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");

            var track2_AR50 = (IF(A50 == 1, band2, band1));
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");

            // On each bar exactly one of the two fills has a true condition, because A50 is either
            // 1 or 0. Both fills span the same two tracks with different brushes, so the row's
            // shade shows the flag.
            var fillup = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            fillup.SetAttrs("Brush#70008000");

            var filldn = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            filldn.SetAttrs("Brush#70800000");


            // Each following block moves one row down and one window shorter: A45 (63 bars) takes
            // 90 to 80, and so on down to A5 (7 bars) on 10 to 0.
            var track1_AR45 = (IF(A45 == 1, band2, band3));
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");

            var track2_AR45 = (IF(A45 == 1, band3, band2));
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");

            var fillup1 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            fillup1.SetAttrs("Brush#70008000");

            var filldn1 = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            filldn1.SetAttrs("Brush#70800000");


            var track1_AR40 = (IF(A40 == 1, band3, band4));
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");

            var track2_AR40 = (IF(A40 == 1, band4, band3));
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");

            var fillup2 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            fillup2.SetAttrs("Brush#70008000");

            var filldn2 = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            filldn2.SetAttrs("Brush#70800000");


            var track1_AR35 = (IF(A35 == 1, band4, band5));
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");

            var track2_AR35 = (IF(A35 == 1, band5, band4));
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");

            var fillup3 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            fillup3.SetAttrs("Brush#70008000");

            var filldn3 = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            filldn3.SetAttrs("Brush#70800000");


            var track1_AR30 = (IF(A30 == 1, band5, band6));
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");

            var track2_AR30 = (IF(A30 == 1, band6, band5));
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");

            var fillup4 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            fillup4.SetAttrs("Brush#70008000");

            var filldn4 = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            filldn4.SetAttrs("Brush#70800000");



            var track1_AR25 = (IF(A25 == 1, band6, band7));
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");

            var track2_AR25 = (IF(A25 == 1, band7, band6));
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");

            var fillup5 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            fillup5.SetAttrs("Brush#70008000");

            var filldn5 = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            filldn5.SetAttrs("Brush#70800000");


            var track1_AR20 = (IF(A20 == 1, band7, band8));
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");

            var track2_AR20 = (IF(A20 == 1, band8, band7));
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");

            var fillup6 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            fillup6.SetAttrs("Brush#70008000");

            var filldn6 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            filldn6.SetAttrs("Brush#70800000");


            var track1_AR15 = (IF(A15 == 1, band8, band9));
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");

            var track2_AR15 = (IF(A15 == 1, band9, band8));
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");

            var fillup7 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            fillup7.SetAttrs("Brush#70008000");

            var filldn7 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            filldn7.SetAttrs("Brush#70800000");


            var track1_AR10 = (IF(A10 == 1, band9, band10));
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");

            var track2_AR10 = (IF(A10 == 1, band10, band9));
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");

            var fillup8 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            fillup8.SetAttrs("Brush#70008000");

            var filldn8 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            filldn8.SetAttrs("Brush#70800000");



            // The bottom row, 10 to 0, is for the 7-bar flag. Its lower edge, band11, lands
            // exactly on lowest, which is 0.
            var track1_AR5 = (IF(A5 == 1, band10, band11));
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");

            var track2_AR5 = (IF(A5 == 1, band11, band10));
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");

            var fillup9 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            fillup9.SetAttrs("Brush#70008000");

            var filldn9 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            filldn9.SetAttrs("Brush#70800000");

            // Each of the twenty track series is passed to SETTEXTVISIBLE with false. The fills,
            // Total and TotalA are not passed.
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

            // The package holds 42 series in order: Total and TotalA first, then for each row from
            // the top (A50) to the bottom (A5) its two tracks followed by its up and down fills.
            // The ttf, flag and band series are computed only as inputs and are not included.
            return new FormulaPackage(new FormulaData[] {
				 Total, 
				TotalA,
				track1_AR50, 
				track2_AR50, 
				fillup, 
				filldn, 
				track1_AR45, 
				track2_AR45, 
				fillup1, 
				filldn1, 
				track1_AR40, 
				track2_AR40, 
				fillup2, 
				filldn2, 
				track1_AR35, 
				track2_AR35, 
				fillup3, 
				filldn3, 
				track1_AR30, 
				track2_AR30, 
				fillup4, 
				filldn4, 
				track1_AR25, 
				track2_AR25, 
				fillup5, 
				filldn5, 
				track1_AR20, 
				track2_AR20, 
				fillup6, 
				filldn6, 
				track1_AR15, 
				track2_AR15, 
				fillup7, 
				filldn7, 
				track1_AR10, 
				track2_AR10, 
				fillup8, 
				filldn8, 
				track1_AR5, 
				track2_AR5, 
				fillup9, 
				filldn9
			}, ""
		);
        }

        /// <summary>
        /// The indicator's display name is a fixed string.
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
}
