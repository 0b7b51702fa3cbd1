/*
 * Builds a 0 to 100 breadth score from twenty oscillators of the same form, whose lookbacks run
 * from 4 to 80 bars in steps of 4, using the HIGH, LOW and ATR(1) series that Run reads after
 * taking its provider. For each lookback, an upward ratio and a downward ratio share one ATR(1)
 * sum as denominator, and their difference is reduced to a 1/0 flag. Total counts the raised flags
 * scaled by 5, TotalA smooths that count over 5 bars, and a signal per flag marks the bars where
 * that flag switches. Run is the only entry point, and each series is built only from series built
 * above it. The returned package holds the flags, Total, TotalA, the signals and one- and two-bar
 * lags of every flag.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Formula class filed under the HK user category; all of its work happens in Run, which
    /// rebuilds every series from the given provider on each call and keeps no state between calls
    /// apart from the stored provider.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_Vortex_Osc_4_Thru_80 : FormulaBase
    {
      
        /// <summary>
        /// Nothing is set up here; every series depends on the data provider, which only arrives as
        /// the argument of Run.
        /// </summary>
        public HK_Oracle_Bands_20_Vortex_Osc_4_Thru_80()
        {
           
        }
        
        /// <summary>
        /// Builds the twenty oscillator groups, turns each into a flag, then derives the count, its
        /// average, the switch signals and the lags, and packages them. The steps run top to bottom
        /// because each later series is composed from earlier ones.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {

            // Stored first because every price and ATR series below is built after this point;
            // moving it further down would build those formulas before the provider passed to Run
            // is in place.
            this.DataProvider = DP;

            // Sum of ATR(1) over the 4 most recent bars; the same expression is written again
            // inline as both the zero test and the denominator of VtxP1 and VtxM1.
            FormulaData trSum1 = SUM(ATR(1), 4); trSum1.Name = "trSum1";

            // The IF gives 0 instead of the ratio when the ATR sum is 0, so the division by that
            // sum is kept out of those bars.
            FormulaData VtxP1 = IF(SUM(ATR(1), 4) == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 4) / SUM(ATR(1), 4)); VtxP1.Name = "VtxP1"; VtxP1.SetAttrs("ColorGreen");

            // Mirror of VtxP1: it sums the distance from the current low to the previous bar's
            // high over 4 bars and divides by the same ATR(1) sum. Because of the zero test, a
            // window with a zero ATR(1) sum gives 0 here and in VtxP1 alike.
            FormulaData VtxM1 = IF(SUM(ATR(1), 4) == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 4) / SUM(ATR(1), 4)); VtxM1.Name = "VtxM1"; VtxM1.SetAttrs("ColorRed");

            // Positive when the high-to-previous-low distances outweigh the low-to-previous-high
            // distances over the window. Since both ratios share one denominator, the sign depends
            // only on which numerator sum is larger, e.g. numerators 6 and 4 over any positive sum
            // give a positive value.
            FormulaData OST1 = VtxP1 - VtxM1; OST1.Name = "OST1"; OST1.SetAttrs("Colorstick");

            // Second group, identical in form to the first with an 8-bar window; group k uses a
            // window of 4 times k bars, so the twentieth group reaches 80.
            FormulaData trSum2 = SUM(ATR(1), 8); trSum2.Name = "trSum2";

            FormulaData VtxP2 = IF(SUM(ATR(1), 8) == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 8) / SUM(ATR(1), 8)); VtxP2.Name = "VtxP2"; VtxP2.SetAttrs("ColorGreen");

            FormulaData VtxM2 = IF(SUM(ATR(1), 8) == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 8) / SUM(ATR(1), 8)); VtxM2.Name = "VtxM2"; VtxM2.SetAttrs("ColorRed");

            // Each OST value feeds only its own flag below; none of the VtxP, VtxM or OST series
            // is placed in the returned package.
            FormulaData OST2 = VtxP2 - VtxM2; OST2.Name = "OST2"; OST2.SetAttrs("Colorstick");

            FormulaData trSum3 = SUM(ATR(1), 12); trSum3.Name = "trSum3";

            FormulaData VtxP3 = IF(SUM(ATR(1), 12) == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 12) / SUM(ATR(1), 12)); VtxP3.Name = "VtxP3"; VtxP3.SetAttrs("ColorGreen");

            FormulaData VtxM3 = IF(SUM(ATR(1), 12) == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 12) / SUM(ATR(1), 12)); VtxM3.Name = "VtxM3"; VtxM3.SetAttrs("ColorRed");

            FormulaData OST3 = VtxP3 - VtxM3; OST3.Name = "OST3"; OST3.SetAttrs("Colorstick");

            FormulaData trSum4 = SUM(ATR(1), 16); trSum4.Name = "trSum4";

            FormulaData VtxP4 = IF(SUM(ATR(1), 16) == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 16) / SUM(ATR(1), 16)); VtxP4.Name = "VtxP4"; VtxP4.SetAttrs("ColorGreen");

            FormulaData VtxM4 = IF(SUM(ATR(1), 16) == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 16) / SUM(ATR(1), 16)); VtxM4.Name = "VtxM4"; VtxM4.SetAttrs("ColorRed");

            FormulaData OST4 = VtxP4 - VtxM4; OST4.Name = "OST4"; OST4.SetAttrs("Colorstick");

            FormulaData trSum5 = SUM(ATR(1), 20); trSum5.Name = "trSum5";

            FormulaData VtxP5 = IF(SUM(ATR(1), 20) == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 20) / SUM(ATR(1), 20)); VtxP5.Name = "VtxP5"; VtxP5.SetAttrs("ColorGreen");

            FormulaData VtxM5 = IF(SUM(ATR(1), 20) == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 20) / SUM(ATR(1), 20)); VtxM5.Name = "VtxM5"; VtxM5.SetAttrs("ColorRed");

            FormulaData OST5 = VtxP5 - VtxM5; OST5.Name = "OST5"; OST5.SetAttrs("Colorstick");

            FormulaData trSum6 = SUM(ATR(1), 24); trSum6.Name = "trSum6";

            FormulaData VtxP6 = IF(SUM(ATR(1), 24) == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 24) / SUM(ATR(1), 24)); VtxP6.Name = "VtxP6"; VtxP6.SetAttrs("ColorGreen");

            FormulaData VtxM6 = IF(SUM(ATR(1), 24) == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 24) / SUM(ATR(1), 24)); VtxM6.Name = "VtxM6"; VtxM6.SetAttrs("ColorRed");

            FormulaData OST6 = VtxP6 - VtxM6; OST6.Name = "OST6"; OST6.SetAttrs("Colorstick");

            FormulaData trSum7 = SUM(ATR(1), 28); trSum7.Name = "trSum7";

            FormulaData VtxP7 = IF(SUM(ATR(1), 28) == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 28) / SUM(ATR(1), 28)); VtxP7.Name = "VtxP7"; VtxP7.SetAttrs("ColorGreen");

            FormulaData VtxM7 = IF(SUM(ATR(1), 28) == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 28) / SUM(ATR(1), 28)); VtxM7.Name = "VtxM7"; VtxM7.SetAttrs("ColorRed");

            FormulaData OST7 = VtxP7 - VtxM7; OST7.Name = "OST7"; OST7.SetAttrs("Colorstick");

            // Eighth group, 32-bar window. Longer windows change more slowly, so the long groups'
            // flags tend to switch less often than the short ones.
            FormulaData trSum8 = SUM(ATR(1), 32); trSum8.Name = "trSum8";

            FormulaData VtxP8 = IF(SUM(ATR(1), 32) == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 32) / SUM(ATR(1), 32)); VtxP8.Name = "VtxP8"; VtxP8.SetAttrs("ColorGreen");

            FormulaData VtxM8 = IF(SUM(ATR(1), 32) == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 32) / SUM(ATR(1), 32)); VtxM8.Name = "VtxM8"; VtxM8.SetAttrs("ColorRed");

            FormulaData OST8 = VtxP8 - VtxM8; OST8.Name = "OST8"; OST8.SetAttrs("Colorstick");

            FormulaData trSum9 = SUM(ATR(1), 36); trSum9.Name = "trSum9";

            FormulaData VtxP9 = IF(SUM(ATR(1), 36) == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 36) / SUM(ATR(1), 36)); VtxP9.Name = "VtxP9"; VtxP9.SetAttrs("ColorGreen");

            FormulaData VtxM9 = IF(SUM(ATR(1), 36) == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 36) / SUM(ATR(1), 36)); VtxM9.Name = "VtxM9"; VtxM9.SetAttrs("ColorRed");

            FormulaData OST9 = VtxP9 - VtxM9; OST9.Name = "OST9"; OST9.SetAttrs("Colorstick");

            FormulaData trSum10 = SUM(ATR(1), 40); trSum10.Name = "trSum10";

            FormulaData VtxP10 = IF(SUM(ATR(1), 40) == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 40) / SUM(ATR(1), 40)); VtxP10.Name = "VtxP10"; VtxP10.SetAttrs("ColorGreen");

            FormulaData VtxM10 = IF(SUM(ATR(1), 40) == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 40) / SUM(ATR(1), 40)); VtxM10.Name = "VtxM10"; VtxM10.SetAttrs("ColorRed");

            FormulaData OST10 = VtxP10 - VtxM10; OST10.Name = "OST10"; OST10.SetAttrs("Colorstick");

            FormulaData trSum11 = SUM(ATR(1), 44); trSum11.Name = "trSum11";

            FormulaData VtxP11 = IF(SUM(ATR(1), 44) == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 44) / SUM(ATR(1), 44)); VtxP11.Name = "VtxP11"; VtxP11.SetAttrs("ColorGreen");

            FormulaData VtxM11 = IF(SUM(ATR(1), 44) == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 44) / SUM(ATR(1), 44)); VtxM11.Name = "VtxM11"; VtxM11.SetAttrs("ColorRed");

            FormulaData OST11 = VtxP11 - VtxM11; OST11.Name = "OST11"; OST11.SetAttrs("Colorstick");

            FormulaData trSum12 = SUM(ATR(1), 48); trSum12.Name = "trSum12";

            FormulaData VtxP12 = IF(SUM(ATR(1), 48) == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 48) / SUM(ATR(1), 48)); VtxP12.Name = "VtxP12"; VtxP12.SetAttrs("ColorGreen");

            FormulaData VtxM12 = IF(SUM(ATR(1), 48) == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 48) / SUM(ATR(1), 48)); VtxM12.Name = "VtxM12"; VtxM12.SetAttrs("ColorRed");

            FormulaData OST12 = VtxP12 - VtxM12; OST12.Name = "OST12"; OST12.SetAttrs("Colorstick");

            FormulaData trSum13 = SUM(ATR(1), 52); trSum13.Name = "trSum13";

            FormulaData VtxP13 = IF(SUM(ATR(1), 52) == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 52) / SUM(ATR(1), 52)); VtxP13.Name = "VtxP13"; VtxP13.SetAttrs("ColorGreen");

            FormulaData VtxM13 = IF(SUM(ATR(1), 52) == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 52) / SUM(ATR(1), 52)); VtxM13.Name = "VtxM13"; VtxM13.SetAttrs("ColorRed");

            FormulaData OST13 = VtxP13 - VtxM13; OST13.Name = "OST13"; OST13.SetAttrs("Colorstick");

            FormulaData trSum14 = SUM(ATR(1), 56); trSum14.Name = "trSum14";

            FormulaData VtxP14 = IF(SUM(ATR(1), 56) == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 56) / SUM(ATR(1), 56)); VtxP14.Name = "VtxP14"; VtxP14.SetAttrs("ColorGreen");

            FormulaData VtxM14 = IF(SUM(ATR(1), 56) == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 56) / SUM(ATR(1), 56)); VtxM14.Name = "VtxM14"; VtxM14.SetAttrs("ColorRed");

            FormulaData OST14 = VtxP14 - VtxM14; OST14.Name = "OST14"; OST14.SetAttrs("Colorstick");

            FormulaData trSum15 = SUM(ATR(1), 60); trSum15.Name = "trSum15";

            FormulaData VtxP15 = IF(SUM(ATR(1), 60) == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 60) / SUM(ATR(1), 60)); VtxP15.Name = "VtxP15"; VtxP15.SetAttrs("ColorGreen");

            FormulaData VtxM15 = IF(SUM(ATR(1), 60) == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 60) / SUM(ATR(1), 60)); VtxM15.Name = "VtxM15"; VtxM15.SetAttrs("ColorRed");

            FormulaData OST15 = VtxP15 - VtxM15; OST15.Name = "OST15"; OST15.SetAttrs("Colorstick");

            FormulaData trSum16 = SUM(ATR(1), 64); trSum16.Name = "trSum16";

            FormulaData VtxP16 = IF(SUM(ATR(1), 64) == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 64) / SUM(ATR(1), 64)); VtxP16.Name = "VtxP16"; VtxP16.SetAttrs("ColorGreen");

            FormulaData VtxM16 = IF(SUM(ATR(1), 64) == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 64) / SUM(ATR(1), 64)); VtxM16.Name = "VtxM16"; VtxM16.SetAttrs("ColorRed");

            FormulaData OST16 = VtxP16 - VtxM16; OST16.Name = "OST16"; OST16.SetAttrs("Colorstick");

            FormulaData trSum17 = SUM(ATR(1), 68); trSum17.Name = "trSum17";

            FormulaData VtxP17 = IF(SUM(ATR(1), 68) == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 68) / SUM(ATR(1), 68)); VtxP17.Name = "VtxP17"; VtxP17.SetAttrs("ColorGreen");

            FormulaData VtxM17 = IF(SUM(ATR(1), 68) == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 68) / SUM(ATR(1), 68)); VtxM17.Name = "VtxM17"; VtxM17.SetAttrs("ColorRed");

            FormulaData OST17 = VtxP17 - VtxM17; OST17.Name = "OST17"; OST17.SetAttrs("Colorstick");

            FormulaData trSum18 = SUM(ATR(1), 72); trSum18.Name = "trSum18";

            FormulaData VtxP18 = IF(SUM(ATR(1), 72) == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 72) / SUM(ATR(1), 72)); VtxP18.Name = "VtxP18"; VtxP18.SetAttrs("ColorGreen");

            FormulaData VtxM18 = IF(SUM(ATR(1), 72) == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 72) / SUM(ATR(1), 72)); VtxM18.Name = "VtxM18"; VtxM18.SetAttrs("ColorRed");

            FormulaData OST18 = VtxP18 - VtxM18; OST18.Name = "OST18"; OST18.SetAttrs("Colorstick");

            FormulaData trSum19 = SUM(ATR(1), 76); trSum19.Name = "trSum19";

            FormulaData VtxP19 = IF(SUM(ATR(1), 76) == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 76) / SUM(ATR(1), 76)); VtxP19.Name = "VtxP19"; VtxP19.SetAttrs("ColorGreen");

            FormulaData VtxM19 = IF(SUM(ATR(1), 76) == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 76) / SUM(ATR(1), 76)); VtxM19.Name = "VtxM19"; VtxM19.SetAttrs("ColorRed");

            FormulaData OST19 = VtxP19 - VtxM19; OST19.Name = "OST19"; OST19.SetAttrs("Colorstick");

            // Last group, 80-bar window, the longest lookback in the formula.
            FormulaData trSum20 = SUM(ATR(1), 80); trSum20.Name = "trSum20";

            FormulaData VtxP20 = IF(SUM(ATR(1), 80) == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 80) / SUM(ATR(1), 80)); VtxP20.Name = "VtxP20"; VtxP20.SetAttrs("ColorGreen");

            FormulaData VtxM20 = IF(SUM(ATR(1), 80) == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 80) / SUM(ATR(1), 80)); VtxM20.Name = "VtxM20"; VtxM20.SetAttrs("ColorRed");

            // OST20 closes the set of twenty oscillators; everything after this point works only
            // on their signs.
            FormulaData OST20 = VtxP20 - VtxM20; OST20.Name = "OST20"; OST20.SetAttrs("Colorstick");

            // Flag is 1 when OST1 is zero or positive, so a tie counts as up. A window whose
            // ATR(1) sum is zero makes both ratios 0 and OST1 = 0, so it also yields 1 here.
            FormulaData A1 = IF((OST1 >= 0), 1, 0); A1.Name = "A1";

            FormulaData A2 = IF((OST2 >= 0), 1, 0); A2.Name = "A2";

            FormulaData A3 = IF((OST3 >= 0), 1, 0); A3.Name = "A3";

            FormulaData A4 = IF((OST4 >= 0), 1, 0); A4.Name = "A4";

            FormulaData A5 = IF((OST5 >= 0), 1, 0); A5.Name = "A5";

            FormulaData A6 = IF((OST6 >= 0), 1, 0); A6.Name = "A6";

            FormulaData A7 = IF((OST7 >= 0), 1, 0); A7.Name = "A7";

            FormulaData A8 = IF((OST8 >= 0), 1, 0); A8.Name = "A8";

            FormulaData A9 = IF((OST9 >= 0), 1, 0); A9.Name = "A9";

            FormulaData A10 = IF((OST10 >= 0), 1, 0); A10.Name = "A10";

            FormulaData A11 = IF((OST11 >= 0), 1, 0); A11.Name = "A11";

            FormulaData A12 = IF((OST12 >= 0), 1, 0); A12.Name = "A12";

            FormulaData A13 = IF((OST13 >= 0), 1, 0); A13.Name = "A13";

            FormulaData A14 = IF((OST14 >= 0), 1, 0); A14.Name = "A14";

            FormulaData A15 = IF((OST15 >= 0), 1, 0); A15.Name = "A15";

            FormulaData A16 = IF((OST16 >= 0), 1, 0); A16.Name = "A16";

            FormulaData A17 = IF((OST17 >= 0), 1, 0); A17.Name = "A17";

            FormulaData A18 = IF((OST18 >= 0), 1, 0); A18.Name = "A18";

            FormulaData A19 = IF((OST19 >= 0), 1, 0); A19.Name = "A19";

            // Twentieth flag, same rule as A1; the twenty flags are the only inputs to Total, the
            // signals and the lags below.
            FormulaData A20 = IF((OST20 >= 0), 1, 0); A20.Name = "A20";

            // Each flag is 0 or 1, so the sum is between 0 and 20, and multiplying by 5 maps it
            // onto 0 to 100 in steps of 5. For example, 13 raised flags give 13 * 5 = 65, and all
            // twenty give 100.
            FormulaData Total = (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20) * 5; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");

            // Average of Total over the last 5 bars, e.g. Totals of 60, 65, 65, 70 and 70 give 66.
            // It is plotted next to Total so that the two lines can be compared.
            FormulaData TotalA = MA(Total, 5); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // Gives 1 on the bar where A1 changes from 0 to 1, -1 where it changes from 1 to 0,
            // and 0 when A1 equals its previous value. For example, previous 0 and current 1 give
            // 1; previous 1 and current 1 give 0.
            FormulaData A1Sig = IF(A1 == 1 & REF(A1, 1) == 0, 1, IF(A1 == 0 & REF(A1, 1) == 1, -1, 0)); A1Sig.Name = "A1Sig";

            FormulaData A2Sig = IF(A2 == 1 & REF(A2, 1) == 0, 1, IF(A2 == 0 & REF(A2, 1) == 1, -1, 0)); A2Sig.Name = "A2Sig";

            FormulaData A3Sig = IF(A3 == 1 & REF(A3, 1) == 0, 1, IF(A3 == 0 & REF(A3, 1) == 1, -1, 0)); A3Sig.Name = "A3Sig";

            FormulaData A4Sig = IF(A4 == 1 & REF(A4, 1) == 0, 1, IF(A4 == 0 & REF(A4, 1) == 1, -1, 0)); A4Sig.Name = "A4Sig";

            FormulaData A5Sig = IF(A5 == 1 & REF(A5, 1) == 0, 1, IF(A5 == 0 & REF(A5, 1) == 1, -1, 0)); A5Sig.Name = "A5Sig";

            FormulaData A6Sig = IF(A6 == 1 & REF(A6, 1) == 0, 1, IF(A6 == 0 & REF(A6, 1) == 1, -1, 0)); A6Sig.Name = "A6Sig";

            FormulaData A7Sig = IF(A7 == 1 & REF(A7, 1) == 0, 1, IF(A7 == 0 & REF(A7, 1) == 1, -1, 0)); A7Sig.Name = "A7Sig";

            FormulaData A8Sig = IF(A8 == 1 & REF(A8, 1) == 0, 1, IF(A8 == 0 & REF(A8, 1) == 1, -1, 0)); A8Sig.Name = "A8Sig";

            FormulaData A9Sig = IF(A9 == 1 & REF(A9, 1) == 0, 1, IF(A9 == 0 & REF(A9, 1) == 1, -1, 0)); A9Sig.Name = "A9Sig";

            FormulaData A10Sig = IF(A10 == 1 & REF(A10, 1) == 0, 1, IF(A10 == 0 & REF(A10, 1) == 1, -1, 0)); A10Sig.Name = "A10Sig";

            // Same switch rule applied to the eleventh flag; each signal reads only its own flag
            // and that flag's previous value.
            FormulaData A11Sig = IF(A11 == 1 & REF(A11, 1) == 0, 1, IF(A11 == 0 & REF(A11, 1) == 1, -1, 0)); A11Sig.Name = "A11Sig";

            FormulaData A12Sig = IF(A12 == 1 & REF(A12, 1) == 0, 1, IF(A12 == 0 & REF(A12, 1) == 1, -1, 0)); A12Sig.Name = "A12Sig";

            FormulaData A13Sig = IF(A13 == 1 & REF(A13, 1) == 0, 1, IF(A13 == 0 & REF(A13, 1) == 1, -1, 0)); A13Sig.Name = "A13Sig";

            FormulaData A14Sig = IF(A14 == 1 & REF(A14, 1) == 0, 1, IF(A14 == 0 & REF(A14, 1) == 1, -1, 0)); A14Sig.Name = "A14Sig";

            FormulaData A15Sig = IF(A15 == 1 & REF(A15, 1) == 0, 1, IF(A15 == 0 & REF(A15, 1) == 1, -1, 0)); A15Sig.Name = "A15Sig";

            FormulaData A16Sig = IF(A16 == 1 & REF(A16, 1) == 0, 1, IF(A16 == 0 & REF(A16, 1) == 1, -1, 0)); A16Sig.Name = "A16Sig";

            FormulaData A17Sig = IF(A17 == 1 & REF(A17, 1) == 0, 1, IF(A17 == 0 & REF(A17, 1) == 1, -1, 0)); A17Sig.Name = "A17Sig";

            FormulaData A18Sig = IF(A18 == 1 & REF(A18, 1) == 0, 1, IF(A18 == 0 & REF(A18, 1) == 1, -1, 0)); A18Sig.Name = "A18Sig";

            FormulaData A19Sig = IF(A19 == 1 & REF(A19, 1) == 0, 1, IF(A19 == 0 & REF(A19, 1) == 1, -1, 0)); A19Sig.Name = "A19Sig";

            // Last switch signal; the twenty signals go into the package directly after TotalA, in
            // group order.
            FormulaData A20Sig = IF(A20 == 1 & REF(A20, 1) == 0, 1, IF(A20 == 0 & REF(A20, 1) == 1, -1, 0)); A20Sig.Name = "A20Sig";

            // A1 as of one bar back; paired with R2A1 below, which is A1 as of two bars back, so
            // the current flag and its two previous values are all in the returned package.
            FormulaData R1A1 = REF(A1, 1); R1A1.Name = "R1A1";

            FormulaData R2A1 = REF(A1, 2); R2A1.Name = "R2A1";

            FormulaData R1A2 = REF(A2, 1); R1A2.Name = "R1A2";

            FormulaData R2A2 = REF(A2, 2); R2A2.Name = "R2A2";

            FormulaData R1A3 = REF(A3, 1); R1A3.Name = "R1A3";

            FormulaData R2A3 = REF(A3, 2); R2A3.Name = "R2A3";

            FormulaData R1A4 = REF(A4, 1); R1A4.Name = "R1A4";

            FormulaData R2A4 = REF(A4, 2); R2A4.Name = "R2A4";

            FormulaData R1A5 = REF(A5, 1); R1A5.Name = "R1A5";

            FormulaData R2A5 = REF(A5, 2); R2A5.Name = "R2A5";

            FormulaData R1A6 = REF(A6, 1); R1A6.Name = "R1A6";

            FormulaData R2A6 = REF(A6, 2); R2A6.Name = "R2A6";

            FormulaData R1A7 = REF(A7, 1); R1A7.Name = "R1A7";

            FormulaData R2A7 = REF(A7, 2); R2A7.Name = "R2A7";

            FormulaData R1A8 = REF(A8, 1); R1A8.Name = "R1A8";

            FormulaData R2A8 = REF(A8, 2); R2A8.Name = "R2A8";

            FormulaData R1A9 = REF(A9, 1); R1A9.Name = "R1A9";

            FormulaData R2A9 = REF(A9, 2); R2A9.Name = "R2A9";

            FormulaData R1A10 = REF(A10, 1); R1A10.Name = "R1A10";

            // Two-bar lag of the tenth flag; every group gets the same pair of lags.
            FormulaData R2A10 = REF(A10, 2); R2A10.Name = "R2A10";

            FormulaData R1A11 = REF(A11, 1); R1A11.Name = "R1A11";

            FormulaData R2A11 = REF(A11, 2); R2A11.Name = "R2A11";

            FormulaData R1A12 = REF(A12, 1); R1A12.Name = "R1A12";

            FormulaData R2A12 = REF(A12, 2); R2A12.Name = "R2A12";

            FormulaData R1A13 = REF(A13, 1); R1A13.Name = "R1A13";

            FormulaData R2A13 = REF(A13, 2); R2A13.Name = "R2A13";

            FormulaData R1A14 = REF(A14, 1); R1A14.Name = "R1A14";

            FormulaData R2A14 = REF(A14, 2); R2A14.Name = "R2A14";

            FormulaData R1A15 = REF(A15, 1); R1A15.Name = "R1A15";

            FormulaData R2A15 = REF(A15, 2); R2A15.Name = "R2A15";

            FormulaData R1A16 = REF(A16, 1); R1A16.Name = "R1A16";

            FormulaData R2A16 = REF(A16, 2); R2A16.Name = "R2A16";

            FormulaData R1A17 = REF(A17, 1); R1A17.Name = "R1A17";

            FormulaData R2A17 = REF(A17, 2); R2A17.Name = "R2A17";

            FormulaData R1A18 = REF(A18, 1); R1A18.Name = "R1A18";

            FormulaData R2A18 = REF(A18, 2); R2A18.Name = "R2A18";

            FormulaData R1A19 = REF(A19, 1); R1A19.Name = "R1A19";

            FormulaData R2A19 = REF(A19, 2); R2A19.Name = "R2A19";

            FormulaData R1A20 = REF(A20, 1); R1A20.Name = "R1A20";

            // Last lag pair, for the 80-bar group.
            FormulaData R2A20 = REF(A20, 2); R2A20.Name = "R2A20";

            // The array order sets each series' position in the package: twenty flags, then Total
            // and TotalA, then twenty switch signals, then a one-bar and two-bar lag pair for each
            // group, 82 series in all.
            return new FormulaPackage(new FormulaData[] { A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, A13, A14, A15, A16, A17, A18, A19, A20, Total, TotalA, A1Sig, A2Sig, A3Sig, A4Sig, A5Sig, A6Sig, A7Sig, A8Sig, A9Sig, A10Sig, A11Sig, A12Sig, A13Sig, A14Sig, A15Sig, A16Sig, A17Sig, A18Sig, A19Sig, A20Sig, R1A1, R2A1, R1A2, R2A2, R1A3, R2A3, R1A4, R2A4, R1A5, R2A5, R1A6, R2A6, R1A7, R2A7, R1A8, R2A8, R1A9, R2A9, R1A10, R2A10, R1A11, R2A11, R1A12, R2A12, R1A13, R2A13, R1A14, R2A14, R1A15, R2A15, R1A16, R2A16, R1A17, R2A17, R1A18, R2A18, R1A19, R2A19, R1A20, R2A20 }, "");

        }

        /// <summary>
        /// Returns the fixed text Template, which does not depend on the class name or the data.
        /// </summary>
        public override string LongName
        {
            get { return "Template"; }
        }

        /// <summary>
        /// Returns an empty description.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }


    }
}
