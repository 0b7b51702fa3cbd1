/*
 * Computes chart series from one data provider in a single Run call. It builds bands around a
 * lagged moving average of the typical price, an Ichimoku-style set of Tenkan, Kijun, Chikou and
 * two Senkou spans with shaded regions, and a short 3/15-bar average ribbon. Twenty RWI_H/RWI_L
 * comparisons over stepped argument pairs become 0/1 votes, which are summed into Total. DALDARA
 * then picks the test that recolours bars: one vote, the change in Total, the ribbon or the
 * Tenkan/Kijun pair. Each of the sixteen AA series returns STOCK where its test and the close
 * direction hold, and NaN elsewhere. Run sets DataProvider before any price reference, and only
 * the series placed in the returned package leave the method.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// Chart study that draws 60-bar bands, an Ichimoku cloud and 3/15-bar ribbons, then recolours
    /// price bars by one of several modes chosen with DALDARA.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class DALDARA_HK_OB20_RWI_3_Thru_60_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Bar count for both the band average and the population standard deviation, so with 60
        /// both look back 60 bars.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Multiplier on STDP for the inner pair HL/LL; with MID 100, STDP 2 and P1 1 they sit at
        /// 102 and 98.
        /// </summary>
        public double P1;
        /// <summary>
        /// Multiplier for the outer pair HL2/LL2; with the same MID and STDP, P2 2 gives 104 and
        /// 96.
        /// </summary>
        public double P2;
        /// <summary>
        /// Window for Tenkan's high/low midpoint.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Used three ways: as Kijun's window, as half of SenkouB's window (2 * KIJUNPERIOD), and
        /// as the shift applied to Chikou and both Senkou spans.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Chikou switch: 0 makes Chikou NaN on every bar; any other value plots the close read
        /// KIJUNPERIOD bars ahead.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Selects the bar-colouring mode. 1 uses the change in Total, 2 to 21 use the single vote
        /// A(DALDARA-1), 22 uses the DD/DD1 ribbon and 23 uses Tenkan/Kijun. 0 matches no branch, so no
        /// bars are recoloured.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Registers the seven tunable parameters; the DALDARA entry's 0 and 23 match the range of
        /// modes that the nested IFs in Run test.
        /// </summary>
        public DALDARA_HK_OB20_RWI_3_Thru_60_IC_BB60_PL_Dots()
        {
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.General);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.General);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.General);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.General);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.General);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.General);
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.General);
        }
        /// <summary>
        /// Builds every series in dependency order, since later series reference earlier locals;
        /// for example, MnTK must exist before GreenArea and AA11 to AA16 can use it.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set first so that H, L, C and CLOSE below read from DP.
            DataProvider = DP;
            
            // Typical price (H+L+C)/3 is averaged over BBN bars and shifted one bar back, so the
            // band centre on a bar uses only earlier bars.
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            
            // The spread uses STDP of CLOSE on the current bar, without the one-bar shift applied
            // to MID, so the centre lags while the width does not.
            FormulaData HL = MID + P1 * STDP(CLOSE, BBN);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");
            
            FormulaData LL = MID - P1 * STDP(CLOSE, BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");
            
            // HL2/LL2 reuse the same STDP and differ only in the multiplier, so the outer pair
            // sits P2/P1 times as far from MID as the inner pair (twice as far with 2 and 1).
            FormulaData HL2 = MID + P2 * STDP(CLOSE, BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");
            
            FormulaData LL2 = MID - P2 * STDP(CLOSE, BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");
            
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);

            // Midpoint of the highest high and lowest low over TENKANPERIOD bars; a high of 110
            // and a low of 90 give 100.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            
            // REF with a negative offset reads KIJUNPERIOD bars ahead, so with 26 each bar shows
            // the close from 26 bars later.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");

            // Lower and upper of Tenkan/Kijun; they bound the gold zone in mode 23 and form the
            // edges of GreenArea and RedArea.
            FormulaData MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            (Tenkan >= Kijun).Name = "BLTK";
            (Tenkan < Kijun).Name = "BRTK";

            // Average of Tenkan and Kijun taken KIJUNPERIOD bars back, so each bar shows the value
            // computed that many bars earlier.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            
            // With KIJUNPERIOD 26 this takes the high/low midpoint over 52 bars, then applies the
            // same 26-bar shift as SenkouA.
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            
            // Cloud bounds taken regardless of which span is higher, for the region tests below.
            FormulaData MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";
            (SenkouA >= SenkouB).Name = "BLSAB";
            (SenkouA < SenkouB).Name = "BRSAB";

            // Shades from MnTK up to MxSAB only where both Tenkan and Kijun sit above the whole
            // cloud; a bar with either line inside the cloud gets no green fill.
            FormulaData GreenArea = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
            GreenArea.SetAttrs("Brush#307FFF00");
            
            // Mirror case: fills only where both lines lie below the cloud's lower edge MnSAB.
            FormulaData RedArea = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
            RedArea.SetAttrs("Brush#30F4A460");
            
            // The two cloud fills split on which span is higher; where SenkouA equals SenkouB
            // neither condition holds, so that bar is not filled.
            FormulaData AAB = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            AAB.SetAttrs("Brush#300000FF");
            
            FormulaData BBB = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            BBB.SetAttrs("Brush#30FF0000");
            
            // Same split for the gap between Tenkan and Kijun; equal values leave that bar
            // unfilled.
            FormulaData AR = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
            AR.SetAttrs("Brush#3500FFFF");
            
            FormulaData BR = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
            BR.SetAttrs("Brush#30FF00FF");
            
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);
            
            // Three-bar typical-price average shifted one bar like MID; DD1 shifts it one more
            // bar, so the pair compares consecutive values.
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            
            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            
            // Fifteen-bar version of the same lagged typical-price average.
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            
            // Top and bottom of the DD/DD1 ribbon for mode 22; DD 101 and DD1 99 give PLmx 101 and
            // PLmn 99.
            FormulaData PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";
            
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            
            // PLa fills where DD rose from its previous value and PLc where it fell; equal values
            // fill neither.
            FormulaData PLa = FILLRGN(DD > DD1, DD, DD1);
            PLa.SetAttrs("Brush#5000FF00");
            FormulaData PLc = FILLRGN(DD < DD1, DD, DD1);
            PLc.SetAttrs("Brush#80008000");
            
            // Twenty RWI_H/RWI_L pairs share argument pairs whose second value steps by 3 from 3
            // to 60, each starting where the previous ended, except the first, which starts at 2.
            // Pair n feeds vote An, so DALDARA n+1 selects it.
            FormulaData RWIH1 = RWI_H(2, 3);
            RWIH1.Name = "RWIH1";
            RWIH1.SetAttrs("colorblue");
            FormulaData RWIL1 = RWI_L(2, 3);
            RWIL1.Name = "RWIL1";
            RWIL1.SetAttrs("colorred");
            FormulaData RWIH2 = RWI_H(3, 6);
            RWIH2.Name = "RWIH2";
            RWIH2.SetAttrs("colorblue");
            FormulaData RWIL2 = RWI_L(3, 6);
            RWIL2.Name = "RWIL2";
            RWIL2.SetAttrs("colorred");
            FormulaData RWIH3 = RWI_H(6, 9);
            RWIH3.Name = "RWIH3";
            RWIH3.SetAttrs("colorblue");
            FormulaData RWIL3 = RWI_L(6, 9);
            RWIL3.Name = "RWIL3";
            RWIL3.SetAttrs("colorred");
            FormulaData RWIH4 = RWI_H(9, 12);
            RWIH4.Name = "RWIH4";
            RWIH4.SetAttrs("colorblue");
            FormulaData RWIL4 = RWI_L(9, 12);
            RWIL4.Name = "RWIL4";
            RWIL4.SetAttrs("colorred");
            FormulaData RWIH5 = RWI_H(12, 15);
            RWIH5.Name = "RWIH5";
            RWIH5.SetAttrs("colorblue");
            FormulaData RWIL5 = RWI_L(12, 15);
            RWIL5.Name = "RWIL5";
            RWIL5.SetAttrs("colorred");
            FormulaData RWIH6 = RWI_H(15, 18);
            RWIH6.Name = "RWIH6";
            RWIH6.SetAttrs("colorblue");
            FormulaData RWIL6 = RWI_L(15, 18);
            RWIL6.Name = "RWIL6";
            RWIL6.SetAttrs("colorred");
            FormulaData RWIH7 = RWI_H(18, 21);
            RWIH7.Name = "RWIH7";
            RWIH7.SetAttrs("colorblue");
            FormulaData RWIL7 = RWI_L(18, 21);
            RWIL7.Name = "RWIL7";
            RWIL7.SetAttrs("colorred");
            FormulaData RWIH8 = RWI_H(21, 24);
            RWIH8.Name = "RWIH8";
            RWIH8.SetAttrs("colorblue");
            FormulaData RWIL8 = RWI_L(21, 24);
            RWIL8.Name = "RWIL8";
            RWIL8.SetAttrs("colorred");
            FormulaData RWIH9 = RWI_H(24, 27);
            RWIH9.Name = "RWIH9";
            RWIH9.SetAttrs("colorblue");
            FormulaData RWIL9 = RWI_L(24, 27);
            RWIL9.Name = "RWIL9";
            RWIL9.SetAttrs("colorred");
            FormulaData RWIH10 = RWI_H(27, 30);
            RWIH10.Name = "RWIH10";
            RWIH10.SetAttrs("colorblue");
            FormulaData RWIL10 = RWI_L(27, 30);
            RWIL10.Name = "RWIL10";
            RWIL10.SetAttrs("colorred");
            FormulaData RWIH11 = RWI_H(30, 33);
            RWIH11.Name = "RWIH11";
            RWIH11.SetAttrs("colorblue");
            FormulaData RWIL11 = RWI_L(30, 33);
            RWIL11.Name = "RWIL11";
            RWIL11.SetAttrs("colorred");
            FormulaData RWIH12 = RWI_H(33, 36);
            RWIH12.Name = "RWIH12";
            RWIH12.SetAttrs("colorblue");
            FormulaData RWIL12 = RWI_L(33, 36);
            RWIL12.Name = "RWIL12";
            RWIL12.SetAttrs("colorred");
            FormulaData RWIH13 = RWI_H(36, 39);
            RWIH13.Name = "RWIH13";
            RWIH13.SetAttrs("colorblue");
            FormulaData RWIL13 = RWI_L(36, 39);
            RWIL13.Name = "RWIL13";
            RWIL13.SetAttrs("colorred");
            FormulaData RWIH14 = RWI_H(39, 42);
            RWIH14.Name = "RWIH14";
            RWIH14.SetAttrs("colorblue");
            FormulaData RWIL14 = RWI_L(39, 42);
            RWIL14.Name = "RWIL14";
            RWIL14.SetAttrs("colorred");
            FormulaData RWIH15 = RWI_H(42, 45);
            RWIH15.Name = "RWIH15";
            RWIH15.SetAttrs("colorblue");
            FormulaData RWIL15 = RWI_L(42, 45);
            RWIL15.Name = "RWIL15";
            RWIL15.SetAttrs("colorred");
            FormulaData RWIH16 = RWI_H(45, 48);
            RWIH16.Name = "RWIH16";
            RWIH16.SetAttrs("colorblue");
            FormulaData RWIL16 = RWI_L(45, 48);
            RWIL16.Name = "RWIL16";
            RWIL16.SetAttrs("colorred");
            FormulaData RWIH17 = RWI_H(48, 51);
            RWIH17.Name = "RWIH17";
            RWIH17.SetAttrs("colorblue");
            FormulaData RWIL17 = RWI_L(48, 51);
            RWIL17.Name = "RWIL17";
            RWIL17.SetAttrs("colorred");
            FormulaData RWIH18 = RWI_H(51, 54);
            RWIH18.Name = "RWIH18";
            RWIH18.SetAttrs("colorblue");
            FormulaData RWIL18 = RWI_L(51, 54);
            RWIL18.Name = "RWIL18";
            RWIL18.SetAttrs("colorred");
            FormulaData RWIH19 = RWI_H(54, 57);
            RWIH19.Name = "RWIH19";
            RWIH19.SetAttrs("colorblue");
            FormulaData RWIL19 = RWI_L(54, 57);
            RWIL19.Name = "RWIL19";
            RWIL19.SetAttrs("colorred");
            FormulaData RWIH20 = RWI_H(57, 60);
            RWIH20.Name = "RWIH20";
            RWIH20.SetAttrs("colorblue");
            FormulaData RWIL20 = RWI_L(57, 60);
            RWIL20.Name = "RWIL20";
            RWIL20.SetAttrs("colorred");
            
            // Each vote is 1 when the high line is at or above the low line and 0 otherwise, so a
            // tie counts as 1.
            FormulaData A1 = IF(RWIH1 >= RWIL1, 1, 0);
            A1.Name = "A1";
            FormulaData A2 = IF(RWIH2 >= RWIL2, 1, 0);
            A2.Name = "A2";
            FormulaData A3 = IF(RWIH3 >= RWIL3, 1, 0);
            A3.Name = "A3";
            FormulaData A4 = IF(RWIH4 >= RWIL4, 1, 0);
            A4.Name = "A4";
            FormulaData A5 = IF(RWIH5 >= RWIL5, 1, 0);
            A5.Name = "A5";
            FormulaData A6 = IF(RWIH6 >= RWIL6, 1, 0);
            A6.Name = "A6";
            FormulaData A7 = IF(RWIH7 >= RWIL7, 1, 0);
            A7.Name = "A7";
            FormulaData A8 = IF(RWIH8 >= RWIL8, 1, 0);
            A8.Name = "A8";
            FormulaData A9 = IF(RWIH9 >= RWIL9, 1, 0);
            A9.Name = "A9";
            FormulaData A10 = IF(RWIH10 >= RWIL10, 1, 0);
            A10.Name = "A10";
            FormulaData A11 = IF(RWIH11 >= RWIL11, 1, 0);
            A11.Name = "A11";
            FormulaData A12 = IF(RWIH12 >= RWIL12, 1, 0);
            A12.Name = "A12";
            FormulaData A13 = IF(RWIH13 >= RWIL13, 1, 0);
            A13.Name = "A13";
            FormulaData A14 = IF(RWIH14 >= RWIL14, 1, 0);
            A14.Name = "A14";
            FormulaData A15 = IF(RWIH15 >= RWIL15, 1, 0);
            A15.Name = "A15";
            FormulaData A16 = IF(RWIH16 >= RWIL16, 1, 0);
            A16.Name = "A16";
            FormulaData A17 = IF(RWIH17 >= RWIL17, 1, 0);
            A17.Name = "A17";
            FormulaData A18 = IF(RWIH18 >= RWIL18, 1, 0);
            A18.Name = "A18";
            FormulaData A19 = IF(RWIH19 >= RWIL19, 1, 0);
            A19.Name = "A19";
            FormulaData A20 = IF(RWIH20 >= RWIL20, 1, 0);
            A20.Name = "A20";
            
            // Sum of the twenty votes, from 0 to 20. Mode 1 compares it with the previous bar, so
            // a drop from 12 to 11 counts as falling and an unchanged 12 does not.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 +
                               A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            
            FormulaData TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");
            
            // Closeup and CloseDn are complements, so an unchanged close counts as up. Every AA
            // test pairs its condition with one of them, which chooses between a white brush and a
            // coloured brush.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";
            
            // In these nested IFs, DALDARA holds a single value, so at most one branch can match. For
            // example, DALDARA=5 tests A4, the 9-to-12 window. Mode 1 instead colours by whether Total
            // fell from the previous bar.
            FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            // For modes 1 to 21, AA1 to AA4 cover the four pairings of a 0 vote (or falling Total)
            // or its opposite with an up or down close, so at most one of them returns STOCK on a
            // bar. Example: mode 5 with A4 0 and a close rising from 50 to 51 picks AA1, a
            // white-brushed dark red bar.
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            
            // Same chain as AA1 but with CloseDn, so the same 0 vote or falling Total on a lower
            // close gives a dark red filled bar.
            FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            
            // Complement of AA1: vote 1, or Total at or above its previous value, on an up close
            // gives a white-brushed blue bar.
            FormulaData AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            
            // Vote 1 or a non-falling Total on a lower close gives a filled blue bar; AA3 and AA4
            // together take the bars that AA1 and AA2 leave in the chosen mode.
            FormulaData AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            
            // In mode 22, a close below the ribbon is red, at or above its top is blue, and
            // inside (or on PLmn) is gold. A close exactly on PLmn, below PLmx, is gold.
            FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            
            FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            
            FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            
            FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            
            FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            
            FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            
            // Mode 23 repeats the mode 22 zones with MnTK and MxTK as bounds. Tenkan 100 and Kijun
            // 104 make closes below 100 red, closes from 100 up to but not including 104 gold, and
            // closes of 104 or more blue. Tenkan equal to Kijun leaves no gold zone.
            FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            
            FormulaData AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            
            FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            
            FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            
            FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            
            FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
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

            // Only the series in this array are returned; intermediates such as MnTK, PLmx, the
            // RWI lines, the votes and Total feed the tests above but are not part of the package.
            return new FormulaPackage(new FormulaData[] {
                MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, GreenArea, RedArea,
                AAB, BBB, AR, BR, DD, DD1, WD, PLa, PLc, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8,
                AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16
            }, "");
        }
        
        /// <summary>
        /// Fixed display name, the same for every parameter setting.
        /// </summary>
        public override string LongName
        {
            get { return "Clouds"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
