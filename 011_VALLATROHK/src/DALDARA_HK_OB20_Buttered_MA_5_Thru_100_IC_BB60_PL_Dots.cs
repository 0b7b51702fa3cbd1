/*
 * Draws a price-chart overlay from one bar series. It plots Bollinger-style bands around a lagged
 * typical-price average, an Ichimoku set with shaded clouds and ribbons, and a pair of short "dot"
 * averages. It also colours price bars by one of 23 modes chosen through DALDARA. Run reads the
 * parameter fields, builds every series from the data provider set at its start, and returns all
 * plotted series in one FormulaPackage. The 20 filter slopes feed modes 1 to 21, the dot band
 * feeds mode 22 and the Tenkan/Kijun pair feeds mode 23.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// No state is kept between calls: every series is rebuilt from the parameter fields on each
    /// Run.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class DALDARA_HK_OB20_Buttered_MA_5_Thru_100_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Bar window used both for the average under the bands and for the population standard
        /// deviation of CLOSE that sets their width.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Width multiplier for the inner band pair; P2 sets the outer pair.
        /// </summary>
        public double P1;
        public double P2;
        /// <summary>
        /// Look-back windows for the Ichimoku lines; KIJUNPERIOD also sets the Senkou shift, the
        /// Chikou shift and half the Senkou B window.
        /// </summary>
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        /// <summary>
        /// Only a value of exactly 0 hides Chikou; any other value plots it.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Bar-colouring mode, compared with == to the whole numbers 1 to 23, so a fractional value
        /// such as 2.5 matches no mode and paints nothing.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Display name shown for the formula.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Clouds";
            }
        }

        /// <summary>
        /// Empty description; no help text is supplied.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }

        public DALDARA_HK_OB20_Buttered_MA_5_Thru_100_IC_BB60_PL_Dots()
        {
            // Parameters are matched to the public fields by name, and the arguments give the
            // default, minimum and maximum. DALDARA ranges from 0 to 23: 0 paints no bars, 1 to 21
            // pick a slope mode, 22 is the dot range and 23 is the Tenkan/Kijun pair.
            base.AddParam("BBN", "60", "10", "100", "", FormulaParamType.Value);
            // The P1 and P2 ranges overlap, so P1 can be set above P2 (for example 3 and 2), which
            // makes the "inner" bands the wider pair.
            base.AddParam("P1", "1", ".8", "3", "", FormulaParamType.Value);
            base.AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Value);
            // With the defaults of 9 and 26, Senkou B spans 52 bars and both Senkou lines are
            // shifted by 26.
            base.AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Value);
            base.AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Value);
            base.AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Value);
            // The default of 2 selects the A1 slope, which comes from the 5-bar filter.
            base.AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Value);
        }

        /// <summary>
        /// Builds every series from the current parameter values and returns the plotted ones.
        /// Intermediate series such as the A flags and Total are computed here but are not
        /// returned.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built so that H, L, C, OPEN and CLOSE below are read
            // from DP.
            base.DataProvider = DP;
            // Typical price (H+L+C)/3 averaged over BBN bars and shifted back one bar, so each
            // bar's centre line uses only earlier bars.
            FormulaData mid = REF(MA((H + L + C) / 3, BBN), 1);
            mid.Name = "MID";
            mid.SetAttrs("Width3,ColorBlue");

            // The deviation term is not shifted, unlike mid. Example: mid 100, STDP 2 and P1 1
            // give HL 102 and LL 98.
            FormulaData hl= mid + P1 * STDP(CLOSE, BBN);
            hl.Name = "HL";
            hl.SetAttrs("Width2,ColorBlack");

            FormulaData ll = mid - P1 * STDP(CLOSE, BBN);
            ll.Name = "LL";
            ll.SetAttrs("Width2,ColorBlack");

            // With the same mid 100, STDP 2 and P2 2, HL2 is 104 and LL2 is 96.
            FormulaData hl2 = mid + P2 * STDP(CLOSE, BBN);
            hl2.Name = "HL2";
            hl2.SetAttrs("Width2,ColorBlack");

            FormulaData ll2 = mid - P2 * STDP(CLOSE, BBN);
            ll2.Name = "LL2";
            ll2.SetAttrs("Width2,ColorBlack");
            // The five band lines are named and styled, but their values are kept out of the text
            // display.
            SETTEXTVISIBLE(mid, false);
            SETTEXTVISIBLE(hl, false);
            SETTEXTVISIBLE(ll, false);
            SETTEXTVISIBLE(hl2, false);
            SETTEXTVISIBLE(ll2, false);
            // Midpoint of the highest high and lowest low over the window. Example: a 9-bar high
            // of 110 and low of 90 give 100.
            FormulaData tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            tenkan.Name = "Tenkan";
            tenkan.SetAttrs("ColorCyan");

            FormulaData kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            kijun.Name = "Kijun";
            kijun.SetAttrs("ColorMagenta");

            // A negative REF shift pulls each close from KIJUNPERIOD bars later back to the
            // current bar, so the line stops that many bars before the last bar.
            FormulaData chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            chikou.Name = "Chikou";
            chikou.SetAttrs("ColorBlack");

            // The lower and upper of the Tenkan/Kijun pair on each bar. These bound the ribbons
            // and the three price zones of mode 23.
            FormulaData mintk = MIN(tenkan, kijun);
            mintk.Name = "MnTK";
            FormulaData maxtk = MAX(tenkan, kijun);
            maxtk.Name = "MxTK";

            FormulaData bltk = (tenkan >= kijun);
            bltk.Name = "BLTK";
            FormulaData brtk = (tenkan < kijun);
            brtk.Name = "BRTK";
            // Average of Tenkan and Kijun, taken from KIJUNPERIOD bars back rather than projected
            // forward.
            FormulaData senkouA = REF((tenkan + kijun) / 2, KIJUNPERIOD);
            senkouA.Name = "SenkouA";
            senkouA.SetAttrs("colorBlue");

            // Same midpoint rule as Tenkan over twice the Kijun window, then shifted like Senkou
            // A. Example: Kijun 26 gives a 52-bar range delayed 26 bars.
            FormulaData senkouB = REF((HHV(H, (2 * KIJUNPERIOD)) + LLV(L, (2 * KIJUNPERIOD))) / 2, KIJUNPERIOD);
            senkouB.Name = "SenkouB";
            senkouB.SetAttrs("Colorred");

            // The lower and upper Senkou lines, used only to test whether the whole Tenkan/Kijun
            // pair sits clear of the cloud.
            FormulaData minsab = MIN(senkouA, senkouB);
            minsab.Name = "MnSAB";
            FormulaData maxsab = MAX(senkouA, senkouB);
            maxsab.Name = "MxSAB";

            FormulaData blsab = (senkouA >= senkouB);
            blsab.Name = "BLSAB";
            FormulaData brsab = (senkouA < senkouB);
            brsab.Name = "BRSAB";
            // Shaded only where even the lower of Tenkan/Kijun is above the top of the cloud; any
            // overlap with the cloud leaves the bar unshaded.
            FormulaData SABrib = FILLRGN(mintk > maxsab, mintk, maxsab);
            SABrib.SetAttrs("Brush#307FFF00");
            // The mirror case: shaded only where the upper of Tenkan/Kijun is below the bottom of
            // the cloud.
            FormulaData SCrib = FILLRGN(maxtk < minsab, maxtk, minsab);
            SCrib.SetAttrs("Brush#30F4A460");
            // The two cloud fills use strict comparisons, so on a bar where Senkou A equals Senkou
            // B neither colour is drawn.
            FormulaData SA12Cloud = FILLRGN(senkouA > senkouB, senkouA, senkouB);
            SA12Cloud.SetAttrs("Brush#300000FF");
            FormulaData SB12Cloud = FILLRGN(senkouB > senkouA, senkouA, senkouB);
            SB12Cloud.SetAttrs("Brush#30FF0000");
            // Same pairing for Tenkan and Kijun: one fill when Tenkan leads, the other when Kijun
            // leads, and none on a tie.
            FormulaData TKCloud = FILLRGN(tenkan > kijun, tenkan, kijun);
            TKCloud.SetAttrs("Brush#3500FFFF");
            FormulaData KTCloud = FILLRGN(kijun > tenkan, tenkan, kijun);
            KTCloud.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(tenkan, false);
            SETTEXTVISIBLE(kijun, false);
            SETTEXTVISIBLE(chikou, false);
            SETTEXTVISIBLE(senkouA, false);
            SETTEXTVISIBLE(senkouB, false);
            //Dots

            FormulaData PLT = REF(MA((H + L + C) / 3, 3), 1);
            // Three-bar average of typical price, shifted back one bar like mid.
            PLT.Name = "DD";
            PLT.SetAttrs("Width2,ColorDarkGreen");

            // PLT one further bar back, so the two dot lines cross whenever the 3-bar average
            // turns.
            FormulaData PLT1 = REF(PLT, 1);
            PLT1.Name = "DD1";
            PLT1.SetAttrs("Width2,ColorDarkGreen");

            // Slower 15-bar version of the same lagged typical-price average.
            FormulaData LTR = REF(MA((H + L + C) / 3, 15), 1);
            LTR.Name = "WD";
            LTR.SetAttrs("Width3,ColorRed");

            // Upper and lower of the two dot lines on each bar, the band tested by mode 22.
            FormulaData PLmx = MAX(PLT, PLT1);
            PLmx.Name = "PLmx";

            FormulaData PLmn = MIN(PLT, PLT1);
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(PLT, false);
            SETTEXTVISIBLE(PLT1, false);
            SETTEXTVISIBLE(LTR, false);


            // The first fill is shaded while PLT is above its previous value and the second while
            // it is below. A flat bar gets neither.
            FormulaData PLT12riB = FILLRGN((PLT > PLT1), PLT, PLT1);
            PLT12riB.SetAttrs("Brush#5000FF00");

            FormulaData PLT12erB = FILLRGN((PLT < PLT1), PLT, PLT1);
            PLT12erB.SetAttrs("Brush#80008000");
            //Ocylator Bundle
            FormulaData B1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 5);
            // Twenty two-pole Butterworth filters of the open/close midpoint, with periods from 5
            // to 100 in steps of 5. B1 is the fastest and B20 the slowest.
            B1.Name = "B1";

            FormulaData B2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 10);
            B2.Name = "B2";

            FormulaData B3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 15);
            B3.Name = "B3";

            FormulaData B4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 20);
            B4.Name = "B4";

            FormulaData B5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 25);
            B5.Name = "B5";

            FormulaData B6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 30);
            B6.Name = "B6";

            FormulaData B7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 35);
            B7.Name = "B7";

            FormulaData B8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 40);
            B8.Name = "B8";

            FormulaData B9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 45);
            B9.Name = "B9";

            FormulaData B10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 50);
            B10.Name = "B10";

            FormulaData B11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 55);
            B11.Name = "B11";

            FormulaData B12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 60);
            B12.Name = "B12";

            FormulaData B13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 65);
            B13.Name = "B13";

            FormulaData B14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 70);
            B14.Name = "B14";

            FormulaData B15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 75);
            B15.Name = "B15";

            FormulaData B16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 80);
            B16.Name = "B16";

            FormulaData B17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 85);
            B17.Name = "B17";

            FormulaData B18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 90);
            B18.Name = "B18";

            FormulaData B19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 95);
            B19.Name = "B19";

            FormulaData B20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 100);
            B20.Name = "B20";

            // Each A flag is 1 when its filter is at or above its previous bar's value and 0 when
            // it fell. A flat filter counts as rising.
            FormulaData A1 = IF(B1 >= REF(B1,1), 1, 0);
            A1.Name = "A1";

            FormulaData A2 = IF(B2 >= REF(B2,1), 1, 0);
            A2.Name = "A2";

            FormulaData A3 = IF(B3 >= REF(B3,1), 1, 0);
            A3.Name = "A3";

            FormulaData A4 = IF(B4 >= REF(B4,1), 1, 0);
            A4.Name = "A4";

            FormulaData A5 = IF(B5 >= REF(B5,1), 1, 0);
            A5.Name = "A5";

            FormulaData A6 = IF(B6 >= REF(B6,1), 1, 0);
            A6.Name = "A6";

            FormulaData A7 = IF(B7 >= REF(B7,1), 1, 0);
            A7.Name = "A7";

            FormulaData A8 = IF(B8 >= REF(B8,1), 1, 0);
            A8.Name = "A8";

            FormulaData A9 = IF(B9 >= REF(B9,1), 1, 0);
            A9.Name = "A9";

            FormulaData A10 = IF(B10 >= REF(B10,1), 1, 0);
            A10.Name = "A10";

            FormulaData A11 = IF(B11 >= REF(B11,1), 1, 0);
            A11.Name = "A11";

            FormulaData A12 = IF(B12 >= REF(B12,1), 1, 0);
            A12.Name = "A12";

            FormulaData A13 = IF(B13 >= REF(B13,1), 1, 0);
            A13.Name = "A13";

            FormulaData A14 = IF(B14 >= REF(B14,1), 1, 0);
            A14.Name = "A14";

            FormulaData A15 = IF(B15 >= REF(B15,1), 1, 0);
            A15.Name = "A15";

            FormulaData A16 = IF(B16 >= REF(B16,1), 1, 0);
            A16.Name = "A16";

            FormulaData A17 = IF(B17 >= REF(B17,1), 1, 0);
            A17.Name = "A17";

            FormulaData A18 = IF(B18 >= REF(B18,1), 1, 0);
            A18.Name = "A18";

            FormulaData A19 = IF(B19 >= REF(B19,1), 1, 0);
            A19.Name = "A19";

            FormulaData A20 = IF(B20 >= REF(B20,1), 1, 0);
            A20.Name = "A20";

            // Number of rising filters on the bar, from 0 to 20. Example: if the 15 fastest rise
            // and the 5 slowest fall, Total is 15.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");

            // Five-bar simple average of Total.
            FormulaData TotalAverage = MA(Total, 5);
            TotalAverage.Name = "TotalA";
            TotalAverage.SetAttrs("Width3,ColorRed");

            // An unchanged close counts as up, because CloseDn below uses a strict less-than.
            FormulaData Closeup = CLOSE >= REF(CLOSE,1);
            Closeup.Name = "Closeup";

            // Together with Closeup this gives each bar, once a prior close exists, exactly one
            // body style: hollow white for up, filled for down.
            FormulaData CloseDn = CLOSE < REF(CLOSE,1);
            CloseDn.Name = "CloseDn";

            // Bars are painted only when DALDARA is 1 to 21, and then only when the chosen slope falls
            // or Total drops on the bar. Up bars get a white body. Mode 1 compares Total with its
            // previous bar. Modes 2 to 21 map to A1 through A20, one step above the index. Any DALDARA
            // outside 1 to 21 yields NaN, so nothing is painted.
            FormulaData AAA = IF((DALDARA == 1) & Total < REF(Total, 1) & Closeup, STOCK,
                IF((DALDARA == 2) & A1 == 0 & Closeup, STOCK,
                IF((DALDARA == 3) & A2 == 0 & Closeup, STOCK,
                IF((DALDARA == 4) & A3 == 0 & Closeup, STOCK,
                IF((DALDARA == 5) & A4 == 0 & Closeup, STOCK,
                IF((DALDARA == 6) & A5 == 0 & Closeup, STOCK,
                IF((DALDARA == 7) & A6 == 0 & Closeup, STOCK,
                IF((DALDARA == 8) & A7 == 0 & Closeup, STOCK,
                IF((DALDARA == 9) & A8 == 0 & Closeup, STOCK,
                IF((DALDARA == 10) & A9 == 0 & Closeup, STOCK,
                IF((DALDARA == 11) & A10 == 0 & Closeup, STOCK,
                IF((DALDARA == 12) & A11 == 0 & Closeup, STOCK,
                IF((DALDARA == 13) & A12 == 0 & Closeup, STOCK,
                IF((DALDARA == 14) & A13 == 0 & Closeup, STOCK,
                IF((DALDARA == 15) & A14 == 0 & Closeup, STOCK,
                IF((DALDARA == 16) & A15 == 0 & Closeup, STOCK,
                IF((DALDARA == 17) & A16 == 0 & Closeup, STOCK,
                IF((DALDARA == 18) & A17 == 0 & Closeup, STOCK,
                IF((DALDARA == 19) & A18 == 0 & Closeup, STOCK,
                IF((DALDARA == 20) & A19 == 0 & Closeup, STOCK,
                IF((DALDARA == 21) & A20 == 0 & Closeup, STOCK, double.NaN))))))))))))))))))))) ;
            // Mode n from 2 to 21 tests A(n-1); for example, mode 4 uses A3, which comes from the
            // 15-bar filter. Mode 1 instead tests whether Total fell from the previous bar, for
            // example from 12 to 11.
            AAA.Name = "AA1";
            AAA.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AAAA = IF((DALDARA == 1) & Total < REF(Total, 1) & CloseDn, STOCK,
                IF((DALDARA == 2) & A1 == 0 & CloseDn, STOCK,
                IF((DALDARA == 3) & A2 == 0 & CloseDn, STOCK,
                IF((DALDARA == 4) & A3 == 0 & CloseDn, STOCK,
                IF((DALDARA == 5) & A4 == 0 & CloseDn, STOCK,
                IF((DALDARA == 6) & A5 == 0 & CloseDn, STOCK,
                IF((DALDARA == 7) & A6 == 0 & CloseDn, STOCK,
                IF((DALDARA == 8) & A7 == 0 & CloseDn, STOCK,
                IF((DALDARA == 9) & A8 == 0 & CloseDn, STOCK,
                IF((DALDARA == 10) & A9 == 0 & CloseDn, STOCK,
                IF((DALDARA == 11) & A10 == 0 & CloseDn, STOCK,
                IF((DALDARA == 12) & A11 == 0 & CloseDn, STOCK,
                IF((DALDARA == 13) & A12 == 0 & CloseDn, STOCK,
                IF((DALDARA == 14) & A13 == 0 & CloseDn, STOCK,
                IF((DALDARA == 15) & A14 == 0 & CloseDn, STOCK,
                IF((DALDARA == 16) & A15 == 0 & CloseDn, STOCK,
                IF((DALDARA == 17) & A16 == 0 & CloseDn, STOCK,
                IF((DALDARA == 18) & A17 == 0 & CloseDn, STOCK,
                IF((DALDARA == 19) & A18 == 0 & CloseDn, STOCK,
                IF((DALDARA == 20) & A19 == 0 & CloseDn, STOCK,
                IF((DALDARA == 21) & A20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            // The four 1-to-21 series split each bar on two tests. Slope falling (A 0, or Total
            // down) goes to the dark-red pair and slope rising (A 1, or Total level or up) to the
            // blue pair. Closeup or CloseDn then picks the body, so a bar is drawn by at most one
            // of them.
            AAAA.Name = "AA2";
            AAAA.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            FormulaData AAAB = IF((DALDARA == 1) & Total >= REF(Total, 1) & Closeup, STOCK,
                IF((DALDARA == 2) & A1 == 1 & Closeup, STOCK,
                IF((DALDARA == 3) & A2 == 1 & Closeup, STOCK,
                IF((DALDARA == 4) & A3 == 1 & Closeup, STOCK,
                IF((DALDARA == 5) & A4 == 1 & Closeup, STOCK,
                IF((DALDARA == 6) & A5 == 1 & Closeup, STOCK,
                IF((DALDARA == 7) & A6 == 1 & Closeup, STOCK,
                IF((DALDARA == 8) & A7 == 1 & Closeup, STOCK,
                IF((DALDARA == 9) & A8 == 1 & Closeup, STOCK,
                IF((DALDARA == 10) & A9 == 1 & Closeup, STOCK,
                IF((DALDARA == 11) & A10 == 1 & Closeup, STOCK,
                IF((DALDARA == 12) & A11 == 1 & Closeup, STOCK,
                IF((DALDARA == 13) & A12 == 1 & Closeup, STOCK,
                IF((DALDARA == 14) & A13 == 1 & Closeup, STOCK,
                IF((DALDARA == 15) & A14 == 1 & Closeup, STOCK,
                IF((DALDARA == 16) & A15 == 1 & Closeup, STOCK,
                IF((DALDARA == 17) & A16 == 1 & Closeup, STOCK,
                IF((DALDARA == 18) & A17 == 1 & Closeup, STOCK,
                IF((DALDARA == 19) & A18 == 1 & Closeup, STOCK,
                IF((DALDARA == 20) & A19 == 1 & Closeup, STOCK,
                IF((DALDARA == 21) & A20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            // Rising-slope and up-close bars get a white body with a blue outline.
            AAAB.Name = "AA3";
            AAAB.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AAAC = IF((DALDARA == 1) & Total >= REF(Total, 1) & CloseDn, STOCK,
                IF((DALDARA == 2) & A1 == 1 & CloseDn, STOCK,
                IF((DALDARA == 3) & A2 == 1 & CloseDn, STOCK,
                IF((DALDARA == 4) & A3 == 1 & CloseDn, STOCK,
                IF((DALDARA == 5) & A4 == 1 & CloseDn, STOCK,
                IF((DALDARA == 6) & A5 == 1 & CloseDn, STOCK,
                IF((DALDARA == 7) & A6 == 1 & CloseDn, STOCK,
                IF((DALDARA == 8) & A7 == 1 & CloseDn, STOCK,
                IF((DALDARA == 9) & A8 == 1 & CloseDn, STOCK,
                IF((DALDARA == 10) & A9 == 1 & CloseDn, STOCK,
                IF((DALDARA == 11) & A10 == 1 & CloseDn, STOCK,
                IF((DALDARA == 12) & A11 == 1 & CloseDn, STOCK,
                IF((DALDARA == 13) & A12 == 1 & CloseDn, STOCK,
                IF((DALDARA == 14) & A13 == 1 & CloseDn, STOCK,
                IF((DALDARA == 15) & A14 == 1 & CloseDn, STOCK,
                IF((DALDARA == 16) & A15 == 1 & CloseDn, STOCK,
                IF((DALDARA == 17) & A16 == 1 & CloseDn, STOCK,
                IF((DALDARA == 18) & A17 == 1 & CloseDn, STOCK,
                IF((DALDARA == 19) & A18 == 1 & CloseDn, STOCK,
                IF((DALDARA == 20) & A19 == 1 & CloseDn, STOCK,
                IF((DALDARA == 21) & A20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            // Rising-slope bars with a lower close get a filled blue body.
            AAAC.Name = "AA4";
            AAAC.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // Mode 22 sorts each bar by its close against the band between the two dot lines, PLmn
            // and PLmx. A close exactly on PLmn, below PLmx, is gold.
            FormulaData AAAD = IF((DALDARA == 22) & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            // Example: PLT 101 and PLT1 99 give PLmn 99 and PLmx 101. A close of 98 is red, 101 is
            // blue and 100 is gold.
            AAAD.Name = "AA5";
            AAAD.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AAADD = IF((DALDARA == 22) & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            AAADD.Name = "AA6";
            AAADD.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData AAAE = IF((DALDARA == 22) & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
            AAAE.Name = "AA7";
            AAAE.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AAAEE = IF((DALDARA == 22) & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            AAAEE.Name = "AA8";
            AAAEE.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // When PLT equals PLT1, PLmn and PLmx are the same value and no close can lie
            // between them.
            FormulaData AAAF = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
            // If PLT equals PLT1 at 100, a close of exactly 100 satisfies CLOSE >= PLmx and is
            // drawn blue.
            AAAF.Name = "AA9";
            AAAF.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AAAFF = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            AAAFF.Name = "AA10";
            AAAFF.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Mode 23 uses the same three-way split against the Tenkan and Kijun pair. A close
            // exactly on mintk, below maxtk, is gold in mode 22.
            FormulaData AAAG = IF((DALDARA == 23) & CLOSE < mintk & Closeup, STOCK, double.NaN);
            // Example: Tenkan 105 and Kijun 100 give mintk 100 and maxtk 105. A close of 99 is
            // red, 100 is gold and 105 is blue, each split again by Closeup or CloseDn.
            AAAG.Name = "AA11";
            AAAG.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AAAGG = IF((DALDARA == 23) & CLOSE < mintk & CloseDn, STOCK, double.NaN);
            AAAGG.Name = "AA12";
            AAAGG.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData AAAH = IF((DALDARA == 23) & CLOSE >= maxtk & Closeup, STOCK, double.NaN);
            AAAH.Name = "AA13";
            AAAH.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AAAHH = IF((DALDARA == 23) & CLOSE >= maxtk & CloseDn, STOCK, double.NaN);
            AAAHH.Name = "AA14";
            AAAHH.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // The gold zone is half-open, [mintk, maxtk), so a close equal to maxtk falls into the
            // blue series instead.
            FormulaData AAAI = IF((DALDARA == 23) & CLOSE >= mintk & CLOSE < maxtk & Closeup, STOCK, double.NaN);
            AAAI.Name = "AA15";
            AAAI.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AAAII = IF((DALDARA == 23) & CLOSE >= mintk & CLOSE < maxtk & CloseDn, STOCK, double.NaN);
            AAAII.Name = "AA16";
            AAAII.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


            // All sixteen bar-colour series are drawn as bars only, with their values kept out of
            // the text display.
            SETTEXTVISIBLE(AAA, false);
            SETTEXTVISIBLE(AAAA, false);
            SETTEXTVISIBLE(AAAB, false);
            SETTEXTVISIBLE(AAAC, false);
            SETTEXTVISIBLE(AAAD, false);
            SETTEXTVISIBLE(AAADD, false);
            SETTEXTVISIBLE(AAAE, false);
            SETTEXTVISIBLE(AAAEE, false);
            SETTEXTVISIBLE(AAAF, false);
            SETTEXTVISIBLE(AAAFF, false);
            SETTEXTVISIBLE(AAAG, false);
            SETTEXTVISIBLE(AAAGG, false);
            SETTEXTVISIBLE(AAAH, false);
            SETTEXTVISIBLE(AAAHH, false);
            SETTEXTVISIBLE(AAAI, false);
            SETTEXTVISIBLE(AAAII, false);

            // Only these series are returned; the min/max helpers, flags, filters, Total and its
            // average are computed but not included. Each bar-colour series is NaN wherever its
            // condition fails, so only bars matching the current mode are drawn.
            return new FormulaPackage(new FormulaData[] { mid, hl, ll, hl2, ll2, tenkan, kijun, chikou, senkouA, senkouB,
                SABrib, SCrib, SA12Cloud, SB12Cloud, TKCloud, KTCloud,
                PLT, PLT1, LTR, PLT12riB, PLT12erB,
                AAA, AAAA, AAAB, AAAC, AAAD, AAADD, AAAE, AAAEE, AAAF, AAAFF, AAAG, AAAGG, AAAH, AAAHH, AAAI, AAAII }, "");
        }
    }
}
