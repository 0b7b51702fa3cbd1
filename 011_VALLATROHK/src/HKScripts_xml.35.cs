/*
 * Builds four chart formulas that each draw five moving averages of the close, with shaded regions
 * between neighbouring averages. Each Run stores the given data provider first and only then
 * builds series from CLOSE. It names each average, hides its text label, and fills between
 * adjacent pairs with one of two brushes, chosen by which line is on top. The first three classes
 * differ only in their periods and in whether a line uses EMA or MA. The fourth class also takes
 * parameters, adds a lagged mid line with two pairs of deviation bands, and adds bar series whose
 * colour scheme is chosen by DALDARA.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    /// <summary>
    /// Simple averages of the close over 10, 20, 50, 100 and 200 bars, ordered shortest to longest
    /// so each fill lies between neighbouring periods.
    /// </summary>
    [UserCategory("HK")]
    public class HK_5_Basic_MA : FormulaBase
    {
        /// <summary>
        /// Registers no parameters, so every period in Run is fixed and can only be changed in
        /// code.
        /// </summary>
        public HK_5_Basic_MA()
            : base()
        {
        }

        /// <summary>
        /// Builds five lines, then four pairs of conditional fills, and returns them all in one
        /// package with an empty second argument.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;


            // The names M1 to M5 label the returned series, and the fills below refer to these
            // same objects.
            FormulaData M1 = MA(CLOSE, 10);
            M1.Name = "M1";
            M1.SetAttrs("Width2,ColorGreen");
            FormulaData M2 = MA(CLOSE, 20);
            M2.Name = "M2";
            M2.SetAttrs("Width2,ColorRed");
            FormulaData M3 = MA(CLOSE, 50);
            M3.Name = "M3";
            M3.SetAttrs("Width2,ColorBlue");
            FormulaData M4 = MA(CLOSE, 100);
            M4.Name = "M4";
            M4.SetAttrs("Width2,ColorOrange");
            FormulaData M5 = MA(CLOSE, 200);
            M5.Name = "M5";
            M5.SetAttrs("Width2,ColorBlack");

            // Only the text labels of the five lines are hidden; the lines and the fills built
            // from them are still returned.
            SETTEXTVISIBLE(M1, false);
            SETTEXTVISIBLE(M2, false);
            SETTEXTVISIBLE(M3, false);
            SETTEXTVISIBLE(M4, false);
            SETTEXTVISIBLE(M5, false);

            // For each pair, UP covers bars where the shorter average is above and DN covers bars
            // where it is below. On a bar where the two are exactly equal, neither condition
            // holds, so that pair gets no fill there. Example: M1 = 101 and M2 = 100 gives UP1
            // only; swapping the values gives DN1 only.
            FormulaData UP1 = FILLRGN((M1 > M2), M1, M2);
            UP1.SetAttrs("Brush#20008000");
            FormulaData DN1 = FILLRGN((M1 < M2), M1, M2);
            DN1.SetAttrs("Brush#50008000");
            FormulaData UP2 = FILLRGN((M2 > M3), M2, M3);
            UP2.SetAttrs("Brush#20FF0000");
            FormulaData DN2 = FILLRGN((M2 < M3), M2, M3);
            DN2.SetAttrs("Brush#50FF0000");
            FormulaData UP3 = FILLRGN((M3 > M4), M3, M4);
            UP3.SetAttrs("Brush#200000FF");
            FormulaData DN3 = FILLRGN((M3 < M4), M3, M4);
            DN3.SetAttrs("Brush#500000FF");
            FormulaData UP4 = FILLRGN((M4 > M5), M4, M5);
            UP4.SetAttrs("Brush#20FF8000");
            FormulaData DN4 = FILLRGN((M4 < M5), M4, M5);
            DN4.SetAttrs("Brush#50FF8000");
            // The package lists the five lines first and the eight fills after them, in the same
            // order they were built.
            return new FormulaPackage
                (
                     new FormulaData[] { M1, M2, M3, M4, M5, UP1, DN1, UP2, DN2, UP3, DN3, UP4, DN4 }, "");
        }

        /// <summary>
        /// All three average-only classes return "Ma's", so their long names do not tell them
        /// apart.
        /// </summary>
        public override string LongName
        {
            get { return "Ma's"; }
        }
        public override string Description
        {
            get { return ""; }
        }

    }

    /// <summary>
    /// Same layout as HK_5_Basic_MA, but the three short lines are EMAs of 3, 6 and 18 bars, and
    /// the two long lines are simple 50- and 200-bar averages.
    /// </summary>
    [UserCategory("HK")]
    public class HK_5_Basic_TelneVia_MA : FormulaBase
    {
        public HK_5_Basic_TelneVia_MA()
            : base()
        {
        }

        /// <summary>
        /// Follows the same steps as HK_5_Basic_MA.Run; only the averages feeding the fills differ.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;


            // M1 to M3 are exponential and M4 and M5 are simple, so the M3/M4 fill compares an
            // 18-bar EMA with a 50-bar simple average.
            FormulaData M1 = EMA(CLOSE, 3);
            M1.Name = "M1";
            M1.SetAttrs("Width2,ColorGreen");
            FormulaData M2 = EMA(CLOSE, 6);
            M2.Name = "M2";
            M2.SetAttrs("Width2,ColorRed");
            FormulaData M3 = EMA(CLOSE, 18);
            M3.Name = "M3";
            M3.SetAttrs("Width2,ColorBlue");
            FormulaData M4 = MA(CLOSE, 50);
            M4.Name = "M4";
            M4.SetAttrs("Width2,ColorOrange");
            FormulaData M5 = MA(CLOSE, 200);
            M5.Name = "M5";
            M5.SetAttrs("Width2,ColorBlack");

            SETTEXTVISIBLE(M1, false);
            SETTEXTVISIBLE(M2, false);
            SETTEXTVISIBLE(M3, false);
            SETTEXTVISIBLE(M4, false);
            SETTEXTVISIBLE(M5, false);

            // Fill pairing and brushes match the first class, so a given colour always marks the
            // same rank of pair, whatever the average type.
            FormulaData UP1 = FILLRGN((M1 > M2), M1, M2);
            UP1.SetAttrs("Brush#20008000");
            FormulaData DN1 = FILLRGN((M1 < M2), M1, M2);
            DN1.SetAttrs("Brush#50008000");
            FormulaData UP2 = FILLRGN((M2 > M3), M2, M3);
            UP2.SetAttrs("Brush#20FF0000");
            FormulaData DN2 = FILLRGN((M2 < M3), M2, M3);
            DN2.SetAttrs("Brush#50FF0000");
            FormulaData UP3 = FILLRGN((M3 > M4), M3, M4);
            UP3.SetAttrs("Brush#200000FF");
            FormulaData DN3 = FILLRGN((M3 < M4), M3, M4);
            DN3.SetAttrs("Brush#500000FF");
            FormulaData UP4 = FILLRGN((M4 > M5), M4, M5);
            UP4.SetAttrs("Brush#20FF8000");
            FormulaData DN4 = FILLRGN((M4 < M5), M4, M5);
            DN4.SetAttrs("Brush#50FF8000");
            // The series order matches the first class: five lines, then UP1, DN1 through UP4,
            // DN4.
            return new FormulaPackage
                (
                     new FormulaData[] { M1, M2, M3, M4, M5, UP1, DN1, UP2, DN2, UP3, DN3, UP4, DN4 }, "");
        }

        public override string LongName
        {
            get { return "Ma's"; }
        }
        public override string Description
        {
            get { return ""; }
        }

    }

    /// <summary>
    /// Variant with EMAs of 5 and 9 bars and simple averages of 20, 50 and 100 bars; its longest
    /// line covers 100 bars, not 200.
    /// </summary>
    [UserCategory("HK")]
    public class HK_5_Basic_MA_Acorn : FormulaBase
    {
        public HK_5_Basic_MA_Acorn()
            : base()
        {
        }

        /// <summary>
        /// Same steps as the other average-only Run methods, with different periods.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;


            FormulaData M1 = EMA(CLOSE, 5);
            M1.Name = "M1";
            M1.SetAttrs("Width2,ColorGreen");
            FormulaData M2 = EMA(CLOSE, 9);
            M2.Name = "M2";
            M2.SetAttrs("Width2,ColorRed");
            FormulaData M3 = MA(CLOSE, 20);
            M3.Name = "M3";
            M3.SetAttrs("Width2,ColorBlue");
            FormulaData M4 = MA(CLOSE, 50);
            M4.Name = "M4";
            M4.SetAttrs("Width2,ColorOrange");
            // M5 is 100 bars here, so the black line and the UP4/DN4 fill compare the 50- and
            // 100-bar averages.
            FormulaData M5 = MA(CLOSE, 100);
            M5.Name = "M5";
            M5.SetAttrs("Width2,ColorBlack");

            SETTEXTVISIBLE(M1, false);
            SETTEXTVISIBLE(M2, false);
            SETTEXTVISIBLE(M3, false);
            SETTEXTVISIBLE(M4, false);
            SETTEXTVISIBLE(M5, false);

            // Brushes per pair are the same as in the other classes, even though the periods
            // behind each pair differ.
            FormulaData UP1 = FILLRGN((M1 > M2), M1, M2);
            UP1.SetAttrs("Brush#20008000");
            FormulaData DN1 = FILLRGN((M1 < M2), M1, M2);
            DN1.SetAttrs("Brush#50008000");
            FormulaData UP2 = FILLRGN((M2 > M3), M2, M3);
            UP2.SetAttrs("Brush#20FF0000");
            FormulaData DN2 = FILLRGN((M2 < M3), M2, M3);
            DN2.SetAttrs("Brush#50FF0000");
            FormulaData UP3 = FILLRGN((M3 > M4), M3, M4);
            UP3.SetAttrs("Brush#200000FF");
            FormulaData DN3 = FILLRGN((M3 < M4), M3, M4);
            DN3.SetAttrs("Brush#500000FF");
            FormulaData UP4 = FILLRGN((M4 > M5), M4, M5);
            UP4.SetAttrs("Brush#20FF8000");
            FormulaData DN4 = FILLRGN((M4 < M5), M4, M5);
            DN4.SetAttrs("Brush#50FF8000");
            return new FormulaPackage
                (
                     new FormulaData[] { M1, M2, M3, M4, M5, UP1, DN1, UP2, DN2, UP3, DN3, UP4, DN4 }, "");
        }

        /// <summary>
        /// Shares the "Ma's" long name with the two classes above.
        /// </summary>
        public override string LongName
        {
            get { return "Ma's"; }
        }
        public override string Description
        {
            get { return ""; }
        }


    }


    /// <summary>
    /// Averages and fills as in HK_5_Basic_MA, plus a lagged mid line with two deviation band pairs
    /// and bar recolouring selected by DALDARA.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_5_MA_Basic_BB60 : FormulaBase
    {
        /// <summary>
        /// Compared with 1, 2, 3 and 4 in Run; each value turns on one group of bar series.
        /// </summary>
        public double DALDARA;
        /// <summary>
        /// Period used both for the typical-price average behind the mid line and for the deviation
        /// of the close that sets band width.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Multiplier on the close's population deviation for the inner band pair HL and LL.
        /// </summary>
        public double PZ1;
        /// <summary>
        /// Multiplier for the outer band pair HL2 and LL2.
        /// </summary>
        public double PZ2;
        public DALDARA_HK_5_MA_Basic_BB60()
            : base()
        {
            // Only DALDARA values 1 to 4 match a colouring mode; 0, the low end of the range, leaves
            // every bar series empty so no bars are recoloured. A fractional value such as 1.5
            // also matches no mode, since each mode tests DALDARA with exact equality.
            AddParam("DALDARA", "1", "0", "4", "", FormulaParamType.Double);
            // The Pz1 range reaches 3 and the Pz2 range starts at 1.8, so Pz1 can be set above
            // Pz2; the HL/LL pair then lies outside HL2/LL2.
            AddParam("BBN", "60", "0", "100", "", FormulaParamType.Double);
            AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.Double);
            AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Double);
        }


        /// <summary>
        /// Repeats the five averages and fills of HK_5_Basic_MA, then adds the band lines and
        /// eighteen conditional bar series.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;


            FormulaData M1 = MA(CLOSE, 10);
            M1.Name = "M1";
            M1.SetAttrs("Width2,ColorGreen");
            FormulaData M2 = MA(CLOSE, 20);
            M2.Name = "M2";
            M2.SetAttrs("Width2,ColorRed");
            FormulaData M3 = MA(CLOSE, 50);
            M3.Name = "M3";
            M3.SetAttrs("Width2,ColorBlue");
            FormulaData M4 = MA(CLOSE, 100);
            M4.Name = "M4";
            M4.SetAttrs("Width2,ColorOrange");
            FormulaData M5 = MA(CLOSE, 200);
            M5.Name = "M5";
            M5.SetAttrs("Width2,ColorBlack");
            // Mx and Mn hold, bar by bar, the higher and the lower of M1 and M2. They are used
            // only by mode 3 and are not returned.
            FormulaData Mx = MAX(new[] { M1, M2 }); Mx.Name = "Mx";
            FormulaData Mn = MIN(new[] { M1, M2 }); Mn.Name = "Mn";
            SETTEXTVISIBLE(M1, false);
            SETTEXTVISIBLE(M2, false);
            SETTEXTVISIBLE(M3, false);
            SETTEXTVISIBLE(M4, false);
            SETTEXTVISIBLE(M5, false);

            // The fills are built exactly as in HK_5_Basic_MA, so this class draws the same
            // shading under the bands.
            FormulaData UP1 = FILLRGN((M1 > M2), M1, M2);
            UP1.SetAttrs("Brush#20008000");
            FormulaData DN1 = FILLRGN((M1 < M2), M1, M2);
            DN1.SetAttrs("Brush#50008000");
            FormulaData UP2 = FILLRGN((M2 > M3), M2, M3);
            UP2.SetAttrs("Brush#20FF0000");
            FormulaData DN2 = FILLRGN((M2 < M3), M2, M3);
            DN2.SetAttrs("Brush#50FF0000");
            FormulaData UP3 = FILLRGN((M3 > M4), M3, M4);
            UP3.SetAttrs("Brush#200000FF");
            FormulaData DN3 = FILLRGN((M3 < M4), M3, M4);
            DN3.SetAttrs("Brush#500000FF");
            FormulaData UP4 = FILLRGN((M4 > M5), M4, M5);
            UP4.SetAttrs("Brush#20FF8000");
            FormulaData DN4 = FILLRGN((M4 < M5), M4, M5);
            DN4.SetAttrs("Brush#50FF8000");

            // Averages the typical price (H + L + C) / 3 over BBN bars, then REF shifts it back
            // one bar. Example with BBN = 3: typical prices 10, 11 and 12 on three bars average to
            // 11, and that value is shown on the next bar.
            FormulaData BBMID = REF(MA((H + L + C) / 3, BBN), 1);
            BBMID.Name = "MID";
            BBMID.SetAttrs("Width3,ColorBlue");

            // The deviation term is not shifted, unlike the mid line. Example: MID = 100, STDP =
            // 2, PZ1 = 1 and PZ2 = 2 give HL 102, LL 98, HL2 104 and LL2 96.
            FormulaData HBB = (BBMID + PZ1 * STDP(CLOSE, BBN)); HBB.Name = "HL"; HBB.SetAttrs("Width2,ColorBlack");
            FormulaData LBB = (BBMID - PZ1 * STDP(CLOSE, BBN)); LBB.Name = "LL"; LBB.SetAttrs("Width2,ColorBlack");
            FormulaData HBB2 = (BBMID + PZ2 * STDP(CLOSE, BBN)); HBB2.Name = "HL2"; HBB2.SetAttrs("Width2,ColorBlack");
            FormulaData LBB2 = (BBMID - PZ2 * STDP(CLOSE, BBN)); LBB2.Name = "LL2"; LBB2.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(BBMID, false);
            SETTEXTVISIBLE(HBB, false);
            SETTEXTVISIBLE(LBB, false);
            SETTEXTVISIBLE(HBB2, false);
            SETTEXTVISIBLE(LBB2, false);


            // An unchanged close counts as up, so on a bar with a prior close exactly one of
            // CloseUp and CloseDn holds.
            FormulaData CloseUp = CLOSE >= REF(CLOSE, 1); CloseUp.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";
            // On each bar, a series takes STOCK when its condition holds and NaN otherwise. Within
            // one mode, at most one of its four series holds on a bar. Example: DALDARA = 1, close
            // 105, M1 104 and previous close 103 select AA1, a white brush with blue colour. In
            // every mode, up bars use a white brush and down bars a brush matching their colour.
            FormulaData AA1 = IF(DALDARA == 1 & CLOSE >= M1 & CloseUp, STOCK, double.NaN); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA2 = IF(DALDARA == 1 & CLOSE >= M1 & CloseDn, STOCK, double.NaN); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA3 = IF(DALDARA == 1 & CLOSE < M1 & CloseUp, STOCK, double.NaN); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA4 = IF(DALDARA == 1 & CLOSE < M1 & CloseDn, STOCK, double.NaN); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // Mode 2 applies the same four cases as mode 1, but tests the close against M2 instead
            // of M1.
            FormulaData AA5 = IF(DALDARA == 2 & CLOSE >= M2 & CloseUp, STOCK, double.NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA6 = IF(DALDARA == 2 & CLOSE >= M2 & CloseDn, STOCK, double.NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA7 = IF(DALDARA == 2 & CLOSE < M2 & CloseUp, STOCK, double.NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA8 = IF(DALDARA == 2 & CLOSE < M2 & CloseDn, STOCK, double.NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");


            // Mode 3 compares the close with the higher and lower of M1 and M2: at or above both
            // is blue, below both is dark red, between (or on Mn) is gold.
            FormulaData AA9 = IF(DALDARA == 3 & CLOSE >= Mx & CloseUp, STOCK, double.NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA10 = IF(DALDARA == 3 & CLOSE >= Mx & CloseDn, STOCK, double.NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA11 = IF(DALDARA == 3 & CLOSE < Mn & CloseUp, STOCK, double.NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA12 = IF(DALDARA == 3 & CLOSE < Mn & CloseDn, STOCK, double.NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // A close exactly on Mn, below Mx, is gold.
            FormulaData AA13 = IF(DALDARA == 3 & CLOSE < Mx & CLOSE >= Mn & CloseUp, STOCK, double.NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA14 = IF(DALDARA == 3 & CLOSE < Mx & CLOSE >= Mn & CloseDn, STOCK, double.NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Mode 4 ignores where the close sits and uses only whether M1 is at or above M2;
            // equal averages count as blue.
            FormulaData AA15 = IF(DALDARA == 4 & M1 >= M2 & CloseUp, STOCK, double.NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA16 = IF(DALDARA == 4 & M1 >= M2 & CloseDn, STOCK, double.NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA17 = IF(DALDARA == 4 & M1 < M2 & CloseUp, STOCK, double.NaN); AA17.Name = "AA17"; AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA18 = IF(DALDARA == 4 & M1 < M2 & CloseDn, STOCK, double.NaN); AA18.Name = "AA18"; AA18.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // Hides the text labels of all eighteen bar series, matching the treatment of the
            // lines above.
            SETTEXTVISIBLE(AA1, false);
            SETTEXTVISIBLE(AA2, false);
            SETTEXTVISIBLE(AA3, false);
            SETTEXTVISIBLE(AA4, false);
            SETTEXTVISIBLE(AA5, false);
            SETTEXTVISIBLE(AA6, false);
            SETTEXTVISIBLE(AA7, false);
            SETTEXTVISIBLE(AA8, false);
            SETTEXTVISIBLE(AA9, false);
            SETTEXTVISIBLE(AA10, false);
            SETTEXTVISIBLE(AA11, false);
            SETTEXTVISIBLE(AA12, false);
            SETTEXTVISIBLE(AA13, false);
            SETTEXTVISIBLE(AA14, false);
            SETTEXTVISIBLE(AA15, false);
            SETTEXTVISIBLE(AA16, false);
            SETTEXTVISIBLE(AA17, false);
            SETTEXTVISIBLE(AA18, false);
            // The package order is the five lines, the eight fills, the five band lines, then AA1
            // to AA18. Mx, Mn, CloseUp and CloseDn are helpers and are not part of the output.
            return new FormulaPackage
                (
        new FormulaData[] { M1, M2, M3, M4, M5, UP1, DN1, UP2, DN2, UP3, DN3, UP4, DN4, BBMID, HBB, LBB, HBB2, LBB2, 
            AA1, AA2, AA3, AA4,AA5, AA6, AA7, AA8,AA9, AA10, AA11, AA12,AA13, AA14, AA15, AA16,AA17, AA18}, "");
        }

        public override string LongName
        {
            // The only class here with its own long name, so it is the one that can be told apart
            // from the others by name.
            get { return "Bands"; }
        }
        public override string Description
        {
            get { return ""; }
        }

    }



}
