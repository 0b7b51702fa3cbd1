/*
 * Builds a seven-row strip indicator from the spread between PDI and MDI on the high, low and
 * close series, using periods 3, 5, 8, 13, 21, 34 and 55. Each spread becomes a 0/1 flag. The
 * flags are scored into a Total line and its 3-bar average. The same flags pick which of two
 * brushes fills each period's horizontal strip between fixed levels inside 0 to 100. Everything is
 * computed in one pass inside Run and returned as a single package, while LongName and Description
 * only supply display text.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// Listed under the HK user category. The class holds no fields of its own, so each call to Run
    /// rebuilds every series from the provider it is given.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_DI_Osc : FormulaBase
    {
        public HK_Oracle_Bands_DI_Osc() : base()
        {
        }
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Assigned before any series is built, since HIGH, LOW, CLOSE and the formula
            // functions below are all used after this point.
            this.DataProvider = DP;
            // The spread is positive on bars where PDI exceeds MDI over the period. The later
            // flags treat an exact zero the same as positive.
            FormulaData DIOsc3 = PDI(HIGH, LOW, CLOSE, 3) - MDI(HIGH, LOW, CLOSE, 3);
            DIOsc3.Name = "DIOsc3";

            FormulaData DIOsc5 = PDI(HIGH, LOW, CLOSE, 5) - MDI(HIGH, LOW, CLOSE, 5);
            DIOsc5.Name = "DIOsc5";

            FormulaData DIOsc8 = PDI(HIGH, LOW, CLOSE, 8) - MDI(HIGH, LOW, CLOSE, 8);
            DIOsc8.Name = "DIOsc8";

            FormulaData DIOsc13 = PDI(HIGH, LOW, CLOSE, 13) - MDI(HIGH, LOW, CLOSE, 13);
            DIOsc13.Name = "DIOsc13";

            FormulaData DIOsc21 = PDI(HIGH, LOW, CLOSE, 21) - MDI(HIGH, LOW, CLOSE, 21);
            DIOsc21.Name = "DIOsc21";

            FormulaData DIOsc34 = PDI(HIGH, LOW, CLOSE, 34) - MDI(HIGH, LOW, CLOSE, 34);
            DIOsc34.Name = "DIOsc34";

            FormulaData DIOsc55 = PDI(HIGH, LOW, CLOSE, 55) - MDI(HIGH, LOW, CLOSE, 55);
            DIOsc55.Name = "DIOsc55";

            // The 0 to 100 range is cut into eight equal steps, so BandWidth = (100 - 0) / 8 =
            // 12.5.
            FormulaData width = 8;
            width.Name = "width";

            FormulaData lowest = 0;
            lowest.Name = "lowest";

            FormulaData highest = 100;
            highest.Name = "highest";

            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";

            // The levels descend by 12.5 each: band1 = 87.5, band2 = 75, and so on down to band8 =
            // 0. The seven strips use the pairs band1/band2 through band7/band8, so nothing is
            // drawn between 87.5 and 100.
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

            // Each flag is 1 when its spread is at or above zero and 0 otherwise. These flags feed
            // both the Total score and the strip colouring.
            FormulaData A3 = IF(DIOsc3 >= 0, 1, 0);
            A3.Name = "A3";
            FormulaData A5 = IF(DIOsc5 >= 0, 1, 0);
            A5.Name = "A5";
            FormulaData A8 = IF(DIOsc8 >= 0, 1, 0);
            A8.Name = "A8";
            FormulaData A13 = IF(DIOsc13 >= 0, 1, 0);
            A13.Name = "A13";
            FormulaData A21 = IF(DIOsc21 >= 0, 1, 0);
            A21.Name = "A21";
            FormulaData A34 = IF(DIOsc34 >= 0, 1, 0);
            A34.Name = "A34";
            FormulaData A55 = IF(DIOsc55 >= 0, 1, 0);
            A55.Name = "A55";
            // Each set flag adds 12.5, the same as BandWidth. For example, four of seven set gives
            // 50, all seven give 87.5 (the level of band1), and none gives 0.
            FormulaData Total = (A3 + A5 + A8 + A13 + A21 + A34 + A55) * 12.5;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // A 3-bar moving average of Total. For example, Totals of 50, 62.5 and 75 on
            // consecutive bars give 62.5 on the last of them.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            
            // Both tracks always span 75 to 87.5. A3 only swaps which one carries the upper level,
            // so the pair outlines the same strip on every bar.
            FormulaData track1_AR3 = IF(A3 == 1, band1, band2);
            track1_AR3.Name = "track1_AR3";
            track1_AR3.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR3 = IF(A3 == 1, band2, band1);
            track2_AR3.Name = "track2_AR3";
            track2_AR3.SetAttrs("Width2,ColorBlack");
            // The two fills use complementary conditions, A3 == 1 and A3 == 0. On any bar exactly
            // one of them applies, so the strip always gets one of the two brushes.
            FormulaData zg1_AR3 = FILLRGN(A3 == 1, track1_AR3, track2_AR3);
            zg1_AR3.SetAttrs("ExpandLR,Brush#70008000");
            FormulaData cl1_AR3 = FILLRGN(A3 == 0, track1_AR3, track2_AR3);
            cl1_AR3.SetAttrs("ExpandLLR,Brush#70800000");

            // The same pattern is repeated one strip lower for period 5, covering 62.5 to 75. Each
            // longer period drops another 12.5, ending with period 55 at 0 to 12.5.
            FormulaData track1_AR5 = IF(A5 == 1, band2, band3);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("Width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band3, band2);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("Width2,ColorBlack");
            FormulaData zg1_AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            zg1_AR5.SetAttrs("ExpandLR,Brush#70008000");
            FormulaData cl1_AR5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            cl1_AR5.SetAttrs("ExpandLR,Brush#70800000");

            FormulaData track1_AR8 = IF(A8 == 1, band3, band4);
            track1_AR8.Name = "track1_AR8";
            track1_AR8.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR8 = IF(A8 == 1, band4, band3);
            track2_AR8.Name = "track2_AR8";
            track2_AR8.SetAttrs("Width2,ColorBlack");
            FormulaData zg1_AR8 = FILLRGN(A8 == 1, track1_AR8, track2_AR8);
            zg1_AR8.SetAttrs("ExpandLR,Brush#70008000");
            FormulaData cl1_AR8 = FILLRGN(A8 == 0, track1_AR8, track2_AR8);
            cl1_AR8.SetAttrs("ExpandLR,Brush#70800000");

            FormulaData track1_AR13 = IF(A13 == 1, band4, band5);
            track1_AR13.Name = "track1_AR13";
            track1_AR13.SetAttrs("Width2,ColorBlack");
            FormulaData track2_AR13 = IF(A13 == 1, band5, band4);
            track2_AR13.Name = "track2_AR13";
            track2_AR13.SetAttrs("Width2,ColorBlack");
            FormulaData zg1_AR13 = FILLRGN(A13 == 1, track1_AR13, track2_AR13);
            zg1_AR13.SetAttrs("ExpandLR,Brush#70008000");
            FormulaData cl1_AR13 = FILLRGN(A13 == 0, track1_AR13, track2_AR13);
            cl1_AR13.SetAttrs("ExpandLR,Brush#70800000");

            FormulaData track1_AR21 = IF(A21 == 1, band5, band6);
            track1_AR21.Name = "track1_AR21";
            track1_AR21.SetAttrs("Width2,ColorBlack");
            FormulaData track2_AR21 = IF(A21 == 1, band6, band5);
            track2_AR21.Name = "track2_AR21";
            track2_AR21.SetAttrs("Width2,ColorBlack");
            FormulaData zg1_AR21 = FILLRGN(A21 == 1, track1_AR21, track2_AR21);
            zg1_AR21.SetAttrs("ExpandLR,Brush#70008000");
            FormulaData cl1_AR21 = FILLRGN(A21 == 0, track1_AR21, track2_AR21);
            cl1_AR21.SetAttrs("ExpandLR,Brush#70800000");

            FormulaData track1_AR34 = IF(A34 == 1, band6, band7);
            track1_AR34.Name = "track1_AR34";
            track1_AR34.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR34 = IF(A34 == 1, band7, band6);
            track2_AR34.Name = "track2_AR34";
            track2_AR34.SetAttrs("width2,ColorBlack");
            FormulaData zg1_AR34 = FILLRGN(A34 == 1, track1_AR34, track2_AR34);
            zg1_AR34.SetAttrs("ExpandLR,Brush#70008000");
            FormulaData cl1_AR34 = FILLRGN(A34 == 0, track1_AR34, track2_AR34);
            cl1_AR34.SetAttrs("ExpandLR,Brush#70800000");

            // The last strip pairs band7 with band8 (12.5 and 0), so it reaches the bottom of the
            // range.
            FormulaData track1_AR55 = IF(A55 == 1, band7, band8);
            track1_AR55.Name = "track1_AR55";
            track1_AR55.SetAttrs("Width2,ColorBlack");
            FormulaData track2_AR55 = IF(A55 == 1, band8, band7);
            track2_AR55.Name = "track2_AR55";
            track2_AR55.SetAttrs("width2,ColorBlack");
            FormulaData zg1_AR55 = FILLRGN(A55 == 1, track1_AR55, track2_AR55);
            zg1_AR55.SetAttrs("ExpandLR,Brush#70008000");
            FormulaData cl1_AR55 = FILLRGN(A55 == 0, track1_AR55, track2_AR55);
            cl1_AR55.SetAttrs("ExpandLR,Brush#70800000");

            // The track lines only outline strips and always sit on fixed band levels, so their
            // value text is switched off. The fill series and the two score lines are left as they
            // are.
            SETTEXTVISIBLE(track1_AR3, false);
            SETTEXTVISIBLE(track2_AR3, false);
            SETTEXTVISIBLE(track1_AR5, false);
            SETTEXTVISIBLE(track2_AR5, false);
            SETTEXTVISIBLE(track1_AR8, false);
            SETTEXTVISIBLE(track2_AR8, false);
            SETTEXTVISIBLE(track1_AR13, false);
            SETTEXTVISIBLE(track2_AR13, false);
            SETTEXTVISIBLE(track1_AR21, false);
            SETTEXTVISIBLE(track2_AR21, false);
            SETTEXTVISIBLE(track1_AR34, false);
            SETTEXTVISIBLE(track2_AR34, false);
            SETTEXTVISIBLE(track1_AR55, false);
            SETTEXTVISIBLE(track2_AR55, false);

            // Total and TotalA come first, followed by four series per period from shortest to
            // longest. The unnamed fill series are included here as well, since a series is only
            // drawn if it is part of the package.
            return new FormulaPackage(new FormulaData[] {
                Total, TotalA,
                track1_AR3, track2_AR3, zg1_AR3, cl1_AR3,
                track1_AR5, track2_AR5, zg1_AR5, cl1_AR5,
                track1_AR8, track2_AR8, zg1_AR8, cl1_AR8,
                track1_AR13, track2_AR13, zg1_AR13, cl1_AR13,
                track1_AR21, track2_AR21, zg1_AR21, cl1_AR21,
                track1_AR34, track2_AR34, zg1_AR34, cl1_AR34,
                track1_AR55, track2_AR55, zg1_AR55, cl1_AR55
            }, "");
        }
        /// <summary>
        /// The display name shown for this formula.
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
