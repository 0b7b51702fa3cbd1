/*
 * Builds a price-chart overlay from a single bar series. It draws a band around a shifted
 * typical-price average with two standard-deviation envelopes, Ichimoku-style Tenkan, Kijun,
 * Chikou and Senkou lines with shaded regions between them, a pair of short pivot lines, and a
 * family of alternative bar colorings. Run evaluates each line as a whole-series expression in
 * dependency order and returns only the drawable ones in a FormulaPackage. Twenty close-breakout
 * tests over windows of 3 to 60 bars are summed into a count. That count, the single breakout
 * flags, the pivot lines or Tenkan/Kijun then color the bars, and the DALDARA parameter picks
 * which input is used.
 */
using System.Drawing;
using System.ComponentModel;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class DALDARA_HK_OB20_Close_Breakout_3_Thru_60_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Run reads these as window lengths (BBN, TENKANPERIOD, KIJUNPERIOD), band multipliers
        /// (P1, P2) and switches (CHIKOU_PLT, DALDARA). The constructor registers parameters with
        /// matching names, and each is compared or multiplied directly, so a fractional DALDARA
        /// matches no mode.
        /// </summary>
        public double BBN, P1, P2,TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT, DALDARA;

        public DALDARA_HK_OB20_Close_Breakout_3_Thru_60_IC_BB60_PL_Dots()
        {
            // AddParam takes name, default, minimum and maximum. DALDARA is capped at 23 because that
            // is the highest mode the bar coloring handles.
            AddParam("BBN", "60", "10", "100");
            // P1 sets the inner band width in standard deviations and P2 the outer; with the
            // defaults the inner band sits one deviation from MID and the outer two.
            AddParam("P1", "1", ".8", "3");
            AddParam("P2", "2", "1.8", "4");
            AddParam("TenkanPeriod", "9", "0", "100");
            AddParam("KijunPeriod", "26", "0", "100");
            // Chikou_Plt works as an on/off switch: 0 hides the Chikou line and 1 draws it.
            AddParam("Chikou_Plt", "0", "0", "1");
            AddParam("DALDARA", "2", "0", "23");
        }

        #region IFormula Members

        /// <summary>
        /// Every series is built in one pass with no per-bar loop. Later expressions reuse earlier
        /// ones, so a line can only be moved below, never above, the series it depends on.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is formed, so that H, L, C and the other price series
            // below read from the provider passed in.
            DataProvider = DP;

            // The center line averages the typical price (high+low+close)/3 over BBN bars and is
            // shifted back one bar. Bar t therefore shows the average ending at bar t-1, while
            // STDP(CLOSE, BBN) in the bands below is not shifted.
            var MID = REF(MA((H + L + C) / 3, BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");

            // Example: MID 100 and a close deviation of 2 give HL 102 and LL 98 with P1 = 1, and
            // HL2 104 and LL2 96 with P2 = 2.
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

            // Turns off the text for the band lines; they are still drawn.
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);

            // Ichomoku

            var Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            // Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars.
            // For example, a 9-bar high of 110 and low of 100 give 105; Kijun does the same over
            // KIJUNPERIOD.
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");

            var Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");

            // With CHIKOU_PLT at 0 every bar is NaN, so nothing is drawn. Otherwise the negative
            // offset makes each bar show the close KIJUNPERIOD bars away in the other direction
            // from the usual REF shift.
            var Chikou = IF(CHIKOU_PLT == 0, NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");

            // MnTK and MxTK are the lower and upper of Tenkan and Kijun on each bar; mode 23 of
            // the bar coloring compares the close against them.
            var MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";

            var MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";

            var BLTK = Tenkan >= Kijun;
            BLTK.Name = "BLTK";

            var BRTK = Tenkan < Kijun;
            BRTK.Name = "BRTK";


            // The Senkou lines use the same positive REF offset as the other shifted series here,
            // so they move by KIJUNPERIOD bars in the same direction as MID and DD.
            var SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");

            // SenkouB takes the high/low midpoint over twice KIJUNPERIOD, 52 bars with the default
            // of 26, before the shift.
            var SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");



            var MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";

            var MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";

            var BLSAB = SenkouA >= SenkouB;
            BLSAB.Name = "BLSAB";

            var BRSAB = SenkouA < SenkouB;
            BRSAB.Name = "BRSAB";

            // Shades between MnTK and MxSAB only on bars where both Tenkan and Kijun are above the
            // top of the cloud.
            var ClInTKC = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
            ClInTKC.SetAttrs("Brush#307FFF00");

            // The opposite case: shades only on bars where both Tenkan and Kijun are below the
            // bottom of the cloud.
            var ClOutTKC = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
            ClOutTKC.SetAttrs("Brush#30F4A460");

            // BlueCld and RedCld share the same two edges and have opposite strict conditions, so
            // on bars where SenkouA equals SenkouB neither one fills.
            var BlueCld = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            BlueCld.SetAttrs("Brush#300000FF");

            var RedCld = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            RedCld.SetAttrs("Brush#30FF0000");

            // BlueSpan and PinkSpan follow the same pattern for Tenkan against Kijun; equal values
            // leave both unfilled.
            var BlueSpan = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
            BlueSpan.SetAttrs("Brush#3500FFFF");

            var PinkSpan = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
            PinkSpan.SetAttrs("Brush#30FF00FF");

            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            // DD is the 3-bar typical-price average shifted one bar, and DD1 is shifted one bar
            // more. On bar t, DD covers bars t-3 to t-1 and DD1 covers t-4 to t-2.
            var DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");

            var DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");


            // WD is the 15-bar version with the same one-bar shift; it is only drawn and plays no
            // part in the coloring.
            var WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");

            // PLmx and PLmn bound the pair DD/DD1 and set the edges for mode 22. Because PLmn
            // never exceeds PLmx, the three close ranges tested there cover every bar.
            var PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";

            var PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";

            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

            // CLPLS fills while DD is above DD1 and CLPLM while it is below; on equal values
            // neither fills.
            var CLPLS = FILLRGN(DD > DD1, DD, DD1);
            CLPLS.SetAttrs("Brush#5000FF00");

            var CLPLM = FILLRGN(DD < DD1, DD, DD1);
            CLPLM.SetAttrs("Brush#80008000");

            //  Close Breakout Signals

            var A1 = C > LLV(L, 3) + 2 * ATR(10);
            A1.Name = "A1";

            // The downside test mirrors the upside one: the close is more than two ATRs below the
            // highest high of the same 3 bars.
            var B1 = C < HHV(H, 3) - 2 * ATR(10);
            B1.Name = "B1";

            // AB1 is 1 when the last upside break is more recent than the last downside break. If
            // both fire on the same bar, the counts are equal and AB1 is 0.
            var AB1 = IF(BARSSINCE(A1) < BARSSINCE(B1), 1, 0);
            AB1.Name = "AB1";
            AB1.SetAttrs("Colorstick");

            // Pairs 2 to 20 repeat the same tests with the window growing by 3 bars each time, up
            // to 60 bars at pair 20. The ATR length stays at 10 and the multiplier at 2 for every
            // pair.
            var A2 = C > LLV(L, 6) + 2 * ATR(10);
            A2.Name = "A2";

            var B2 = C < HHV(H, 6) - 2 * ATR(10);
            B2.Name = "B2";

            var AB2 = IF(BARSSINCE(A2) < BARSSINCE(B2), 1, 0);
            AB2.Name = "AB2";
            AB2.SetAttrs("Colorstick");

            var A3 = C > LLV(L, 9) + 2 * ATR(10);
            A3.Name = "A3";

            var B3 = C < HHV(H, 9) - 2 * ATR(10);
            B3.Name = "B3";

            var AB3 = IF(BARSSINCE(A3) < BARSSINCE(B3), 1, 0);
            AB3.Name = "AB3";
            AB3.SetAttrs("Colorstick");

            var A4 = C > LLV(L, 12) + 2 * ATR(10);
            A4.Name = "A4";

            var B4 = C < HHV(H, 12) - 2 * ATR(10);
            B4.Name = "B4";

            var AB4 = IF(BARSSINCE(A4) < BARSSINCE(B4), 1, 0);
            AB4.Name = "AB4";
            AB4.SetAttrs("Colorstick");

            var A5 = C > LLV(L, 15) + 2 * ATR(10);
            A5.Name = "A5";

            var B5 = C < HHV(H, 15) - 2 * ATR(10);
            B5.Name = "B5";

            var AB5 = IF(BARSSINCE(A5) < BARSSINCE(B5), 1, 0);
            AB5.Name = "AB5";
            AB5.SetAttrs("Colorstick");

            var A6 = C > LLV(L, 18) + 2 * ATR(10);
            A6.Name = "A6";

            var B6 = C < HHV(H, 18) - 2 * ATR(10);
            B6.Name = "B6";

            var AB6 = IF(BARSSINCE(A6) < BARSSINCE(B6), 1, 0);
            AB6.Name = "AB6";
            AB6.SetAttrs("Colorstick");

            var A7 = C > LLV(L, 21) + 2 * ATR(10);
            A7.Name = "A7";

            var B7 = C < HHV(H, 21) - 2 * ATR(10);
            B7.Name = "B7";

            var AB7 = IF(BARSSINCE(A7) < BARSSINCE(B7), 1, 0);
            AB7.Name = "AB7";
            AB7.SetAttrs("Colorstick");

            var A8 = C > LLV(L, 24) + 2 * ATR(10);
            A8.Name = "A8";

            var B8 = C < HHV(H, 24) - 2 * ATR(10);
            B8.Name = "B8";

            var AB8 = IF(BARSSINCE(A8) < BARSSINCE(B8), 1, 0);
            AB8.Name = "AB8";
            AB8.SetAttrs("Colorstick");

            var A9 = C > LLV(L, 27) + 2 * ATR(10);
            A9.Name = "A9";

            var B9 = C < HHV(H, 27) - 2 * ATR(10);
            B9.Name = "B9";

            var AB9 = IF(BARSSINCE(A9) < BARSSINCE(B9), 1, 0);
            AB9.Name = "AB9";
            AB9.SetAttrs("Colorstick");

            var A10 = C > LLV(L, 30) + 2 * ATR(10);
            A10.Name = "A10";

            var B10 = C < HHV(H, 30) - 2 * ATR(10);
            B10.Name = "B10";

            var AB10 = IF(BARSSINCE(A10) < BARSSINCE(B10), 1, 0);
            AB10.Name = "AB10";
            AB10.SetAttrs("Colorstick");

            var A11 = C > LLV(L, 33) + 2 * ATR(10);
            A11.Name = "A11";

            var B11 = C < HHV(H, 33) - 2 * ATR(10);
            B11.Name = "B11";

            var AB11 = IF(BARSSINCE(A11) < BARSSINCE(B11), 1, 0);
            AB11.Name = "AB11";
            AB11.SetAttrs("Colorstick");

            var A12 = C > LLV(L, 36) + 2 * ATR(10);
            A12.Name = "A12";

            var B12 = C < HHV(H, 36) - 2 * ATR(10);
            B12.Name = "B12";

            var AB12 = IF(BARSSINCE(A12) < BARSSINCE(B12), 1, 0);
            AB12.Name = "AB12";
            AB12.SetAttrs("Colorstick");

            var A13 = C > LLV(L, 39) + 2 * ATR(10);
            A13.Name = "A13";

            var B13 = C < HHV(H, 39) - 2 * ATR(10);
            B13.Name = "B13";

            var AB13 = IF(BARSSINCE(A13) < BARSSINCE(B13), 1, 0);
            AB13.Name = "AB13";
            AB13.SetAttrs("Colorstick");

            var A14 = C > LLV(L, 42) + 2 * ATR(10);
            A14.Name = "A14";

            var B14 = C < HHV(H, 42) - 2 * ATR(10);
            B14.Name = "B14";

            var AB14 = IF(BARSSINCE(A14) < BARSSINCE(B14), 1, 0);
            AB14.Name = "AB14";
            AB14.SetAttrs("Colorstick");

            var A15 = C > LLV(L, 45) + 2 * ATR(10);
            A15.Name = "A15";

            var B15 = C < HHV(H, 45) - 2 * ATR(10);
            B15.Name = "B15";

            var AB15 = IF(BARSSINCE(A15) < BARSSINCE(B15), 1, 0);
            AB15.Name = "AB15";
            AB15.SetAttrs("Colorstick");

            var A16 = C > LLV(L, 48) + 2 * ATR(10);
            A16.Name = "A16";

            var B16 = C < HHV(H, 48) - 2 * ATR(10);
            B16.Name = "B16";

            var AB16 = IF(BARSSINCE(A16) < BARSSINCE(B16), 1, 0);
            AB16.Name = "AB16";
            AB16.SetAttrs("Colorstick");

            var A17 = C > LLV(L, 51) + 2 * ATR(10);
            A17.Name = "A17";

            var B17 = C < HHV(H, 51) - 2 * ATR(10);
            B17.Name = "B17";

            var AB17 = IF(BARSSINCE(A17) < BARSSINCE(B17), 1, 0);
            AB17.Name = "AB17";
            AB17.SetAttrs("Colorstick");

            var A18 = C > LLV(L, 54) + 2 * ATR(10);
            A18.Name = "A18";

            var B18 = C < HHV(H, 54) - 2 * ATR(10);
            B18.Name = "B18";

            var AB18 = IF(BARSSINCE(A18) < BARSSINCE(B18), 1, 0);
            AB18.Name = "AB18";
            AB18.SetAttrs("Colorstick");

            var A19 = C > LLV(L, 57) + 2 * ATR(10);
            A19.Name = "A19";

            var B19 = C < HHV(H, 57) - 2 * ATR(10);
            B19.Name = "B19";

            var AB19 = IF(BARSSINCE(A19) < BARSSINCE(B19), 1, 0);
            AB19.Name = "AB19";
            AB19.SetAttrs("Colorstick");

            var A20 = C > LLV(L, 60) + 2 * ATR(10);
            A20.Name = "A20";

            var B20 = C < HHV(H, 60) - 2 * ATR(10);
            B20.Name = "B20";

            var AB20 = IF(BARSSINCE(A20) < BARSSINCE(B20), 1, 0);
            AB20.Name = "AB20";
            AB20.SetAttrs("Colorstick");




            // Total counts how many of the twenty windows currently favor the upside, from 0 to
            // 20. For example, if the last upside break is the newer one in 15 windows, Total is
            // 15.
            var Total = AB1 + AB2 + AB3 + AB4 + AB5 + AB6 + AB7 + AB8 + AB9 +
            AB10 + AB11 + AB12 + AB13 + AB14 + AB15 + AB16 + AB17 + AB18 + AB19 + AB20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");

            var TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            // A close equal to the previous close counts as up, so Closeup and CloseDn are exact
            // complements.
            var Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";

            var CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";

            // DALDARA picks one coloring mode: 1 uses the Total trend, 2 to 21 use the single breakout
            // flags A1 to A20 (DALDARA n reads A(n-1)), 22 uses the pivot lines and 23 uses
            // Tenkan/Kijun. Any other value leaves AA1 to AA4 as NaN for every bar.
            var AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK,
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
                IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK,
                NaN)))))))))))))))))))));
            AA1.Name = "AA1";
            // AA1 colors up-closing bars dark red with a white body when the chosen signal is off.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            // AA2 has the same condition as AA1 but for down-closing bars, and the body is filled
            // dark red.
            var AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK,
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
              IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK,
              NaN)))))))))))))))))))));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // AA3 and AA4 are the blue counterparts for bars where the signal is on, or where
            // Total has not fallen in mode 1; AA3 takes up closes and AA4 down closes.
            var AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK,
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
              IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK,
              NaN)))))))))))))))))))));
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            var AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK,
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
              IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK,
              NaN)))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // In mode 22 a close below both pivot lines is red, with a white body on up closes
            // (AA5) and a red body on down closes (AA6).
            var AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            var AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            // A close at or above PLmx is blue. AA7 takes up closes and AA8 down closes.
            var AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            var AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // A close exactly on PLmn, below PLmx, is gold. The same applies to MnTK and MxTK in
            // mode 23.
            var AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            var AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


            // Mode 23 repeats the mode 22 scheme with MnTK and MxTK instead of the pivot lines:
            // red below both, blue at or above the higher, gold in between.
            var AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            var AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            var AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            var AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            var AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            var AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


            // Turns off the text for all sixteen coloring series; only their bar drawing remains.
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

            // The breakout flags, AB series and Total are not in the returned list; they only feed
            // the bar coloring. Each returned series is shown in the order listed here.
            return new FormulaPackage(new[] { MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, ClInTKC, ClOutTKC, BlueCld, 
            RedCld, BlueSpan, PinkSpan, DD, DD1, WD, CLPLS, CLPLM, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13,
            AA14, AA15, AA16 }, string.Empty);
        }

        public override string LongName
        {
            // The display name is fixed and does not depend on the class name or any parameter.
            get { return "Clouds"; }
        }


        public override string Description
        {
            // No description text is supplied.
            get { return string.Empty; }
        }

        #endregion
    }
}
