/*
 * Builds a chart panel that scores price against ten sets of weighted moving averages and draws
 * each set's result as a shaded horizontal strip. Run first lays out eleven fixed levels from 100
 * down to 0. Then, for each of ten period sets, it computes a 0/1 flag that is 1 when a weighted
 * blend of close-minus-WMA distances is non-negative. The flags are summed and scaled into a 0–100
 * total with a three-bar average. Each flag also picks how its two track lines sit on two adjacent
 * levels, and which of two fill brushes shades the strip between them. Only the total, its
 * average, and the track and fill series are returned for plotting.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_DeTrended_Osc_Wilders_8_Thru_80 : FormulaBase
    {
        /// <summary>
        /// Parameterless; all computation happens in Run.
        /// </summary>
        public HK_Oracle_Bands_DeTrended_Osc_Wilders_8_Thru_80() :
            base()
        {
        }

        /// <summary>
        /// Rebuilds every series from scratch on each call; the only thing kept on the instance is
        /// the DataProvider stored on the base.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
        	// Stored before C is first read below, so every series is built from the supplied
        	// data.
        	base.DataProvider = DP;
        	
        	FormulaData lowest, highest, BandWidth, band1, band2, band3, band4, band5, band6, band7, band8, band9, band10, band11, width;
        	FormulaData A5, A10, A15, A20, A25, A30, A35, A40, A45, A50, Total, TotalA, track1_AR50, track2_AR50, track1shade_AR50, track2shade_AR50, track1_AR45, track2_AR45, track1shade_AR45, track2shade_AR45, track1_AR40, track2_AR40, track1shade_AR40, track2shade_AR40, track1_AR35, track2_AR35, track1shade_AR35, track2shade_AR35, track1_AR30, track2_AR30, track1shade_AR30, track2shade_AR30, track1_AR25, track2_AR25, track1shade_AR25, track2shade_AR25, track1_AR20, track2_AR20, track1shade_AR20, track2shade_AR20, track1_AR15, track2_AR15, track1shade_AR15, track2shade_AR15, track1_AR10, track2_AR10, track1shade_AR10, track2shade_AR10, track1_AR5, track2_AR5, track1shade_AR5, track2shade_AR5;

        	// width is the number of equal steps between lowest and highest, not a line width:
        	// (110 - 0) / 11 gives a step of 10.
        	width = 11;
        	width.Name = "width";

        	lowest = 0;
        	lowest.Name = "lowest";

        	highest = 110;
        	highest.Name = "highest";

        	// Constant on every bar: (110 - 0) / 11 = 10.
        	BandWidth = (highest - lowest) / width;
        	BandWidth.Name = "BandWidth";

        	// Levels step down from highest by BandWidth: band1 = 100, band2 = 90, and so on,
        	// giving ten 10-unit strips, one per flag.
        	band1 = highest - BandWidth;
        	band1.Name = "band1";
        	band1.SetAttrs("Width2,ColorBlack");

        	band2 = band1 - BandWidth;
        	band2.Name = "band2";
        	band2.SetAttrs("Width2,ColorBlack");


        	band3 = band2 - BandWidth;
        	band3.Name = "band3";
        	band3.SetAttrs("Width2,ColorBlack");

        	band4 = band3 - BandWidth;
        	band4.Name = "band4";
        	band4.SetAttrs("Width2,ColorBlack");


        	band5 = band4 - BandWidth;
        	band5.Name = "band5";
        	band5.SetAttrs("Width2,ColorBlack");

        	band6 = band5 - BandWidth;
        	band6.Name = "band6";
        	band6.SetAttrs("Width2,ColorBlack");



        	band7 = band6 - BandWidth;
        	band7.Name = "band7";
        	band7.SetAttrs("Width2,ColorBlack");

        	band8 = band7 - BandWidth;
        	band8.Name = "band8";
        	band8.SetAttrs("Width2,ColorBlack");


        	band9 = band8 - BandWidth;
        	band9.Name = "band9";
        	band9.SetAttrs("Width2,ColorBlack");

        	band10 = band9 - BandWidth;
        	band10.Name = "band10";
        	band10.SetAttrs("Width2,ColorBlack");


        	// band11 lands exactly on lowest (110 - 11 * 10 = 0), closing the bottom strip.
        	band11 = band10 - BandWidth;
        	band11.Name = "band11";
        	band11.SetAttrs("Width2,ColorBlack");



        	// With dN = C - WMA(C, N), A5 is 1 where (d8 + 2*d16 + 3*d24) / 6 >= 0, so the longest
        	// period weighs most; a blend of exactly zero still counts as 1. Because IF returns
        	// only 1 or 0, every flag is strictly binary, which the fills below rely on.
        	A5 = IF((C - WMA(C, 8) + 2 * (C - WMA(C, 16)) + 3 * (C - WMA(C, 24))) / 6 >= 0, 1, 0);
        	A5.Name = "A5";

        	// Each following flag shifts all three periods up by 8, so the ten flags together use
        	// periods 8 through 96; A50 uses 80, 88 and 96.
        	A10 = IF((C - WMA(C, 16) + 2 * (C - WMA(C, 24)) + 3 * (C - WMA(C, 32))) / 6 >= 0, 1, 0);
        	A10.Name = "A10";

        	A15 = IF((C - WMA(C, 24) + 2 * (C - WMA(C, 32)) + 3 * (C - WMA(C, 40))) / 6 >= 0, 1, 0);
        	A15.Name = "A15";

        	A20 = IF((C - WMA(C, 32) + 2 * (C - WMA(C, 40)) + 3 * (C - WMA(C, 48))) / 6 >= 0, 1, 0);
        	A20.Name = "A20";

        	A25 = IF((C - WMA(C, 40) + 2 * (C - WMA(C, 48)) + 3 * (C - WMA(C, 56))) / 6 >= 0, 1, 0);
        	A25.Name = "A25";

        	A30 = IF((C - WMA(C, 48) + 2 * (C - WMA(C, 56)) + 3 * (C - WMA(C, 64))) / 6 >= 0, 1, 0);
        	A30.Name = "A30";

        	A35 = IF((C - WMA(C, 56) + 2 * (C - WMA(C, 64)) + 3 * (C - WMA(C, 72))) / 6 >= 0, 1, 0);
        	A35.Name = "A35";

        	A40 = IF((C - WMA(C, 64) + 2 * (C - WMA(C, 72)) + 3 * (C - WMA(C, 80))) / 6 >= 0, 1, 0);
        	A40.Name = "A40";

        	A45 = IF((C - WMA(C, 72) + 2 * (C - WMA(C, 80)) + 3 * (C - WMA(C, 88))) / 6 >= 0, 1, 0);
        	A45.Name = "A45";

        	A50 = IF((C - WMA(C, 80) + 2 * (C - WMA(C, 88)) + 3 * (C - WMA(C, 96))) / 6 >= 0, 1, 0);
        	A50.Name = "A50";



        	// Each flag adds 0 or 1, so Total runs from 0 to 100 in steps of 10; for example,
        	// seven flags at 1 give 70. This matches the 0–100 span of the band levels, so Total
        	// plots across the same strips.
        	Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
        	Total.Name = "Total";
        	Total.SetAttrs("Width3,ColorBlack");

        	// Three-bar average of Total; for example, totals of 70, 80 and 90 give 80.
        	TotalA = MA(Total, 3);
        	TotalA.Name = "TotalA";
        	TotalA.SetAttrs("Width3,ColorRed");

        	// A50 owns the top strip, between band1 (100) and band2 (90). Both track lines always
        	// cover those two levels; the flag only decides which of the pair holds the upper one.
        	track1_AR50 = IF(A50 == 1, band1, band2);
        	track1_AR50.Name = "track1_AR50";
        	track1_AR50.SetAttrs("width2,ColorBlack");
        	track2_AR50 = IF(A50 == 1, band2, band1);
        	track2_AR50.Name = "track2_AR50";
        	track2_AR50.SetAttrs("width2,ColorBlack");
        	// The two fills test complementary conditions on the same pair of lines. Since A50 is
        	// only ever 0 or 1, exactly one brush shades the strip on each bar: the first when A50
        	// is 1, the second when it is 0.
        	track1shade_AR50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
        	track1shade_AR50.SetAttrs("Brush#70008000");
        	track2shade_AR50 = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
        	track2shade_AR50.SetAttrs("Brush#70800000");

        	// Each lower flag repeats this pattern one strip further down: A45 on band2–band3, A40
        	// on band3–band4, and so on.
        	track1_AR45 = IF(A45 == 1, band2, band3);
        	track1_AR45.Name = "track1_AR45";
        	track1_AR45.SetAttrs("width2,ColorBlack");
        	track2_AR45 = IF(A45 == 1, band3, band2);
        	track2_AR45.Name = "track2_AR45";
        	track2_AR45.SetAttrs("width2,ColorBlack");
        	track1shade_AR45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
        	track1shade_AR45.SetAttrs("Brush#70008000");
        	track2shade_AR45 = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
        	track2shade_AR45.SetAttrs("Brush#70800000");

        	track1_AR40 = IF(A40 == 1, band3, band4);
        	track1_AR40.Name = "track1_AR40";
        	track1_AR40.SetAttrs("width2,ColorBlack");
        	track2_AR40 = IF(A40 == 1, band4, band3);
        	track2_AR40.Name = "track2_AR40";
        	track2_AR40.SetAttrs("width2,ColorBlack");
        	track1shade_AR40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
        	track1shade_AR40.SetAttrs("Brush#70008000");
        	track2shade_AR40 = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
        	track2shade_AR40.SetAttrs("Brush#70800000");

        	track1_AR35 = IF(A35 == 1, band4, band5);
        	track1_AR35.Name = "track1_AR35";
        	track1_AR35.SetAttrs("width2,ColorBlack");
        	track2_AR35 = IF(A35 == 1, band5, band4);
        	track2_AR35.Name = "track2_AR35";
        	track2_AR35.SetAttrs("width2,ColorBlack");
        	track1shade_AR35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
        	track1shade_AR35.SetAttrs("Brush#70008000");
        	track2shade_AR35 = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
        	track2shade_AR35.SetAttrs("Brush#70800000");

        	track1_AR30 = IF(A30 == 1, band5, band6);
        	track1_AR30.Name = "track1_AR30";
        	track1_AR30.SetAttrs("width2,ColorBlack");
        	track2_AR30 = IF(A30 == 1, band6, band5);
        	track2_AR30.Name = "track2_AR30";
        	track2_AR30.SetAttrs("width2,ColorBlack");
        	track1shade_AR30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
        	track1shade_AR30.SetAttrs("Brush#70008000");
        	track2shade_AR30 = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
        	track2shade_AR30.SetAttrs("Brush#70800000");

        	track1_AR25 = IF(A25 == 1, band6, band7);
        	track1_AR25.Name = "track1_AR25";
        	track1_AR25.SetAttrs("width2,ColorBlack");
        	track2_AR25 = IF(A25 == 1, band7, band6);
        	track2_AR25.Name = "track2_AR25";
        	track2_AR25.SetAttrs("width2,ColorBlack");
        	track1shade_AR25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
        	track1shade_AR25.SetAttrs("Brush#70008000");
        	track2shade_AR25 = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
        	track2shade_AR25.SetAttrs("Brush#70800000");

        	track1_AR20 = IF(A20 == 1, band7, band8);
        	track1_AR20.Name = "track1_AR20";
        	track1_AR20.SetAttrs("width2,ColorBlack");
        	track2_AR20 = IF(A20 == 1, band8, band7);
        	track2_AR20.Name = "track2_AR20";
        	track2_AR20.SetAttrs("width2,ColorBlack");
        	track1shade_AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
        	track1shade_AR20.SetAttrs("Brush#70008000");
        	track2shade_AR20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
        	track2shade_AR20.SetAttrs("Brush#70800000");

        	track1_AR15 = IF(A15 == 1, band8, band9);
        	track1_AR15.Name = "track1_AR15";
        	track1_AR15.SetAttrs("width2,ColorBlack");
        	track2_AR15 = IF(A15 == 1, band9, band8);
        	track2_AR15.Name = "track2_AR15";
        	track2_AR15.SetAttrs("width2,ColorBlack");
        	track1shade_AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
        	track1shade_AR15.SetAttrs("Brush#70008000");
        	track2shade_AR15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
        	track2shade_AR15.SetAttrs("Brush#70800000");

        	track1_AR10 = IF(A10 == 1, band9, band10);
        	track1_AR10.Name = "track1_AR10";
        	track1_AR10.SetAttrs("width2,ColorBlack");
        	track2_AR10 = IF(A10 == 1, band10, band9);
        	track2_AR10.Name = "track2_AR10";
        	track2_AR10.SetAttrs("width2,ColorBlack");
        	track1shade_AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
        	track1shade_AR10.SetAttrs("Brush#70008000");
        	track2shade_AR10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
        	track2shade_AR10.SetAttrs("Brush#70800000");

        	// A5, the flag built from the shortest periods, fills the bottom strip from 10 down to
        	// 0.
        	track1_AR5 = IF(A5 == 1, band10, band11);
        	track1_AR5.Name = "track1_AR5";
        	track1_AR5.SetAttrs("width2,ColorBlack");
        	track2_AR5 = IF(A5 == 1, band11, band10);
        	track2_AR5.Name = "track2_AR5";
        	track2_AR5.SetAttrs("width2,ColorBlack");
        	track1shade_AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
        	track1shade_AR5.SetAttrs("Brush#70008000");
        	track2shade_AR5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
        	track2shade_AR5.SetAttrs("Brush#70800000");


//- hide band labels --------------

        	SETTEXTVISIBLE(track1_AR5, false);
        	// SETTEXTVISIBLE is called for the twenty track lines only, the call above included;
        	// Total, TotalA and the fill series are not passed to it.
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



            // Output order is Total and TotalA, then each strip's two lines and two fills from the
            // top strip (A50) down to the bottom one (A5). The band levels, flags and BandWidth
            // are intermediates and are not returned.
            return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, track1shade_AR50, track2shade_AR50, track1_AR45, track2_AR45, track1shade_AR45, track2shade_AR45, track1_AR40, track2_AR40, track1shade_AR40, track2shade_AR40, track1_AR35, track2_AR35, track1shade_AR35, track2shade_AR35, track1_AR30, track2_AR30, track1shade_AR30, track2shade_AR30, track1_AR25, track2_AR25, track1shade_AR25, track2shade_AR25, track1_AR20, track2_AR20, track1shade_AR20, track2shade_AR20, track1_AR15, track2_AR15, track1shade_AR15, track2shade_AR15, track1_AR10, track2_AR10, track1shade_AR10, track2shade_AR10, track1_AR5, track2_AR5, track1shade_AR5, track2shade_AR5 }, "");
        }

        /// <summary>
        /// Returns a fixed label rather than anything derived from the class name.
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
