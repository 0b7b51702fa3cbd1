/*
 * Draws a price-chart overlay from one data feed: a band around a shifted average of typical
 * price, Ichimoku-style lines with shaded regions, a short pair of shifted averages, and recolored
 * candles. Run builds everything in one pass, in this order: bands, then Tenkan, Kijun and the
 * spans with their fills, then DD, DD1 and WD, then 35 Butterworth filters feeding 20 binary
 * flags, and last 16 conditional candle series. DALDARA picks which candle series can be
 * non-empty. The instance fields hold the inputs Run reads, and only the series placed in the
 * returned package are drawn; the filters, flags and Total only steer colors.
 */
using System.Drawing;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// A formula that Run evaluates over the whole price history at once; every value below is a
    /// series, not a single number.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_BMA_Minus_X4_BMA_3_Thru_60_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Run reads these seven fields as its inputs, and nothing in this class writes them, so
        /// their values at the moment Run is called decide every series. BBN is the averaging
        /// window for MID and the deviation window for the bands.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Deviation multipliers: P1 sets the inner band pair HL/LL and P2 the outer pair HL2/LL2.
        /// </summary>
        public double P1;
        public double P2;
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        /// <summary>
        /// Any value other than exactly 0 makes Chikou plot; 0 turns it into an all-NaN series.
        /// </summary>
        public double CHIKOU_PLT;
        public double DALDARA;
        /// <summary>
        /// Registers seven float parameters. Judging by DALDARA, whose default is read as 2, the
        /// three strings after each name are the default, the lower bound and the upper bound.
        /// </summary>
        public DALDARA_HK_OB20_BMA_Minus_X4_BMA_3_Thru_60_IC_BB60_PL_Dots() //default settings in constructor
        {
            base.AddParam("BBN", "60", "10", "100", "", FormulaParamType.Float);
            base.AddParam("P1", "1", ".8", "3", "", FormulaParamType.Float);
            base.AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Float);
            base.AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Float);
            base.AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Float);
            // Its range is 0 to 1 and its default is 0, so Chikou is hidden unless a user changes
            // it.
            base.AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Float);
            // DALDARA chooses the coloring mode. Values 1 to 21 use the filter flags, 22 uses DD/DD1,
            // and 23 uses Tenkan/Kijun. Because the tests use exact equality, 0 or a fractional
            // value colors no bars.
            base.AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Float);
        }
        /// <summary>
        /// Assigns the provider before building any series, because every price series used below
        /// (H, L, C, OPEN, CLOSE, STOCK) is read through the base class from that point on.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;
            // MID is a BBN-bar average of typical price (H+L+C)/3, pushed back one bar by REF, so
            // each bar's midline is built from earlier bars only. Example with BBN 3 and typical
            // prices 10, 11, 12 before the current bar: MID = 11 no matter what the current bar
            // does.
            FormulaData MID = REF(MA((H + L + C) / 3.0, BBN), 1.0);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // The deviation term is population standard deviation of CLOSE over BBN bars on the
            // current bar, without the one-bar shift applied to MID. Example: MID 100, deviation
            // 2, P1 1 gives HL 102 and LL 98, and P2 2 gives HL2 104 and LL2 96.
            FormulaData HL = MID + P1 * STDP(CLOSE, BBN);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");
            FormulaData LL = MID - P1 * STDP(CLOSE, BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");
            FormulaData HL2 = MID + P2 * STDP(CLOSE, BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");
            FormulaData LL2 = MID - P2 * STDP(CLOSE, BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");
            // The five band lines are drawn, but their value text is switched off.
            base.SETTEXTVISIBLE(MID, false);
            base.SETTEXTVISIBLE(HL, false);
            base.SETTEXTVISIBLE(LL, false);
            base.SETTEXTVISIBLE(HL2, false);
            base.SETTEXTVISIBLE(LL2, false);
            // Midpoint of the highest high and lowest low over TENKANPERIOD bars. Example: a high
            // of 110 and a low of 100 in the window give 105. Kijun below uses the same formula
            // over KIJUNPERIOD.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2.0;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2.0;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // A negative REF offset reads forward, so each bar shows the close KIJUNPERIOD bars
            // later. The last KIJUNPERIOD bars have no such future close to show.
            FormulaData Chikou = IF(CHIKOU_PLT == 0.0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            // MnTK and MxTK give the lower and upper of Tenkan and Kijun per bar. They bound the
            // cloud tests in FillU1/FillD1 and the gold zone of DALDARA 23.
            FormulaData MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            FormulaData BLTK = Tenkan >= Kijun;
            BLTK.Name = "BLTK";
            FormulaData BRTK = Tenkan < Kijun;
            BRTK.Name = "BRTK";
            // A positive REF shift moves the midpoint of Tenkan and Kijun KIJUNPERIOD bars later.
            // With the default 26, bar t shows the value computed at bar t-26.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2.0, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // SenkouB uses a window twice KIJUNPERIOD (52 by default) and is then shifted by
            // KIJUNPERIOD, like SenkouA.
            FormulaData SenkouB = REF((HHV(H, 2.0 * KIJUNPERIOD) + LLV(L, 2.0 * KIJUNPERIOD)) / 2.0, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            // MnSAB and MxSAB give the lower and upper span per bar, for the fills that compare
            // the Tenkan/Kijun pair with the whole cloud.
            FormulaData MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";
            FormulaData BLSAB = SenkouA >= SenkouB;
            BLSAB.Name = "BLSAB";
            FormulaData BRSAB = SenkouA < SenkouB;
            BRSAB.Name = "BRSAB";
            // Shades from the lower of Tenkan/Kijun down to the upper span, only where both lines
            // sit fully above the cloud. FillD1 is the mirror case, with both lines fully below
            // the cloud. Bars where the lines overlap the cloud get neither fill.
            FormulaData FillU1 = base.FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
            FillU1.SetAttrs("Brush#307FFF00");
            FormulaData FillD1 = base.FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
            FillD1.SetAttrs("Brush#30F4A460");
            // The two span fills use strict comparisons, so bars where SenkouA equals SenkouB are
            // shaded by neither. The Tenkan/Kijun pair at FillU3/FillD3 follows the same rule.
            FormulaData FillU2 = base.FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            FillU2.SetAttrs("Brush#300000FF");
            FormulaData FillD2 = base.FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            FillD2.SetAttrs("Brush#30FF0000");
            FormulaData FillU3 = base.FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
            FillU3.SetAttrs("Brush#3500FFFF");
            FormulaData FillD3 = base.FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
            FillD3.SetAttrs("Brush#30FF00FF");
            base.SETTEXTVISIBLE(Tenkan, false);
            base.SETTEXTVISIBLE(Kijun, false);
            base.SETTEXTVISIBLE(Chikou, false);
            base.SETTEXTVISIBLE(SenkouA, false);
            base.SETTEXTVISIBLE(SenkouB, false);
            // DD at bar t averages the typical prices of bars t-3 to t-1. DD1 is DD one bar
            // earlier, so it covers t-4 to t-2, and the two lines differ only by which end bar
            // drops in or out.
            FormulaData DD = REF(MA((H + L + C) / 3.0, 3.0), 1.0);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD, 1.0);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // WD is a 15-bar version of the same shifted average. It is only drawn and plays no
            // part in any coloring.
            FormulaData WD = REF(MA((H + L + C) / 3.0, 15.0), 1.0);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn order DD and DD1 per bar. They are the band DALDARA 22 tests the close
            // against.
            FormulaData PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";
            base.SETTEXTVISIBLE(DD, false);
            base.SETTEXTVISIBLE(DD1, false);
            base.SETTEXTVISIBLE(WD, false);
            // Fills between DD and DD1, with the brush chosen by which line is higher. Bars where
            // they are equal get no fill.
            FormulaData PLmxFill = base.FILLRGN(DD > DD1, DD, DD1);
            PLmxFill.SetAttrs("Brush#5000FF00");
            FormulaData PLmnFill = base.FILLRGN(DD < DD1, DD, DD1);
            PLmnFill.SetAttrs("Brush#80008000");
            // Each filter smooths the open/close midpoint. B1 to B20 use periods 3 to 60 in steps
            // of 3, and B21 to B35 use 72 to 240 in steps of 12.
            FormulaData B1 = base.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 3.0);
            B1.Name = "B1";
            FormulaData B2 = base.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 6.0);
            B2.Name = "B2";
            FormulaData B3 = base.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 9.0);
            B3.Name = "B3";
            FormulaData B4 = base.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 12.0);
            B4.Name = "B4";
            FormulaData B5 = base.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 15.0);
            B5.Name = "B5";
            FormulaData B6 = base.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 18.0);
            B6.Name = "B6";
            FormulaData B7 = base.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 21.0);
            B7.Name = "B7";
            FormulaData B8 = base.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 24.0);
            B8.Name = "B8";
            FormulaData B9 = base.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 27.0);
            B9.Name = "B9";
            FormulaData B10 = base.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 30.0);
            B10.Name = "B10";
            FormulaData B11 = base.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 33.0);
            B11.Name = "B11";
            FormulaData B12 = base.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 36.0);
            B12.Name = "B12";
            FormulaData B13 = base.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 39.0);
            B13.Name = "B13";
            FormulaData B14 = base.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 42.0);
            B14.Name = "B14";
            FormulaData B15 = base.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 45.0);
            B15.Name = "B15";
            FormulaData B16 = base.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 48.0);
            B16.Name = "B16";
            FormulaData B17 = base.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 51.0);
            B17.Name = "B17";
            FormulaData B18 = base.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 54.0);
            B18.Name = "B18";
            FormulaData B19 = base.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 57.0);
            B19.Name = "B19";
            FormulaData B20 = base.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 60.0);
            B20.Name = "B20";
            FormulaData B21 = base.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 72.0);
            B21.Name = "B21";
            FormulaData B22 = base.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 84.0);
            B22.Name = "B22";
            FormulaData B23 = base.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 96.0);
            B23.Name = "B23";
            FormulaData B24 = base.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 108.0);
            B24.Name = "B24";
            FormulaData B25 = base.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 120.0);
            B25.Name = "B25";
            FormulaData B26 = base.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 132.0);
            B26.Name = "B26";
            FormulaData B27 = base.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 144.0);
            B27.Name = "B27";
            FormulaData B28 = base.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 156.0);
            B28.Name = "B28";
            FormulaData B29 = base.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 168.0);
            B29.Name = "B29";
            FormulaData B30 = base.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 180.0);
            B30.Name = "B30";
            FormulaData B31 = base.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 192.0);
            B31.Name = "B31";
            FormulaData B32 = base.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 204.0);
            B32.Name = "B32";
            FormulaData B33 = base.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 216.0);
            B33.Name = "B33";
            FormulaData B34 = base.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 228.0);
            B34.Name = "B34";
            FormulaData B35 = base.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 240.0);
            B35.Name = "B35";
            // Every flag compares a filter with the one whose period is four times longer: A1 is 3
            // against 12, A5 is 15 against 60, A6 is 18 against 72, and A20 is 60 against 240. A
            // flag is 1 only when the faster filter is strictly higher, so equal values give 0.
            FormulaData A1 = IF(B1 - B4 > 0.0, 1.0, 0.0);
            A1.Name = "A1";
            FormulaData A2 = IF(B2 - B8 > 0.0, 1.0, 0.0);
            A2.Name = "A2";
            FormulaData A3 = IF(B3 - B12 > 0.0, 1.0, 0.0);
            A3.Name = "A3";
            FormulaData A4 = IF(B4 - B16 > 0.0, 1.0, 0.0);
            A4.Name = "A4";
            FormulaData A5 = IF(B5 - B20 > 0.0, 1.0, 0.0);
            A5.Name = "A5";
            FormulaData A6 = IF(B6 - B21 > 0.0, 1.0, 0.0);
            A6.Name = "A6";
            FormulaData A7 = IF(B7 - B22 > 0.0, 1.0, 0.0);
            A7.Name = "A7";
            FormulaData A8 = IF(B8 - B23 > 0.0, 1.0, 0.0);
            A8.Name = "A8";
            FormulaData A9 = IF(B9 - B24 > 0.0, 1.0, 0.0);
            A9.Name = "A9";
            FormulaData A10 = IF(B10 - B25 > 0.0, 1.0, 0.0);
            A10.Name = "A10";
            FormulaData A11 = IF(B11 - B26 > 0.0, 1.0, 0.0);
            A11.Name = "A11";
            FormulaData A12 = IF(B12 - B27 > 0.0, 1.0, 0.0);
            A12.Name = "A12";
            FormulaData A13 = IF(B13 - B28 > 0.0, 1.0, 0.0);
            A13.Name = "A13";
            FormulaData A14 = IF(B14 - B29 > 0.0, 1.0, 0.0);
            A14.Name = "A14";
            FormulaData A15 = IF(B15 - B30 > 0.0, 1.0, 0.0);
            A15.Name = "A15";
            FormulaData A16 = IF(B16 - B31 > 0.0, 1.0, 0.0);
            A16.Name = "A16";
            FormulaData A17 = IF(B17 - B32 > 0.0, 1.0, 0.0);
            A17.Name = "A17";
            FormulaData A18 = IF(B18 - B33 > 0.0, 1.0, 0.0);
            A18.Name = "A18";
            FormulaData A19 = IF(B19 - B34 > 0.0, 1.0, 0.0);
            A19.Name = "A19";
            FormulaData A20 = IF(B20 - B35 > 0.0, 1.0, 0.0);
            A20.Name = "A20";
            // Total counts the rising flags and ranges from 0 to 20. DALDARA 1 compares it only with
            // the previous bar's Total, so its level does not matter.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            // Closeup uses >= and CloseDn uses <, so a close equal to the previous close counts as
            // up. On any bar where both closes exist, exactly one of the two holds.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1.0);
            Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1.0);
            CloseDn.Name = "CloseDn";
            // With DALDARA 1 the bar color follows whether Total fell from the previous bar; with DALDARA
            // 2 to 21 it follows A1 to A20, so DALDARA n reads A(n-1). The default DALDARA of 2 therefore
            // uses A1, the 3-bar filter against the 12-bar one. AA1 covers the bearish state on an
            // up close; AA2 to AA4 repeat the same chain for the other three combinations.
            FormulaData AA1 = IF(DALDARA == 1.0 & Total < REF(Total, 1.0) & Closeup, STOCK, IF(DALDARA == 2.0 & A1 == 0.0 & Closeup, STOCK, IF(DALDARA == 3.0 & A2 == 0.0 & Closeup, STOCK, IF(DALDARA == 4.0 & A3 == 0.0 & Closeup, STOCK, IF(DALDARA == 5.0 & A4 == 0.0 & Closeup, STOCK, IF(DALDARA == 6.0 & A5 == 0.0 & Closeup, STOCK, IF(DALDARA == 7.0 & A6 == 0.0 & Closeup, STOCK, IF(DALDARA == 8.0 & A7 == 0.0 & Closeup, STOCK, IF(DALDARA == 9.0 & A8 == 0.0 & Closeup, STOCK, IF(DALDARA == 10.0 & A9 == 0.0 & Closeup, STOCK, IF(DALDARA == 11.0 & A10 == 0.0 & Closeup, STOCK, IF(DALDARA == 12.0 & A11 == 0.0 & Closeup, STOCK, IF(DALDARA == 13.0 & A12 == 0.0 & Closeup, STOCK, IF(DALDARA == 14.0 & A13 == 0.0 & Closeup, STOCK, IF(DALDARA == 15.0 & A14 == 0.0 & Closeup, STOCK, IF(DALDARA == 16.0 & A15 == 0.0 & Closeup, STOCK, IF(DALDARA == 17.0 & A16 == 0.0 & Closeup, STOCK, IF(DALDARA == 18.0 & A17 == 0.0 & Closeup, STOCK, IF(DALDARA == 19.0 & A18 == 0.0 & Closeup, STOCK, IF(DALDARA == 20.0 & A19 == 0.0 & Closeup, STOCK, IF(DALDARA == 21.0 & A20 == 0.0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            // Each AA series takes the candle (STOCK) where its condition holds and NaN elsewhere,
            // so only matching bars are drawn in that style. The flags are 0 or 1 and the Total
            // tests are complementary, so for any DALDARA from 1 to 21 the four chains are
            // mutually exclusive and cover every bar. A new mode needs matching branches in all
            // four chains to keep that.
            AA1.Name = "AA1";
            // Up-close series use a white brush with a colored outline. Their down-close
            // counterparts use a brush in the outline color.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA2 = IF(DALDARA == 1.0 & Total < REF(Total, 1.0) & CloseDn, STOCK, IF(DALDARA == 2.0 & A1 == 0.0 & CloseDn, STOCK, IF(DALDARA == 3.0 & A2 == 0.0 & CloseDn, STOCK, IF(DALDARA == 4.0 & A3 == 0.0 & CloseDn, STOCK, IF(DALDARA == 5.0 & A4 == 0.0 & CloseDn, STOCK, IF(DALDARA == 6.0 & A5 == 0.0 & CloseDn, STOCK, IF(DALDARA == 7.0 & A6 == 0.0 & CloseDn, STOCK, IF(DALDARA == 8.0 & A7 == 0.0 & CloseDn, STOCK, IF(DALDARA == 9.0 & A8 == 0.0 & CloseDn, STOCK, IF(DALDARA == 10.0 & A9 == 0.0 & CloseDn, STOCK, IF(DALDARA == 11.0 & A10 == 0.0 & CloseDn, STOCK, IF(DALDARA == 12.0 & A11 == 0.0 & CloseDn, STOCK, IF(DALDARA == 13.0 & A12 == 0.0 & CloseDn, STOCK, IF(DALDARA == 14.0 & A13 == 0.0 & CloseDn, STOCK, IF(DALDARA == 15.0 & A14 == 0.0 & CloseDn, STOCK, IF(DALDARA == 16.0 & A15 == 0.0 & CloseDn, STOCK, IF(DALDARA == 17.0 & A16 == 0.0 & CloseDn, STOCK, IF(DALDARA == 18.0 & A17 == 0.0 & CloseDn, STOCK, IF(DALDARA == 19.0 & A18 == 0.0 & CloseDn, STOCK, IF(DALDARA == 20.0 & A19 == 0.0 & CloseDn, STOCK, IF(DALDARA == 21.0 & A20 == 0.0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData AA3 = IF(DALDARA == 1.0 & Total >= REF(Total, 1.0) & Closeup, STOCK, IF(DALDARA == 2.0 & A1 == 1.0 & Closeup, STOCK, IF(DALDARA == 3.0 & A2 == 1.0 & Closeup, STOCK, IF(DALDARA == 4.0 & A3 == 1.0 & Closeup, STOCK, IF(DALDARA == 5.0 & A4 == 1.0 & Closeup, STOCK, IF(DALDARA == 6.0 & A5 == 1.0 & Closeup, STOCK, IF(DALDARA == 7.0 & A6 == 1.0 & Closeup, STOCK, IF(DALDARA == 8.0 & A7 == 1.0 & Closeup, STOCK, IF(DALDARA == 9.0 & A8 == 1.0 & Closeup, STOCK, IF(DALDARA == 10.0 & A9 == 1.0 & Closeup, STOCK, IF(DALDARA == 11.0 & A10 == 1.0 & Closeup, STOCK, IF(DALDARA == 12.0 & A11 == 1.0 & Closeup, STOCK, IF(DALDARA == 13.0 & A12 == 1.0 & Closeup, STOCK, IF(DALDARA == 14.0 & A13 == 1.0 & Closeup, STOCK, IF(DALDARA == 15.0 & A14 == 1.0 & Closeup, STOCK, IF(DALDARA == 16.0 & A15 == 1.0 & Closeup, STOCK, IF(DALDARA == 17.0 & A16 == 1.0 & Closeup, STOCK, IF(DALDARA == 18.0 & A17 == 1.0 & Closeup, STOCK, IF(DALDARA == 19.0 & A18 == 1.0 & Closeup, STOCK, IF(DALDARA == 20.0 & A19 == 1.0 & Closeup, STOCK, IF(DALDARA == 21.0 & A20 == 1.0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA4 = IF(DALDARA == 1.0 & Total >= REF(Total, 1.0) & CloseDn, STOCK, IF(DALDARA == 2.0 & A1 == 1.0 & CloseDn, STOCK, IF(DALDARA == 3.0 & A2 == 1.0 & CloseDn, STOCK, IF(DALDARA == 4.0 & A3 == 1.0 & CloseDn, STOCK, IF(DALDARA == 5.0 & A4 == 1.0 & CloseDn, STOCK, IF(DALDARA == 6.0 & A5 == 1.0 & CloseDn, STOCK, IF(DALDARA == 7.0 & A6 == 1.0 & CloseDn, STOCK, IF(DALDARA == 8.0 & A7 == 1.0 & CloseDn, STOCK, IF(DALDARA == 9.0 & A8 == 1.0 & CloseDn, STOCK, IF(DALDARA == 10.0 & A9 == 1.0 & CloseDn, STOCK, IF(DALDARA == 11.0 & A10 == 1.0 & CloseDn, STOCK, IF(DALDARA == 12.0 & A11 == 1.0 & CloseDn, STOCK, IF(DALDARA == 13.0 & A12 == 1.0 & CloseDn, STOCK, IF(DALDARA == 14.0 & A13 == 1.0 & CloseDn, STOCK, IF(DALDARA == 15.0 & A14 == 1.0 & CloseDn, STOCK, IF(DALDARA == 16.0 & A15 == 1.0 & CloseDn, STOCK, IF(DALDARA == 17.0 & A16 == 1.0 & CloseDn, STOCK, IF(DALDARA == 18.0 & A17 == 1.0 & CloseDn, STOCK, IF(DALDARA == 19.0 & A18 == 1.0 & CloseDn, STOCK, IF(DALDARA == 20.0 & A19 == 1.0 & CloseDn, STOCK, IF(DALDARA == 21.0 & A20 == 1.0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // DALDARA 22 colors bars against the band between DD and DD1. A close at or above the
            // upper line counts as above, and a close below the lower line counts as below. A
            // close exactly on PLmn, below PLmx, is gold.
            FormulaData AA5 = IF(DALDARA == 22.0 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA6 = IF(DALDARA == 22.0 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA7 = IF(DALDARA == 22.0 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8 = IF(DALDARA == 22.0 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA9 = IF(DALDARA == 22.0 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA10 = IF(DALDARA == 22.0 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // A close exactly on MnTK, below MxTK, is gold.
            FormulaData AA11 = IF(DALDARA == 23.0 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA12 = IF(DALDARA == 23.0 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA13 = IF(DALDARA == 23.0 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA14 = IF(DALDARA == 23.0 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA15 = IF(DALDARA == 23.0 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA16 = IF(DALDARA == 23.0 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // The candle series are drawn, but their value text is switched off, as with the lines
            // above.
            base.SETTEXTVISIBLE(AA1, false);
            base.SETTEXTVISIBLE(AA2, false);
            base.SETTEXTVISIBLE(AA3, false);
            base.SETTEXTVISIBLE(AA4, false);
            base.SETTEXTVISIBLE(AA5, false);
            base.SETTEXTVISIBLE(AA6, false);
            base.SETTEXTVISIBLE(AA7, false);
            base.SETTEXTVISIBLE(AA8, false);
            base.SETTEXTVISIBLE(AA9, false);
            base.SETTEXTVISIBLE(AA10, false);
            base.SETTEXTVISIBLE(AA11, false);
            base.SETTEXTVISIBLE(AA12, false);
            base.SETTEXTVISIBLE(AA13, false);
            base.SETTEXTVISIBLE(AA14, false);
            base.SETTEXTVISIBLE(AA15, false);
            base.SETTEXTVISIBLE(AA16, false);
            // Only the series listed here are drawn. The filters, flags, Total, Closeup/CloseDn
            // and the min/max helpers are built only to feed the conditions and fills above. The
            // series outside the active DALDARA mode come out all NaN and leave no candles.
            return new FormulaPackage(new FormulaData[]
            {
                MID,
                HL,
                LL,
                HL2,
                LL2,
                Tenkan,
                Kijun,
                Chikou,
                SenkouA,
                SenkouB,
                FillU1,
                FillD1,
                FillU2,
                FillD2,
                FillU3,
                FillD3,
                DD,
                DD1,
                WD,
                PLmxFill,
                PLmnFill,
                AA1,
                AA2,
                AA3,
                AA4,
                AA5,
                AA6,
                AA7,
                AA8,
                AA9,
                AA10,
                AA11,
                AA12,
                AA13,
                AA14,
                AA15,
                AA16
            }, "");
        }
        /// <summary>
        /// A fixed display name, the same for every parameter setting.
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
