/*
 * Builds one chart overlay from the bar data: bands around a shifted typical-price average,
 * Ichimoku lines with shaded clouds, two short typical-price averages with a fill between them,
 * and price bars recoloured by a mode chosen with DALDARA. The constructor registers seven
 * parameters. Run then derives every series in one pass. It feeds twenty QStick flags, the
 * close-direction tests and the min/max helpers into sixteen AA bar series, and returns the
 * plotted series as one FormulaPackage.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// Chart formula tagged with the user category HK. Its fields hold the parameter values that
    /// Run reads, and Run returns the series to draw.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Qstick_4_Thru_80_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Run reads these parameter values, but nothing in this class assigns them. DALDARA picks
        /// the bar-colouring mode, a non-zero CHIKOU_PLT turns the lagging line on, and BBN, P1 and
        /// P2 set the band length and widths.
        /// </summary>
        public double BBN, P1, P2, TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT, DALDARA;

        /// <summary>
        /// Registers seven parameters whose names match the fields apart from letter case. In every
        /// call the second string lies between the third and fourth, so for BBN the 60 sits between
        /// 10 and 100.
        /// </summary>
        public DALDARA_HK_OB20_Qstick_4_Thru_80_IC_BB60_PL_Dots()
        {
            AddParam("BBN", "60", "10", "100", "");
            AddParam("P1", "1", ".8", "3", "");
            AddParam("P2", "2", "1.8", "4", "");

            AddParam("TenkanPeriod", "9", "0", "100", "");
            AddParam("KijunPeriod", "26", "0", "100", "");
            // With the default 0 the Chikou series is all NaN, and any other value plots the
            // shifted close.
            AddParam("Chikou_Plt", "0", "0", "1", "");
            // DALDARA values 1 to 21 colour bars by QStick, 22 by the short typical-price averages
            // and 23 by tenkan and kijun. The value 0, the low end of the range, matches no AA
            // series, so no bars are recoloured.
            AddParam("DALDARA", "2", "0", "23", "");
        }

        /// <summary>
        /// Builds every series from the bar data and returns those to plot. Several series are
        /// computed only as inputs to others.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Assigned before any price series is read, so every H, L, C, O and CLOSE use below
            // comes after it.
            DataProvider = DP;

            //Bollinger Band
            var mid = REF(MA((H + L + C) / 3, BBN), 1); mid.Name = "MID"; mid.SetAttrs("Width3,ColorBlue");
            // MID, built just above, is the BBN-bar average of typical price (H+L+C)/3 taken from
            // the previous bar. The band width uses the population standard deviation of close on
            // the current bar. With MID 100, a deviation of 2, P1 1 and P2 2, HL is 102, LL 98,
            // HL2 104 and LL2 96.
            var hl = mid + (P1 * STDP(CLOSE, BBN)); hl.Name = "HL"; hl.SetAttrs("Width2,ColorBlack");
            var ll = mid - (P1 * STDP(CLOSE, BBN)); ll.Name = "LL"; ll.SetAttrs("Width2,ColorBlack");
            var hL2 = mid + (P2 * STDP(CLOSE, BBN)); hL2.Name = "HL2"; hL2.SetAttrs("Width2,ColorBlack");
            var lL2 = mid - (P2 * STDP(CLOSE, BBN)); lL2.Name = "LL2"; lL2.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(mid, false);
            SETTEXTVISIBLE(hl, false);
            SETTEXTVISIBLE(ll, false);
            SETTEXTVISIBLE(hL2, false);
            SETTEXTVISIBLE(lL2, false);

            //Ichimoku
            var tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2; tenkan.Name = "Tenkan"; tenkan.SetAttrs("ColorCyan");
            // Tenkan and kijun are midpoints of the highest high and lowest low over their
            // periods. A 26-bar high of 110 and low of 90 give a kijun of 100.
            var kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2; kijun.Name = "Kijun"; kijun.SetAttrs("ColorMagenta");
            // REF with a negative offset shifts the other way from REF(C, 1), giving the close
            // KIJUNPERIOD bars later. With CHIKOU_PLT 0, every value is NaN instead.
            var chikou = IF(CHIKOU_PLT == 0, Double.NaN, REF(C, -KIJUNPERIOD)); chikou.Name = "Chikou"; chikou.SetAttrs("ColorBlack");
            // The lower and upper of tenkan and kijun, so the fills and mode 23 need not know
            // which line is on top.
            var mnTK = MIN(tenkan, kijun); mnTK.Name = "MnTK";
            var mxTK = MAX(tenkan, kijun); mxTK.Name = "MxTK";
            var bLTK = (tenkan >= kijun); bLTK.Name = "BLTK";
            var bRTK = (tenkan < kijun); bRTK.Name = "BRTK";
            // Senkou A is the tenkan/kijun mean from KIJUNPERIOD bars earlier. With the default
            // 26, each bar shows the value computed 26 bars before it.
            var sA = REF((tenkan + kijun) / 2, KIJUNPERIOD); sA.Name = "SenkouA"; sA.SetAttrs("colorBlue");
            // Senkou B doubles the window: with KijunPeriod 26 it is the midpoint of a 52-bar
            // range, also taken from 26 bars earlier.
            var sB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD); sB.Name = "SenkouB"; sB.SetAttrs("Colorred");
            var mnSAB = MIN(sA, sB); mnSAB.Name = "MnSAB";
            var mxSAB = MAX(sA, sB); mxSAB.Name = "MxSAB";
            var bLSAB = (sA >= sB); bLSAB.Name = "BLSAB";
            var bRSAB = (sA < sB); bRSAB.Name = "BRSAB";
            // fL1 shades only when both tenkan and kijun sit above the whole cloud, and fL2 only
            // when both sit below it. A line inside the cloud leaves both unshaded.
            var fL1 = FILLRGN((mnTK > mxSAB), mnTK, mxSAB); fL1.SetAttrs("Brush#307FFF00");
            var fL2 = FILLRGN((mxTK < mnSAB), mxTK, mnSAB); fL2.SetAttrs("Brush#30F4A460");
            // Each pair splits on a strict comparison. Where sA equals sB, or tenkan equals kijun,
            // neither fill of that pair draws.
            var fL3 = FILLRGN((sA > sB), sA, sB); fL3.SetAttrs("Brush#300000FF");
            var fL4 = FILLRGN((sB > sA), sA, sB); fL4.SetAttrs("Brush#30FF0000");
            var fL5 = FILLRGN((tenkan > kijun), tenkan, kijun); fL5.SetAttrs("Brush#3500FFFF");
            var fL6 = FILLRGN((kijun > tenkan), tenkan, kijun); fL6.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(tenkan, false);
            SETTEXTVISIBLE(kijun, false);
            SETTEXTVISIBLE(chikou, false);
            SETTEXTVISIBLE(sA, false);
            SETTEXTVISIBLE(sB, false);

            //QuickSpecial
            var dd = REF(MA((H + L + C) / 3, 3), 1); dd.Name = "DD"; dd.SetAttrs("Width2,ColorDarkGreen");
            // DD is the 3-bar typical-price average from the previous bar, and DD1 is that value
            // one bar further back. So DD1 covers the bars two to four before the current one.
            var dD1 = REF(dd, 1); dD1.Name = "DD1"; dD1.SetAttrs("Width2,ColorDarkGreen");
            // WD is the 15-bar version, also shifted back one bar.
            var wD = REF(MA((H + L + C) / 3, 15), 1); wD.Name = "WD"; wD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn bound the range between DD and DD1. Mode 22 colours bars by where the
            // close falls against that range.
            var plMx = MAX(dd, dD1); plMx.Name = "PLmx";
            var plMn = MIN(dd, dD1); plMn.Name = "PLmn";
            SETTEXTVISIBLE(dd, false);
            SETTEXTVISIBLE(dD1, false);
            SETTEXTVISIBLE(wD, false);
            // f1 shades while DD is above DD1 and f2 while it is below. Equal values draw neither.
            var f1 = FILLRGN((dd > dD1), dd, dD1); f1.SetAttrs("Brush#5000FF00");
            var f2 = FILLRGN((dd < dD1), dd, dD1); f2.SetAttrs("Brush#80008000");

            //QStick (4, 8, 12, 16, 20, 24, 28, 32, 36, 40, 44, 48, 52, 56, 60, 64, 68, 72, 76, 80)
            var A1 = IF((MA(C - O, 4) >= 0), 1, 0); A1.Name = "A1";
            // Each flag is 1 when the average of close minus open, over four times its index in
            // bars, is zero or positive, and 0 otherwise. So A2 looks back 8 bars, and a flat
            // average counts as 1.
            var A2 = IF((MA(C - O, 8) >= 0), 1, 0); A2.Name = "A2";
            var A3 = IF((MA(C - O, 12) >= 0), 1, 0); A3.Name = "A3";
            var A4 = IF((MA(C - O, 16) >= 0), 1, 0); A4.Name = "A4";
            var A5 = IF((MA(C - O, 20) >= 0), 1, 0); A5.Name = "A5";
            var A6 = IF((MA(C - O, 24) >= 0), 1, 0); A6.Name = "A6";
            var A7 = IF((MA(C - O, 28) >= 0), 1, 0); A7.Name = "A7";
            var A8 = IF((MA(C - O, 32) >= 0), 1, 0); A8.Name = "A8";
            var A9 = IF((MA(C - O, 36) >= 0), 1, 0); A9.Name = "A9";
            var A10 = IF((MA(C - O, 40) >= 0), 1, 0); A10.Name = "A10";
            var A11 = IF((MA(C - O, 44) >= 0), 1, 0); A11.Name = "A11";
            var A12 = IF((MA(C - O, 48) >= 0), 1, 0); A12.Name = "A12";
            var A13 = IF((MA(C - O, 52) >= 0), 1, 0); A13.Name = "A13";
            var A14 = IF((MA(C - O, 56) >= 0), 1, 0); A14.Name = "A14";
            var A15 = IF((MA(C - O, 60) >= 0), 1, 0); A15.Name = "A15";
            var A16 = IF((MA(C - O, 64) >= 0), 1, 0); A16.Name = "A16";
            var A17 = IF((MA(C - O, 68) >= 0), 1, 0); A17.Name = "A17";
            var A18 = IF((MA(C - O, 72) >= 0), 1, 0); A18.Name = "A18";
            var A19 = IF((MA(C - O, 76) >= 0), 1, 0); A19.Name = "A19";
            var A20 = IF((MA(C - O, 80) >= 0), 1, 0); A20.Name = "A20";

            //Total Ascending
            var total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            // Total counts the non-negative QStick flags, from 0 to 20. If only the 4-bar and
            // 8-bar averages are negative, it is 18.
            total.Name = "Total"; total.SetAttrs("Width3,ColorBlack");
            // TotalA smooths the count over 5 bars.
            var totalA = MA(total, 5); totalA.Name = "TotalA"; totalA.SetAttrs("Width3,ColorRed");

            //Close Up/Dn
            var CloseUp = CLOSE >= REF(CLOSE, 1); CloseUp.Name = "Closeup";
            // An unchanged close counts as up, so CloseUp and CloseDn never hold on the same bar.
            var CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";

            // Modes 2 to 21 test A1 to A20 in order, so mode n reads the lookback 4*(n-1); mode 2
            // uses 4 bars and mode 21 uses 80. Mode 1 compares the count against the previous bar
            // instead. Only one branch can match because each IF tests a different DALDARA value.
            var AA1 = IF(DALDARA == 1 & total < REF(total, 1) & CloseUp, STOCK, IF(DALDARA == 2 & A1 == 0 & CloseUp, STOCK, IF(DALDARA == 3 & A2 == 0 & CloseUp, STOCK, IF(DALDARA == 4 & A3 == 0 & CloseUp, STOCK, IF(DALDARA == 5 & A4 == 0 & CloseUp, STOCK, IF(DALDARA == 6 & A5 == 0 & CloseUp, STOCK, IF(DALDARA == 7 & A6 == 0 & CloseUp, STOCK, IF(DALDARA == 8 & A7 == 0 & CloseUp, STOCK, IF(DALDARA == 9 & A8 == 0 & CloseUp, STOCK, IF(DALDARA == 10 & A9 == 0 & CloseUp, STOCK, IF(DALDARA == 11 & A10 == 0 & CloseUp, STOCK, IF(DALDARA == 12 & A11 == 0 & CloseUp, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseUp, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseUp, STOCK, IF(DALDARA == 15 & A14 == 0 & CloseUp, STOCK, IF(DALDARA == 16 & A15 == 0 & CloseUp, STOCK, IF(DALDARA == 17 & A16 == 0 & CloseUp, STOCK, IF(DALDARA == 18 & A17 == 0 & CloseUp, STOCK, IF(DALDARA == 19 & A18 == 0 & CloseUp, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseUp, STOCK, IF(DALDARA == 21 & A20 == 0 & CloseUp, STOCK, (Double.NaN)))))))))))))))))))))); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // AA2 repeats AA1's tests with a down close.
            var AA2 = IF(DALDARA == 1 & total < REF(total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, (Double.NaN)))))))))))))))))))))); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // AA3 and AA4 take the complementary tests, split by up and down close. In mode 1 that
            // is a count that held or rose; in modes 2 to 21 it is a flag of 1.
            var AA3 = IF(DALDARA == 1 & total >= REF(total, 1) & CloseUp, STOCK, IF(DALDARA == 2 & A1 == 1 & CloseUp, STOCK, IF(DALDARA == 3 & A2 == 1 & CloseUp, STOCK, IF(DALDARA == 4 & A3 == 1 & CloseUp, STOCK, IF(DALDARA == 5 & A4 == 1 & CloseUp, STOCK, IF(DALDARA == 6 & A5 == 1 & CloseUp, STOCK, IF(DALDARA == 7 & A6 == 1 & CloseUp, STOCK, IF(DALDARA == 8 & A7 == 1 & CloseUp, STOCK, IF(DALDARA == 9 & A8 == 1 & CloseUp, STOCK, IF(DALDARA == 10 & A9 == 1 & CloseUp, STOCK, IF(DALDARA == 11 & A10 == 1 & CloseUp, STOCK, IF(DALDARA == 12 & A11 == 1 & CloseUp, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseUp, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseUp, STOCK, IF(DALDARA == 15 & A14 == 1 & CloseUp, STOCK, IF(DALDARA == 16 & A15 == 1 & CloseUp, STOCK, IF(DALDARA == 17 & A16 == 1 & CloseUp, STOCK, IF(DALDARA == 18 & A17 == 1 & CloseUp, STOCK, IF(DALDARA == 19 & A18 == 1 & CloseUp, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseUp, STOCK, IF(DALDARA == 21 & A20 == 1 & CloseUp, STOCK, (Double.NaN)))))))))))))))))))))); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // AA1 to AA4 split every bar by the same condition pairs, so for modes 1 to 21 each
            // bar with a defined close change lands in exactly one of the four series. If DALDARA is
            // outside 1 to 21, all four stay NaN.
            var AA4 = IF(DALDARA == 1 & total >= REF(total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, (Double.NaN)))))))))))))))))))))); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Mode 22 marks a close below both DD and DD1 in red and a close at or above both in
            // blue, each split by close direction.
            var AA5 = IF(DALDARA == 22 & CLOSE < plMn & CloseUp, STOCK, (Double.NaN)); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA6 = IF(DALDARA == 22 & CLOSE < plMn & CloseDn, STOCK, (Double.NaN)); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA7 = IF(DALDARA == 22 & CLOSE >= plMx & CloseUp, STOCK, (Double.NaN)); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA8 = IF(DALDARA == 22 & CLOSE >= plMx & CloseDn, STOCK, (Double.NaN)); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // A close exactly on plMn, below plMx, is gold in mode 22. The same rule applies to
            // mnTK in mode 23.
            var AA9 = IF(DALDARA == 22 & CLOSE >= plMn & CLOSE < plMx & CloseUp, STOCK, (Double.NaN)); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            // When DD equals DD1, PLmn equals PLmx and the gold range is empty, so every close is
            // red or blue.
            var AA10 = IF(DALDARA == 22 & CLOSE >= plMn & CLOSE < plMx & CloseDn, STOCK, (Double.NaN)); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Mode 23 applies the same red, blue and gold split with mnTK and mxTK in place of
            // PLmn and PLmx.
            var AA11 = IF(DALDARA == 23 & CLOSE < mnTK & CloseUp, STOCK, (Double.NaN)); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA12 = IF(DALDARA == 23 & CLOSE < mnTK & CloseDn, STOCK, (Double.NaN)); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA13 = IF(DALDARA == 23 & CLOSE >= mxTK & CloseUp, STOCK, (Double.NaN)); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA14 = IF(DALDARA == 23 & CLOSE >= mxTK & CloseDn, STOCK, (Double.NaN)); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var AA15 = IF(DALDARA == 23 & CLOSE >= mnTK & CLOSE < mxTK & CloseUp, STOCK, (Double.NaN)); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA16 = IF(DALDARA == 23 & CLOSE >= mnTK & CLOSE < mxTK & CloseDn, STOCK, (Double.NaN)); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Only modes 22 and 23 feed AA5 to AA16, so in modes 1 to 21 those twelve series are
            // all NaN.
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


            // Series go back in this order: bands, Ichimoku lines and fills, short averages and
            // their fills, then the sixteen bar series. A1 to A20, total, CloseUp, CloseDn, PLmx,
            // PLmn, mnTK and mxTK are left out; they reach the chart only through series built
            // from them.
            return new FormulaPackage(new FormulaData[] { mid, hl, ll, hL2, lL2,
                tenkan, kijun, chikou, sA, sB, fL1, fL2, fL3, fL4, fL5, fL6, dd, dD1, wD, f1, f2,
                AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
        }
        /// <summary>
        /// LongName returns Clouds, and Description stays empty.
        /// </summary>
        public override string LongName { get { return "Clouds"; } }
        public override string Description { get { return ""; } }
    }
}
