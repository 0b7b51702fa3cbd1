/*
 * Draws a price-chart overlay and colours bars. It builds bands around a lagged typical-price
 * average, Tenkan, Kijun, Chikou and Senkou lines with filled regions between them, a short pivot
 * pair, and one bar-colouring rule picked by DALDARA. The constructor registers the inputs, and
 * Run reads the public fields of the same names. Run first sets the data provider and then builds
 * every series from its bars. For colouring, PB feeds twenty moving averages, their 0/1 flags feed
 * Total, and sixteen AA series each return STOCK or NaN per bar. Run hands back one FormulaPackage
 * of the series to draw.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;




/************************************************
* Name    : DALDARA_HK_OB20_PctB_Barics_3_Thru_60_IC_BB60_PL_Dots
* Created : 23.02.2025 14:26:37
************************************************/
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_PctB_Barics_3_Thru_60_IC_BB60_PL_Dots: FormulaBase
    {


        /// <summary>
        /// BBN is both the averaging length of MID and the STDP window, so changing it moves the
        /// centre line and resizes all four bands together.
        /// </summary>
        public double BBN ;
        /// <summary>
        /// P1 scales the inner bands and P2 the outer ones. Their ranges of 0.8 to 3 and 1.8 to 4
        /// overlap, so P1 can exceed P2, and then the inner pair lies outside the outer pair.
        /// </summary>
        public double P1  ;
        public double P2 ;
        public double TENKANPERIOD;
        /// <summary>
        /// KIJUNPERIOD also sets the forward shift of both Senkou lines and the Chikou offset, and
        /// twice its value is the SenkouB window: 52 bars with the default of 26.
        /// </summary>
        public double KIJUNPERIOD ;
        /// <summary>
        /// CHIKOU_PLT equal to 0 makes Chikou NaN on every bar. Any other value draws it.
        /// </summary>
        public double CHIKOU_PLT ;
        /// <summary>
        /// Each rule compares DALDARA with whole numbers using ==, so a fractional value such as
        /// 2.5 matches no rule and no bar is coloured.
        /// </summary>
        public double DALDARA ;
        public DALDARA_HK_OB20_PctB_Barics_3_Thru_60_IC_BB60_PL_Dots()
        {
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.REAL);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.REAL);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.REAL);
            AddParam("TenkanPeriod", "9", "0", "100", "",FormulaParamType.REAL);
            AddParam("KijunPeriod", "26", "0", "100", "",FormulaParamType.REAL);
            AddParam("Chikou_Plt", "0", "0", "1", "",FormulaParamType.REAL);
            // DALDARA ranges from 0 to 23. Values 1 to 21 select a PBarics rule, 22 the pivot rule and
            // 23 the Tenkan/Kijun rule. Value 0 leaves bars uncoloured.
            AddParam("DALDARA", "2", "0", "23", "",FormulaParamType.REAL);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is assigned before any series is built, because H, L, C, O, CLOSE and
            // STOCK below are read from the bars it supplies.
            DataProvider = DP;

            // Bollinger Bands
            var MID = REF(MA((H + L + C) / 3, BBN), 1);
            // MID is the BBN-bar average of (H+L+C)/3 taken one bar back, while the STDP spread
            // added to it uses closes up to the current bar.
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // Example: with MID 100 and STDP 2, P1 1 gives HL 102 and LL 98, and P2 2 gives HL2
            // 104 and LL2 96.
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
            // The five band lines stay drawn, and only their value text is switched off.
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);

            // IC Lines   
            var Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            // Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars.
            // With a high of 110 and a low of 100 it is 105. Kijun uses the same formula over
            // KIJUNPERIOD.
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            var Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // REF is given a negated period here, the opposite sign to the Senkou shifts below.
            var Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");

            // IC Cloud
            var MnTK = MIN(new[] { Tenkan, Kijun });
            // MnTK and MxTK are the lower and upper edges of the Tenkan/Kijun band on each bar.
            // The cloud fills and the DALDARA 23 rule use them.
            MnTK.Name = "MnTK";
            var MxTK = MAX(new[] { Tenkan, Kijun });
            MxTK.Name = "MxTK";
            var BLTK = (Tenkan >= Kijun); BLTK.Name = "BLTK";
            var BRTK = (Tenkan < Kijun); BRTK.Name = "BRTK";
            // SenkouA is the Tenkan/Kijun midpoint from KIJUNPERIOD bars back. With Tenkan 105 and
            // Kijun 103 that many bars ago, it reads 104.
            var SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // SenkouB takes the high/low midpoint over twice KIJUNPERIOD and applies the same
            // KIJUNPERIOD shift as SenkouA.
            var SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            var MnSAB = MIN(new[] { SenkouA, SenkouB });
            MnSAB.Name = "MnSAB";
            var MxSAB = MAX(new[] { SenkouA, SenkouB });
            MxSAB.Name = "MxSAB";
            var BLSAB = (SenkouA >= SenkouB);
            BLSAB.Name = "BLSAB";
            var BRSAB = (SenkouA < SenkouB); BRSAB.Name = "BRSAB";
            // CBG fills only where the whole Tenkan/Kijun band sits above the whole Senkou cloud,
            // and CGG only where it sits wholly below. Bars where the two overlap get neither
            // fill.
            var CBG = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
            CBG.SetAttrs("Brush#307FFF00");
            var CGG = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
            CGG.SetAttrs("Brush#30F4A460");
            // CGB and CBR pass the same two edges and differ only in which line must be higher.
            // Equal Senkou values fill neither.
            var CGB = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            CGB.SetAttrs("Brush#300000FF");
            var CBR = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            CBR.SetAttrs("Brush#30FF0000");
            // CBS and CBP split the Tenkan/Kijun band the same way, so a bar with Tenkan equal to
            // Kijun is left unfilled.
            var CBS = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
            CBS.SetAttrs("Brush#3500FFFF");
            var CBP = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
            CBP.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            // Pivot Line
            var DD = REF(MA((H + L + C) / 3, 3), 1);
            // DD is the 3-bar typical-price average one bar back, and DD1 shifts it once more, so
            // DD1 reflects the average ending two bars back. WD repeats this over 15 bars.
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            var DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            var WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn are not drawn themselves; only the DALDARA 22 rule reads them as the
            // upper and lower edge of the pivot pair.
            var PLmx = MAX(new[] { DD, DD1 });
            PLmx.Name = "PLmx";
            var PLmn = MIN(new[] { DD, DD1 });
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // Pivot Regions
            var Blue = FILLRGN(DD > DD1, DD, DD1);
            Blue.SetAttrs("Brush#5000FF00");
            var Gray = FILLRGN(DD < DD1, DD, DD1);
            Gray.SetAttrs("Brush#80008000");

            // PBarics
            var PB = IF(H > L, 100 * (IF(H > O, H - O + C - L, C - L) / (IF(H > O, H - O + C - L, C - L) + IF(O > L, O - L + H - C, H - C))), 50.0);
            PB.Name = "PB";
            // PBn averages PB over 3n bars, so PB1 uses 3 bars and PB20 uses 60. Each longer
            // average needs more history before it has values.
            var PB1 = MA(PB, 3);
            PB1.Name = "PB1";
            var PB2 = MA(PB, 6);
            PB2.Name = "PB2";
            var PB3 = MA(PB, 9);
            PB3.Name = "PB3";
            var PB4 = MA(PB, 12);
            PB4.Name = "PB4";
            var PB5 = MA(PB, 15);
            PB5.Name = "PB5";
            var PB6 = MA(PB, 18);
            PB6.Name = "PB6";
            var PB7 = MA(PB, 21);
            PB7.Name = "PB7";
            var PB8 = MA(PB, 24);
            PB8.Name = "PB8";
            var PB9 = MA(PB, 27);
            PB9.Name = "PB9";
            var PB10 = MA(PB, 30);
            PB10.Name = "PB10";
            var PB11 = MA(PB, 33);
            PB11.Name = "PB11";
            var PB12 = MA(PB, 36);
            PB12.Name = "PB12";
            var PB13 = MA(PB, 39);
            PB13.Name = "PB13";
            var PB14 = MA(PB, 42);
            PB14.Name = "PB14";
            var PB15 = MA(PB, 45);
            PB15.Name = "PB15";
            var PB16 = MA(PB, 48);
            PB16.Name = "PB16";
            var PB17 = MA(PB, 51);
            PB17.Name = "PB17";
            var PB18 = MA(PB, 54);
            PB18.Name = "PB18";
            var PB19 = MA(PB, 57);
            PB19.Name = "PB19";
            var PB20 = MA(PB, 60);
            PB20.Name = "PB20";
            // Each flag is 1 when its average is at least 50, so an average of exactly 50 counts
            // as strong.
            var A1 = (IF(PB1 >= 50, 1, 0));
            A1.Name = "A1";
            var A2 = (IF(PB2 >= 50, 1, 0));
            A2.Name = "A2";
            var A3 = IF(PB3 >= 50, 1, 0);
            A3.Name = "A3";
            var A4 = IF(PB4 >= 50, 1, 0);
            A4.Name = "A4";
            var A5 = IF(PB5 >= 50, 1, 0);
            A5.Name = "A5";
            var A6 = IF(PB6 >= 50, 1, 0);
            A6.Name = "A6";
            var A7 = IF(PB7 >= 50, 1, 0);
            A7.Name = "A7";
            var A8 = IF(PB8 >= 50, 1, 0);
            A8.Name = "A8";
            var A9 = IF(PB9 >= 50, 1, 0);
            A9.Name = "A9";
            var A10 = IF(PB10 >= 50, 1, 0);
            A10.Name = "A10";
            var A11 = IF(PB11 >= 50, 1, 0);
            A11.Name = "A11";
            var A12 = IF(PB12 >= 50, 1, 0);
            A12.Name = "A12";
            var A13 = IF(PB13 >= 50, 1, 0);
            A13.Name = "A13";
            var A14 = IF(PB14 >= 50, 1, 0);
            A14.Name = "A14";
            var A15 = IF(PB15 >= 50, 1, 0);
            A15.Name = "A15";
            var A16 = IF(PB16 >= 50, 1, 0);
            A16.Name = "A16";
            var A17 = IF(PB17 >= 50, 1, 0);
            A17.Name = "A17";
            var A18 = IF(PB18 >= 50, 1, 0);
            A18.Name = "A18";
            var A19 = IF(PB19 >= 50, 1, 0);
            A19.Name = "A19";
            var A20 = IF(PB20 >= 50, 1, 0);
            A20.Name = "A20";
            // Total counts the flags, so it always lies between 0 and 20. With DALDARA 1 a falling
            // Total marks the bar as weakening.
            var Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            // Example: if PB1 to PB12 are at or above 50 and PB13 to PB20 are below, Total is 12.
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            var TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");


            // DALDARA

            var Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
            // Closeup uses >=, so an unchanged close counts as up. The two series are complements,
            // and every bar falls into one of them.
            var CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";

            // The nested IF picks one rule by DALDARA. DALDARA 1 compares Total with the previous bar, and
            // DALDARA n from 2 to 21 reads A(n-1). For example, DALDARA 5 uses A4, which is the 12-bar
            // average PB4. For any other DALDARA every AA1 to AA4 value is NaN, so these four series
            // colour nothing.
            var AA1 = IF((DALDARA == 1 & Total < REF(Total, 1) & Closeup), STOCK, IF((DALDARA == 2 & A1 == 0 & Closeup), STOCK, IF((DALDARA == 3 & A2 == 0 & Closeup), STOCK, IF((DALDARA == 4 & A3 == 0 & Closeup), STOCK, IF((DALDARA == 5 & A4 == 0 & Closeup), STOCK, IF((DALDARA == 6 & A5 == 0 & Closeup), STOCK, IF((DALDARA == 7 & A6 == 0 & Closeup), STOCK, IF((DALDARA == 8 & A7 == 0 & Closeup), STOCK, IF((DALDARA == 9 & A8 == 0 & Closeup), STOCK, IF((DALDARA == 10 & A9 == 0 & Closeup), STOCK, IF((DALDARA == 11 & A10 == 0 & Closeup), STOCK, IF((DALDARA == 12 & A11 == 0 & Closeup), STOCK, IF((DALDARA == 13 & A12 == 0 & Closeup), STOCK, IF((DALDARA == 14 & A13 == 0 & Closeup), STOCK, IF((DALDARA == 15 & A14 == 0 & Closeup), STOCK, IF((DALDARA == 16 & A15 == 0 & Closeup), STOCK, IF((DALDARA == 17 & A16 == 0 & Closeup), STOCK, IF((DALDARA == 18 & A17 == 0 & Closeup), STOCK, IF((DALDARA == 19 & A18 == 0 & Closeup), STOCK, IF((DALDARA == 20 & A19 == 0 & Closeup), STOCK, IF((DALDARA == 21 & A20 == 0 & Closeup), STOCK, double.NaN)))))))))))))))))))));
            AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // This mirrors AA1 with CloseDn, so for a given DALDARA from 1 to 21 AA1 to AA4 split each
            // bar by close direction and rule result. Exactly one of the four is non-NaN on bars
            // where both inputs exist.
            var AA2 = IF((DALDARA == 1 & Total < REF(Total, 1) & CloseDn), STOCK, IF((DALDARA == 2 & A1 == 0 & CloseDn), STOCK, IF((DALDARA == 3 & A2 == 0 & CloseDn), STOCK, IF((DALDARA == 4 & A3 == 0 & CloseDn), STOCK, IF((DALDARA == 5 & A4 == 0 & CloseDn), STOCK, IF((DALDARA == 6 & A5 == 0 & CloseDn), STOCK, IF((DALDARA == 7 & A6 == 0 & CloseDn), STOCK, IF((DALDARA == 8 & A7 == 0 & CloseDn), STOCK, IF((DALDARA == 9 & A8 == 0 & CloseDn), STOCK, IF((DALDARA == 10 & A9 == 0 & CloseDn), STOCK, IF((DALDARA == 11 & A10 == 0 & CloseDn), STOCK, IF((DALDARA == 12 & A11 == 0 & CloseDn), STOCK, IF((DALDARA == 13 & A12 == 0 & CloseDn), STOCK, IF((DALDARA == 14 & A13 == 0 & CloseDn), STOCK, IF((DALDARA == 15 & A14 == 0 & CloseDn), STOCK, IF((DALDARA == 16 & A15 == 0 & CloseDn), STOCK, IF((DALDARA == 17 & A16 == 0 & CloseDn), STOCK, IF((DALDARA == 18 & A17 == 0 & CloseDn), STOCK, IF((DALDARA == 19 & A18 == 0 & CloseDn), STOCK, IF((DALDARA == 20 & A19 == 0 & CloseDn), STOCK, IF((DALDARA == 21 & A20 == 0 & CloseDn), STOCK, double.NaN)))))))))))))))))))));
            AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // AA3 and AA4 take the opposite rule result: Total not falling for DALDARA 1, or the
            // selected flag equal to 1 for 2 to 21. A Total equal to the previous bar therefore
            // lands here, not in AA1 or AA2.
            var AA3 = IF((DALDARA == 1 & Total >= REF(Total, 1) & Closeup), STOCK, IF((DALDARA == 2 & A1 == 1 & Closeup), STOCK, IF((DALDARA == 3 & A2 == 1 & Closeup), STOCK, IF((DALDARA == 4 & A3 == 1 & Closeup), STOCK, IF((DALDARA == 5 & A4 == 1 & Closeup), STOCK, IF((DALDARA == 6 & A5 == 1 & Closeup), STOCK, IF((DALDARA == 7 & A6 == 1 & Closeup), STOCK, IF((DALDARA == 8 & A7 == 1 & Closeup), STOCK, IF((DALDARA == 9 & A8 == 1 & Closeup), STOCK, IF((DALDARA == 10 & A9 == 1 & Closeup), STOCK, IF((DALDARA == 11 & A10 == 1 & Closeup), STOCK, IF((DALDARA == 12 & A11 == 1 & Closeup), STOCK, IF((DALDARA == 13 & A12 == 1 & Closeup), STOCK, IF((DALDARA == 14 & A13 == 1 & Closeup), STOCK, IF((DALDARA == 15 & A14 == 1 & Closeup), STOCK, IF((DALDARA == 16 & A15 == 1 & Closeup), STOCK, IF((DALDARA == 17 & A16 == 1 & Closeup), STOCK, IF((DALDARA == 18 & A17 == 1 & Closeup), STOCK, IF((DALDARA == 19 & A18 == 1 & Closeup), STOCK, IF((DALDARA == 20 & A19 == 1 & Closeup), STOCK, IF((DALDARA == 21 & A20 == 1 & Closeup), STOCK, double.NaN)))))))))))))))))))));
            AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA4 = IF((DALDARA == 1 & Total >= REF(Total, 1) & CloseDn), STOCK, IF((DALDARA == 2 & A1 == 1 & CloseDn), STOCK, IF((DALDARA == 3 & A2 == 1 & CloseDn), STOCK, IF((DALDARA == 4 & A3 == 1 & CloseDn), STOCK, IF((DALDARA == 5 & A4 == 1 & CloseDn), STOCK, IF((DALDARA == 6 & A5 == 1 & CloseDn), STOCK, IF((DALDARA == 7 & A6 == 1 & CloseDn), STOCK, IF((DALDARA == 8 & A7 == 1 & CloseDn), STOCK, IF((DALDARA == 9 & A8 == 1 & CloseDn), STOCK, IF((DALDARA == 10 & A9 == 1 & CloseDn), STOCK, IF((DALDARA == 11 & A10 == 1 & CloseDn), STOCK, IF((DALDARA == 12 & A11 == 1 & CloseDn), STOCK, IF((DALDARA == 13 & A12 == 1 & CloseDn), STOCK, IF((DALDARA == 14 & A13 == 1 & CloseDn), STOCK, IF((DALDARA == 15 & A14 == 1 & CloseDn), STOCK, IF((DALDARA == 16 & A15 == 1 & CloseDn), STOCK, IF((DALDARA == 17 & A16 == 1 & CloseDn), STOCK, IF((DALDARA == 18 & A17 == 1 & CloseDn), STOCK, IF((DALDARA == 19 & A18 == 1 & CloseDn), STOCK, IF((DALDARA == 20 & A19 == 1 & CloseDn), STOCK, IF((DALDARA == 21 & A20 == 1 & CloseDn), STOCK, double.NaN)))))))))))))))))))));
            AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // DALDARA 22 colours bars by close against the pivot pair DD and DD1. A close exactly
            // equal to PLmn, while PLmn is below PLmx, fails all three tests and that bar gets no
            // colour. When DD equals DD1, PLmn equals PLmx, and a close on that value falls into
            // AA7 or AA8.
            var AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Example: with DD 101 and DD1 99, PLmn is 99 and PLmx 101. A rising close of 100
            // lands in AA9, of 101 in AA7, and of 98 in AA5.
            var AA9 = IF(DALDARA == 22 & CLOSE > PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA10 = IF(DALDARA == 22 & CLOSE > PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 23 uses the same three-zone split against the Tenkan/Kijun band, with the same
            // equality edge as DALDARA 22.
            var AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
            // Example: with Tenkan 105 and Kijun 103, MnTK is 103 and MxTK 105. A close of 104
            // below the prior close lands in AA16, and a rising close of 105 in AA13.
            AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var AA15 = IF(DALDARA == 23 & CLOSE > MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA16 = IF(DALDARA == 23 & CLOSE > MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // All sixteen colouring series have their value text switched off, so they show only
            // as coloured bars.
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

            // Only the series in this array are returned, 37 in all, and in this order. A new
            // series must be added here to appear on the chart.
            return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, CBG, CGG, CGB, CBR, CBS, CBP, DD, DD1, WD, Blue, Gray, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
        }
        /// <summary>
        /// LongName returns "Clouds", and Description below returns an empty string.
        /// </summary>
        public override string LongName { get { return "Clouds"; } }
        public override string Description { get { return ""; } }
    }
}
