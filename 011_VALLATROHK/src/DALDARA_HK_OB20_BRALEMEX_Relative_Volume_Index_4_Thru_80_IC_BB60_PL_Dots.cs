/*
 * Builds one chart overlay from the bars' high, low, close and volume. It draws a band around a
 * one-bar-lagged average of typical price, Ichimoku lines with shaded regions against the cloud,
 * two short typical-price averages with a shaded ribbon, and series that recolour candles. All of
 * it happens in Run, which stores the data provider and then derives each series from ones built
 * above it. The DALDARA setting picks which candle-colour group can carry values: modes 1 to 21
 * read a count of twenty volume-weighted momentum flags, 22 reads the short averages and 23 reads
 * Tenkan and Kijun. Only the series in the returned package are handed back, and the flags and
 * counts feed them.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// The class keeps no state besides the public parameter fields, and Run builds every series
    /// afresh from them and the provider on each call.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_BRALEMEX_Relative_Volume_Index_4_Thru_80_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Look-back in bars for both the band's average of typical price and the population
        /// deviation of the close.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Multipliers of that deviation for the inner (P1) and outer (P2) bands; with a deviation
        /// of 2 and the defaults 1 and 2, the bands sit 2 and 4 away from MID.
        /// </summary>
        public double P1, P2;
        /// <summary>
        /// TENKANPERIOD and KIJUNPERIOD are the high-low windows of Tenkan and Kijun. KIJUNPERIOD
        /// also sets the shift of both Senkou lines, the Chikou look-ahead and half of SenkouB's
        /// window. CHIKOU_PLT equal to 0 blanks Chikou, and DALDARA selects the candle colouring
        /// mode.
        /// </summary>
        public double TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT, DALDARA;

        /// <summary>
        /// Registers the seven settings; the strings after each name give the default and then the
        /// lowest and highest allowed value.
        /// </summary>
        public DALDARA_HK_OB20_BRALEMEX_Relative_Volume_Index_4_Thru_80_IC_BB60_PL_Dots()
        {
            AddParam("BBN", "60", "10", "100", "");
            // P1 may go up to 3 and P2 down to 1.8, so P2 can be set below P1, which puts HL2 and
            // LL2 inside HL and LL.
            AddParam("P1", "1", ".8", "3", "");
            AddParam("P2", "2", "1.8", "4", "");
            AddParam("TenkanPeriod", "9", "0", "100", "");
            AddParam("KijunPeriod", "26", "0", "100", "");
            // Run only tells 0 apart from anything else: zero blanks Chikou, and any other value
            // plots it.
            AddParam("Chikou_Plt", "0", "0", "1", "");
            // DALDARA accepts 0 to 23. Modes 1 to 21 use the momentum count, 22 uses the price lines
            // and 23 uses Tenkan and Kijun; 0 leaves the bars uncoloured.
            AddParam("DALDARA", "2", "0", "23", "");
        }

        /// <summary>
        /// The colour section at the end reads PLmn, PLmx, MnTK and MxTK from the earlier sections,
        /// so those must stay declared above it.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Must come first, because the price and volume series used in every section below are
            // read through this provider.
            DataProvider = DP;

            #region Bollinger Bands

            // Centre line: the BBN-bar average of (H+L+C)/3 as of the previous bar, so the current
            // bar never moves it. If the 60 typical prices ending at the previous bar average 100,
            // MID today is 100 whatever today's prices are.
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");

            // The deviation is of the close over BBN bars ending at the current bar, without the
            // one-bar shift MID has, so band width reacts to today's close while the centre does
            // not. With MID 100, deviation 2 and P1 1, HL is 102 and LL below is 98.
            FormulaData HL = MID + P1 * STDP(CLOSE, BBN);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");

            FormulaData LL = MID - P1 * STDP(CLOSE, BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");

            // Same construction with P2; at the default 2 and the same numbers, HL2 is 104 and LL2
            // is 96.
            FormulaData HL2 = MID + P2 * STDP(CLOSE, BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");

            FormulaData LL2 = MID - P2 * STDP(CLOSE, BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");

            // These five lines are drawn but their value text is switched off; the same is done
            // for the Ichimoku, average and colour series below.
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);

            #endregion

            #region Ichimoku Clouds

            // Midpoint of the highest high and lowest low over TENKANPERIOD bars including the
            // current one; a 9-bar high of 110 and low of 100 give 105.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");

            // Same midpoint over KIJUNPERIOD bars, 26 by default.
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");

            // A negative REF offset reads forward, so each bar shows the close from KIJUNPERIOD
            // bars later. When CHIKOU_PLT is 0, every bar is NaN and the line is not drawn.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, Double.NaN, REF(C, (-1) * KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");

            // The lower and upper of Tenkan and Kijun on each bar, used below for the fills
            // against the cloud and by colour mode 23.
            FormulaData MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            FormulaData BLTK = (Tenkan >= Kijun);
            BLTK.Name = "BLTK";
            FormulaData BRTK = (Tenkan < Kijun);
            BRTK.Name = "BRTK";

            // The average of Tenkan and Kijun as it stood KIJUNPERIOD bars back, so today's cloud
            // edge was fixed 26 bars ago by default.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");

            // High-low midpoint over twice KIJUNPERIOD (52 bars with the default 26), shifted back
            // by KIJUNPERIOD like SenkouA.
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");

            // Bottom and top of the cloud on each bar, whichever Senkou line is lower or higher.
            FormulaData MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";
            FormulaData BLSAB = (SenkouA >= SenkouB);
            BLSAB.Name = "BLSAB";
            FormulaData BRSAB = (SenkouA < SenkouB);
            BRSAB.Name = "BRSAB";

            // Shades the gap between the lower of Tenkan and Kijun and the cloud top, on bars
            // where both lines sit strictly above the cloud. If either line touches or enters the
            // cloud, there is no fill.
            FormulaData TKSA = FILLRGN((MnTK > MxSAB), MnTK, MxSAB);
            TKSA.SetAttrs("Brush#307FFF00");

            // The opposite case: both lines strictly below the cloud, shading from the higher line
            // down to the cloud bottom. Tenkan 90, Kijun 92, SenkouA 95 and SenkouB 97 give MxTK
            // 92 below MnSAB 95, so 92 to 95 is shaded.
            FormulaData MxTKMnSAB = FILLRGN((MxTK < MnSAB), MxTK, MnSAB);
            MxTKMnSAB.SetAttrs("Brush#30F4A460");

            // The cloud body takes one of two brushes depending on which Senkou line is higher.
            // The last two arguments are the same in both fills; only the condition differs. On
            // bars where the lines are equal, neither fires.
            FormulaData SBSAa = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB);
            SBSAa.SetAttrs("Brush#300000FF");

            FormulaData SBSAb = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB);
            SBSAb.SetAttrs("Brush#30FF0000");

            // Same two-brush scheme for the ribbon between Tenkan and Kijun; equal values leave
            // the bar unshaded.
            FormulaData TKa = FILLRGN((Tenkan > Kijun), Tenkan, Kijun);
            TKa.SetAttrs("Brush#3500FFFF");

            FormulaData TKb = FILLRGN((Kijun > Tenkan), Tenkan, Kijun);
            TKb.SetAttrs("Brush#30FF00FF");

            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            #endregion

            #region Price Deduction

            // The 3-bar average of typical price as of the previous bar, so like MID it ignores
            // the current bar.
            FormulaData DD = (REF(MA((H + L + C) / 3, 3), 1));
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");

            // DD one bar further back, that is the 3-bar average ending two bars before today.
            // Typical prices 10, 11, 12 and 13 on the four bars before today, oldest first, give
            // DD 12 and DD1 11.
            FormulaData DD1 = (REF(DD, 1));
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");

            // The 15-bar average of typical price as of the previous bar; it is plotted and feeds
            // no condition.
            FormulaData WD = (REF(MA((H + L + C) / 3, 15), 1));
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");

            // Upper and lower edges of the DD/DD1 ribbon, which colour mode 22 tests the close
            // against. With DD 12 and DD1 11, PLmx is 12 and PLmn is 11.
            FormulaData PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";

            FormulaData PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";

            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

            // A rising ribbon (DD above DD1) and a falling one get separate brushes; a flat bar
            // with DD equal to DD1 gets neither.
            FormulaData CLDG1 = FILLRGN((DD > DD1), DD, DD1);
            CLDG1.SetAttrs("Brush#5000FF00");

            FormulaData CLD1 = FILLRGN((DD < DD1), DD, DD1);
            CLD1.SetAttrs("Brush#80008000");

            #endregion

            #region Relative Volume Index

            // Each B series is a volume-weighted momentum average over one window n. On every bar,
            // volume divided by its own n-bar average is signed +1 if the close is strictly above
            // the close n bars back, and -1 otherwise, so an unchanged close counts as -1. These
            // signed ratios are then averaged over n bars. With n 4, a close of 105 against 100
            // and volume 2000 against an average of 1000 contributes +2.
            FormulaData B1 = MA(IF(C > (REF(C, 80 / 20)), 1, -1) * (V / (MA(V, 80 / 20))), 80 / 20);
            B1.Name = "B1";
            FormulaData B2 = MA(IF(C > (REF(C, 80 / 10)), 1, -1) * (V / (MA(V, 80 / 10))), 80 / 10);
            B2.Name = "B2";
            // The windows are integer constants: 80/20, 80/10, 60/5 and 80/5 are 4, 8, 12 and 16.
            // From B5 on they run 20 to 80 in steps of 4, so B1 to B20 cover 4 to 80 in steps of 4
            // with no gap.
            FormulaData B3 = MA(IF(C > (REF(C, 60 / 5)), 1, -1) * (V / (MA(V, 60 / 5))), 60 / 5);
            B3.Name = "B3";
            FormulaData B4 = MA(IF(C > (REF(C, 80 / 5)), 1, -1) * (V / (MA(V, 80 / 5))), 80 / 5);
            B4.Name = "B4";
            FormulaData B5 = MA(IF(C > (REF(C, 20)), 1, -1) * (V / (MA(V, 20))), 20);
            B5.Name = "B5";
            FormulaData B6 = MA(IF(C > (REF(C, 24)), 1, -1) * (V / (MA(V, 24))), 24);
            B6.Name = "B6";
            FormulaData B7 = MA(IF(C > (REF(C, 28)), 1, -1) * (V / (MA(V, 28))), 28);
            B7.Name = "B7";
            FormulaData B8 = MA(IF(C > (REF(C, 32)), 1, -1) * (V / (MA(V, 32))), 32);
            B8.Name = "B8";
            FormulaData B9 = MA(IF(C > (REF(C, 36)), 1, -1) * (V / (MA(V, 36))), 36);
            B9.Name = "B9";
            FormulaData B10 = MA(IF(C > (REF(C, 40)), 1, -1) * (V / (MA(V, 40))), 40);
            B10.Name = "B10";
            FormulaData B11 = MA(IF(C > (REF(C, 44)), 1, -1) * (V / (MA(V, 44))), 44);
            B11.Name = "B11";
            FormulaData B12 = MA(IF(C > (REF(C, 48)), 1, -1) * (V / (MA(V, 48))), 48);
            B12.Name = "B12";
            FormulaData B13 = MA(IF(C > (REF(C, 52)), 1, -1) * (V / (MA(V, 52))), 52);
            B13.Name = "B13";
            FormulaData B14 = MA(IF(C > (REF(C, 56)), 1, -1) * (V / (MA(V, 56))), 56);
            B14.Name = "B14";
            FormulaData B15 = MA(IF(C > (REF(C, 60)), 1, -1) * (V / (MA(V, 60))), 60);
            B15.Name = "B15";
            FormulaData B16 = MA(IF(C > (REF(C, 64)), 1, -1) * (V / (MA(V, 64))), 64);
            B16.Name = "B16";
            FormulaData B17 = MA(IF(C > (REF(C, 68)), 1, -1) * (V / (MA(V, 68))), 68);
            B17.Name = "B17";
            FormulaData B18 = MA(IF(C > (REF(C, 72)), 1, -1) * (V / (MA(V, 72))), 72);
            B18.Name = "B18";
            FormulaData B19 = MA(IF(C > (REF(C, 76)), 1, -1) * (V / (MA(V, 76))), 76);
            B19.Name = "B19";
            // B20 uses the longest window, 80 bars for the close reference, the volume average and
            // the outer average, so it needs the most history before it has a value.
            FormulaData B20 = MA(IF(C > (REF(C, 80)), 1, -1) * (V / (MA(V, 80))), 80);
            B20.Name = "B20";

            // Each A flag is 1 when its B average is zero or above and 0 when it is negative, so a
            // zero average counts with the positive side.
            FormulaData A1 = IF(B1 >= 0, 1, 0);
            A1.Name = "A1";
            FormulaData A2 = IF(B2 >= 0, 1, 0);
            A2.Name = "A2";
            FormulaData A3 = IF(B3 >= 0, 1, 0);
            A3.Name = "A3";
            FormulaData A4 = IF(B4 >= 0, 1, 0);
            A4.Name = "A4";
            FormulaData A5 = IF(B5 >= 0, 1, 0);
            A5.Name = "A5";
            FormulaData A6 = IF(B6 >= 0, 1, 0);
            A6.Name = "A6";
            FormulaData A7 = IF(B7 >= 0, 1, 0);
            A7.Name = "A7";
            FormulaData A8 = IF(B8 >= 0, 1, 0);
            A8.Name = "A8";
            FormulaData A9 = IF(B9 >= 0, 1, 0);
            A9.Name = "A9";
            FormulaData A10 = IF(B10 >= 0, 1, 0);
            A10.Name = "A10";
            FormulaData A11 = IF(B11 >= 0, 1, 0);
            A11.Name = "A11";
            FormulaData A12 = IF(B12 >= 0, 1, 0);
            A12.Name = "A12";
            FormulaData A13 = IF(B13 >= 0, 1, 0);
            A13.Name = "A13";
            FormulaData A14 = IF(B14 >= 0, 1, 0);
            A14.Name = "A14";
            FormulaData A15 = IF(B15 >= 0, 1, 0);
            A15.Name = "A15";
            FormulaData A16 = IF(B16 >= 0, 1, 0);
            A16.Name = "A16";
            FormulaData A17 = IF(B17 >= 0, 1, 0);
            A17.Name = "A17";
            FormulaData A18 = IF(B18 >= 0, 1, 0);
            A18.Name = "A18";
            FormulaData A19 = IF(B19 >= 0, 1, 0);
            A19.Name = "A19";
            FormulaData A20 = IF(B20 >= 0, 1, 0);
            A20.Name = "A20";

            // Number of windows whose flag is 1, from 0 when all twenty are negative to 20 when
            // none is. Colour mode 1 compares it with the previous bar's value.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");

            FormulaData TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            // Closeup includes an unchanged close and CloseDn is strictly lower. On every bar with
            // a previous close exactly one holds, so the hollow and filled series of each colour
            // pair never both draw.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";

            // DALDARA picks the colouring mode. Mode 1 compares Total with the previous bar, modes 2
            // to 21 test A1 to A20 (mode k tests A(k-1)), mode 22 uses the price lines and mode 23
            // uses Tenkan and Kijun. AA1 to AA4 carry a value only in modes 1 to 21, and outside
            // their condition they are NaN so that the bar is left undrawn by that series.
            FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK,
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
                                                                                                                                     IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, Double.NaN)))))))))))))))))))));
            // DALDARA is one value, so at most one branch of the nested IF can match. A setting
            // with a fraction, such as 2.5, equals no mode and leaves this series NaN on every
            // bar.
            AA1.Name = "AA1";
            // Matching bars are redrawn with a white fill and dark red outline. AA2 has the same
            // outline with a dark red fill, so a weak reading shows hollow on an up close and
            // solid on a down close.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            // Same conditions as AA1 with CloseDn. In mode 1, a bar where Total fell, for example
            // from 12 to 11, and the close dropped lands here.
            FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK,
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
                                                                                                                 IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, Double.NaN)))))))))))))))))))));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // Opposite of AA1: the same mode tests with Total not lower than before, or the chosen
            // flag at 1. In mode 1 an unchanged Total, 11 then 11, counts here and not in AA1 or
            // AA2. In modes 2 to 21, once the flag and both closes exist, each bar falls into
            // exactly one of AA1 to AA4.
            FormulaData AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK,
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
                                                                                                                                     IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, Double.NaN)))))))))))))))))))));
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            // Blue-filled partner of AA3 for down closes, with the same outline colour.
            FormulaData AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK,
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
                                                                                                                                     IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, Double.NaN)))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // In mode 22 the close is tested against the band between DD and DD1. A close exactly
            // on PLmn, below PLmx, is gold.
            FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, Double.NaN);
            // Close strictly below both short averages. With PLmn 11 and PLmx 12, a close of 10.9
            // is red, hollow or filled by close direction.
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, Double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            // A close at or above the upper edge is blue, so a close of exactly 12 against PLmx 12
            // lands here, not in the gold series.
            FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, Double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, Double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // The strict < PLmx means that when DD equals DD1 the band has zero width and this
            // gold case cannot fire; the close then falls only into AA5 to AA8.
            FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, Double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            // Gold-filled partner of AA9 for down closes. The six mode-22 series split each bar
            // into below, between and at-or-above the ribbon.
            FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, Double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // A close exactly on PLmn or MnTK, below the upper line, is gold.
            FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, Double.NaN);
            // Mode 23 repeats the mode-22 split with the lower and upper of Tenkan and Kijun in
            // place of PLmn and PLmx. Tenkan 50 and Kijun 52 give MnTK 50 and MxTK 52; a close of
            // 49 is red, 51 gold and 52 blue.
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, Double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, Double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, Double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // As in mode 22, the strict < MxTK means that when Tenkan equals Kijun no close is
            // gold.
            FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, Double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, Double.NaN);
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

            #endregion

            // Only these 37 series leave Run. Total, the A and B series, the min and max helpers,
            // Closeup and CloseDn are intermediates and are not in the package.
            return new FormulaPackage(new FormulaData[] {
                MID, HL, LL, HL2, LL2,
                Tenkan, Kijun, Chikou,
                SenkouA, SenkouB,
                TKSA, MxTKMnSAB, SBSAa, SBSAb, TKa, TKb,
                DD, DD1, WD, CLDG1, CLD1,
                AA1, AA2, AA3, AA4,
                AA5, AA6, AA7, AA8,
                AA9, AA10, AA11, AA12,
                AA13, AA14, AA15, AA16 }, "");
        }

        /// <summary>
        /// A fixed title; neither it nor the empty Description below depends on the settings.
        /// </summary>
        public override string LongName => "Clouds";

        public override string Description => "";
    }
}
