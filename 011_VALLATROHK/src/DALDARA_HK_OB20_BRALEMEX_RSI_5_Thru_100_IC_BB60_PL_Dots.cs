/*
 * Draws a price-chart overlay with five parts: bands around a lagged typical-price average,
 * Ichimoku-style Tenkan, Kijun, Chikou and Senkou lines with shaded regions, short typical-price
 * averages with a fill, and bar outlines coloured by one of 23 modes. The constructor declares the
 * user parameters, and Run builds every series from the price data. Each series is a whole-series
 * expression, so a line may use only series built above it. For the momentum modes, Run measures
 * net close change over twenty lookbacks from 5 to 100 bars, turns each one into a 0 or 1 flag and
 * counts the flags. The DALDARA field chooses which group of AA series may be non-NaN, and each AA
 * series draws a bar only where its condition holds.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

#region Script
namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class DALDARA_HK_OB20_BRALEMEX_RSI_5_Thru_100_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Lookback for both the band average MID and the population standard deviation of closes
        /// that sets the band widths.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Multiplier on the standard deviation for the inner pair of bands, HL and LL.
        /// </summary>
        public double P1;
        /// <summary>
        /// Multiplier on the standard deviation for the outer pair of bands, HL2 and LL2.
        /// </summary>
        public double P2;
        /// <summary>
        /// Length of the high-low midpoint that gives Tenkan.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Used four ways: as the Kijun length, as the backward shift of both Senkou lines, as half
        /// the Senkou B range, and as Chikou's forward offset.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Zero makes Chikou NaN on every bar; any other value plots it.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Each AA series compares this with one fixed value, so the mode decides which
        /// bar-colouring series can be non-NaN.
        /// </summary>
        public double DALDARA;

        public DALDARA_HK_OB20_BRALEMEX_RSI_5_Thru_100_IC_BB60_PL_Dots() {
            // Arguments are name, default, minimum, maximum. DALDARA runs 0 to 23: 1 to 21 are
            // momentum modes, 22 uses the short averages and 23 uses Tenkan/Kijun, while 0 colours
            // no bars.
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Int);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.Int);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Int);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Int);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Int);
            // The range of 0 to 1 makes this an on/off switch for Chikou.
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Int);
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Int);
        }

        /// <summary>
        /// The returned package lists only the series meant for the chart. Helpers such as MnTK,
        /// PLmx, Total, the B ratios and the A flags are built here and used here, but they are not
        /// in the package.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP) {

            // Set before any series expression below, since all of those expressions draw on the
            // base class's price series.
            DataProvider = DP;

            // Typical price (H+L+C)/3 averaged over BBN bars, then shifted back one bar, so bar t
            // shows the average that ends at bar t-1.
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1); MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
            // The offset uses the standard deviation of closes over the same BBN bars without the
            // one-bar shift. With MID at 100, a deviation of 2 and P1 of 1, HL is 102 and LL is
            // 98.
            FormulaData HL = MID + P1 * STDP(CLOSE, BBN); HL.Name = "HL"; HL.SetAttrs("Width2,ColorBlack");
            FormulaData LL = MID - P1 * STDP(CLOSE, BBN); LL.Name = "LL"; LL.SetAttrs("Width2,ColorBlack");
            // In the same example with P2 at 2, the outer pair is 104 and 96.
            FormulaData HL2 = MID + P2 * STDP(CLOSE, BBN); HL2.Name = "HL2"; HL2.SetAttrs("Width2,ColorBlack");
            FormulaData LL2 = MID - P2 * STDP(CLOSE, BBN); LL2.Name = "LL2"; LL2.SetAttrs("Width2,ColorBlack");
            // Hides the band values from the text display; the lines are still returned for
            // drawing.
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);

            /* Down Cloud **************************/
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2; Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
            // Midpoint of the highest high and lowest low over KIJUNPERIOD bars; a high of 110 and
            // a low of 90 give 100. Tenkan above uses the same formula over TENKANPERIOD.
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2; Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");
            // REF(C, 1) reads the previous bar, so a negative offset reads later bars: Chikou at
            // bar t is the close KIJUNPERIOD bars after t.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, Double.NaN, REF(C, -KIJUNPERIOD)); Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");
            // Per-bar lower and upper of Tenkan and Kijun. They bound the above-cloud and
            // below-cloud fills and the price zones in mode 23.
            FormulaData MnTK = MIN( new FormulaData[] { Tenkan, Kijun });MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(new FormulaData[] { Tenkan, Kijun }); MxTK.Name = "MxTK";
            (Tenkan >= Kijun).Name = "BLTK";
            (Tenkan < Kijun).Name = "BRTK";
            // Average of Tenkan and Kijun as it stood KIJUNPERIOD bars earlier; with the default
            // of 26, bar t shows the value computed at t-26.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD); SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
            // Midpoint of the high-low range over twice KIJUNPERIOD (52 by default), shifted back
            // by KIJUNPERIOD like Senkou A.
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD); SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");
            // MnSAB and MxSAB are the bottom and top edges of the cloud on each bar.
            FormulaData MnSAB = MIN(new FormulaData[] { SenkouA, SenkouB }); MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(new FormulaData[] { SenkouA, SenkouB }); MxSAB.Name = "MxSAB";
            (SenkouA >= SenkouB).Name = "BLSAB";
            (SenkouA < SenkouB).Name = "BRSAB";

            // Shades between the lower of Tenkan and Kijun and the cloud top, only on bars where
            // both lines sit above the whole cloud.
            FormulaData BNSAB = FILLRGN((MnTK > MxSAB), MnTK, MxSAB); BNSAB.SetAttrs("Brush#307FFF00");
            // Mirror case: shades between the upper of Tenkan and Kijun and the cloud bottom, only
            // where both lines sit below the cloud.
            FormulaData BRSAB = FILLRGN((MxTK < MnSAB), MxTK, MnSAB); BRSAB.SetAttrs("Brush#30F4A460");
            // The cloud body gets one brush when Senkou A is higher and another when Senkou B is;
            // where they are equal, neither fill applies.
            FormulaData BLSAB = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB); BLSAB.SetAttrs("Brush#300000FF");
            FormulaData BLSAB1 = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB); BLSAB1.SetAttrs("Brush#30FF0000");
            // The gap between Tenkan and Kijun is shaded by which line is on top; where the two
            // are equal there is no fill.
            FormulaData BLTK = FILLRGN((Tenkan > Kijun), Tenkan, Kijun); BLTK.SetAttrs("Brush#3500FFFF");
            FormulaData BRTK = FILLRGN((Kijun > Tenkan), Tenkan, Kijun); BRTK.SetAttrs("Brush#30FF00FF");
            // The Ichimoku values are kept off the text display, like the bands.
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            // 3-bar average of typical price, shifted back one bar like MID.
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
            // DD as it stood one bar earlier, so comparing DD with DD1 shows whether the short
            // average rose or fell.
            FormulaData DD1 = REF(DD, 1); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
            // 15-bar typical-price average with the same one-bar shift; it is only plotted and
            // feeds no condition.
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn form the band that mode 22 tests. When DD equals DD1 they are the same
            // value and the band has no width.
            FormulaData PLmx = MAX(new FormulaData[] { DD, DD1 }); PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(new FormulaData[] { DD, DD1 }); PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // One brush shades between DD and DD1 while DD is rising and the other while it is
            // falling; a flat DD gets neither.
            FormulaData BLPL = FILLRGN((DD > DD1), DD, DD1); BLPL.SetAttrs("Brush#5000FF00");
            FormulaData BRPL = FILLRGN((DD < DD1), DD, DD1); BRPL.SetAttrs("Brush#80008000");
            /**********************************************************************/
            FormulaData D1 = C - REF(C, 5); D1.Name = "D1";
            // The average of |one-bar change| × 5 over 5 bars equals the sum of the last five
            // absolute changes. D1 is the signed sum of those same changes, so |D1| is never
            // larger than E1.
            FormulaData E1 = MA(ABS(C - REF(C, 1)) * 5, 5); E1.Name = "E1";
            // Maps D1/E1, which lies from -1 to 1, onto 0 to 100, with 50 meaning no net change.
            // Closes 10,11,12,11,12,13 give D1 = 3, E1 = 5 and B1 = (0.6+1)×50 = 80.
            FormulaData B1 = (D1 / E1 + 1) * 50; B1.Name = "B1";

            // The same three steps repeat for lookbacks 10 to 100 in steps of 5. In each block the
            // REF offset, the multiplier and the averaging length all equal the lookback.
            FormulaData D2 = C - REF(C, 10); D2.Name = "D2";
            FormulaData E2 = MA(ABS(C - REF(C, 1)) * 10, 10); E2.Name = "E2";
            FormulaData B2 = (D2 / E2 + 1) * 50; B2.Name = "B2";

            FormulaData D3 = C - REF(C, 15); D3.Name = "D3";
            FormulaData E3 = MA(ABS(C - REF(C, 1)) * 15, 15); E3.Name = "E3";
            FormulaData B3 = (D3 / E3 + 1) * 50; B3.Name = "B3";

            FormulaData D4 = C - REF(C, 20); D4.Name = "D4";
            FormulaData E4 = MA(ABS(C - REF(C, 1)) * 20, 20); E4.Name = "E4";
            FormulaData B4 = (D4 / E4 + 1) * 50; B4.Name = "B4";

            FormulaData D5 = C - REF(C, 25); D5.Name = "D5";
            FormulaData E5 = MA(ABS(C - REF(C, 1)) * 25, 25); E5.Name = "E5";
            FormulaData B5 = (D5 / E5 + 1) * 50; B5.Name = "B5";

            FormulaData D6 = C - REF(C, 30); D6.Name = "D6";
            FormulaData E6 = MA(ABS(C - REF(C, 1)) * 30, 30); E6.Name = "E6";
            FormulaData B6 = (D6 / E6 + 1) * 50; B6.Name = "B6";

            FormulaData D7 = C - REF(C, 35); D7.Name = "D7";
            FormulaData E7 = MA(ABS(C - REF(C, 1)) * 35, 35); E7.Name = "E7";
            FormulaData B7 = (D7 / E7 + 1) * 50; B7.Name = "B7";

            FormulaData D8 = C - REF(C, 40); D8.Name = "D8";
            FormulaData E8 = MA(ABS(C - REF(C, 1)) * 40, 40); E8.Name = "E8";
            FormulaData B8 = (D8 / E8 + 1) * 50; B8.Name = "B8";

            FormulaData D9 = C - REF(C, 45); D9.Name = "D9";
            FormulaData E9 = MA(ABS(C - REF(C, 1)) * 45, 45); E9.Name = "E9";
            FormulaData B9 = (D9 / E9 + 1) * 50; B9.Name = "B9";

            FormulaData D10 = C - REF(C, 50); D10.Name = "D10";
            FormulaData E10 = MA(ABS(C - REF(C, 1)) * 50, 50); E10.Name = "E10";
            FormulaData B10 = (D10 / E10 + 1) * 50; B10.Name = "B10";

            FormulaData D11 = C - REF(C, 55); D11.Name = "D11";
            FormulaData E11 = MA(ABS(C - REF(C, 1)) * 55, 55); E11.Name = "E11";
            FormulaData B11 = (D11 / E11 + 1) * 50; B11.Name = "B11";

            FormulaData D12 = C - REF(C, 60); D12.Name = "D12";
            FormulaData E12 = MA(ABS(C - REF(C, 1)) * 60, 60); E12.Name = "E12";
            FormulaData B12 = (D12 / E12 + 1) * 50; B12.Name = "B12";

            FormulaData D13 = C - REF(C, 65); D13.Name = "D13";
            FormulaData E13 = MA(ABS(C - REF(C, 1)) * 65, 65); E13.Name = "E13";
            FormulaData B13 = (D13 / E13 + 1) * 50; B13.Name = "B13";

            FormulaData D14 = C - REF(C, 70); D14.Name = "D14";
            FormulaData E14 = MA(ABS(C - REF(C, 1)) * 70, 70); E14.Name = "E14";
            FormulaData B14 = (D14 / E14 + 1) * 50; B14.Name = "B14";

            FormulaData D15 = C - REF(C, 75); D15.Name = "D15";
            FormulaData E15 = MA(ABS(C - REF(C, 1)) * 75, 75); E15.Name = "E15";
            FormulaData B15 = (D15 / E15 + 1) * 50; B15.Name = "B15";

            FormulaData D16 = C - REF(C, 80); D16.Name = "D16";
            FormulaData E16 = MA(ABS(C - REF(C, 1)) * 80, 80); E16.Name = "E16";
            FormulaData B16 = (D16 / E16 + 1) * 50; B16.Name = "B16";

            FormulaData D17 = C - REF(C, 85); D17.Name = "D17";
            FormulaData E17 = MA(ABS(C - REF(C, 1)) * 85, 85); E17.Name = "E17";
            FormulaData B17 = (D17 / E17 + 1) * 50; B17.Name = "B17";

            FormulaData D18 = C - REF(C, 90); D18.Name = "D18";
            FormulaData E18 = MA(ABS(C - REF(C, 1)) * 90, 90); E18.Name = "E18";
            FormulaData B18 = (D18 / E18 + 1) * 50; B18.Name = "B18";

            FormulaData D19 = C - REF(C, 95); D19.Name = "D19";
            FormulaData E19 = MA(ABS(C - REF(C, 1)) * 95, 95); E19.Name = "E19";
            FormulaData B19 = (D19 / E19 + 1) * 50; B19.Name = "B19";

            // The 100-bar block feeds A20, which is the flag that mode 21 tests.
            FormulaData D20 = C - REF(C, 100); D20.Name = "D20";
            FormulaData E20 = MA(ABS(C - REF(C, 1)) * 100, 100); E20.Name = "E20";
            FormulaData B20 = (D20 / E20 + 1) * 50; B20.Name = "B20";


            // With E greater than zero, a ratio of at least 50 means D is not negative. The flag
            // is therefore 1 when the close is at or above the close that many bars back, and 0
            // otherwise.
            FormulaData A1 = IF(B1 >= 50, 1, 0); A1.Name = "A1";
            FormulaData A2 = IF(B2 >= 50, 1, 0); A2.Name = "A2";
            FormulaData A3 = IF(B3 >= 50, 1, 0); A3.Name = "A3";
            FormulaData A4 = IF(B4 >= 50, 1, 0); A4.Name = "A4";
            FormulaData A5 = IF(B5 >= 50, 1, 0); A5.Name = "A5";
            FormulaData A6 = IF(B6 >= 50, 1, 0); A6.Name = "A6";
            FormulaData A7 = IF(B7 >= 50, 1, 0); A7.Name = "A7";
            FormulaData A8 = IF(B8 >= 50, 1, 0); A8.Name = "A8";
            FormulaData A9 = IF(B9 >= 50, 1, 0); A9.Name = "A9";
            FormulaData A10 = IF(B10 >= 50, 1, 0); A10.Name = "A10";

            // A11 to A20 cover the lookbacks from 55 to 100 bars.
            FormulaData A11 = IF(B11 >= 50, 1, 0); A11.Name = "A11";
            FormulaData A12 = IF(B12 >= 50, 1, 0); A12.Name = "A12";
            FormulaData A13 = IF(B13 >= 50, 1, 0); A13.Name = "A13";
            FormulaData A14 = IF(B14 >= 50, 1, 0); A14.Name = "A14";
            FormulaData A15 = IF(B15 >= 50, 1, 0); A15.Name = "A15";
            FormulaData A16 = IF(B16 >= 50, 1, 0); A16.Name = "A16";
            FormulaData A17 = IF(B17 >= 50, 1, 0); A17.Name = "A17";
            FormulaData A18 = IF(B18 >= 50, 1, 0); A18.Name = "A18";
            FormulaData A19 = IF(B19 >= 50, 1, 0); A19.Name = "A19";
            FormulaData A20 = IF(B20 >= 50, 1, 0); A20.Name = "A20";

            // Counts the lookbacks whose net change is not negative, giving a value from 0 to 20.
            // Mode 1 compares this count with its value one bar earlier.
            FormulaData Total =
                A1 +
                A2 +
                A3 +
                A4 +
                A5 +
                A6 +
                A7 +
                A8 +
                A9 +
                A10 +
                A11 +
                A12 +
                A13 +
                A14 +
                A15 +
                A16 +
                A17 +
                A18 +
                A19 +
                A20;
            Total.Name = "Total";Total.SetAttrs("Width3,ColorBlack");
            FormulaData TotalA = MA(Total, 5); TotalA.Name = "TotalA";TotalA.SetAttrs("Width3,ColorRed");
            // A close equal to the previous one counts as up, and CloseDn is its strict
            // complement. This keeps each up/down pair of AA series from ever matching the same
            // bar.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";


            // With DALDARA 2 to 21, mode n tests the flag for lookback 5*(n-1), so DALDARA 2 uses A1 (5
            // bars) and DALDARA 21 uses A20 (100 bars); DALDARA 1 instead compares Total with the previous
            // bar. Any DALDARA value outside 1 to 21 leaves this series NaN on every bar, so no bar is
            // drawn by it.
            FormulaData AA1 = IF((DALDARA == 1 & Total < REF(Total, 1) & Closeup), STOCK, IF((DALDARA == 2 & A1 == 0 & Closeup), STOCK, IF((DALDARA == 3 & A2 == 0 & Closeup), STOCK, IF((DALDARA == 4 & A3 == 0 & Closeup), STOCK, IF((DALDARA == 5 & A4 == 0 & Closeup), STOCK, IF((DALDARA == 6 & A5 == 0 & Closeup), STOCK, IF((DALDARA == 7 & A6 == 0 & Closeup), STOCK, IF((DALDARA == 8 & A7 == 0 & Closeup), STOCK, IF((DALDARA == 9 & A8 == 0 & Closeup), STOCK, IF((DALDARA == 10 & A9 == 0 & Closeup), STOCK,
                       IF((DALDARA == 11 & A10 == 0 & Closeup), STOCK, IF((DALDARA == 12 & A11 == 0 & Closeup), STOCK, IF((DALDARA == 13 & A12 == 0 & Closeup), STOCK, IF((DALDARA == 14 & A13 == 0 & Closeup), STOCK, IF((DALDARA == 15 & A14 == 0 & Closeup), STOCK, IF((DALDARA == 16 & A15 == 0 & Closeup), STOCK, IF((DALDARA == 17 & A16 == 0 & Closeup), STOCK, IF((DALDARA == 18 & A17 == 0 & Closeup), STOCK, IF((DALDARA == 19 & A18 == 0 & Closeup), STOCK, IF((DALDARA == 20 & A19 == 0 & Closeup), STOCK,
                           IF((DALDARA == 21 & A20 == 0 & Closeup), STOCK, Double.NaN)))))))))))))))))))));
            // Up-close series such as AA1 use a white brush with a coloured outline, while their
            // down-close twins fill with the outline colour. The fill shows the close direction
            // and the colour shows the condition.
            AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // Same DALDARA ladder as AA1 but for bars that closed below the previous close; Closeup
            // and CloseDn are exact complements, so for a given mode a bar lands in AA1 or AA2,
            // never both.
            FormulaData AA2 = IF((DALDARA == 1 & Total < REF(Total, 1) & CloseDn), STOCK, IF((DALDARA == 2 & A1 == 0 & CloseDn), STOCK, IF((DALDARA == 3 & A2 == 0 & CloseDn), STOCK, IF((DALDARA == 4 & A3 == 0 & CloseDn), STOCK, IF((DALDARA == 5 & A4 == 0 & CloseDn), STOCK, IF((DALDARA == 6 & A5 == 0 & CloseDn), STOCK, IF((DALDARA == 7 & A6 == 0 & CloseDn), STOCK, IF((DALDARA == 8 & A7 == 0 & CloseDn), STOCK, IF((DALDARA == 9 & A8 == 0 & CloseDn), STOCK, IF((DALDARA == 10 & A9 == 0 & CloseDn), STOCK,
                         IF((DALDARA == 11 & A10 == 0 & CloseDn), STOCK, IF((DALDARA == 12 & A11 == 0 & CloseDn), STOCK, IF((DALDARA == 13 & A12 == 0 & CloseDn), STOCK, IF((DALDARA == 14 & A13 == 0 & CloseDn), STOCK, IF((DALDARA == 15 & A14 == 0 & CloseDn), STOCK, IF((DALDARA == 16 & A15 == 0 & CloseDn), STOCK, IF((DALDARA == 17 & A16 == 0 & CloseDn), STOCK, IF((DALDARA == 18 & A17 == 0 & CloseDn), STOCK, IF((DALDARA == 19 & A18 == 0 & CloseDn), STOCK, IF((DALDARA == 20 & A19 == 0 & CloseDn), STOCK,
                           IF((DALDARA == 21 & A20 == 0 & CloseDn), STOCK, Double.NaN)))))))))))))))))))));
            AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // Mirror of AA1 for a momentum flag of 1 (or Total not falling in mode 1). For any one
            // DALDARA mode, AA1 to AA4 split every bar with a defined flag into exactly one of four
            // outlines, so none of them overlap.
            FormulaData AA3 = IF((DALDARA == 1 & Total >= REF(Total, 1) & Closeup), STOCK, IF((DALDARA == 2 & A1 == 1 & Closeup), STOCK, IF((DALDARA == 3 & A2 == 1 & Closeup), STOCK, IF((DALDARA == 4 & A3 == 1 & Closeup), STOCK, IF((DALDARA == 5 & A4 == 1 & Closeup), STOCK, IF((DALDARA == 6 & A5 == 1 & Closeup), STOCK, IF((DALDARA == 7 & A6 == 1 & Closeup), STOCK, IF((DALDARA == 8 & A7 == 1 & Closeup), STOCK, IF((DALDARA == 9 & A8 == 1 & Closeup), STOCK, IF((DALDARA == 10 & A9 == 1 & Closeup), STOCK,
                         IF((DALDARA == 11 & A10 == 1 & Closeup), STOCK, IF((DALDARA == 12 & A11 == 1 & Closeup), STOCK, IF((DALDARA == 13 & A12 == 1 & Closeup), STOCK, IF((DALDARA == 14 & A13 == 1 & Closeup), STOCK, IF((DALDARA == 15 & A14 == 1 & Closeup), STOCK, IF((DALDARA == 16 & A15 == 1 & Closeup), STOCK, IF((DALDARA == 17 & A16 == 1 & Closeup), STOCK, IF((DALDARA == 18 & A17 == 1 & Closeup), STOCK, IF((DALDARA == 19 & A18 == 1 & Closeup), STOCK, IF((DALDARA == 20 & A19 == 1 & Closeup), STOCK,
                           IF((DALDARA == 21 & A20 == 1 & Closeup), STOCK, Double.NaN)))))))))))))))))))));
            // Blue outlines mark a flag of 1, or in mode 1 a Total that did not fall; dark red
            // outlines in AA1 and AA2 mark the opposite.
            AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            // Last of the four ladders: flag 1, or in mode 1 a Total that did not fall, on a down
            // close.
            FormulaData AA4 = IF((DALDARA == 1 & Total >= REF(Total, 1) & CloseDn), STOCK, IF((DALDARA == 2 & A1 == 1 & CloseDn), STOCK, IF((DALDARA == 3 & A2 == 1 & CloseDn), STOCK, IF((DALDARA == 4 & A3 == 1 & CloseDn), STOCK, IF((DALDARA == 5 & A4 == 1 & CloseDn), STOCK, IF((DALDARA == 6 & A5 == 1 & CloseDn), STOCK, IF((DALDARA == 7 & A6 == 1 & CloseDn), STOCK, IF((DALDARA == 8 & A7 == 1 & CloseDn), STOCK, IF((DALDARA == 9 & A8 == 1 & CloseDn), STOCK, IF((DALDARA == 10 & A9 == 1 & CloseDn), STOCK,
                         IF((DALDARA == 11 & A10 == 1 & CloseDn), STOCK, IF((DALDARA == 12 & A11 == 1 & CloseDn), STOCK, IF((DALDARA == 13 & A12 == 1 & CloseDn), STOCK, IF((DALDARA == 14 & A13 == 1 & CloseDn), STOCK, IF((DALDARA == 15 & A14 == 1 & CloseDn), STOCK, IF((DALDARA == 16 & A15 == 1 & CloseDn), STOCK, IF((DALDARA == 17 & A16 == 1 & CloseDn), STOCK, IF((DALDARA == 18 & A17 == 1 & CloseDn), STOCK, IF((DALDARA == 19 & A18 == 1 & CloseDn), STOCK, IF((DALDARA == 20 & A19 == 1 & CloseDn), STOCK,
                           IF((DALDARA == 21 & A20 == 1 & CloseDn), STOCK, Double.NaN)))))))))))))))))))));
            AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            /**************************************************************/
            FormulaData AA5 = IF((DALDARA == 22 & CLOSE < PLmn & Closeup), STOCK, Double.NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // With AA5 above, mode 22 sorts bars into three price zones: a close below PLmn is
            // red, at or above PLmx is blue, and in between is gold. With PLmn 100 and PLmx 101,
            // closes of 99, 100.5 and 101 fall into red, gold and blue.
            FormulaData AA6 = IF((DALDARA == 22 & CLOSE < PLmn & CloseDn), STOCK, Double.NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            // A close at or above PLmx also passes the test against PLmn, but the gold pair
            // requires close < PLmx, so the blue and gold zones never overlap.
            FormulaData AA7 = IF((DALDARA == 22 & CLOSE >= PLmx & Closeup), STOCK, Double.NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8 = IF((DALDARA == 22 & CLOSE >= PLmx & CloseDn), STOCK, Double.NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // The upper bound is strict, so a close equal to PLmx goes to AA7 or AA8 rather than
            // here.
            FormulaData AA9 = IF((DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup), STOCK, Double.NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            // When DD equals DD1, PLmn equals PLmx and this gold pair cannot match any bar.
            FormulaData AA10 = IF((DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn), STOCK, Double.NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            /***************************************************/
            FormulaData AA11 = IF((DALDARA == 23 & CLOSE < MnTK & Closeup), STOCK, Double.NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // Mode 23 uses the same three zones, with MnTK and MxTK in place of PLmn and PLmx.
            FormulaData AA12 = IF((DALDARA == 23 & CLOSE < MnTK & CloseDn), STOCK, Double.NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData AA13 = IF((DALDARA == 23 & CLOSE >= MxTK & Closeup), STOCK, Double.NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA14 = IF((DALDARA == 23 & CLOSE >= MxTK & CloseDn), STOCK, Double.NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData AA15 = IF((DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup), STOCK, Double.NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            // When Tenkan equals Kijun, MnTK equals MxTK and this gold pair cannot match; a close
            // at that level goes to the blue pair.
            FormulaData AA16 = IF((DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn), STOCK, Double.NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Hide all TEXT
            SETTEXTVISIBLE(AA1, false);
            // Hides the AA values from the text display, so only the coloured bar outlines show.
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

            // The series are listed in this fixed order: bands, Ichimoku lines, fills, short
            // averages, and then the sixteen AA colouring series.
            return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, Tenkan,Kijun,Chikou,SenkouA,SenkouB,BNSAB,BRSAB,BLSAB,BLSAB1,BLTK,BRTK,DD,DD1,WD,BLPL,BRPL
                ,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16 }, "");
        }

        /// <summary>
        /// Display name returned by the LongName override; Description stays empty.
        /// </summary>
        public override string LongName => "Clouds";
        public override string Description => "";
    }
}

#endregion
