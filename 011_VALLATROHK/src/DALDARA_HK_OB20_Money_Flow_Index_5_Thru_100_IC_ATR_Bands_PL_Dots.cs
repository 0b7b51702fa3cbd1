/*
 * Draws a price-overlay study made of four parts: ATR-scaled bands around a long typical-price
 * average, an Ichimoku-style Tenkan/Kijun/Senkou cloud with shaded fills, a short lagged pivot
 * band, and candles recoloured by one of 23 selectable rules. Run builds every series in one pass,
 * and later series are built from earlier ones. The money-flow ratios feed twenty 0/1 votes, and
 * the votes feed Total. Total, the votes, the pivot band or the Tenkan/Kijun pair then feed the
 * sixteen AA colouring series. Only the bands, cloud lines, fills, pivot lines and AA series are
 * returned for drawing; the money-flow values show only through bar colours.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class DALDARA_HK_OB20_Money_Flow_Index_5_Thru_100_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Window of the typical-price average behind MID, and so of the centre and every band.
        /// </summary>
        public double BBN;
        public double P1;
        public double P2;
        /// <summary>
        /// Bar count for the Tenkan high/low midpoint.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Sets the Kijun window and the shift of both Senkou lines. Doubled, it also sets the
        /// SenkouB window, so the default 26 gives a 52-bar window.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// A value of 0 blanks Chikou with NaN. Any other value plots it.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Rule number for bar colouring, compared with == in Run, so only whole numbers from 1 to
        /// 23 select a rule.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Registers the seven user-adjustable parameters, all as doubles. Periods and the rule
        /// number are therefore used as double values in Run.
        /// </summary>
        public DALDARA_HK_OB20_Money_Flow_Index_5_Thru_100_IC_ATR_Bands_PL_Dots()
        {
            // Parameter arguments are name, default, minimum and maximum. The DALDARA range 0 to 23
            // covers every rule selected in Run.
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Double);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.Double);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Double);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double);
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Double);
        }

        /// <summary>
        /// Rebuilds every series from scratch on each call and returns the drawable ones as a
        /// single package.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set at the start of Run, ahead of every series built below.
            DataProvider = DP;

            // Average of typical price (H+L+C)/3 over BBN bars, taken one bar back so the current
            // bar's own price does not enter it.
            var MID = REF(MA((H + L + C) / 3, BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // Smoothed again over a fixed 60 bars. With BBN 60, the centre therefore draws on 119
            // bars of typical price, ending one bar back.
            var Base = MA(MID, 60);
            Base.Name = "Base";
            // TR, the 60-bar average of this 10-bar ATR, is a slow volatility unit, and every band
            // distance is a multiple of it.
            var A = 1 * ATR(10);
            A.Name = "A";
            var TR = MA(A, 60);
            TR.Name = "TR";
            // Bands sit symmetrically at 1.618, 2.618, 4.25 and 6.85 TR from Base. For example,
            // with Base 100 and TR 2, UB1 is 103.236, LB1 is 96.764, UB4 is 113.7 and LB4 is 86.3.
            var UB4 = Base + 6.85 * TR;
            UB4.Name = "UB4";
            UB4.SetAttrs("width2,colorGray");
            SETTEXTVISIBLE(UB4, false);
            var UB3 = Base + 4.25 * TR;
            UB3.Name = "UB3";
            UB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB3, false);
            var UB2 = Base + 2.618 * TR;
            UB2.Name = "UB2";
            UB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(UB2, false);
            var UB1 = Base + 1.618 * TR;
            UB1.Name = "UB1";
            UB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB1, false);
            // Base itself is not returned; this copy is the centre line that is drawn.
            var Cen = Base.Clone();
            Cen.Name = "Cen";
            Cen.SetAttrs("Width3,ColorBlue");
            SETTEXTVISIBLE(Cen, false);
            var LB1 = Base - 1.618 * TR;
            LB1.Name = "LB1";
            LB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB1, false);
            var LB2 = Base - 2.618 * TR;
            LB2.Name = "LB2";
            LB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB2, false);
            var LB3 = Base - 4.25 * TR;
            LB3.Name = "LB3";
            LB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB3, false);
            var LB4 = Base - 6.85 * TR;
            LB4.Name = "LB4";
            LB4.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB4, false);
            // Midpoint of the highest high and lowest low over the window. A high of 110 and a low
            // of 100 give 105. Kijun does the same over KIJUNPERIOD.
            var Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            var Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // Close shifted by a negative KIJUNPERIOD, the opposite direction to the Senkou lines.
            // The IF yields NaN on every bar when the toggle is 0.
            var Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            // Lower and upper of the Tenkan/Kijun pair. They bound the fills below and the three
            // zones of rule 23.
            var MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            var MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            var BLTK = Tenkan >= Kijun;
            BLTK.Name = "BLTK";
            var BRTK = Tenkan < Kijun;
            BRTK.Name = "BRTK";
            // Average of Tenkan and Kijun, shifted by KIJUNPERIOD bars.
            var SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // Midpoint over twice the Kijun window, shifted by the same KIJUNPERIOD as SenkouA so
            // that both spans line up.
            var SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            // Lower and upper span, so the fills can test the pair against the whole cloud
            // whichever span is on top.
            var MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";
            var MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";
            var BLSAB = SenkouA >= SenkouB;
            BLSAB.Name = "BLSAB";
            var BRSAB = SenkouA < SenkouB;
            BRSAB.Name = "BRSAB";
            // Shades the gap only where the lower of Tenkan/Kijun is still above the higher span,
            // that is, where the whole pair clears the cloud.
            var Fill_PL_SA = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
            Fill_PL_SA.SetAttrs("Brush#307FFF00");
            // The mirror case: the higher of Tenkan/Kijun lies below the lower span. Bars where
            // the pair touches or overlaps the cloud get neither fill.
            var Fill_SA_PL = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
            Fill_SA_PL.SetAttrs("Brush#30F4A460");
            // Colours the cloud by which span is higher. On bars where the spans are equal,
            // neither condition holds and nothing is filled.
            var Fill_SA_SB_Up = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            Fill_SA_SB_Up.SetAttrs("Brush#300000FF");
            var Fill_SA_SB_Dn = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            Fill_SA_SB_Dn.SetAttrs("Brush#30FF0000");
            // Same two-way shading between Tenkan and Kijun. Equal values leave the bar unfilled.
            var Fill_TK_Up = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
            Fill_TK_Up.SetAttrs("Brush#3500FFFF");
            var Fill_TK_Dn = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
            Fill_TK_Dn.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            // Three-bar average of typical price, one bar back. It forms the short pivot band with
            // DD1.
            var DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            // DD one bar further back. The band between DD and DD1 shows the direction of the
            // short average from bar to bar.
            var DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // Fifteen-bar average of typical price, also one bar back.
            var WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // Upper and lower edge of the DD/DD1 band. These are the thresholds of rule 22.
            var PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            var PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // Shaded one way while DD rises above DD1 and the other way while it falls. Bars with
            // DD equal to DD1 get no fill.
            var PL_Sml_Lrg_Up = FILLRGN(DD > DD1, DD, DD1);
            PL_Sml_Lrg_Up.SetAttrs("Brush#5000FF00");
            var PL_Sml_Lrg_Dn = FILLRGN(DD < DD1, DD, DD1);
            PL_Sml_Lrg_Dn.SetAttrs("Brush#80008000");

            // Typical price again, this time not lagged, as the base of the money-flow
            // calculation.
            var TP = (HIGH + LOW + CLOSE) / 3;
            TP.Name = "TP";
            var LTP = REF(TP, 1);
            LTP.Name = "LTP";
            // Raw money flow: typical price times volume for the bar.
            var MF = TP * V;
            MF.Name = "MF";
            // A bar's flow counts as positive only when typical price rises. Unchanged or falling
            // typical price puts the whole flow in NMF, and the other series is 0 on that bar.
            var PMF = IF(TP > LTP, MF, 0);
            PMF.Name = "PMF";
            var NMF = IF(TP <= LTP, MF, 0);
            NMF.Name = "NMF";

            // Each ratio averages positive and negative flow over the same window, 5, 10 ... 50
            // for MR1 to MR10 and 55 to 100 for MR11 to MR20.
            var MR1 = MA(PMF, 5) / MA(NMF, 5);
            MR1.Name = "MR1";
            // Each MFI is 100 - 100/(1 + ratio). A ratio of 3 gives 75, a ratio of 1 gives 50 and
            // a ratio of 1/3 gives 25, so it grows with the share of positive flow.
            var MFI1 = 100 - 100 / (1 + MR1);
            MFI1.Name = "MFI1";
            var MR2 = MA(PMF, 10) / MA(NMF, 10);
            MR2.Name = "MR2";
            var MFI2 = 100 - 100 / (1 + MR2);
            MFI2.Name = "MFI2";
            var MR3 = MA(PMF, 15) / MA(NMF, 15);
            MR3.Name = "MR3";
            var MFI3 = 100 - 100 / (1 + MR3);
            MFI3.Name = "MFI3";
            var MR4 = MA(PMF, 20) / MA(NMF, 20);
            MR4.Name = "MR4";
            var MFI4 = 100 - 100 / (1 + MR4);
            MFI4.Name = "MFI4";
            var MR5 = MA(PMF, 25) / MA(NMF, 25);
            MR5.Name = "MR5";
            var MFI5 = 100 - 100 / (1 + MR5);
            MFI5.Name = "MFI5";
            var MR6 = MA(PMF, 30) / MA(NMF, 30);
            MR6.Name = "MR6";
            var MFI6 = 100 - 100 / (1 + MR6);
            MFI6.Name = "MFI6";
            var MR7 = MA(PMF, 35) / MA(NMF, 35);
            MR7.Name = "MR7";
            var MFI7 = 100 - 100 / (1 + MR7);
            MFI7.Name = "MFI7";
            var MR8 = MA(PMF, 40) / MA(NMF, 40);
            MR8.Name = "MR8";
            var MFI8 = 100 - 100 / (1 + MR8);
            MFI8.Name = "MFI8";
            var MR9 = MA(PMF, 45) / MA(NMF, 45);
            MR9.Name = "MR9";
            var MFI9 = 100 - 100 / (1 + MR9);
            MFI9.Name = "MFI9";
            var MR10 = MA(PMF, 50) / MA(NMF, 50);
            MR10.Name = "MR10";
            var MFI10 = 100 - 100 / (1 + MR10);
            MFI10.Name = "MFI10";
            var MR11 = MA(PMF, 55) / MA(NMF, 55);
            MR11.Name = "MR11";
            var MFI11 = 100 - 100 / (1 + MR11);
            MFI11.Name = "MFI11";
            var MR12 = MA(PMF, 60) / MA(NMF, 60);
            MR12.Name = "MR12";
            var MFI12 = 100 - 100 / (1 + MR12);
            MFI12.Name = "MFI12";
            var MR13 = MA(PMF, 65) / MA(NMF, 65);
            MR13.Name = "MR13";
            var MFI13 = 100 - 100 / (1 + MR13);
            MFI13.Name = "MFI13";
            var MR14 = MA(PMF, 70) / MA(NMF, 70);
            MR14.Name = "MR14";
            var MFI14 = 100 - 100 / (1 + MR14);
            MFI14.Name = "MFI14";
            var MR15 = MA(PMF, 75) / MA(NMF, 75);
            MR15.Name = "MR15";
            var MFI15 = 100 - 100 / (1 + MR15);
            MFI15.Name = "MFI15";
            var MR16 = MA(PMF, 80) / MA(NMF, 80);
            MR16.Name = "MR16";
            var MFI16 = 100 - 100 / (1 + MR16);
            MFI16.Name = "MFI16";
            var MR17 = MA(PMF, 85) / MA(NMF, 85);
            MR17.Name = "MR17";
            var MFI17 = 100 - 100 / (1 + MR17);
            MFI17.Name = "MFI17";
            var MR18 = MA(PMF, 90) / MA(NMF, 90);
            MR18.Name = "MR18";
            var MFI18 = 100 - 100 / (1 + MR18);
            MFI18.Name = "MFI18";
            var MR19 = MA(PMF, 95) / MA(NMF, 95);
            MR19.Name = "MR19";
            var MFI19 = 100 - 100 / (1 + MR19);
            MFI19.Name = "MFI19";
            var MR20 = MA(PMF, 100) / MA(NMF, 100);
            MR20.Name = "MR20";
            var MFI20 = 100 - 100 / (1 + MR20);
            MFI20.Name = "MFI20";

            // Each vote is 1 when its MFI is at least 50, which holds exactly when average
            // positive flow is at least average negative flow over that window.
            var A1 = IF(MFI1 >= 50, 1, 0);
            A1.Name = "A1";
            var A2 = IF(MFI2 >= 50, 1, 0);
            A2.Name = "A2";
            var A3 = IF(MFI3 >= 50, 1, 0);
            A3.Name = "A3";
            var A4 = IF(MFI4 >= 50, 1, 0);
            A4.Name = "A4";
            var A5 = IF(MFI5 >= 50, 1, 0);
            A5.Name = "A5";
            var A6 = IF(MFI6 >= 50, 1, 0);
            A6.Name = "A6";
            var A7 = IF(MFI7 >= 50, 1, 0);
            A7.Name = "A7";
            var A8 = IF(MFI8 >= 50, 1, 0);
            A8.Name = "A8";
            var A9 = IF(MFI9 >= 50, 1, 0);
            A9.Name = "A9";
            var A10 = IF(MFI10 >= 50, 1, 0);
            A10.Name = "A10";
            var A11 = IF(MFI11 >= 50, 1, 0);
            A11.Name = "A11";
            var A12 = IF(MFI12 >= 50, 1, 0);
            A12.Name = "A12";
            var A13 = IF(MFI13 >= 50, 1, 0);
            A13.Name = "A13";
            var A14 = IF(MFI14 >= 50, 1, 0);
            A14.Name = "A14";
            var A15 = IF(MFI15 >= 50, 1, 0);
            A15.Name = "A15";
            var A16 = IF(MFI16 >= 50, 1, 0);
            A16.Name = "A16";
            var A17 = IF(MFI17 >= 50, 1, 0);
            A17.Name = "A17";
            var A18 = IF(MFI18 >= 50, 1, 0);
            A18.Name = "A18";
            var A19 = IF(MFI19 >= 50, 1, 0);
            A19.Name = "A19";
            var A20 = IF(MFI20 >= 50, 1, 0);
            A20.Name = "A20";
            // Counts the votes and scales them by 10, giving 0 to 200. For example, 13 of the 20
            // windows at or above 50 give 130.
            var Total = (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            var TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // +1, -1 or 0 according to whether Total rose, fell or held from the previous bar.
            var BSL = IF(Total > REF(Total, 1), 1, IF(Total < REF(Total, 1), -1, 0));
            BSL.Name = "BSL";
            // An unchanged close counts as up. Closeup and CloseDn are complementary, so each bar
            // fits exactly one of them.
            var Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            var CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";
            // DALDARA picks the bar-colouring rule. 1 compares Total with the previous bar, 2 to 21
            // test vote A(DALDARA-1), so DALDARA 2 reads A1 and DALDARA 21 reads A20, and 22 and 23 are
            // handled by AA5 to AA16. Any other value leaves AA1 to AA16 all NaN, so no bar is
            // recoloured.
            var AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            AA1.Name = "AA1";
            // On up-close bars the body uses a white brush, while AA2 fills down-close bars. Both
            // use a dark red outline for the weak case of the active rule.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            var AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA2.Name = "AA2";
            // Same colour as AA1 with a filled body, so up and down closes stay distinguishable
            // within one colour.
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // AA3 and AA4 use ">=" and "== 1" to mirror the "<" and "== 0" tests in AA1 and AA2.
            // For a given DALDARA, each bar then lands in exactly one of the four series, so the four
            // colours never overlap.
            var AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            AA3.Name = "AA3";
            // Blue marks the strong case of the active rule, hollow for up closes here and filled
            // in AA4.
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // DALDARA 22 colours bars by where the close falls against the DD/DD1 band: below it red,
            // at or above the top blue, and inside it (or on PLmn) gold.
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
            var AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 23 applies the same three-way split against the Tenkan/Kijun pair instead of the
            // short pivot band.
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
            var AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Hides the value text for all sixteen colouring series. Most of them are NaN on any
            // given bar.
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
            // Fills are returned alongside the lines they shade, and all sixteen AA series are
            // returned whatever DALDARA is, since the unused ones are NaN throughout.
            return new FormulaPackage(new FormulaData[] { UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, Tenkan, Kijun, Chikou, SenkouA, SenkouB, Fill_PL_SA, Fill_SA_PL, Fill_SA_SB_Up, Fill_SA_SB_Dn, Fill_TK_Up, Fill_TK_Dn, DD, DD1, WD, PL_Sml_Lrg_Up, PL_Sml_Lrg_Dn,
                AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
        }

        /// <summary>
        /// Fixed display name, independent of the parameters.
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
