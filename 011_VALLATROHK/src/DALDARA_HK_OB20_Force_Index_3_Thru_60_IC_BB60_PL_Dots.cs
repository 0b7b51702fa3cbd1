/*
 * Computes the chart overlays for price bars: a band around a moving typical-price average,
 * Ichimoku-style lines with shaded regions, a short typical-price ribbon, and candles coloured by
 * one of 23 modes. The constructor registers the tunable parameters. Run must point the formula at
 * its data provider before any series is built. It then derives every series from high, low, close
 * and volume, and returns the drawable ones in a single package. Series such as MnTK, PLmx or
 * Total are only helpers for later conditions and are not returned. The DALDARA value picks which
 * group of the sixteen AA candle series can draw at all.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Force_Index_3_Thru_60_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Window length for the MID average and for the STDP of the close that sets the envelope
        /// width.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Multiplier on STDP for the inner envelope HL/LL.
        /// </summary>
        public double P1;
        /// <summary>
        /// Multiplier on STDP for the outer envelope HL2/LL2.
        /// </summary>
        public double P2;
        /// <summary>
        /// High-low window of the tenkan line.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Kijun window. It is also the offset applied to both senkou lines and to chikou, and half
        /// of senkouB's window.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// With 0 the chikou series is NaN on every bar; any other value makes it draw.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Colouring mode: 1 to 21 use the volume-signal tests, 22 the DD/DD1 ribbon, and 23
        /// tenkan/kijun.
        /// </summary>
        public double DALDARA;


        public DALDARA_HK_OB20_Force_Index_3_Thru_60_IC_BB60_PL_Dots()
        {

            // Parameter ranges are given as default, minimum, maximum. The names must match the
            // public fields for values to bind. DALDARA up to 23 covers the modes 1 to 23. With DALDARA 0
            // no bars are coloured.
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Decimal);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.Decimal);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Decimal);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Decimal);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Decimal);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Decimal);
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Decimal);

        }

        /// <summary>
        /// Builds every series in order. Later series reuse earlier ones, so MnTK, MxTK, PLmn,
        /// PLmx, Total and the A flags must exist before the AA expressions that read them.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // This must come first, because H, L, C, V and the series functions read their bars
            // from this provider.
            DataProvider = DP;
            // The BBN-bar average of (H+L+C)/3, taken from the prior bar. With BBN 60 this is the
            // previous bar's 60-bar mean.
            var MID = REF(MA((H + L + C) / 3, BBN), 1);
            MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
            // Only MID is shifted one bar. STDP is taken on the current bar's BBN closes. With MID
            // 100, STDP 2 and P1 1, HL is 102 and LL is 98.
            var HL = MID + P1 * (STDP(CLOSE, BBN));
            HL.Name = "HL"; HL.SetAttrs("Width2,ColorBlack");
            var LL = MID - P1 * (STDP(CLOSE, BBN));
            LL.Name = "LL"; LL.SetAttrs("Width2,ColorBlack");
            // With the same numbers and P2 2, HL2 is 104 and LL2 is 96, so the outer pair sits
            // wider whenever P2 exceeds P1.
            var HL2 = MID + P2 * (STDP(CLOSE, BBN));
            HL2.Name = "HL2"; HL2.SetAttrs("Width2,ColorBlack");
            var LL2 = MID - P2 * (STDP(CLOSE, BBN));
            LL2.Name = "LL2"; LL2.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(MID, false); SETTEXTVISIBLE(HL, false); SETTEXTVISIBLE(LL, false); SETTEXTVISIBLE(HL2, false); SETTEXTVISIBLE(LL2, false);

            // Midpoint of the highest high and lowest low over TENKANPERIOD bars. A 9-bar high of
            // 110 and low of 90 give 100.
            var tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            tenkan.Name = "Tenkan"; tenkan.SetAttrs("ColorCyan");
            // The same midpoint taken over KIJUNPERIOD bars (26 by default).
            var kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            kijun.Name = "Kijun"; kijun.SetAttrs("ColorMagenta");
            // The condition is on a parameter, so it picks one branch for the whole chart. With it
            // on, REF is given the negated kijun period.
            var chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            chikou.Name = "Chikou"; chikou.SetAttrs("ColorBlack");
            // Lower and upper of tenkan and kijun. RGn1, RGn2 and mode 23 compare against these
            // rather than the raw lines.
            var MnTK = MIN(tenkan, kijun); MnTK.Name = "MnTK";
            var MxTK = MAX(tenkan, kijun); MxTK.Name = "MxTK";
            var BLTK = (tenkan >= kijun); BLTK.Name = "BLTK";
            var BRTK = (tenkan < kijun); BRTK.Name = "BRTK";
            // SenkouA is the tenkan/kijun midpoint moved KIJUNPERIOD bars, so the default draws
            // the value from 26 bars earlier.
            var senkouA = REF((tenkan + kijun) / 2, KIJUNPERIOD); senkouA.Name = "SenkouA"; senkouA.SetAttrs("colorBlue");
            // SenkouB uses a window twice the kijun period (52 bars by default) and is moved by
            // the same KIJUNPERIOD as senkouA.
            var senkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD); senkouB.Name = "SenkouB"; senkouB.SetAttrs("Colorred");
            var MnSAB = MIN(senkouA, senkouB); MnSAB.Name = "MnSAB";
            var MxSAB = MAX(senkouA, senkouB); MxSAB.Name = "MxSAB";
            var BLSAB = (senkouA >= senkouB); BLSAB.Name = "BLSAB";
            var BRSAB = (senkouA < senkouB); BRSAB.Name = "BRSAB";
            // Fills from MnTK up to MxSAB only where even the lower of tenkan/kijun is above the
            // higher senkou line, that is, the pair sits wholly above the cloud.
            var RGn1 = FILLRGN(MnTK > MxSAB, MnTK, MxSAB); RGn1.SetAttrs("Brush#307FFF00");//light green		
            // The mirror case: the higher of tenkan/kijun is below the lower senkou line, and it
            // fills the gap beneath the cloud.
            var RGn2 = FILLRGN(MxTK < MnSAB, MxTK, MnSAB); RGn2.SetAttrs("Brush#30F4A460");//Orange		
            // RGn3 and RGn4 shade the cloud by which senkou line is on top. Where they are equal
            // neither fills, and there is no gap to fill anyway.
            var RGn3 = FILLRGN(senkouA > senkouB, senkouA, senkouB); RGn3.SetAttrs("Brush#300000FF");//blue
            var RGn4 = FILLRGN(senkouB > senkouA, senkouA, senkouB); RGn4.SetAttrs("Brush#30FF0000");//Red
            // RGn5 and RGn6 shade between tenkan and kijun in the same way, chosen by which line
            // is higher.
            var RGn5 = FILLRGN(tenkan > kijun, tenkan, kijun); RGn5.SetAttrs("Brush#3500FFFF");//Cyan
            var RGn6 = FILLRGN(kijun > tenkan, tenkan, kijun); RGn6.SetAttrs("Brush#30FF00FF");//magenta
            SETTEXTVISIBLE(tenkan, false); SETTEXTVISIBLE(kijun, false); SETTEXTVISIBLE(chikou, false); SETTEXTVISIBLE(senkouA, false); SETTEXTVISIBLE(senkouB, false);

            // DD is a three-bar typical-price average shifted back one bar, and DD1 lags it by one
            // more bar. PLmx and PLmn bound the ribbon between them, and DALDARA 22 tests against
            // that.
            var DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
            var DD1 = REF(DD, 1);
            DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
            // A slower 15-bar typical-price average, also taken from the prior bar, drawn with DD
            // and DD1.
            var WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn are the upper and lower of DD and DD1. With DD 101 and DD1 99 they are
            // 101 and 99.
            var PLmx = MAX(DD, DD1); PLmx.Name = "PLmx";
            var PLmn = MIN(DD, DD1); PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false); SETTEXTVISIBLE(DD1, false); SETTEXTVISIBLE(WD, false);
            // RG1 and RG2 shade the ribbon by whether DD is rising (DD above DD1) or falling.
            var RG1 = FILLRGN(DD > DD1, DD, DD1); RG1.SetAttrs("Brush#5000FF00");//light green
            var RG2 = FILLRGN(DD < DD1, DD, DD1); RG2.SetAttrs("Brush#80008000");//DarkGreen

            // Volume times the close-to-close change. A close going from 50 to 51 on volume 1000
            // gives 1000, and a fall gives a negative value.
            var RAW = V * (C - REF(C, 1));
            RAW.Name = "RAW";

            // A1 to A20 flag with 1 when the EMA of RAW is non-negative, for periods 3, 6, ... 60
            // (period = 3 × index). Zero counts as 1.
            var A1 = IF(EMA(RAW, 3) >= 0, 1, 0); A1.Name = "A1";
            var A2 = IF(EMA(RAW, 6) >= 0, 1, 0); A2.Name = "A2";
            var A3 = IF(EMA(RAW, 9) >= 0, 1, 0); A3.Name = "A3";
            var A4 = IF(EMA(RAW, 12) >= 0, 1, 0); A4.Name = "A4";
            var A5 = IF(EMA(RAW, 15) >= 0, 1, 0); A5.Name = "A5";
            var A6 = IF(EMA(RAW, 18) >= 0, 1, 0); A6.Name = "A6";
            var A7 = IF(EMA(RAW, 21) >= 0, 1, 0); A7.Name = "A7";
            var A8 = IF(EMA(RAW, 24) >= 0, 1, 0); A8.Name = "A8";
            var A9 = IF(EMA(RAW, 27) >= 0, 1, 0); A9.Name = "A9";
            var A10 = IF(EMA(RAW, 30) >= 0, 1, 0); A10.Name = "A10";
            var A11 = IF(EMA(RAW, 33) >= 0, 1, 0); A11.Name = "A11";
            var A12 = IF(EMA(RAW, 36) >= 0, 1, 0); A12.Name = "A12";
            var A13 = IF(EMA(RAW, 39) >= 0, 1, 0); A13.Name = "A13";
            var A14 = IF(EMA(RAW, 42) >= 0, 1, 0); A14.Name = "A14";
            var A15 = IF(EMA(RAW, 45) >= 0, 1, 0); A15.Name = "A15";
            var A16 = IF(EMA(RAW, 48) >= 0, 1, 0); A16.Name = "A16";
            var A17 = IF(EMA(RAW, 51) >= 0, 1, 0); A17.Name = "A17";
            var A18 = IF(EMA(RAW, 54) >= 0, 1, 0); A18.Name = "A18";
            var A19 = IF(EMA(RAW, 57) >= 0, 1, 0); A19.Name = "A19";
            var A20 = IF(EMA(RAW, 60) >= 0, 1, 0); A20.Name = "A20";
            // Total counts the non-negative EMAs, from 0 to 20. If the EMAs for periods 3 to 30
            // are positive and those for 33 to 60 are negative, Total is 10. Mode 1 compares it
            // with its prior value.
            var Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20; Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");
            var TotalA = MA(Total, 5); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");
            // A close equal to the prior close counts as up. CloseDn is the strict complement, so
            // every bar with a prior close falls in exactly one of them.
            var Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
            var CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";
            // Bar colouring when DALDARA is 1 to 21 with a falling signal: with DALDARA 1 it is Total
            // dropping from the prior bar, and with DALDARA n from 2 to 21 it is A(n-1) being 0. Only
            // one branch can match, since DALDARA is a single value. AA1 takes up-closes (white body)
            // and AA2 takes down-closes (filled body). Any DALDARA outside 1 to 21 gives NaN, so these
            // series draw nothing.
            var AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, (double.NaN)))))))))))))))))))))); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");//Dark Red
            // Mode example: DALDARA 5 reads A4, the 12-period EMA flag. The default DALDARA 2
            // reads A1, the 3-period flag.
            var AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, (double.NaN)))))))))))))))))))))); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");//Dark Red
            // This mirrors AA1/AA2 with the test flipped: Total not falling, or A(n-1) being 1.
            // For each DALDARA from 1 to 21, every bar lands in exactly one of AA1 to AA4, because
            // Closeup and CloseDn are complementary and each A series is only ever 0 or 1.
            var AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, (double.NaN)))))))))))))))))))))); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");//Blue
            var AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, (double.NaN)))))))))))))))))))))); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");//Blue
            // DALDARA 22 colours bars against the DD/DD1 ribbon. A close exactly on PLmn, below
            // PLmx, is gold.
            var AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, (double.NaN)); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");//Red
            // White-bodied (up-close) and filled (down-close) bars share one outline colour in
            // each zone pair, matching the AA1 to AA4 scheme.
            var AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, (double.NaN)); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");//Red
            // Closes on or above PLmx are blue. With PLmx 101 and PLmn 99, a close of 101 is blue,
            // 98 is red, and 100 is gold.
            var AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, (double.NaN)); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");//Blue
            var AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, (double.NaN)); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");//Blue
            // The gold zone is PLmn ≤ close < PLmx. When DD equals DD1 the zone is empty, and
            // every close is either red or blue.
            var AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, (double.NaN)); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");//Var
            var AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, (double.NaN)); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");//Var
            // DALDARA 23 uses the same three zones, taken against the tenkan/kijun pair. The same edge
            // case applies when the close sits exactly on MnTK.
            var AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, (double.NaN)); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");//Red
            var AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, (double.NaN)); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");//Red
            // Closes on or above the higher of tenkan and kijun are blue. When the two lines are
            // equal, gold (AA15/AA16) cannot occur.
            var AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, (double.NaN)); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");//Blue
            var AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, (double.NaN)); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");//Blue
            var AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, (double.NaN)); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");//Var
            var AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, (double.NaN)); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");//Var
            SETTEXTVISIBLE(AA1, false); SETTEXTVISIBLE(AA2, false); SETTEXTVISIBLE(AA3, false); SETTEXTVISIBLE(AA4, false); SETTEXTVISIBLE(AA5, false); SETTEXTVISIBLE(AA6, false); SETTEXTVISIBLE(AA7, false); SETTEXTVISIBLE(AA8, false); SETTEXTVISIBLE(AA9, false); SETTEXTVISIBLE(AA10, false); SETTEXTVISIBLE(AA11, false); SETTEXTVISIBLE(AA12, false); SETTEXTVISIBLE(AA13, false); SETTEXTVISIBLE(AA14, false); SETTEXTVISIBLE(AA15, false); SETTEXTVISIBLE(AA16, false);



            // Returns 37 series: the five band lines, the five Ichimoku lines, six Ichimoku fills,
            // the three ribbon lines, two ribbon fills, then the sixteen AA candle series. Helper
            // series left out of this array are not drawn.
            return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2,
         tenkan, kijun, chikou, senkouA, senkouB, RGn1, RGn2, RGn3, RGn4, RGn5, RGn6,
        DD, DD1, WD, RG1, RG2, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
        }

        /// <summary>
        /// Display name shown for this formula.
        /// </summary>
        public override string LongName { get { return "Clouds"; } }

        /// <summary>
        /// No description text is provided.
        /// </summary>
        public override string Description { get { return ""; } }
    }

}
