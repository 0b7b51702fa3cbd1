/*
 * Computes a 0 to 100 reaction score from ten lookbacks and draws it next to a stack of ten
 * two-tone strips, one strip per lookback. For each lookback from 5 to 50 in steps of 5, a 0/1
 * flag comes from the bar's range and volume, each taken relative to its own exponential average,
 * times the close change over that lookback. The flags are summed and scaled into Total, which is
 * then smoothed into TotalA. Each flag also sets the order of a pair of track lines inside its own
 * 10-unit slot of a fixed ladder, and one of two fills shades that slot depending on the flag. Run
 * builds all of this in one pass and returns every plotted series in a single package.
 */
using System.ComponentModel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;


namespace VALLATRO.HK
{
    /// <summary>
    /// Formula listed under the HK user category; Run does all the work, and LongName and
    /// Description supply its display text.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Prirenor_Reaction_Index_5_Thru_50 : FormulaBase
    {
        /// <summary>
        /// Nothing is set up here; every series is built inside Run.
        /// </summary>
        public HK_Oracle_Bands_Prirenor_Reaction_Index_5_Thru_50()
        {

        }

        /// <summary>
        /// Builds all series from the provider's bar data and returns 42 of them: Total and TotalA
        /// first, then, for each lookback from 50 down to 5, its two tracks followed by its two
        /// fills.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // The provider is stored before any of the formulas below are built.
            DataProvider = DP;

            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";
            // BandWidth works out to (110 - 0) / 11 = 10, so the eleven levels below step down
            // 100, 90, and so on to 0.
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
            // band1 sits one width below the top, so the 110 level itself is never used as a strip
            // edge; changing width, lowest or highest moves every level at once.
            FormulaData band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs(@"Width2,ColorBlack");
            FormulaData band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs(@"Width2,ColorBlack");
            FormulaData band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs(@"Width2,ColorBlack");
            FormulaData band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs(@"Width2,ColorBlack");
            FormulaData band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs(@"Width2,ColorBlack");
            FormulaData band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs(@"Width2,ColorBlack");
            FormulaData band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs(@"Width2,ColorBlack");
            FormulaData band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs(@"Width2,ColorBlack");
            FormulaData band9 = band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs(@"Width2,ColorBlack");
            FormulaData band10 = band9 - BandWidth; band10.Name = "band10"; band10.SetAttrs(@"Width2,ColorBlack");
            FormulaData band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs(@"Width2,ColorBlack");

            // Range and volume are each compared against their own 5-bar EMA, and both ratios are
            // normally positive. The sign of the product is therefore set by C - REF(C,5): the
            // flag is 1 when the close is at or above the close 5 bars back, and 0 when it is
            // below. A flat close gives a product of 0, which still counts as 1.
            FormulaData Ar5 = IF((H - L) / EMA((H - L), 5) / (V / EMA(V, 5)) * (C -REF(C,5)) >= 0 , 1, 0); Ar5.Name = "A5";
            // Same test as A5 with both the averaging length and the lookback set to 10; the lines
            // down to A50 repeat it in steps of 5.
            FormulaData Ar10 = IF((H - L) / EMA((H - L), 10) / (V / EMA(V, 10)) * (C - REF(C, 10)) >= 0, 1, 0); Ar10.Name = "A10";
            FormulaData Ar15 = IF((H - L) / EMA((H - L), 15) / (V / EMA(V, 15)) * (C - REF(C, 15)) >= 0, 1, 0); Ar15.Name = "A15";
            FormulaData Ar20 = IF((H - L) / EMA((H - L), 20) / (V / EMA(V, 20)) * (C - REF(C, 20)) >= 0, 1, 0); Ar20.Name = "A20";
            FormulaData Ar25 = IF((H - L) / EMA((H - L), 25) / (V / EMA(V, 25)) * (C - REF(C, 25)) >= 0, 1, 0); Ar25.Name = "A25";
            FormulaData Ar30 = IF((H - L) / EMA((H - L), 30) / (V / EMA(V, 30)) * (C - REF(C, 30)) >= 0, 1, 0); Ar30.Name = "A30";
            FormulaData Ar35 = IF((H - L) / EMA((H - L), 35) / (V / EMA(V, 35)) * (C - REF(C, 35)) >= 0, 1, 0); Ar35.Name = "A35";
            FormulaData Ar40 = IF((H - L) / EMA((H - L), 40) / (V / EMA(V, 40)) * (C - REF(C, 40)) >= 0, 1, 0); Ar40.Name = "A40";
            FormulaData Ar45 = IF((H - L) / EMA((H - L), 45) / (V / EMA(V, 45)) * (C - REF(C, 45)) >= 0, 1, 0); Ar45.Name = "A45";
            FormulaData Ar50 = IF((H - L) / EMA((H - L), 50) / (V / EMA(V, 50)) * (C - REF(C, 50)) >= 0, 1, 0); Ar50.Name = "A50";

            // Ten flags each worth 10 give Total a range of 0 to 100 in steps of 10. For example,
            // if A5 through A30 are 1 and A35 through A50 are 0, Total is 6 * 10 = 60.
            FormulaData Total = (Ar5 + Ar10 + Ar15 + Ar20 + Ar25 + Ar30 + Ar35 + Ar40 + Ar45 + Ar50) * 10; Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // TotalA is a 3-bar moving average of Total, so Totals of 60, 70 and 80 on the last
            // three bars give 70.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            //Ar50 band
            FormulaData track1_Ar50 = IF(Ar50 == 1, band1, band2); track1_Ar50.Name = "track1_AR50"; track1_Ar50.SetAttrs(@"width2,ColorBlack");
            // Ar50 owns the top slot, between band1 (100) and band2 (90). When the flag is 1,
            // track1 sits on 100 and track2 on 90; when it is 0 the two swap. The pair always
            // spans the same slot, and only which series holds the upper edge changes.
            FormulaData track2_Ar50 = IF(Ar50 == 1, band2, band1); track2_Ar50.Name = "track2_AR50"; track2_Ar50.SetAttrs(@"width2,ColorBlack");
            // Two fills cover the same slot between the tracks. This one is drawn on bars where
            // the flag is 1 and the next on bars where it is 0, each with its own brush, so every
            // bar gets exactly one of the two shadings.
            FormulaData aaa = FILLRGN(Ar50 == 1, track1_Ar50, track2_Ar50); aaa.SetAttrs(@"Brush#70008000");
            FormulaData bbb = FILLRGN(Ar50 == 0, track1_Ar50, track2_Ar50); bbb.SetAttrs(@"Brush#70800000");

            
            //Ar45 band
            FormulaData track1_Ar45 = IF(Ar45 == 1, band2, band3); track1_Ar45.Name = "track1_AR45"; track1_Ar45.SetAttrs(@"width2,ColorBlack");
            // Ar45 uses the next slot down, band2 (90) to band3 (80), and shares band2 with the
            // Ar50 strip; each block below repeats the pattern one slot lower.
            FormulaData track2_Ar45 = IF(Ar45 == 1, band3, band2); track2_Ar45.Name = "track2_AR45"; track2_Ar45.SetAttrs(@"width2,ColorBlack");
            FormulaData ccc = FILLRGN(Ar45 == 1, track1_Ar45, track2_Ar45); ccc.SetAttrs(@"Brush#70008000");
            FormulaData ddd = FILLRGN(Ar45 == 0, track1_Ar45, track2_Ar45); ddd.SetAttrs(@"Brush#70800000");

            //Ar40 band
            FormulaData track1_Ar40 = IF(Ar40 == 1, band3, band4); track1_Ar40.Name = "track1_AR40"; track1_Ar40.SetAttrs(@"width2,ColorBlack");
            FormulaData track2_Ar40 = IF(Ar40 == 1, band4, band3); track2_Ar40.Name = "track2_AR40"; track2_Ar40.SetAttrs(@"width2,ColorBlack");
            FormulaData eee = FILLRGN(Ar40 == 1, track1_Ar40, track2_Ar40); eee.SetAttrs(@"Brush#70008000");
            FormulaData fff = FILLRGN(Ar40 == 0, track1_Ar40, track2_Ar40); fff.SetAttrs(@"Brush#70800000");

            //Ar35 band
            FormulaData track1_Ar35 = IF(Ar35 == 1, band4, band5); track1_Ar35.Name = "track1_AR35"; track1_Ar35.SetAttrs(@"width2,ColorBlack");
            FormulaData track2_Ar35 = IF(Ar35 == 1, band5, band4); track2_Ar35.Name = "track2_AR35"; track2_Ar35.SetAttrs(@"width2,ColorBlack");
            FormulaData ggg = FILLRGN(Ar35 == 1, track1_Ar35, track2_Ar35); ggg.SetAttrs(@"Brush#70008000");
            FormulaData hhh = FILLRGN(Ar35 == 0, track1_Ar35, track2_Ar35); hhh.SetAttrs(@"Brush#70800000");
            

            //Ar30 band
            FormulaData track1_Ar30 = IF(Ar30 == 1, band5, band6); track1_Ar30.Name = "track1_AR30"; track1_Ar30.SetAttrs(@"width2,ColorBlack");
            FormulaData track2_Ar30 = IF(Ar30 == 1, band6, band5); track2_Ar30.Name = "track2_AR30"; track2_Ar30.SetAttrs(@"width2,ColorBlack");
            FormulaData iii = FILLRGN(Ar30 == 1, track1_Ar30, track2_Ar30); iii.SetAttrs(@"Brush#70008000");
            FormulaData jjj = FILLRGN(Ar30 == 0, track1_Ar30, track2_Ar30); jjj.SetAttrs(@"Brush#70800000");
            

            //Ar25 band
            FormulaData track1_Ar25 = IF(Ar25 == 1, band6, band7); track1_Ar25.Name = "track1_AR25"; track1_Ar25.SetAttrs(@"width2,ColorBlack");
            FormulaData track2_Ar25 = IF(Ar25 == 1, band7, band6); track2_Ar25.Name = "track2_AR25"; track2_Ar25.SetAttrs(@"width2,ColorBlack");
            FormulaData kkk = FILLRGN(Ar25 == 1, track1_Ar25, track2_Ar25); kkk.SetAttrs(@"Brush#70008000");
            FormulaData lll = FILLRGN(Ar25 == 0, track1_Ar25, track2_Ar25); lll.SetAttrs(@"Brush#70800000");


            //Ar20 band
            FormulaData track1_Ar20 = IF(Ar20 == 1, band7, band8); track1_Ar20.Name = "track1_AR20"; track1_Ar20.SetAttrs(@"width2,ColorBlack");
            FormulaData track2_Ar20 = IF(Ar20 == 1, band8, band7); track2_Ar20.Name = "track2_AR20"; track2_Ar20.SetAttrs(@"width2,ColorBlack");
            FormulaData mmm = FILLRGN(Ar20 == 1, track1_Ar20, track2_Ar20); mmm.SetAttrs(@"Brush#70008000");
            FormulaData nnn = FILLRGN(Ar20 == 0, track1_Ar20, track2_Ar20); nnn.SetAttrs(@"Brush#70800000");


            //Ar15 band
            FormulaData track1_Ar15 = IF(Ar15 == 1, band8, band9); track1_Ar15.Name = "track1_AR15"; track1_Ar15.SetAttrs(@"width2,ColorBlack");
            FormulaData track2_Ar15 = IF(Ar15 == 1, band9, band8); track2_Ar15.Name = "track2_AR15"; track2_Ar15.SetAttrs(@"width2,ColorBlack");
            FormulaData ooo = FILLRGN(Ar15 == 1, track1_Ar15, track2_Ar15); ooo.SetAttrs(@"Brush#70008000");
            FormulaData ppp = FILLRGN(Ar15 == 0, track1_Ar15, track2_Ar15);  ppp.SetAttrs(@"Brush#70800000");

            //Ar10 band
            FormulaData track1_Ar10 = IF(Ar10 == 1, band9, band10); track1_Ar10.Name = "track1_AR10"; track1_Ar10.SetAttrs(@"width2,ColorBlack");
            FormulaData track2_Ar10 = IF(Ar10 == 1, band10, band9); track2_Ar10.Name = "track2_AR10"; track2_Ar10.SetAttrs(@"width2,ColorBlack");
            FormulaData qqq = FILLRGN(Ar10 == 1, track1_Ar10, track2_Ar10); qqq.SetAttrs(@"Brush#70008000");
            FormulaData rrr = FILLRGN(Ar10 == 0, track1_Ar10, track2_Ar10); rrr.SetAttrs(@"Brush#70800000");
            

            //Ar5 band
            FormulaData track1_Ar5 = IF(Ar5 == 1, band10, band11); track1_Ar5.Name = "track1_AR5"; track1_Ar5.SetAttrs(@"width2,ColorBlack");
            // Ar5 ends the stack in the bottom slot, band10 (10) to band11 (0), so the ten strips
            // together fill 0 to 100, the same range Total moves in.
            FormulaData track2_Ar5 = IF(Ar5 == 1, band11, band10); track2_Ar5.Name = "track2_AR5"; track2_Ar5.SetAttrs(@"width2,ColorBlack");
            FormulaData sss = FILLRGN(Ar5 == 1, track1_Ar5, track2_Ar5); sss.SetAttrs(@"Brush#70008000");
            FormulaData ttt = FILLRGN(Ar5 == 0, track1_Ar5, track2_Ar5); ttt.SetAttrs(@"Brush#70800000");

            // Each of the twenty track series is passed to SETTEXTVISIBLE with false, while the
            // fills, Total and TotalA are not; a new track series would need the same call to
            // match.
            SETTEXTVISIBLE(track1_Ar5, false);
            SETTEXTVISIBLE(track2_Ar5, false);
            SETTEXTVISIBLE(track1_Ar10, false);
            SETTEXTVISIBLE(track2_Ar10, false);
            SETTEXTVISIBLE(track1_Ar15, false);
            SETTEXTVISIBLE(track2_Ar15, false);
            SETTEXTVISIBLE(track1_Ar20, false);
            SETTEXTVISIBLE(track2_Ar20, false);
            SETTEXTVISIBLE(track1_Ar25, false);
            SETTEXTVISIBLE(track2_Ar25, false);
            SETTEXTVISIBLE(track1_Ar30, false);
            SETTEXTVISIBLE(track2_Ar30, false);
            SETTEXTVISIBLE(track1_Ar35, false);
            SETTEXTVISIBLE(track2_Ar35, false);
            SETTEXTVISIBLE(track1_Ar40, false);
            SETTEXTVISIBLE(track2_Ar40, false);
            SETTEXTVISIBLE(track1_Ar45, false);
            SETTEXTVISIBLE(track2_Ar45, false);
            SETTEXTVISIBLE(track1_Ar50, false);
            SETTEXTVISIBLE(track2_Ar50, false);

            // The order of this array sets the order of the returned series, with each fill placed
            // after the two tracks it shades between; the second argument is an empty string.
            return new FormulaPackage(new FormulaData[]
                {
                    Total,
                    TotalA,
                    track1_Ar50,
                    track2_Ar50,
                    aaa,
                    bbb,
                    track1_Ar45,
                    track2_Ar45,
                    ccc,
                    ddd,
                    track1_Ar40,
                    track2_Ar40,
                    eee,
                    fff,
                    track1_Ar35,
                    track2_Ar35,
                    ggg,
                    hhh,
                    track1_Ar30,
                    track2_Ar30,
                    iii,
                    jjj,
                    track1_Ar25,
                    track2_Ar25,
                    kkk,
                    lll,
                    track1_Ar20,
                    track2_Ar20,
                    mmm,
                    nnn,
                    track1_Ar15,
                    track2_Ar15,
                    ooo,
                    ppp,
                    track1_Ar10,
                    track2_Ar10,
                    qqq,
                    rrr,
                    track1_Ar5,
                    track2_Ar5,
                    sss,
                    ttt,
                }, "");
        }
        /// <summary>
        /// Display name reported for this formula.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }
        /// <summary>
        /// The description is left as an empty string.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
