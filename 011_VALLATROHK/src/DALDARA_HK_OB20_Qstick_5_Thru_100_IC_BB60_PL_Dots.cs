/*
 * Draws a price-chart overlay. It has typical-price bands, Tenkan/Kijun/Senkou lines with shaded
 * regions between them, short typical-price averages, and sixteen bar-colouring series. The
 * constructor registers seven parameters, and Run reads the public fields of the same names
 * together with the bar data from the provider. Run builds every series in one pass, and each
 * later series is composed from earlier ones, so a series must be defined before anything that
 * uses it. DALDARA selects one of three colouring schemes: a vote over twenty averages of close
 * minus open, the close against the DD envelope, or the close against the Tenkan/Kijun range.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
	
    public class DALDARA_HK_OB20_Qstick_5_Thru_100_IC_BB60_PL_Dots : FormulaBase
    {
        #region Autocreated Enums, Constants, Definitions, and Functions Declare

        /// <summary>
        /// Window length, in bars, of both the typical-price average behind MID and the standard
        /// deviation of CLOSE that sets the band widths.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Multiplier on the standard deviation for the inner bands HL and LL.
        /// </summary>
        public double P1;
        /// <summary>
        /// Multiplier on the standard deviation for the outer bands HL2 and LL2.
        /// </summary>
        public double P2;
        /// <summary>
        /// Window for the Tenkan high/low midpoint.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Window for the Kijun midpoint, the forward shift of both Senkou lines, and, doubled, the
        /// window of SenkouB.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Compared with zero only: 0 blanks the Chikou series, and any other value plots it.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Selects the active colouring scheme. Every AA series compares against it with ==, so a
        /// value matching none of its tests leaves all sixteen AA series NaN.
        /// </summary>
        public double DALDARA;
        /// <summary>
        /// Registers the seven tunable parameters that Run depends on.
        /// </summary>
        public DALDARA_HK_OB20_Qstick_5_Thru_100_IC_BB60_PL_Dots()
        {
            // BBN is bounded below by 10 here, so the band window always spans at least several
            // bars.
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Normal);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.Normal);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Normal);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Normal);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Normal);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Normal);
            // DALDARA picks the bar-colouring rule. 1 uses the change in Total, 2 to 21 use A1 to A20,
            // 22 uses the DD envelope and 23 uses Tenkan/Kijun. 0 turns colouring off.
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Normal);
        }

        #endregion


        /// <summary>
        /// Each output series is built here, with its name and draw attributes set, and then
        /// returned in a fixed order. The colour-rule series from AA1 to AA16 all share one DALDARA
        /// switch, so for any bar only the group chosen by DALDARA can be non-NaN.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData MID;
            // Typical price (H+L+C)/3 is averaged over BBN bars and then taken from the previous
            // bar, so MID on a bar uses no data from that bar. For example, if the previous bar's
            // BBN-bar average was 100, MID is 100 here.
            MID = REF(MA((H+L+C)/3, BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");

            FormulaData HL;
            // Only the centre is lagged; STDP(CLOSE, BBN) is the current bar's population
            // deviation. With MID 100, a deviation of 2 and P1 = 1, HL is 102 and LL is 98. With
            // P2 = 2, HL2 is 104 and LL2 is 96.
            HL = MID + P1 * STDP(CLOSE, BBN);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");

            FormulaData LL;
            LL = MID - P1 * STDP(CLOSE, BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");

            FormulaData HL2;
            HL2 = MID + P2 * STDP(CLOSE, BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");

            FormulaData LL2;
            LL2 = MID - P2 * STDP(CLOSE, BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);

            FormulaData Tenkan;
            // Midpoint of the highest high and lowest low over TENKANPERIOD bars. A high of 110
            // and a low of 90 give 100. Kijun below is the same over KIJUNPERIOD.
            Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD))/2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");

            FormulaData Kijun;
            Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD))/2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");

            FormulaData Chikou;
            // The IF sends the whole series to NaN when CHIKOU_PLT is 0. Otherwise the close is
            // shifted by the negated KIJUNPERIOD, the opposite direction to the Senkou lines'
            // REF(..., KIJUNPERIOD).
            Chikou = IF(CHIKOU_PLT==0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");

            FormulaData MnTK;
            // MnTK and MxTK are the lower and upper of Tenkan and Kijun. They feed FILLA, FILLB
            // and the DALDARA 23 tests.
            MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";

            FormulaData MxTK;
            MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";

            FormulaData BLTK;
            // Yields a 0/1 series. BRTK is its exact complement, so a tie between Tenkan and Kijun
            // counts toward BLTK.
            BLTK = Tenkan >= Kijun;
            BLTK.Name = "BLTK";

            FormulaData BRTK;
            BRTK = Tenkan < Kijun;
            BRTK.Name = "BRTK";

            FormulaData SenkouA;
            // The Tenkan/Kijun average is taken KIJUNPERIOD bars back. With KIJUNPERIOD 26, the
            // value on a bar is the average computed 26 bars earlier.
            SenkouA = REF((Tenkan+Kijun)/2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");

            FormulaData SenkouB;
            // Uses a window of twice KIJUNPERIOD (52 bars for 26) before the same KIJUNPERIOD
            // shift as SenkouA.
            SenkouB = REF((HHV(H, KIJUNPERIOD*2)+LLV(L, KIJUNPERIOD*2))/2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");

            FormulaData MnSAB;
            // MnSAB and MxSAB are the bottom and top of the SenkouA/SenkouB cloud, whichever line
            // is higher.
            MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";

            FormulaData MxSAB;
            MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";

            FormulaData BLSAB;
            BLSAB = SenkouA >= SenkouB;
            BLSAB.Name = "BLSAB";

            FormulaData BRSAB;
            BRSAB = SenkouA < SenkouB;
            BRSAB.Name = "BRSAB";

            FormulaData FILLA;
            // Shades from MnTK up to MxSAB only while both Tenkan and Kijun sit above the cloud
            // top. FILLB is the mirror case, with both below the cloud bottom.
            FILLA = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
            FILLA.SetAttrs("Brush#307FFF00");

            FormulaData FILLB;
            FILLB = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
            FILLB.SetAttrs("Brush#30F4A460");

            FormulaData FILLBB;
            // FILLBB and FILLSB shade between the same two lines under opposite strict tests. On a
            // bar where SenkouA equals SenkouB, neither is shaded.
            FILLBB = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            FILLBB.SetAttrs("Brush#300000FF");

            FormulaData FILLSB;
            FILLSB = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            FILLSB.SetAttrs("Brush#30FF0000");

            FormulaData FILLBT;
            // Same pairing as FILLBB/FILLSB, applied to Tenkan and Kijun. Equal values leave both
            // unshaded.
            FILLBT = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
            FILLBT.SetAttrs("Brush#3500FFFF");

            FormulaData FILLST;
            FILLST = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
            FILLST.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            FormulaData DD;
            // Three-bar typical-price average from the previous bar. DD1 takes it back one more
            // bar, so DD1 reflects bars two to four back.
            DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");

            FormulaData DD1;
            DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");

            FormulaData WD;
            // Same construction as DD, over 15 bars.
            WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");

            FormulaData PLmx;
            // PLmx and PLmn bound the envelope formed by DD and its one-bar-older copy. DALDARA 22
            // compares the close against this envelope.
            PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";

            FormulaData PLmn;
            PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

            FormulaData FILLD;
            // FILLD and FILLDD use strict opposite tests, so a bar where DD equals DD1 gets no
            // fill.
            FILLD = FILLRGN(DD > DD1, DD, DD1);
            FILLD.SetAttrs("Brush#5000FF00");

            FormulaData FILLDD;
            FILLDD = FILLRGN(DD < DD1, DD, DD1);
            FILLDD.SetAttrs("Brush#80008000");

            FormulaData A1;
            // A1 is 1 when the average body (close minus open) over 5 bars is zero or positive,
            // else 0. Bodies of +2, -1, +1, -3 and +0.5 sum to -0.5 and average -0.1, so A1 is 0.
            // A2 to A20 repeat this with windows stepping by 5 up to 100.
            A1 = IF(MA(C-O, 5)>=0, 1, 0);
            A1.Name = "A1";

            FormulaData A2;
            A2 = IF(MA(C-O, 10)>=0, 1, 0);
            A2.Name = "A2";

            FormulaData A3;
            A3 = IF(MA(C-O, 15)>=0, 1, 0);
            A3.Name = "A3";

            FormulaData A4;
            A4 = IF(MA(C-O, 20)>=0, 1, 0);
            A4.Name = "A4";

            FormulaData A5;
            A5 = IF(MA(C-O, 25)>=0, 1, 0);
            A5.Name = "A5";

            FormulaData A6;
            A6 = IF(MA(C-O, 30)>=0, 1, 0);
            A6.Name = "A6";

            FormulaData A7;
            A7 = IF(MA(C-O, 35)>=0, 1, 0);
            A7.Name = "A7";

            FormulaData A8;
            A8 = IF(MA(C-O, 40)>=0, 1, 0);
            A8.Name = "A8";

            FormulaData A9;
            A9 = IF(MA(C-O, 45)>=0, 1, 0);
            A9.Name = "A9";

            FormulaData A10;
            A10 = IF(MA(C-O, 50)>=0, 1, 0);
            A10.Name = "A10";

            FormulaData A11;
            A11 = IF(MA(C-O, 55)>=0, 1, 0);
            A11.Name = "A11";

            FormulaData A12;
            A12 = IF(MA(C-O, 60)>=0, 1, 0);
            A12.Name = "A12";

            FormulaData A13;
            A13 = IF(MA(C-O, 65)>=0, 1, 0);
            A13.Name = "A13";

            FormulaData A14;
            A14 = IF(MA(C-O, 70)>=0, 1, 0);
            A14.Name = "A14";

            FormulaData A15;
            A15 = IF(MA(C-O, 75)>=0, 1, 0);
            A15.Name = "A15";

            FormulaData A16;
            A16 = IF(MA(C-O, 80)>=0, 1, 0);
            A16.Name = "A16";

            FormulaData A17;
            A17 = IF(MA(C-O, 85)>=0, 1, 0);
            A17.Name = "A17";

            FormulaData A18;
            A18 = IF(MA(C-O, 90)>=0, 1, 0);
            A18.Name = "A18";

            FormulaData A19;
            A19 = IF(MA(C-O, 95)>=0, 1, 0);
            A19.Name = "A19";

            FormulaData A20;
            A20 = IF(MA(C-O, 100)>=0, 1, 0);
            A20.Name = "A20";

            FormulaData Total;
            // Counts how many of the twenty windows have a non-negative average body, so Total
            // ranges from 0 to 20. If twelve windows are non-negative, Total is 12.
            Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");

            FormulaData TotalA;
            // Five-bar average of the vote count, staying within 0 to 20.
            TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            FormulaData Closeup;
            // An unchanged close counts as Closeup. CloseDn is the strict opposite, so every bar
            // with a previous close falls in exactly one of them.
            Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";

            FormulaData CloseDn;
            CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";

            FormulaData AA1;
            // Up-close bars with white body and dark red outline. DALDARA 1 tests whether Total fell
            // from the previous bar. DALDARA k, for k from 2 to 21, tests A(k-1), the average of
            // length 5*(k-1), being below zero. For example, DALDARA 2 uses A1 (5 bars) and DALDARA 21
            // uses A20 (100 bars). Any DALDARA outside 1 to 21 falls through to NaN, leaving the bar
            // unpainted by this series.
            AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK,
                    IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK,
                    IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK,
                    IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK,
                    IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK,
                    IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK,
                    IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK,
                    IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK,
                    IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK,
                    IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK,
                    IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK,
                    IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK,
                    IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK,
                    IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK,
                    IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK,
                    IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK,
                    IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK,
                    IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK,
                    IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK,
                    IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK,
                    IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            AA1.Name = "AA1";
            // AA1 and AA2 share the DarkRed outline and differ in the body brush, White for
            // up-closes and DarkRed for down-closes. AA3 and AA4 do the same with Blue.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AA2;
            // Same ladder as AA1, restricted to down-close bars.
            AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK,
                    IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK,
                    IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK,
                    IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK,
                    IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK,
                    IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK,
                    IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK,
                    IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK,
                    IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK,
                    IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK,
                    IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK,
                    IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK,
                    IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK,
                    IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK,
                    IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK,
                    IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK,
                    IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK,
                    IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK,
                    IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK,
                    IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK,
                    IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            FormulaData AA3;
            // The bullish side of the AA1 ladder. Total >= previous Total and A == 1 are the exact
            // negations of the AA1 tests, so for DALDARA 1 to 21 each bar gets exactly one of AA1 to
            // AA4.
            AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK,
                    IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK,
                    IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK,
                    IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK,
                    IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK,
                    IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK,
                    IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK,
                    IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK,
                    IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK,
                    IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK,
                    IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK,
                    IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK,
                    IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK,
                    IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK,
                    IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK,
                    IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK,
                    IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK,
                    IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK,
                    IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK,
                    IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK,
                    IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA4;
            // Bullish counterpart for down-close bars, pairing with AA3 the way AA2 pairs with
            // AA1.
            AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK,
                    IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK,
                    IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK,
                    IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK,
                    IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK,
                    IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK,
                    IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK,
                    IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK,
                    IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK,
                    IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK,
                    IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK,
                    IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK,
                    IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK,
                    IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK,
                    IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK,
                    IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK,
                    IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK,
                    IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK,
                    IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK,
                    IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK,
                    IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData AA5;
            // DALDARA 22 colours bars by where the close sits against PLmn and PLmx, the two short
            // typical-price averages, not against the BBN bands.
            AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA6;
            // Down-close version of AA5.
            AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData AA7;
            // The test is >=, so a close exactly on PLmx counts as above the envelope.
            AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA8;
            AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData AA9;
            // A close exactly on PLmn, below PLmx, is gold. When DD equals DD1 the band has no
            // width, and every close falls into AA5 to AA8 instead.
            AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA10;
            AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            FormulaData AA11;
            // DALDARA 23 repeats the AA5 to AA10 layout against MnTK and MxTK. With Tenkan 105 and
            // Kijun 100, a close of 99 falls in AA11 or AA12, 105 in AA13 or AA14, and 102 in AA15
            // or AA16.
            AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA12;
            AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData AA13;
            // As with AA7, >= puts a close exactly on MxTK in the above-range group.
            AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA14;
            AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData AA15;
            // The same in-between test as AA9, here against the Tenkan/Kijun range. A close
            // exactly on MnTK, below MxTK, is gold.
            AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA16;
            // Down-close version of AA15. With MnTK equal to MxTK the range is empty, and no bar
            // reaches this series or AA15.
            AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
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

            // The package holds only the drawable series. Helpers such as MnTK, MxSAB, PLmx, A1 to
            // A20, Total, TotalA and the BL/BR flags are built only to feed other series and are
            // left out. AA1 to AA16 continue the numbering at positions 21 to 36.
            return new FormulaPackage(new FormulaData[] {
                MID, //0
                HL, //1
                LL, //2
                HL2, //3
                LL2, //4
                Tenkan, //5
                Kijun, //6
                Chikou, //7 
                SenkouA, //8
                SenkouB, //9 
                FILLA, //10 
                FILLB, //11 
                FILLBB, //12 
                FILLSB, //13 
                FILLBT, //14 
                FILLST, //15 
                DD, //16 
                DD1, //17 
                WD, //18 
                FILLD, //19 
                FILLDD, //20
                AA1,
                AA2,
                AA3,
                AA4,
                AA5,
                AA6,
                AA7,
                AA8,
                AA9,
                AA10,
                AA11,
                AA12,
                AA13,
                AA14,
                AA15,
                AA16
            }, "");
        }

        public override string LongName
        {
            // Display name reported for this formula, independent of the class name.
            get { return "Clouds"; }
        }

        public override string Description
        {
            // Returns an empty description.
            get { return ""; }
        }
    }
}
