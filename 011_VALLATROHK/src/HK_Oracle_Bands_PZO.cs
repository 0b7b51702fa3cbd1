/*
 * Computes the price zone oscillator at seven EMA periods from 3 to 55 and turns each into a 1/0
 * sign flag. It then plots two things from those flags: a combined score, and a stack of colored
 * strips with one strip per period. A single signed close series R feeds every period. Each flag
 * sets both its share of Total and the order of its two track lines. The band levels are fixed
 * numbers, so the strips sit at the same heights on every bar, and Run returns thirty series in
 * one FormulaPackage.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    /// <summary>
    /// Listed under the HK category, and LongName below gives its display name.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PZO : FormulaBase
    {
        public HK_Oracle_Bands_PZO() : base(){}

        /// <summary>
        /// DP is assigned before any series is built, so that C, REF, EMA and the other base
        /// helpers used below work on this provider's data.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;

            // R keeps the close but signs it by direction: a close above the prior close gives +C,
            // while an equal or lower close gives -C.
            FormulaData R = IF(C > REF(C, 1), C, -C); R.Name = "R";
            // Each PZO divides the EMA of signed closes by the EMA of plain closes and scales by
            // 100. Because |R| equals C and both EMAs use the same weights, the result stays
            // within -100 to 100 for positive prices, nearing 100 when every close in the window
            // rose.
            FormulaData PZO3 = 100 * (EMA(R, 3) / EMA(C, 3)); PZO3.Name = "PZO3";
            FormulaData PZO5 = 100 * (EMA(R, 5) / EMA(C, 5)); PZO5.Name = "PZO5";
            FormulaData PZO8 = 100 * (EMA(R, 8) / EMA(C, 8)); PZO8.Name = "PZO8";
            FormulaData PZO13 = 100 * (EMA(R, 13) / EMA(C, 13)); PZO13.Name = "PZO13";
            FormulaData PZO21 = 100 * (EMA(R, 21) / EMA(C, 21)); PZO21.Name = "PZO21";
            FormulaData PZO34 = 100 * (EMA(R, 34) / EMA(C, 34)); PZO34.Name = "PZO34";
            FormulaData PZO55 = 100 * (EMA(R, 55) / EMA(C, 55)); PZO55.Name = "PZO55";

            // Width, Lowest and Highest split 0 to 114.24 into eight equal bands of 14.28. Band1
            // is 99.96, Band2 85.68, and so on down to Band8 at 0.
            FormulaData Width = 8; Width.Name = "width";
            FormulaData Lowest = 0; Lowest.Name = "lowest";
            FormulaData Highest = 114.24; Highest.Name = "highest";
            FormulaData BandWidth = (Highest - Lowest) / Width; BandWidth.Name = "BandWidth";
            // The Band series are not in the returned package; they only act as levels for the
            // track lines below.
            FormulaData Band1 = Highest - BandWidth; Band1.Name = "band1"; Band1.SetAttrs("Width2,ColorBlack");
            FormulaData Band2 = Band1 - BandWidth; Band2.Name = "band2"; Band2.SetAttrs("Width2,ColorBlack");
            FormulaData Band3 = Band2 - BandWidth; Band3.Name = "band3"; Band3.SetAttrs("Width2,ColorBlack");
            FormulaData Band4 = Band3 - BandWidth; Band4.Name = "band4"; Band4.SetAttrs("Width2,ColorBlack");
            FormulaData Band5 = Band4 - BandWidth; Band5.Name = "band5"; Band5.SetAttrs("Width2,ColorBlack");
            FormulaData Band6 = Band5 - BandWidth; Band6.Name = "band6"; Band6.SetAttrs("Width2,ColorBlack");
            FormulaData Band7 = Band6 - BandWidth; Band7.Name = "band7"; Band7.SetAttrs("Width2,ColorBlack");
            FormulaData Band8 = Band7 - BandWidth; Band8.Name = "band8"; Band8.SetAttrs("Width2,ColorBlack");

            // A zero oscillator counts as positive: each A is 1 when its PZO is at or above 0, and
            // 0 otherwise.
            FormulaData A3 = IF(PZO3 >= 0, 1, 0); A3.Name = "A3";
            FormulaData A5 = IF(PZO5 >= 0, 1, 0); A5.Name = "A5";
            FormulaData A8 = IF(PZO8 >= 0, 1, 0); A8.Name = "A8";
            FormulaData A13 = IF(PZO13 >= 0, 1, 0); A13.Name = "A13";
            FormulaData A21 = IF(PZO21 >= 0, 1, 0); A21.Name = "A21";
            FormulaData A34 = IF(PZO34 >= 0, 1, 0); A34.Name = "A34";
            FormulaData A55 = IF(PZO55 >= 0, 1, 0); A55.Name = "A55";

            // Each positive flag adds 12.5, so Total ranges from 0 to 87.5 in steps of 12.5. For
            // example, six positive periods give 75, and even the maximum stays below Band1 at
            // 99.96.
            FormulaData Total = (A3 + A5 + A8 + A13 + A21 + A34 + A55) * 12.5; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // TotalA smooths Total with MA over 3 bars.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // The tracks swap bands with the flag: when A3 is 1, track1 is Band1 (upper) and
            // track2 is Band2; when A3 is 0, the order flips. Both fills cover the same strip, but
            // their conditions are exclusive, so on any bar only the green-named fill (flag 1) or
            // the red-named fill (flag 0) applies.
            FormulaData track1_AR3 = IF(A3 == 1, Band1, Band2); track1_AR3.Name = "track1_AR3"; track1_AR3.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR3 = IF(A3 == 1, Band2, Band1); track2_AR3.Name = "track2_AR3"; track2_AR3.SetAttrs("Width2,ColorBlack");
            FormulaData AR3GreenFill = FILLRGN(A3 == 1, track1_AR3, track2_AR3); AR3GreenFill.SetAttrs("ExpandLR,Brush#70008000");
            FormulaData AR3RedFill = FILLRGN(A3 == 0, track1_AR3, track2_AR3); AR3RedFill.SetAttrs("ExpandLLR,Brush#70800000");

            // Same pattern one band lower: A5 uses the strip from Band2 to Band3. Each later
            // period steps down one more band, ending with A55 between Band7 and Band8.
            FormulaData track1_AR5 = IF(A5 == 1, Band2, Band3); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("Width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, Band3, Band2); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("Width2,ColorBlack");
            FormulaData AR5GreenFill = FILLRGN(A5 == 1, track1_AR5, track2_AR5); AR5GreenFill.SetAttrs("ExpandLR,Brush#70008000");
            FormulaData AR5RedFill = FILLRGN(A5 == 0, track1_AR5, track2_AR5); AR5RedFill.SetAttrs("ExpandLR,Brush#70800000");

            FormulaData track1_AR8 = IF(A8 == 1, Band3, Band4); track1_AR8.Name = "track1_AR8"; track1_AR8.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR8 = IF(A8 == 1, Band4, Band3); track2_AR8.Name = "track2_AR8"; track2_AR8.SetAttrs("Width2,ColorBlack");
            FormulaData AR8GreenFill = FILLRGN(A8 == 1, track1_AR8, track2_AR8); AR8GreenFill.SetAttrs("ExpandLR,Brush#70008000");
            FormulaData AR8RedFill = FILLRGN(A8 == 0, track1_AR8, track2_AR8); AR8RedFill.SetAttrs("ExpandLR,Brush#70800000");

            FormulaData track1_AR13 = IF(A13 == 1, Band4, Band5); track1_AR13.Name = "track1_AR13"; track1_AR13.SetAttrs("Width2,ColorBlack");
            FormulaData track2_AR13 = IF(A13 == 1, Band5, Band4); track2_AR13.Name = "track2_AR13"; track2_AR13.SetAttrs("Width2,ColorBlack");
            FormulaData AR13GreenFill = FILLRGN(A13 == 1, track1_AR13, track2_AR13); AR13GreenFill.SetAttrs("ExpandLR,Brush#70008000");
            FormulaData AR13RedFill = FILLRGN(A13 == 0, track1_AR13, track2_AR13); AR13RedFill.SetAttrs("ExpandLR,Brush#70800000");

            FormulaData track1_AR21 = IF(A21 == 1, Band5, Band6); track1_AR21.Name = "track1_AR21"; track1_AR21.SetAttrs("Width2,ColorBlack");
            FormulaData track2_AR21 = IF(A21 == 1, Band6, Band5); track2_AR21.Name = "track2_AR21"; track2_AR21.SetAttrs("Width2,ColorBlack");
            FormulaData AR21GreenFill = FILLRGN(A21 == 1, track1_AR21, track2_AR21); AR21GreenFill.SetAttrs("ExpandLR,Brush#70008000");
            FormulaData AR21RedFill = FILLRGN(A21 == 0, track1_AR21, track2_AR21); AR21RedFill.SetAttrs("ExpandLR,Brush#70800000");

            FormulaData track1_AR34 = IF(A34 == 1, Band6, Band7); track1_AR34.Name = "track1_AR34"; track1_AR34.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR34 = IF(A34 == 1, Band7, Band6); track2_AR34.Name = "track2_AR34"; track2_AR34.SetAttrs("width2,ColorBlack");
            FormulaData AR34GreenFill = FILLRGN(A34 == 1, track1_AR34, track2_AR34); AR34GreenFill.SetAttrs("ExpandLR,Brush#70008000");
            FormulaData AR34RedFill = FILLRGN(A34 == 0, track1_AR34, track2_AR34); AR34RedFill.SetAttrs("ExpandLR,Brush#70800000");

            FormulaData track1_AR55 = IF(A55 == 1, Band7, Band8); track1_AR55.Name = "track1_AR55"; track1_AR55.SetAttrs("Width2,ColorBlack");
            FormulaData track2_AR55 = IF(A55 == 1, Band8, Band7); track2_AR55.Name = "track2_AR55"; track2_AR55.SetAttrs("width2,ColorBlack");
            FormulaData AR55GreenFill = FILLRGN(A55 == 1, track1_AR55, track2_AR55); AR55GreenFill.SetAttrs("ExpandLR,Brush#70008000");
            FormulaData AR55RedFill = FILLRGN(A55 == 0, track1_AR55, track2_AR55); AR55RedFill.SetAttrs("ExpandLR,Brush#70800000");

            // Text display is turned off for all fourteen track lines, since their values are only
            // the fixed band levels.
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

            // Output order is Total, then TotalA, then for each period from 3 to 55 its track1,
            // track2, green fill and red fill, which makes thirty series in all.
            return new FormulaPackage(new
                FormulaData[] { Total, TotalA, track1_AR3, track2_AR3, AR3GreenFill, AR3RedFill, track1_AR5, track2_AR5, AR5GreenFill, AR5RedFill,
                track1_AR8, track2_AR8, AR8GreenFill, AR8RedFill, track1_AR13, track2_AR13, AR13GreenFill, AR13RedFill, track1_AR21, track2_AR21,
                AR21GreenFill, AR21RedFill, track1_AR34, track2_AR34, AR34GreenFill, AR34RedFill, track1_AR55, track2_AR55, AR55GreenFill, AR55RedFill }, "");
        }

        /// <summary>
        /// Display name for the indicator; Description below returns an empty string.
        /// </summary>
        public override string LongName{get{return "Bands";}}
        public override string Description{get{return "";}}
    }
}
