/*
 * Draws a chart overlay from one bar series: nine ATR-scaled bands around a doubly smoothed
 * typical price, Ichimoku-style lines with shaded fills, short typical-price averages, and sixteen
 * bar-coloring series. The constructor declares seven parameters, and Run reads the matching
 * public fields as its settings. Run sets the data provider first, then derives each series from
 * price data and earlier series in one forward pass, and returns a fixed list of 41 series. The
 * DALDARA field picks the coloring rule: 1 to 21 use momentum, 22 uses the DD and DD1 band, and 23
 * uses Tenkan and Kijun; any other value leaves every coloring series empty.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System;

namespace VALLATRO.HK
{
    /// <summary>
    /// Run reads the public fields below as its settings, and their names match the parameters
    /// declared in the constructor; P1 and P2 are declared here but nothing in Run reads them.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Momentum_3_Thru_60_IC_ATR_Bands_PL_Dots : FormulaBase
    {

        /// <summary>
        /// Window of the typical-price average behind MID, which feeds Base, Cen and all eight
        /// outer band lines; its declared range is 10 to 100.
        /// </summary>
        public double BBN;
        public double P1;
        public double P2;
        /// <summary>
        /// TENKANPERIOD sets the Tenkan high/low window. KIJUNPERIOD sets the Kijun window, the
        /// backward shift of both Senkou lines, the doubled SenkouB window and the Chikou offset.
        /// </summary>
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        /// <summary>
        /// Chikou switch: 0 makes the whole Chikou series NaN, and any other value plots it.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Coloring mode checked by every AA series; values 1 to 23 each select one rule.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Registers the seven parameters in the same order as the fields; TenkanPeriod,
        /// KijunPeriod and Chikou_Plt differ from their field names only in case and underscore.
        /// </summary>
        public DALDARA_HK_OB20_Momentum_3_Thru_60_IC_ATR_Bands_PL_Dots()
        {
            // Each AddParam takes a name, a default, a minimum and a maximum. DALDARA allows 0 to 23;
            // 0 matches no coloring mode.
            this.AddParam("BBN", "60", "10", "100", "", FormulaParamType.Double);
            this.AddParam("P1", "1", ".8", "3", "", FormulaParamType.Double);
            this.AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Double);
            this.AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
            this.AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
            this.AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double);
            this.AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Double);
        }




        /// <summary>
        /// Builds every series in dependency order, so each one is defined before a later line
        /// combines it.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {

            // Assigned before any use of H, L, C or CLOSE, since those price series are read only
            // after this line.
            this.DataProvider = DP;
            // REF by 1 takes the average as it stood on the previous bar, so MID at bar t covers
            // typical prices of bars t-BBN through t-1 and never includes the current bar.
            FormulaData MID = REF(MA((this.H + this.L + this.C) / 3.0, BBN), 1.0);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");





            // Averaging MID over 60 bars widens the span, so Base at bar t covers typical prices
            // over BBN+59 bars ending at t-1, which is 119 bars with the default BBN of 60.
            FormulaData Base = MA(MID, 60.0);
            Base.Name = "Base";

            FormulaData A;
            // Ten-bar ATR on the current bar with no one-bar shift, unlike MID; the factor 1
            // leaves it unchanged.
            A = 1 * ATR(10.0);
            A.Name = "A";

            // TR smooths the ATR over 60 bars and scales every band offset. It includes the
            // current bar, while Base stops at the previous one.
            FormulaData TR = MA(A, 60.0);
            TR.Name = "TR";


            // Each upper band has a lower twin with the same multiplier, so the set stays
            // symmetric about Cen. With Base 100 and TR 2, UB1..UB4 are 103.236, 105.236, 108.5
            // and 113.7, and LB1..LB4 are 96.764, 94.764, 91.5 and 86.3.
            FormulaData UB4 = Base + 6.85 * TR;
            UB4.Name = "UB4";
            UB4.SetAttrs("width2,colorGray");
            SETTEXTVISIBLE(UB4, false);

            FormulaData UB3 = Base + 4.25 * TR;
            UB3.Name = "UB3";
            UB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB3, false);

            FormulaData UB2 = Base + 2.618 * TR;
            UB2.Name = "UB2";
            UB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(UB2, false);

            FormulaData UB1 = Base + 1.618 * TR;
            UB1.Name = "UB1";
            UB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB1, false);

            // Cen plots the Base line itself, with its own name and attributes, as the middle of
            // the nine band lines.
            FormulaData Cen = Base.Clone();
            Cen.Name = "Cen";
            Cen.SetAttrs("Width3,ColorBlue");
            SETTEXTVISIBLE(Cen, false);

            FormulaData LB1 = Base - 1.618 * TR;
            LB1.Name = "LB1";
            LB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB1, false);

            FormulaData LB2 = Base - 2.618 * TR;
            LB2.Name = "LB2";
            LB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB2, false);

            FormulaData LB3 = Base - 4.25 * TR;
            LB3.Name = "LB3";
            LB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB3, false);

            FormulaData LB4 = Base - 6.85 * TR;
            LB4.Name = "LB4";
            LB4.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB4, false);
            // Midpoint of the highest high and lowest low over TENKANPERIOD bars; a high of 110
            // and a low of 100 in that window give 105.
            FormulaData Tenkan = (HHV(this.H, TENKANPERIOD) + LLV(this.L, TENKANPERIOD)) / 2;

            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            // Same midpoint rule as Tenkan over the longer KIJUNPERIOD window, 26 bars by default.
            FormulaData Kijun = (HHV(this.H, KIJUNPERIOD) + LLV(this.L, KIJUNPERIOD)) / 2;

            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");

            // CHIKOU_PLT is a plain number, so this test picks the whole series at once. A nonzero
            // value gives the close read at a negative REF offset of KIJUNPERIOD, the opposite
            // direction of REF(CLOSE, 1), which Closeup uses as the previous close.
            FormulaData Chikou = IF(this.CHIKOU_PLT == 0, double.NaN, REF(this.C, -KIJUNPERIOD));

            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");


            // Per-bar lower and upper of Tenkan and Kijun; the fills below and the DALDARA 23
            // coloring both measure against this pair.
            FormulaData MnTK = MIN(Tenkan, Kijun);

            MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(Tenkan, Kijun);

            MxTK.Name = "MxTK";
            FormulaData BLTK = (Tenkan >= Kijun);

            BLTK.Name = "BLTK";
            FormulaData BRTK = (Tenkan < Kijun);

            BRTK.Name = "BRTK";
            FormulaData SenkouA;

            // Average of Tenkan and Kijun as it stood KIJUNPERIOD bars earlier, 26 bars back with
            // the defaults.
            SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            FormulaData SenkouB;

            // Midpoint of the high/low range over twice KIJUNPERIOD, 52 bars by default, also
            // taken from KIJUNPERIOD bars earlier.
            SenkouB = REF((HHV(this.H, 2 * KIJUNPERIOD) + LLV(this.L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            FormulaData MnSAB = MIN(SenkouA, SenkouB);

            MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(SenkouA, SenkouB);

            MxSAB.Name = "MxSAB";
            FormulaData BLSAB = (SenkouA >= SenkouB);

            BLSAB.Name = "BLSAB";
            FormulaData BRSAB = (SenkouA < SenkouB);

            BRSAB.Name = "BRSAB";
            // Shades between the lower of Tenkan/Kijun and the upper Senkou line only where both
            // Tenkan and Kijun sit above both Senkou lines. Bars where the pairs overlap get no
            // shading from this fill or the next.
            FormulaData atomosAK = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);

            atomosAK.SetAttrs("Brush#307FFF00");
            // Mirror of the previous fill: it shades only where both Tenkan and Kijun sit below
            // both Senkou lines.
            FormulaData atomosRK = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);

            atomosRK.SetAttrs("Brush#30F4A460");
            // The two Senkou fills use strict comparisons, so a bar where SenkouA equals SenkouB
            // gets neither shade.
            FormulaData yellowhoodConical = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);

            yellowhoodConical.SetAttrs("Brush#300000FF");
            FormulaData blueyellowD = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);

            blueyellowD.SetAttrs("Brush#30FF0000");
            // Tenkan/Kijun gap fills follow the same strict rule, so a bar where the lines are
            // equal is left unshaded.
            FormulaData redB = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);

            redB.SetAttrs("Brush#3500FFFF");
            FormulaData blueB = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);

            blueB.SetAttrs("Brush#30FF00FF");



            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);
            // Three-bar typical-price average ending at the previous bar; typical prices of 10, 11
            // and 12 on bars t-3 to t-1 give DD(t) = 11.
            FormulaData DD = REF(MA((this.H + this.L + this.C) / 3.0, 3.0), 1.0);

            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            // DD one bar further back, so comparing DD with DD1 shows whether the short average
            // rose or fell.
            FormulaData DD1 = REF(DD, 1);

            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // Fifteen-bar version of DD, with the same one-bar shift.
            FormulaData WD = REF(MA((this.H + this.L + this.C) / 3.0, 15.0), 1.0);

            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn bound the band used by DALDARA 22. When DD equals DD1 the band has
            // zero width, so no close can fall in the gold range.
            FormulaData PLmx = MAX(DD, DD1);

            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1);

            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // This fill shades only where DD rose, and the next only where it fell; a flat DD gets
            // neither.
            FormulaData atomosAKS = FILLRGN(DD > DD1, DD, DD1);

            atomosAKS.SetAttrs("Brush#5000FF00");
            FormulaData atomosRKS = FILLRGN(DD < DD1, DD, DD1);

            atomosRKS.SetAttrs("Brush#80008000");


            // The lookbacks step by 3 from 3 to 60 bars. The A flags and the DALDARA mapping depend on
            // this order, so MTMn must keep a lookback of 3*n.
            FormulaData MTM1 = this.CLOSE - REF(this.CLOSE, 3);

            MTM1.Name = "MTM1";

            FormulaData MTM2 = this.CLOSE - REF(this.CLOSE, 6);

            MTM2.Name = "MTM2";

            FormulaData MTM3 = this.CLOSE - REF(this.CLOSE, 9);

            MTM3.Name = "MTM3";

            FormulaData MTM4 = this.CLOSE - REF(this.CLOSE, 12);

            MTM4.Name = "MTM4";

            FormulaData MTM5 = this.CLOSE - REF(this.CLOSE, 15);

            MTM5.Name = "MTM5";

            FormulaData MTM6 = this.CLOSE - REF(this.CLOSE, 18);

            MTM6.Name = "MTM6";

            FormulaData MTM7 = this.CLOSE - REF(this.CLOSE, 21);

            MTM7.Name = "MTM7";

            FormulaData MTM8 = this.CLOSE - REF(this.CLOSE, 24);

            MTM8.Name = "MTM8";

            FormulaData MTM9 = this.CLOSE - REF(this.CLOSE, 27);

            MTM9.Name = "MTM9";

            FormulaData MTM10 = this.CLOSE - REF(this.CLOSE, 30);

            MTM10.Name = "MTM10";

            FormulaData MTM11 = this.CLOSE - REF(this.CLOSE, 33);

            MTM11.Name = "MTM11";

            FormulaData MTM12 = this.CLOSE - REF(this.CLOSE, 36);

            MTM12.Name = "MTM12";

            FormulaData MTM13 = this.CLOSE - REF(this.CLOSE, 39);

            MTM13.Name = "MTM13";

            FormulaData MTM14 = this.CLOSE - REF(this.CLOSE, 42);

            MTM14.Name = "MTM14";

            FormulaData MTM15 = this.CLOSE - REF(this.CLOSE, 45);

            MTM15.Name = "MTM15";

            FormulaData MTM16 = this.CLOSE - REF(this.CLOSE, 48);

            MTM16.Name = "MTM16";

            FormulaData MTM17 = this.CLOSE - REF(this.CLOSE, 51);

            MTM17.Name = "MTM17";

            FormulaData MTM18 = this.CLOSE - REF(this.CLOSE, 54);

            MTM18.Name = "MTM18";

            FormulaData MTM19 = this.CLOSE - REF(this.CLOSE, 57);

            MTM19.Name = "MTM19";

            FormulaData MTM20 = this.CLOSE - REF(this.CLOSE, 60);

            MTM20.Name = "MTM20";

            // An unchanged close counts with the rises: a close of 50 against 50 three bars
            // earlier gives MTM1 = 0 and A1 = 1.
            FormulaData A1 = IF(MTM1 >= 0, 1, 0);

            A1.Name = "A1";

            FormulaData A2 = IF(MTM2 >= 0, 1, 0);

            A2.Name = "A2";

            FormulaData A3 = IF(MTM3 >= 0, 1, 0);

            A3.Name = "A3";

            FormulaData A4 = IF(MTM4 >= 0, 1, 0);

            A4.Name = "A4";

            FormulaData A5 = IF(MTM5 >= 0, 1, 0);

            A5.Name = "A5";

            FormulaData A6 = IF(MTM6 >= 0, 1, 0);

            A6.Name = "A6";

            FormulaData A7 = IF(MTM7 >= 0, 1, 0);

            A7.Name = "A7";

            FormulaData A8 = IF(MTM8 >= 0, 1, 0);

            A8.Name = "A8";

            FormulaData A9 = IF(MTM9 >= 0, 1, 0);

            A9.Name = "A9";

            FormulaData A10 = IF(MTM10 >= 0, 1, 0);

            A10.Name = "A10";

            FormulaData A11 = IF(MTM11 >= 0, 1, 0);

            A11.Name = "A11";

            FormulaData A12 = IF(MTM12 >= 0, 1, 0);

            A12.Name = "A12";

            FormulaData A13 = IF(MTM13 >= 0, 1, 0);

            A13.Name = "A13";

            FormulaData A14 = IF(MTM14 >= 0, 1, 0);

            A14.Name = "A14";

            FormulaData A15 = IF(MTM15 >= 0, 1, 0);

            A15.Name = "A15";

            FormulaData A16 = IF(MTM16 >= 0, 1, 0);

            A16.Name = "A16";

            FormulaData A17 = IF(MTM17 >= 0, 1, 0);

            A17.Name = "A17";

            FormulaData A18 = IF(MTM18 >= 0, 1, 0);

            A18.Name = "A18";

            FormulaData A19 = IF(MTM19 >= 0, 1, 0);

            A19.Name = "A19";

            FormulaData A20 = IF(MTM20 >= 0, 1, 0);

            A20.Name = "A20";

            // Count of lookbacks whose momentum is not negative, from 0 to 20. A close above every
            // earlier close except those 45 and 60 bars back gives 18; DALDARA 1 compares this
            // count with the previous bar's.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;

            Total.Name = "Total";

            Total.SetAttrs("Width3,ColorBlack");

            FormulaData TotalA = MA(Total, 5);

            TotalA.Name = "TotalA";

            TotalA.SetAttrs("Width3,ColorRed");
            // Closeup and CloseDn split each bar by its close against the previous close, with an
            // equal close counted as up. Each AA series in a pair keeps one side of that split.
            FormulaData Closeup = this.CLOSE >= REF(this.CLOSE, 1);

            Closeup.Name = "Closeup";
            FormulaData CloseDn = this.CLOSE < REF(this.CLOSE, 1);

            CloseDn.Name = "CloseDn";



            // AA1 to AA4 share one mode switch. DALDARA 1 tests whether Total fell against the
            // previous bar. DALDARA 2 to 21 test a single lookback flag, A(DALDARA-1), so DALDARA 2 reads the
            // 3-bar flag and DALDARA 21 reads the 60-bar flag. Any other DALDARA value leaves all four
            // series NaN, so they draw nothing.
            FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, this.STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup, this.STOCK, IF(DALDARA == 3 & A2 == 0 & Closeup, this.STOCK, IF(DALDARA == 4 & A3 == 0 & Closeup, this.STOCK, IF(DALDARA == 5 & A4 == 0 & Closeup, this.STOCK, IF(DALDARA == 6 & A5 == 0 & Closeup, this.STOCK, IF(DALDARA == 7 & A6 == 0 & Closeup, this.STOCK, IF(DALDARA == 8 & A7 == 0 & Closeup, this.STOCK, IF(DALDARA == 9 & A8 == 0 & Closeup, this.STOCK, IF(DALDARA == 10 & A9 == 0 & Closeup, this.STOCK, IF(DALDARA == 11 & A10 == 0 & Closeup, this.STOCK, IF(DALDARA == 12 & A11 == 0 & Closeup, this.STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup, this.STOCK, IF(DALDARA == 14 & A13 == 0 & Closeup, this.STOCK, IF(DALDARA == 15 & A14 == 0 & Closeup, this.STOCK, IF(DALDARA == 16 & A15 == 0 & Closeup, this.STOCK, IF(DALDARA == 17 & A16 == 0 & Closeup, this.STOCK, IF(DALDARA == 18 & A17 == 0 & Closeup, this.STOCK, IF(DALDARA == 19 & A18 == 0 & Closeup, this.STOCK, IF(DALDARA == 20 & A19 == 0 & Closeup, this.STOCK, IF(DALDARA == 21 & A20 == 0 & Closeup, this.STOCK, double.NaN)))))))))))))))))))));

            AA1.Name = "AA1";

            // Each up-close series in a pair uses BRUSHWhite, while its down-close twin uses its
            // own color as the brush; AA3/AA4 and the later pairs follow the same pattern.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            // Same tests as AA1, on bars that closed down.
            FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, this.STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, this.STOCK, IF(DALDARA == 3 & A2 == 0 & CloseDn, this.STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn, this.STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn, this.STOCK, IF(DALDARA == 6 & A5 == 0 & CloseDn, this.STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn, this.STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn, this.STOCK, IF(DALDARA == 9 & A8 == 0 & CloseDn, this.STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn, this.STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn, this.STOCK, IF(DALDARA == 12 & A11 == 0 & CloseDn, this.STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, this.STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, this.STOCK, IF(DALDARA == 15 & A14 == 0 & CloseDn, this.STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn, this.STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn, this.STOCK, IF(DALDARA == 18 & A17 == 0 & CloseDn, this.STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn, this.STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, this.STOCK, IF(DALDARA == 21 & A20 == 0 & CloseDn, this.STOCK, double.NaN)))))))))))))))))))));

            AA2.Name = "AA2";

            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // AA3 and AA4 apply the opposite momentum test: Total not below the previous bar for
            // mode 1, or flag A(DALDARA-1) equal to 1. With DALDARA 5 (flag A4, 12 bars), a close
            // of 101 against 103 lands in AA1/AA2, and a close of 104 lands in AA3/AA4.
            FormulaData AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, this.STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup, this.STOCK, IF(DALDARA == 3 & A2 == 1 & Closeup, this.STOCK, IF(DALDARA == 4 & A3 == 1 & Closeup, this.STOCK, IF(DALDARA == 5 & A4 == 1 & Closeup, this.STOCK, IF(DALDARA == 6 & A5 == 1 & Closeup, this.STOCK, IF(DALDARA == 7 & A6 == 1 & Closeup, this.STOCK, IF(DALDARA == 8 & A7 == 1 & Closeup, this.STOCK, IF(DALDARA == 9 & A8 == 1 & Closeup, this.STOCK, IF(DALDARA == 10 & A9 == 1 & Closeup, this.STOCK, IF(DALDARA == 11 & A10 == 1 & Closeup, this.STOCK, IF(DALDARA == 12 & A11 == 1 & Closeup, this.STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup, this.STOCK, IF(DALDARA == 14 & A13 == 1 & Closeup, this.STOCK, IF(DALDARA == 15 & A14 == 1 & Closeup, this.STOCK, IF(DALDARA == 16 & A15 == 1 & Closeup, this.STOCK, IF(DALDARA == 17 & A16 == 1 & Closeup, this.STOCK, IF(DALDARA == 18 & A17 == 1 & Closeup, this.STOCK, IF(DALDARA == 19 & A18 == 1 & Closeup, this.STOCK, IF(DALDARA == 20 & A19 == 1 & Closeup, this.STOCK, IF(DALDARA == 21 & A20 == 1 & Closeup, this.STOCK, double.NaN)))))))))))))))))))));

            AA3.Name = "AA3";

            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            // Within one mode the four tests are disjoint, so a bar with defined inputs lands in
            // exactly one of AA1 to AA4.
            FormulaData AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, this.STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, this.STOCK, IF(DALDARA == 3 & A2 == 1 & CloseDn, this.STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn, this.STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn, this.STOCK, IF(DALDARA == 6 & A5 == 1 & CloseDn, this.STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn, this.STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn, this.STOCK, IF(DALDARA == 9 & A8 == 1 & CloseDn, this.STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn, this.STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn, this.STOCK, IF(DALDARA == 12 & A11 == 1 & CloseDn, this.STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, this.STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn, this.STOCK, IF(DALDARA == 15 & A14 == 1 & CloseDn, this.STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn, this.STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn, this.STOCK, IF(DALDARA == 18 & A17 == 1 & CloseDn, this.STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn, this.STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, this.STOCK, IF(DALDARA == 21 & A20 == 1 & CloseDn, this.STOCK, double.NaN)))))))))))))))))))));

            AA4.Name = "AA4";

            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // DALDARA 22 colors bars against the band between DD and DD1. A close below the lower line
            // is red, a close at or above the upper line is blue, and a close between them (or on
            // PLmn) is gold.
            FormulaData AA5 = IF(DALDARA == 22 & this.CLOSE < PLmn & Closeup, this.STOCK, double.NaN);

            AA5.Name = "AA5";

            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            // Same band test as AA5, on bars that closed down.
            FormulaData AA6 = IF(DALDARA == 22 & this.CLOSE < PLmn & CloseDn, this.STOCK, double.NaN);

            AA6.Name = "AA6";

            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData AA7 = IF(DALDARA == 22 & this.CLOSE >= PLmx & Closeup, this.STOCK, double.NaN);

            AA7.Name = "AA7";

            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA8 = IF(DALDARA == 22 & this.CLOSE >= PLmx & CloseDn, this.STOCK, double.NaN);

            AA8.Name = "AA8";

            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // A close exactly on PLmn, below PLmx, is gold.
            FormulaData AA9 = IF(DALDARA == 22 & this.CLOSE >= PLmn & this.CLOSE < PLmx & Closeup, this.STOCK, double.NaN);

            AA9.Name = "AA9";

            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            // Gold counterpart of AA9 for down-close bars, under the same half-open band test.
            FormulaData AA10 = IF(DALDARA == 22 & this.CLOSE >= PLmn & this.CLOSE < PLmx & CloseDn, this.STOCK, double.NaN);

            AA10.Name = "AA10";

            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // DALDARA 23 uses the same red, blue and gold scheme as DALDARA 22, measured against the lower
            // and upper of Tenkan and Kijun.
            FormulaData AA11 = IF(DALDARA == 23 & this.CLOSE < MnTK & Closeup, this.STOCK, double.NaN);

            AA11.Name = "AA11";

            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA12 = IF(DALDARA == 23 & this.CLOSE < MnTK & CloseDn, this.STOCK, double.NaN);

            AA12.Name = "AA12";

            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            // When Tenkan equals Kijun, MnTK equals MxTK, so a close on that value counts as blue
            // and no bar can be gold.
            FormulaData AA13 = IF(DALDARA == 23 & this.CLOSE >= MxTK & Closeup, this.STOCK, double.NaN);

            AA13.Name = "AA13";

            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA14 = IF(DALDARA == 23 & this.CLOSE >= MxTK & CloseDn, this.STOCK, double.NaN);

            AA14.Name = "AA14";

            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // The half-open range from MnTK up to MxTK keeps the gold series from overlapping the
            // red and blue ones.
            FormulaData AA15 = IF(DALDARA == 23 & this.CLOSE >= MnTK & this.CLOSE < MxTK & Closeup, this.STOCK, double.NaN);

            AA15.Name = "AA15";

            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA16 = IF(DALDARA == 23 & this.CLOSE >= MnTK & this.CLOSE < MxTK & CloseDn, this.STOCK, double.NaN);

            AA16.Name = "AA16";

            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Every coloring series gets the same SETTEXTVISIBLE(false) call as the bands and
            // Ichimoku lines above.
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
            // Only the 41 series listed here are returned. MID, Base, A, TR, the momentum series,
            // the flags, Total and TotalA are inputs only, so any new plotted series must be added
            // to this array.
            return new FormulaPackage(new FormulaData[] {
                UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, Tenkan, Kijun, Chikou, SenkouA, SenkouB, atomosAK, atomosRK, yellowhoodConical, blueyellowD, redB, blueB,
                DD, DD1, WD, atomosAKS, atomosRKS, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16}, "");

        }

        /// <summary>
        /// Fixed name that does not change with any parameter.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Clouds";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
