/*
 * Draws a price-chart study that overlays bands around a lagged typical-price average,
 * Ichimoku-style lines with shaded clouds, and two short lagged averages, then recolours the bars
 * by one rule picked with DALDARA. The constructor registers seven settings, and Run reads them
 * through the fields of the same names. Run builds every series from high, low and close in
 * dependency order and returns only the series to draw in one package. Helpers such as the twenty
 * directional oscillators, their sign flags and the vote count Total feed the bar rules but are
 * not drawn. Each bar-colouring series holds the bar where its rule holds and NaN elsewhere.
 */
namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class DALDARA_HK_OB20_DI_Osc_3_Thru_60_IC_BB60_PL_Dots : JalveVel.Edge.Scripting.FormulaBase
    {
        /// <summary>
        /// Settings used by Run. Each field shares its name with a parameter from the constructor,
        /// ignoring case, as TENKANPERIOD does with TenkanPeriod. CHIKOU_PLT works as a switch, and
        /// 0 blanks the Chikou line.
        /// </summary>
        public double BBN, P1, P2, TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT, DALDARA;
        /// <summary>
        /// Registers the parameters in display order. After the name come the default value and
        /// then the lowest and highest value, which matches the DALDARA range of 0 to 23 given
        /// below. BBN therefore starts at 60 and may go from 10 to 100.
        /// </summary>
        public DALDARA_HK_OB20_DI_Osc_3_Thru_60_IC_BB60_PL_Dots() : base()
        {
            base.AddParam("BBN", "60", "10", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Regular);
            // P1 and P2 scale the deviation for the inner and outer bands. Their ranges, 0.8 to 3
            // and 1.8 to 4, overlap, so with P1 above P2 the "inner" pair lies outside the outer
            // pair.
            base.AddParam("P1", "1", ".8", "3", "", JalveVel.Edge.Scripting.FormulaParamType.Regular);
            base.AddParam("P2", "2", "1.8", "4", "", JalveVel.Edge.Scripting.FormulaParamType.Regular);
            base.AddParam("TenkanPeriod", "9", "0", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Regular);
            base.AddParam("KijunPeriod", "26", "0", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Regular);
            base.AddParam("Chikou_Plt", "0", "0", "1", "", JalveVel.Edge.Scripting.FormulaParamType.Regular);
            // DALDARA takes values from 0 to 23. A value of 0 matches no rule, so no bar series is
            // coloured.
            base.AddParam("DALDARA", "2", "0", "23", "", JalveVel.Edge.Scripting.FormulaParamType.Regular);
        }

        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // This is set before any series is built, so that H, L, C and the functions below work
            // on the bars handed to Run.
            this.DataProvider = DP;
// Moving average of the typical price (H+L+C)/3 over BBN bars, shifted one bar back. With BBN=60,
// the value on bar 100 averages bars 40 to 99, so the current bar never moves its own centre line.
var MID = REF(MA((H + L + C) / 3, BBN), 1); MID.Name="MID"; MID.SetAttrs("Width3,ColorBlue");
// The deviation term is the population standard deviation of the close over BBN bars and is not
// shifted, so it includes the current bar. With MID=100, a deviation of 2 and P1=1, HL is 102 and
// LL is 98. With P2=2 the outer pair sits at 104 and 96.
var HL = MID + P1 * STDP(CLOSE, BBN); HL.Name="HL"; HL.SetAttrs("Width2,ColorBlack");
var LL = MID - P1 * STDP(CLOSE, BBN); LL.Name="LL"; LL.SetAttrs("Width2,ColorBlack");
var HL2 = MID + P2 * STDP(CLOSE, BBN); HL2.Name="HL2"; HL2.SetAttrs("Width2,ColorBlack");
var LL2 = MID - P2 * STDP(CLOSE, BBN); LL2.Name="LL2"; LL2.SetAttrs("Width2,ColorBlack");
// The value text is turned off for the five band lines, and later for the cloud lines, the
// averages and the bar series, while the lines themselves still go into the package.
SETTEXTVISIBLE(MID, false);
SETTEXTVISIBLE(HL, false);
SETTEXTVISIBLE(LL, false);
SETTEXTVISIBLE(HL2, false);
SETTEXTVISIBLE(LL2, false);
// Midpoint of the highest high and the lowest low over the period. For example, a 9-bar high of
// 110 and low of 90 give 100. Kijun does the same over KIJUNPERIOD.
var Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2; Tenkan.Name="Tenkan"; Tenkan.SetAttrs("ColorCyan");
var Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2; Kijun.Name="Kijun"; Kijun.SetAttrs("ColorMagenta");
// REF with a negative offset reads ahead, so bar t shows the close of bar t+KIJUNPERIOD. With the
// default 26, each close appears 26 bars to the left. When CHIKOU_PLT is 0, the whole line is NaN.
var Chikou = IF((CHIKOU_PLT == 0), (double.NaN), REF(C, -KIJUNPERIOD)); Chikou.Name="Chikou"; Chikou.SetAttrs("ColorBlack");
var MnTK = MIN(Tenkan, Kijun); MnTK.Name="MnTK";
var MxTK = MAX(Tenkan, Kijun); MxTK.Name="MxTK";
var BLTK = Tenkan >= Kijun; BLTK.Name="BLTK";
var BRTK = Tenkan < Kijun; BRTK.Name="BRTK";
// A positive REF looks back, so each bar shows the span computed KIJUNPERIOD bars earlier. SenkouB
// takes its high/low midpoint over twice that period, 52 bars by default, before the same shift.
var SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD); SenkouA.Name="SenkouA"; SenkouA.SetAttrs("colorBlue");
var SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD); SenkouB.Name="SenkouB"; SenkouB.SetAttrs("Colorred");
var MnSAB = MIN(SenkouA, SenkouB); MnSAB.Name="MnSAB";
var MxSAB = MAX(SenkouA, SenkouB); MxSAB.Name="MxSAB";
var BLSAB = SenkouA >= SenkouB; BLSAB.Name="BLSAB";
var BRSAB = SenkouA < SenkouB; BRSAB.Name="BRSAB";
// Tints the band between the two lines and the cloud when both Tenkan and Kijun are above the
// cloud top, and the next fill does so when both are below the cloud bottom. On any other bar
// neither condition holds.
var CBSAB1 = FILLRGN((MnTK > MxSAB), MnTK, MxSAB); CBSAB1.SetAttrs("Brush#307FFF00");
var CBSAB2 = FILLRGN((MxTK < MnSAB), MxTK, MnSAB); CBSAB2.SetAttrs("Brush#30F4A460");
// The cloud shading uses strict comparisons, so neither brush applies on a bar where SenkouA
// equals SenkouB. The Tenkan/Kijun shading below also leaves a bar unshaded when the two lines are
// equal.
var CBSAB3 = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB); CBSAB3.SetAttrs("Brush#300000FF");
var CBSAB4 = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB); CBSAB4.SetAttrs("Brush#30FF0000");
var CBTK1 = FILLRGN((Tenkan > Kijun), Tenkan, Kijun); CBTK1.SetAttrs("Brush#3500FFFF");
var CBTK2 = FILLRGN((Kijun > Tenkan), Tenkan, Kijun); CBTK2.SetAttrs("Brush#30FF00FF");
SETTEXTVISIBLE(Tenkan, false);
SETTEXTVISIBLE(Kijun, false);
SETTEXTVISIBLE(Chikou, false);
SETTEXTVISIBLE(SenkouA, false);
SETTEXTVISIBLE(SenkouB, false);
// Three-bar typical-price average shifted one bar, with DD1 shifted one more. On bar t, DD covers
// bars t-3 to t-1 and DD1 covers t-4 to t-2, so PLmx and PLmn bound the last two values of this
// average.
var DD = REF(MA((H + L + C) / 3, 3), 1); DD.Name="DD"; DD.SetAttrs("Width2,ColorDarkGreen");
var DD1 = REF(DD, 1); DD1.Name="DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
// Same one-bar shift as DD, but averaged over 15 bars.
var WD = REF(MA((H + L + C) / 3, 15), 1); WD.Name="WD"; WD.SetAttrs("Width3,ColorRed");
var PLmx = MAX(DD, DD1); PLmx.Name="PLmx";
var PLmn = MIN(DD, DD1); PLmn.Name="PLmn";
SETTEXTVISIBLE(DD, false);
SETTEXTVISIBLE(DD1, false);
SETTEXTVISIBLE(WD, false);
// The brush depends on whether DD rose or fell from DD1, and an unchanged value gets no fill.
var PLTU = FILLRGN((DD > DD1), DD, DD1); PLTU.SetAttrs("Brush#5000FF00");
var PLTD = FILLRGN((DD < DD1), DD, DD1); PLTD.SetAttrs("Brush#80008000");
// Each oscillator is the plus directional indicator minus the minus one, over lengths from 3 to 60
// in steps of 3. DIOscN uses length 3 times N, so DIOsc20 uses 60.
var DIOsc1 = PDI(HIGH, LOW, CLOSE, 3) - MDI(HIGH, LOW, CLOSE, 3); DIOsc1.Name="DIOsc1";
var DIOsc2 = PDI(HIGH, LOW, CLOSE, 6) - MDI(HIGH, LOW, CLOSE, 6); DIOsc2.Name="DIOsc2";
var DIOsc3 = PDI(HIGH, LOW, CLOSE, 9) - MDI(HIGH, LOW, CLOSE, 9); DIOsc3.Name="DIOsc3";
var DIOsc4 = PDI(HIGH, LOW, CLOSE, 12) - MDI(HIGH, LOW, CLOSE, 12); DIOsc4.Name="DIOsc4";
var DIOsc5 = PDI(HIGH, LOW, CLOSE, 15) - MDI(HIGH, LOW, CLOSE, 15); DIOsc5.Name="DIOsc5";
var DIOsc6 = PDI(HIGH, LOW, CLOSE, 18) - MDI(HIGH, LOW, CLOSE, 18); DIOsc6.Name="DIOsc6";
var DIOsc7 = PDI(HIGH, LOW, CLOSE, 21) - MDI(HIGH, LOW, CLOSE, 21); DIOsc7.Name="DIOsc7";
var DIOsc8 = PDI(HIGH, LOW, CLOSE, 24) - MDI(HIGH, LOW, CLOSE, 24); DIOsc8.Name="DIOsc8";
var DIOsc9 = PDI(HIGH, LOW, CLOSE, 27) - MDI(HIGH, LOW, CLOSE, 27); DIOsc9.Name="DIOsc9";
var DIOsc10 = PDI(HIGH, LOW, CLOSE, 30) - MDI(HIGH, LOW, CLOSE, 30); DIOsc10.Name="DIOsc10";
var DIOsc11 = PDI(HIGH, LOW, CLOSE, 33) - MDI(HIGH, LOW, CLOSE, 33); DIOsc11.Name="DIOsc11";
var DIOsc12 = PDI(HIGH, LOW, CLOSE, 36) - MDI(HIGH, LOW, CLOSE, 36); DIOsc12.Name="DIOsc12";
var DIOsc13 = PDI(HIGH, LOW, CLOSE, 39) - MDI(HIGH, LOW, CLOSE, 39); DIOsc13.Name="DIOsc13";
var DIOsc14 = PDI(HIGH, LOW, CLOSE, 42) - MDI(HIGH, LOW, CLOSE, 42); DIOsc14.Name="DIOsc14";
var DIOsc15 = PDI(HIGH, LOW, CLOSE, 45) - MDI(HIGH, LOW, CLOSE, 45); DIOsc15.Name="DIOsc15";
var DIOsc16 = PDI(HIGH, LOW, CLOSE, 48) - MDI(HIGH, LOW, CLOSE, 48); DIOsc16.Name="DIOsc16";
var DIOsc17 = PDI(HIGH, LOW, CLOSE, 51) - MDI(HIGH, LOW, CLOSE, 51); DIOsc17.Name="DIOsc17";
var DIOsc18 = PDI(HIGH, LOW, CLOSE, 54) - MDI(HIGH, LOW, CLOSE, 54); DIOsc18.Name="DIOsc18";
var DIOsc19 = PDI(HIGH, LOW, CLOSE, 57) - MDI(HIGH, LOW, CLOSE, 57); DIOsc19.Name="DIOsc19";
var DIOsc20 = PDI(HIGH, LOW, CLOSE, 60) - MDI(HIGH, LOW, CLOSE, 60); DIOsc20.Name="DIOsc20";
// A flag is 1 when its oscillator is zero or positive, so a tie counts as bullish, and 0
// otherwise.
var A1 = IF(((DIOsc1 >= 0)), 1, 0); A1.Name="A1";
var A2 = IF(((DIOsc2 >= 0)), 1, 0); A2.Name="A2";
var A3 = IF(((DIOsc3 >= 0)), 1, 0); A3.Name="A3";
var A4 = IF(((DIOsc4 >= 0)), 1, 0); A4.Name="A4";
var A5 = IF(((DIOsc5 >= 0)), 1, 0); A5.Name="A5";
var A6 = IF(((DIOsc6 >= 0)), 1, 0); A6.Name="A6";
var A7 = IF(((DIOsc7 >= 0)), 1, 0); A7.Name="A7";
var A8 = IF(((DIOsc8 >= 0)), 1, 0); A8.Name="A8";
var A9 = IF(((DIOsc9 >= 0)), 1, 0); A9.Name="A9";
var A10 = IF(((DIOsc10 >= 0)), 1, 0); A10.Name="A10";
var A11 = IF(((DIOsc11 >= 0)), 1, 0); A11.Name="A11";
var A12 = IF(((DIOsc12 >= 0)), 1, 0); A12.Name="A12";
var A13 = IF(((DIOsc13 >= 0)), 1, 0); A13.Name="A13";
var A14 = IF(((DIOsc14 >= 0)), 1, 0); A14.Name="A14";
var A15 = IF(((DIOsc15 >= 0)), 1, 0); A15.Name="A15";
var A16 = IF(((DIOsc16 >= 0)), 1, 0); A16.Name="A16";
var A17 = IF(((DIOsc17 >= 0)), 1, 0); A17.Name="A17";
var A18 = IF(((DIOsc18 >= 0)), 1, 0); A18.Name="A18";
var A19 = IF(((DIOsc19 >= 0)), 1, 0); A19.Name="A19";
var A20 = IF(((DIOsc20 >= 0)), 1, 0); A20.Name="A20";
// Counts how many of the twenty lengths are non-negative, giving a value from 0 to 20. If 13
// oscillators are at or above zero, Total is 13.
var Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20; Total.Name="Total"; Total.SetAttrs("Width3,ColorBlack");
var TotalA = MA(Total, 5); TotalA.Name="TotalA"; TotalA.SetAttrs("Width3,ColorRed");
// An unchanged close counts as up, and CloseDn is the strict opposite, so every bar with a
// previous close falls in exactly one of the two.
var Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name="Closeup";
var CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name="CloseDn";
// DALDARA picks the colouring rule. With 1, bars are compared on whether Total fell from the previous
// bar. With 2 to 21, the bar follows the sign flag A(DALDARA-1). For example, DALDARA=5 uses A4, the
// 12-period oscillator. AA1 and AA2 take the bearish case, and AA3 and AA4 the bullish case. Up
// bars get a white brush (hollow) and down bars a solid brush. A NaN leaves the bar out of that
// series.
var AA1 = IF(((DALDARA == 1) & Total < REF(Total, 1) & Closeup), STOCK, IF(((DALDARA == 2) & A1 == 0 & Closeup), STOCK, IF(((DALDARA == 3) & A2 == 0 & Closeup), STOCK, IF(((DALDARA == 4) & A3 == 0 & Closeup), STOCK, IF(((DALDARA == 5) & A4 == 0 & Closeup), STOCK, IF(((DALDARA == 6) & A5 == 0 & Closeup), STOCK, IF(((DALDARA == 7) & A6 == 0 & Closeup), STOCK, IF(((DALDARA == 8) & A7 == 0 & Closeup), STOCK, IF(((DALDARA == 9) & A8 == 0 & Closeup), STOCK, IF(((DALDARA == 10) & A9 == 0 & Closeup), STOCK, IF(((DALDARA == 11) & A10 == 0 & Closeup), STOCK, IF(((DALDARA == 12) & A11 == 0 & Closeup), STOCK, IF(((DALDARA == 13) & A12 == 0 & Closeup), STOCK, IF(((DALDARA == 14) & A13 == 0 & Closeup), STOCK, IF(((DALDARA == 15) & A14 == 0 & Closeup), STOCK, IF(((DALDARA == 16) & A15 == 0 & Closeup), STOCK, IF(((DALDARA == 17) & A16 == 0 & Closeup), STOCK, IF(((DALDARA == 18) & A17 == 0 & Closeup), STOCK, IF(((DALDARA == 19) & A18 == 0 & Closeup), STOCK, IF(((DALDARA == 20) & A19 == 0 & Closeup), STOCK, IF(((DALDARA == 21) & A20 == 0 & Closeup), STOCK, (double.NaN)))))))))))))))))))))); AA1.Name="AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
// AA2 repeats the AA1 chain for down closes and draws a solid dark-red bar. For example, with
// DALDARA=1, Total going from 12 to 11 and a close below the previous one, the bar lands here.
var AA2 = IF(((DALDARA == 1) & Total < REF(Total, 1) & CloseDn), STOCK, IF(((DALDARA == 2) & A1 == 0 & CloseDn), STOCK, IF(((DALDARA == 3) & A2 == 0 & CloseDn), STOCK, IF(((DALDARA == 4) & A3 == 0 & CloseDn), STOCK, IF(((DALDARA == 5) & A4 == 0 & CloseDn), STOCK, IF(((DALDARA == 6) & A5 == 0 & CloseDn), STOCK, IF(((DALDARA == 7) & A6 == 0 & CloseDn), STOCK, IF(((DALDARA == 8) & A7 == 0 & CloseDn), STOCK, IF(((DALDARA == 9) & A8 == 0 & CloseDn), STOCK, IF(((DALDARA == 10) & A9 == 0 & CloseDn), STOCK, IF(((DALDARA == 11) & A10 == 0 & CloseDn), STOCK, IF(((DALDARA == 12) & A11 == 0 & CloseDn), STOCK, IF(((DALDARA == 13) & A12 == 0 & CloseDn), STOCK, IF(((DALDARA == 14) & A13 == 0 & CloseDn), STOCK, IF(((DALDARA == 15) & A14 == 0 & CloseDn), STOCK, IF(((DALDARA == 16) & A15 == 0 & CloseDn), STOCK, IF(((DALDARA == 17) & A16 == 0 & CloseDn), STOCK, IF(((DALDARA == 18) & A17 == 0 & CloseDn), STOCK, IF(((DALDARA == 19) & A18 == 0 & CloseDn), STOCK, IF(((DALDARA == 20) & A19 == 0 & CloseDn), STOCK, IF(((DALDARA == 21) & A20 == 0 & CloseDn), STOCK, (double.NaN)))))))))))))))))))))); AA2.Name="AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
// This mirrors the bearish series: Total held or rose, or the chosen flag is 1. For a given DALDARA
// and bar, at most one of AA1 to AA4 is set.
var AA3 = IF(((DALDARA == 1) & Total >= REF(Total, 1) & Closeup), STOCK, IF(((DALDARA == 2) & A1 == 1 & Closeup), STOCK, IF(((DALDARA == 3) & A2 == 1 & Closeup), STOCK, IF(((DALDARA == 4) & A3 == 1 & Closeup), STOCK, IF(((DALDARA == 5) & A4 == 1 & Closeup), STOCK, IF(((DALDARA == 6) & A5 == 1 & Closeup), STOCK, IF(((DALDARA == 7) & A6 == 1 & Closeup), STOCK, IF(((DALDARA == 8) & A7 == 1 & Closeup), STOCK, IF(((DALDARA == 9) & A8 == 1 & Closeup), STOCK, IF(((DALDARA == 10) & A9 == 1 & Closeup), STOCK, IF(((DALDARA == 11) & A10 == 1 & Closeup), STOCK, IF(((DALDARA == 12) & A11 == 1 & Closeup), STOCK, IF(((DALDARA == 13) & A12 == 1 & Closeup), STOCK, IF(((DALDARA == 14) & A13 == 1 & Closeup), STOCK, IF(((DALDARA == 15) & A14 == 1 & Closeup), STOCK, IF(((DALDARA == 16) & A15 == 1 & Closeup), STOCK, IF(((DALDARA == 17) & A16 == 1 & Closeup), STOCK, IF(((DALDARA == 18) & A17 == 1 & Closeup), STOCK, IF(((DALDARA == 19) & A18 == 1 & Closeup), STOCK, IF(((DALDARA == 20) & A19 == 1 & Closeup), STOCK, IF(((DALDARA == 21) & A20 == 1 & Closeup), STOCK, (double.NaN)))))))))))))))))))))); AA3.Name="AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
// The bullish down-close case, drawn as a solid blue bar. With DALDARA=21 the rule reads A20, the
// 60-bar oscillator. If that oscillator is at or above zero and the close fell, the bar appears
// here.
var AA4 = IF(((DALDARA == 1) & Total >= REF(Total, 1) & CloseDn), STOCK, IF(((DALDARA == 2) & A1 == 1 & CloseDn), STOCK, IF(((DALDARA == 3) & A2 == 1 & CloseDn), STOCK, IF(((DALDARA == 4) & A3 == 1 & CloseDn), STOCK, IF(((DALDARA == 5) & A4 == 1 & CloseDn), STOCK, IF(((DALDARA == 6) & A5 == 1 & CloseDn), STOCK, IF(((DALDARA == 7) & A6 == 1 & CloseDn), STOCK, IF(((DALDARA == 8) & A7 == 1 & CloseDn), STOCK, IF(((DALDARA == 9) & A8 == 1 & CloseDn), STOCK, IF(((DALDARA == 10) & A9 == 1 & CloseDn), STOCK, IF(((DALDARA == 11) & A10 == 1 & CloseDn), STOCK, IF(((DALDARA == 12) & A11 == 1 & CloseDn), STOCK, IF(((DALDARA == 13) & A12 == 1 & CloseDn), STOCK, IF(((DALDARA == 14) & A13 == 1 & CloseDn), STOCK, IF(((DALDARA == 15) & A14 == 1 & CloseDn), STOCK, IF(((DALDARA == 16) & A15 == 1 & CloseDn), STOCK, IF(((DALDARA == 17) & A16 == 1 & CloseDn), STOCK, IF(((DALDARA == 18) & A17 == 1 & CloseDn), STOCK, IF(((DALDARA == 19) & A18 == 1 & CloseDn), STOCK, IF(((DALDARA == 20) & A19 == 1 & CloseDn), STOCK, IF(((DALDARA == 21) & A20 == 1 & CloseDn), STOCK, (double.NaN)))))))))))))))))))))); AA4.Name="AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
// With DALDARA=22 the close is placed against the two-bar pivot range, below PLmn, at or above PLmx,
// or between (or on PLmn). A close exactly on PLmn, below PLmx, is gold.
var AA5 = IF(((DALDARA == 22) & CLOSE < PLmn & Closeup), STOCK, (double.NaN)); AA5.Name="AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
var AA6 = IF(((DALDARA == 22) & CLOSE < PLmn & CloseDn), STOCK, (double.NaN)); AA6.Name="AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
// Worked case: with DD=101 and DD1=99, PLmn is 99 and PLmx is 101. A close of 98 is red, 101 or
// more is blue, and 99 up to just under 101 is gold. The brush then follows the close direction.
// Because DD and DD1 end at the previous bar, today's close is measured against averages that
// exclude it.
var AA7 = IF(((DALDARA == 22) & CLOSE >= PLmx & Closeup), STOCK, (double.NaN)); AA7.Name="AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
var AA8 = IF(((DALDARA == 22) & CLOSE >= PLmx & CloseDn), STOCK, (double.NaN)); AA8.Name="AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
var AA9 = IF(((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & Closeup), STOCK, (double.NaN)); AA9.Name="AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
var AA10 = IF(((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & CloseDn), STOCK, (double.NaN)); AA10.Name="AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
// DALDARA=23 applies the same three zones to the Tenkan/Kijun range, MnTK to MxTK. A close exactly
// on MnTK, below MxTK, is gold.
var AA11 = IF(((DALDARA == 23) & CLOSE < MnTK & Closeup), STOCK, (double.NaN)); AA11.Name="AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
var AA12 = IF(((DALDARA == 23) & CLOSE < MnTK & CloseDn), STOCK, (double.NaN)); AA12.Name="AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
// Worked case: with Tenkan at 105 and Kijun at 100, a close of 99 is red, 105 or more is blue, and
// 100 to just under 105 is gold. When Tenkan equals Kijun, the gold zone is empty and every close
// is either red or blue.
var AA13 = IF(((DALDARA == 23) & CLOSE >= MxTK & Closeup), STOCK, (double.NaN)); AA13.Name="AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
var AA14 = IF(((DALDARA == 23) & CLOSE >= MxTK & CloseDn), STOCK, (double.NaN)); AA14.Name="AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
var AA15 = IF(((DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & Closeup), STOCK, (double.NaN)); AA15.Name="AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
var AA16 = IF(((DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & CloseDn), STOCK, (double.NaN)); AA16.Name="AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
// Value text is hidden for all sixteen bar series, so only their colours show on the bars.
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
// Only the series listed here are drawn, and they are drawn in this order, with the bands first
// and the sixteen bar series last. Any series built above but missing from this array, such as
// PLmx, Total or the A flags, stays an internal helper.
return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[] {MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, CBSAB1, CBSAB2, CBSAB3, CBSAB4, CBTK1, CBTK2, DD, DD1, WD, PLTU, PLTD, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16}, "");

        }
        /// <summary>
        /// Display name of the study, which differs from the class name.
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
