/*
 * Builds a chart overlay that draws deviation bands around a lagged typical-price average,
 * Ichimoku lines with shaded regions, a short pivot band and recoloured price bars. The
 * constructor registers seven tunable parameters. Run then reads the price series from the
 * supplied provider and computes each series in one pass, with later blocks reusing earlier ones:
 * the pivot bounds PLmx and PLmn and the Tenkan/Kijun bounds MnTK and MxTK feed the bar rules, and
 * a volume-weighted momentum value feeds twenty trend flags. DALDARA chooses which rule decides
 * the bar colours, and Run returns the plotted series as one package.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Files the formula under the HK category.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class DALDARA_HK_OB20_Weltara_5_Thru_100_IC_BB60_PL_Dots : FormulaBase
    {
        //Parameters
        public double BBN;
        /// <summary>
        /// P1 and P2 scale the population standard deviation of the close for the inner and outer
        /// band pairs; with defaults 1 and 2 and a deviation of 2, the bands sit 2 and 4 away from
        /// MID.
        /// </summary>
        public double P1;
        public double P2;
        /// <summary>
        /// TENKANPERIOD and KIJUNPERIOD are the look-back lengths for the Ichimoku midpoints;
        /// KIJUNPERIOD also sets the shift of both Senkou spans and of Chikou, and SenkouB doubles
        /// it for its window.
        /// </summary>
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        /// <summary>
        /// Any value other than 0 plots Chikou; 0 leaves it NaN on every bar.
        /// </summary>
        public double CHIKOU_PLT;
        public double DALDARA;

        //One time registration of parameters
        public DALDARA_HK_OB20_Weltara_5_Thru_100_IC_BB60_PL_Dots()
        {
            // Each call gives name, default, minimum and maximum in that order, so BBN defaults to
            // 60 within 10 to 100.
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.NORMAL);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.NORMAL);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.NORMAL);

            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.NORMAL);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.NORMAL);
            // Chikou_Plt acts as an on/off switch, registered with the range 0 to 1.
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.NORMAL);
            // DALDARA values run from 0 to 23; 0 turns off all bar colouring, since no branch below
            // tests for it.
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.NORMAL);
        }

        //Formula to calculate
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored before any series is built, so that H, L, C, V and STOCK below come from this
            // provider.
            DataProvider = DP;
            // Bollinger Bands
            var MID = REF(MA((H + L + C) / 3, BBN), 1);
            // MID is the BBN-bar average of the typical price (H+L+C)/3, shifted by REF one bar so
            // each bar shows the average that ended at the bar before.
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // The bands are MID plus or minus a multiple of STDP over the same BBN closes; with
            // MID 100, a deviation of 2, P1 of 1 and P2 of 2, this gives HL 102, LL 98, HL2 104
            // and LL2 96.
            var HL = MID + P1 * STDP(CLOSE, BBN);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");
            var LL = MID - P1 * STDP(CLOSE, BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");
            var HL2 = MID + P2 * STDP(CLOSE, BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");
            var LL2 = MID - P2 * STDP(CLOSE, BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");
            // The band lines still plot, but without their value text.
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);
            // Ichimoku Cloud
            var Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            // Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars;
            // with a high of 110 and a low of 90 it is 100. Kijun applies the same rule over
            // KIJUNPERIOD.
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            var Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // A negative REF reads ahead, so bar t shows the close from KIJUNPERIOD bars later,
            // which places each close KIJUNPERIOD bars back on the chart.
            var Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            // MnTK and MxTK are the lower and the upper of Tenkan and Kijun on each bar; Cloud1,
            // Cloud2 and the DALDARA 23 rule use them.
            var MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            var MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            var BLTK = (Tenkan >= Kijun);
            BLTK.Name = "BLTK";
            var BRTK = (Tenkan < Kijun);
            BRTK.Name = "BRTK";
            // REF by KIJUNPERIOD shows at bar t the value computed KIJUNPERIOD bars earlier, so
            // with 26 the Tenkan/Kijun midpoint from bar t-26 lands on bar t.
            var SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // SenkouB takes the high/low midpoint over twice KIJUNPERIOD bars, 52 with the default
            // of 26, and is shifted the same way.
            var SenkouB = REF((HHV(H, (2 * KIJUNPERIOD)) + LLV(L, (2 * KIJUNPERIOD))) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            // MnSAB and MxSAB bound the space between the two spans, whichever span is on top.
            var MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";
            var MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";
            var BLSAB = (SenkouA >= SenkouB);
            BLSAB.Name = "BLSAB";
            var BRSAB = (SenkouA < SenkouB);
            BRSAB.Name = "BRSAB";
            // FILLRGN shades between its two series on bars where the condition holds. Cloud1
            // fills the gap when both Tenkan and Kijun sit above the whole span band, and Cloud2
            // when both sit below it.
            var Cloud1 = FILLRGN((MnTK > MxSAB), MnTK, MxSAB);
            Cloud1.SetAttrs("Brush#307FFF00");
            var Cloud2 = FILLRGN((MxTK < MnSAB), MxTK, MnSAB);
            Cloud2.SetAttrs("Brush#30F4A460");
            // Cloud3 and Cloud4 shade the span band itself, with one brush for SenkouA on top and
            // another for SenkouB on top; equal spans fill neither.
            var Cloud3 = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB);
            Cloud3.SetAttrs("Brush#300000FF");
            var Cloud4 = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB);
            Cloud4.SetAttrs("Brush#30FF0000");
            // Cloud5 and Cloud6 shade between Tenkan and Kijun in the same way.
            var Cloud5 = FILLRGN((Tenkan > Kijun), Tenkan, Kijun);
            Cloud5.SetAttrs("Brush#3500FFFF");
            var Cloud6 = FILLRGN((Kijun > Tenkan), Tenkan, Kijun);
            Cloud6.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);  
            // Pivot Range Filter
            var DD = REF(MA((H + L + C) / 3, 3), 1);
            // DD is the 3-bar average of the typical price ending at the previous bar, and DD1 is
            // DD one bar further back, so the pair is two overlapping 3-bar averages.
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            var DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // WD is the same lagged average taken over 15 bars.
            var WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn form the pivot band tested by DALDARA 22; with DD at 101 and DD1 at
            // 99, they are 101 and 99.
            var PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            var PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // The green fill marks DD above DD1 and the other fill DD below it; equal values shade
            // neither.
            var PLTColorGreenCloud = FILLRGN((DD > DD1), DD, DD1);
            PLTColorGreenCloud.SetAttrs("Brush#5000FF00");
            var PLTColorRedCloud = FILLRGN((DD < DD1), DD, DD1);
            PLTColorRedCloud.SetAttrs("Brush#80008000");
            // Advance Price Confirmation Counter
            var A = IF((HHV(H, 2) - LLV(L, 2)) == 0, 0, (C - REF(C, 1)) / (HHV(H, 2) - LLV(L, 2)) * (V + REF(V, 1)) / 2);
            // A is the one-bar change in close divided by the two-bar high-low range, times the
            // mean volume of the two bars, and is 0 when that range is 0 so nothing is divided by
            // zero. With highs up to 105, lows down to 95, closes of 100 then 102 and volumes of
            // 3000 then 1000: 2 / 10 * 4000 / 2 = 400.
            A.Name = "A";
            // Each flag is 1 when the EMA of A over its period is zero or more and 0 when it is
            // negative; the periods step by 5, from 5 for A1 to 100 for A20, so An uses period 5n.
            var A1 = IF(EMA(A, 5) >= 0, 1, 0);          
            A1.Name = "A1";
            var A2 = IF(EMA(A, 10) >= 0, 1, 0);           
            A2.Name = "A2";
            var A3 = IF(EMA(A, 15) >= 0, 1, 0);          
            A3.Name = "A3";
            var A4 = IF(EMA(A, 20) >= 0, 1, 0);            
            A4.Name = "A4";
            var A5 = IF(EMA(A, 25) >= 0, 1, 0);            
            A5.Name = "A5";
            var A6 = IF(EMA(A, 30) >= 0, 1, 0);           
            A6.Name = "A6";
            var A7 = IF(EMA(A, 35) >= 0, 1, 0);           
            A7.Name = "A7";
            var A8 = IF(EMA(A, 40) >= 0, 1, 0);           
            A8.Name = "A8";
            var A9 = IF(EMA(A, 45) >= 0, 1, 0);           
            A9.Name = "A9";
            var A10 = IF(EMA(A, 50) >= 0, 1, 0);          
            A10.Name = "A10";
            var A11 = IF(EMA(A, 55) >= 0, 1, 0);          
            A11.Name = "A11";
            var A12 = IF(EMA(A, 60) >= 0, 1, 0);           
            A12.Name = "A12";
            var A13 = IF(EMA(A, 65) >= 0, 1, 0);          
            A13.Name = "A13";
            var A14 = IF(EMA(A, 70) >= 0, 1, 0);           
            A14.Name = "A14";
            var A15 = IF(EMA(A, 75) >= 0, 1, 0);           
            A15.Name = "A15";
            var A16 = IF(EMA(A, 80) >= 0, 1, 0);           
            A16.Name = "A16";
            var A17 = IF(EMA(A, 85) >= 0, 1, 0);          
            A17.Name = "A17";
            var A18 = IF(EMA(A, 90) >= 0, 1, 0);         
            A18.Name = "A18";
            var A19 = IF(EMA(A, 95) >= 0, 1, 0);           
            A19.Name = "A19";
            var A20 = IF(EMA(A, 100) >= 0, 1, 0);            
            A20.Name = "A20";
            // Total counts the flags that are 1, giving 0 to 20; 20 means every EMA from 5 to 100
            // bars is at or above zero.
            var Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            var TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");
            // Advance Price Confirmation Counter PLOT
            var Closeup = (CLOSE >= REF(CLOSE, 1));
            // A close equal to the previous one counts as up, so Closeup and CloseDn never both
            // hold.
            Closeup.Name = "Closeup";
            var CloseDn = (CLOSE < REF(CLOSE, 1));
            CloseDn.Name = "CloseDn";
            // DALDARA picks one rule for the bar colours: 1 compares Total with the previous bar, 2 to
            // 21 test A1 to A20 in turn (DALDARA n uses A(n-1)), and 22 and 23 are handled by AA5 to
            // AA16. Any other value leaves all four series NaN, so no bars are drawn by AA1 to
            // AA4.
            var AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK, IF (DALDARA == 3 & A2 == 0 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK, IF (DALDARA == 7 & A6 == 0 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK, IF (DALDARA == 11 & A10 == 0 & Closeup, STOCK, IF (DALDARA == 12 & A11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK, IF (DALDARA == 16 & A15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            // With DALDARA 2 the rule reads A1, the 5-bar EMA; with 21 it reads A20, the 100-bar
            // EMA. For DALDARA 1, a bar is drawn here when Total drops, say from 14 to 12, on a
            // close at or above the previous close.
            AA1.Name = "AA1";
            // AA1 and AA2 share the dark red outline and differ in brush: white for up closes,
            // dark red for down closes.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            var AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK, IF (DALDARA == 3 & A2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK, IF (DALDARA == 7 & A6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK, IF (DALDARA == 11 & A10 == 0 & CloseDn, STOCK, IF (DALDARA == 12 & A11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, IF (DALDARA == 16 & A15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Mirror of AA1 with the condition flipped to A(n-1) == 1, or Total not falling for
            // DALDARA 1, so every bar with a valid previous close gets exactly one of AA1 to AA4 when
            // DALDARA is 1 to 21.
            var AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK, IF (DALDARA == 4 & A3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK, IF (DALDARA == 7 & A6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK, IF (DALDARA == 11 & A10 == 1 & Closeup, STOCK, IF (DALDARA == 12 & A11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK, IF (DALDARA == 16 & A15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            AA3.Name = "AA3";
            // AA3 and AA4 use blue with the same split between a white brush for up closes and a
            // filled brush for down closes.
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK, IF (DALDARA == 3 & A2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK, IF (DALDARA == 7 & A6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK, IF (DALDARA == 11 & A10 == 1 & CloseDn, STOCK, IF (DALDARA == 12 & A11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, IF (DALDARA == 16 & A15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // For DALDARA 22 the close is placed against the pivot band: below PLmn in red (AA5,
            // AA6), at or above PLmx in blue (AA7, AA8), and in between in gold (AA9, AA10). With
            // PLmx at 101 and PLmn at 99, closes of 98, 101 and 100 land in red, blue and gold.
            var AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // A close exactly on PLmn, below PLmx, is gold.
            var AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 23 repeats the three zones against MnTK and MxTK; with Tenkan at 105 and
            // Kijun at 100, a close of 99 is red, 105 is blue and 102 is gold.
            var AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // A close exactly on MnTK, below MxTK, is gold; when Tenkan equals Kijun the
            // middle band is empty.
            var AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // The bar series hide their value text, as the lines above do.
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
            // The package holds the bands, the Ichimoku lines, the fills, the pivot lines and the
            // sixteen bar series; A1 to A20, Total, TotalA and bounds such as PLmx and MnTK are
            // not in it.
            return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, Cloud1, Cloud2, Cloud3, Cloud4, Cloud5, Cloud6, DD, DD1, WD, PLTColorGreenCloud, PLTColorRedCloud, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
        }

        //Chart Pane
        public override string LongName { get { return "Clouds"; } }
        public override string Description { get { return ""; } }
    }
}
