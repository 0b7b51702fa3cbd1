/*
 * Builds a chart indicator from the bars' high, low and close. It draws a band around a lagged
 * typical-price average and seven stepped levels that switch sides with a score of how the close,
 * Tenkan, Kijun and the two Senkou lines are stacked. It also draws two short lagged averages with
 * shading between them, and it recolours bars by one of several rules. Run does all the work, and
 * each series takes earlier series as input, so a statement must stay below every series it reads.
 * The variable fmldd is rebound partway through: the levels read the stacking score and the bar
 * colouring reads a count of 5-to-100-bar breakout flags. DALDARA picks which colouring rule, if
 * any, paints the bars.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System;
using System.Collections.Generic;

namespace VALLATRO.HK
{
       // Edit for changing the name in the FML Writer/Formula List
       [UserCategory("HK")]
    public class DALDARA_HK_OB20_Close_Breakout_5_Thru_100_ICDevStop_BB60_PL_Dots : FormulaBase
    {
        // PARAM, |   DEFAULT  | MIN | MAX

        public double BBN;
        /// <summary>
        /// Multiplier of the BBN-bar population standard deviation of the close for the inner pair
        /// of band lines, HL and LL.
        /// </summary>
        public double PZ1;
        /// <summary>
        /// Multiplier for the outer pair, HL2 and LL2, applied to the same standard deviation as
        /// PZ1.
        /// </summary>
        public double PZ2;
        /// <summary>
        /// Window for the Tenkan line, the midpoint between the highest high and the lowest low
        /// over this many bars.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Window for the Kijun line and also the shift for Chikou and both Senkou lines; Senkou B
        /// looks over twice this window. With the default 26, Senkou B spans 52 bars and each bar
        /// carries the value from 26 bars earlier.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Switch for the Chikou series: at 0 every Chikou value is NaN, and any other value turns
        /// the series on.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Mode switch read only by the bar-colouring series near the end of Run. The tests there
        /// compare with == against whole numbers, so a fractional value such as 2.5 matches no mode
        /// and leaves every bar uncoloured.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Registers the seven inputs with their defaults and ranges; the registered names match
        /// the fields above apart from letter case.
        /// </summary>
        public DALDARA_HK_OB20_Close_Breakout_5_Thru_100_ICDevStop_BB60_PL_Dots()
        {

            // Each parameter is given as name, default, minimum and maximum. With DALDARA 0, no
            // bar-colouring series matches, so the bars are left uncoloured. DALDARA 1 to 21 select
            // the breakout modes, 22 the pivot mode and 23 the Tenkan/Kijun mode.
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Normal);
            // Pz1 defaults to 1, so HL and LL sit one standard deviation of the close from MID; it
            // can go as low as .8 and as high as 3.
            AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.Normal);
            // Pz2 defaults to 2. Its range starts at 1.8 while Pz1 may reach 3, so Pz2 can be set
            // below Pz1, which puts HL2 and LL2 inside HL and LL.
            AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Normal);
            // TenkanPeriod and KijunPeriod default to 9 and 26 bars. KijunPeriod also sets the
            // shifts of Chikou and both Senkou lines, so changing it moves four series at once.
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Normal);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Normal);
            // Chikou_Plt is a 0 or 1 switch; the default 0 blanks the Chikou series.
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Normal);
            // DALDARA defaults to 2, which colours bars by the 5-bar breakout test.
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Normal);
            }

        /// <summary>
        /// Builds the series in dependency order: band, Tenkan/Kijun/Senkou lines, stacking score,
        /// stepped levels, short averages, breakout count, then the colouring series. It returns
        /// the drawable ones as a single package.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is set before any price series is read, because H, L, C, CLOSE and
            // STOCK below come from the base class and not from DP directly.
            DataProvider = DP;


            #region Formula

            // MID is the BBN-bar average of the typical price (H+L+C)/3, moved one bar back so
            // that each bar's value ends with the previous bar. Example: with BBN 3 and typical
            // prices 10, 11, 12, 13, the last bar gets (10+11+12)/3 = 11.
            FormulaData fml1 = REF(MA((H + L + C) / 3, BBN), 1); fml1.Name = "MID"; fml1.SetAttrs("Width3,ColorBlue");
             // HL adds PZ1 times the population standard deviation of the close over BBN bars.
             // That deviation has no shift, so it ends on the current bar while MID ends on the
             // previous one. Example: MID 100, deviation 2 and PZ1 1 give HL 102.
             FormulaData fml2 = fml1 + PZ1 * STDP(CLOSE, BBN); fml2.Name = "HL"; fml2.SetAttrs("Width2,ColorBlack");
            // LL mirrors HL below MID; with the same numbers it is 98.
            FormulaData fml3 = fml1 - PZ1 * STDP(CLOSE, BBN); fml3.Name = "LL"; fml3.SetAttrs("Width2,ColorBlack");
            // HL2 and LL2 use PZ2 in place of PZ1; with PZ2 2 the same example gives 104 and 96.
            FormulaData fml4 = fml1 + PZ2 * STDP(CLOSE, BBN); fml4.Name = "HL2"; fml4.SetAttrs("Width2,ColorBlack");
            FormulaData fml5 = fml1 - PZ2 * STDP(CLOSE, BBN); fml5.Name = "LL2"; fml5.SetAttrs("Width2,ColorBlack");
            // Hides the value labels of the five band lines; the lines are still in the returned
            // package.
            SETTEXTVISIBLE(fml1, false);
            SETTEXTVISIBLE(fml2, false);
            SETTEXTVISIBLE(fml3, false);
            SETTEXTVISIBLE(fml4, false);
            SETTEXTVISIBLE(fml5, false);


            
            // Tenkan is the midpoint of the highest high and the lowest low over TENKANPERIOD
            // bars. Example: a high of 12 and a low of 8 in the window give 10.
            FormulaData fml6 = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2; fml6.Name = "Tenkan"; fml6.SetAttrs("ColorCyan");
            // Kijun uses the same midpoint rule over KIJUNPERIOD bars, so with the defaults it
            // reacts more slowly than Tenkan.
            FormulaData fml7 = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2; fml7.Name = "Kijun"; fml7.SetAttrs("ColorMagenta");
            // With CHIKOU_PLT at 0 every value is NaN. Otherwise the negative shift takes the
            // close from KIJUNPERIOD bars later, so the last KIJUNPERIOD bars have no later close
            // to show.
            FormulaData fml8 = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD)); fml8.Name = "Chikou"; fml8.SetAttrs("ColorBlack");
            // Senkou A averages Tenkan and Kijun and shifts the result KIJUNPERIOD bars, so each
            // bar carries the average from KIJUNPERIOD bars earlier.
            FormulaData fml9 = REF((fml6 + fml7) / 2, KIJUNPERIOD); fml9.Name = "SenkouA"; fml9.SetAttrs("colorBlue");
            // Senkou B is the high-low midpoint over 2*KIJUNPERIOD bars with the same shift; the
            // default 26 means a 52-bar window taken from 26 bars earlier.
            FormulaData fml10 = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD); fml10.Name = "SenkouB"; fml10.SetAttrs("Colorred");
            // The lower and higher of Tenkan and Kijun are the bounds for mode 23 colouring.
            FormulaData fml11 = MIN(fml6, fml7); fml11.Name = "MnTK"; // fml6 === Tenkan Sen, fml7 === Kijun Sen
            FormulaData fml12 = MAX(fml6, fml7); fml12.Name = "MxTK"; // fml7 === Kijun Sen, fml6 == Tenkan Sen
            // BLTK is true when Tenkan is at or above Kijun and BRTK when it is below, so for any
            // two numbers exactly one of them holds.
            FormulaData fml13 = fml6 >= fml7; fml13.Name = "BLTK"; //fml6 === Tenkan Sen, fml7 === Kijun Sen 
            FormulaData fml14 = fml6 < fml7; fml14.Name = "BRTK"; //fml7 === Kijun Sen, fml6 === Tenkan Sen

            
        


            // The five values ranked below, numbered 1 to 5: close, Tenkan, Kijun, Senkou A and
            // Senkou B.
            FormulaData fmldd1 = CLOSE; fmldd1.Name = "SMA1";
            FormulaData fmldd2 = fml6.Clone(); fmldd2.Name = "SMA2"; // fml6 == tenkan sen
            FormulaData fmldd3 = fml7.Clone(); fmldd3.Name = "SMA3"; // fml7 == Kijun Sen
            FormulaData fmldd4 = fml9.Clone(); fmldd4.Name = "SMA4"; // fml9 == senkou a
            FormulaData fmldd5 = fml10.Clone(); fmldd5.Name = "SMA5"; // fml10 == senkou b


            // Each test chains four strict comparisons. This fixes one full order of the five
            // values from highest to lowest, and the test yields its weight when that order holds,
            // or 0 otherwise. P10 holds when close > Tenkan > Kijun > Senkou A > Senkou B. Any two
            // equal values fail every strict comparison, so a bar with a tie scores 0.
            FormulaData fmldd6 = IF(fmldd1 > fmldd2 & fmldd2 > fmldd3 & fmldd3 > fmldd4 & fmldd4 > fmldd5, 10, 0); fmldd6.Name = "P10";
            // The four weight-9 orders each swap one neighbouring pair of the P10 order. Con9A
            // swaps the two Senkou lines, Con9B swaps Tenkan and Kijun, Con9C swaps the close and
            // Tenkan, and Con9D swaps Kijun and Senkou A.
            FormulaData fmldd7a = IF(fmldd1 > fmldd2 & fmldd2 > fmldd3 & fmldd3 > fmldd5 & fmldd5 > fmldd4, 9, 0); fmldd7a.Name = "Con9A";
            FormulaData fmldd7b = IF(fmldd1 > fmldd3 & fmldd3 > fmldd2 & fmldd2 > fmldd4 & fmldd4 > fmldd5, 9, 0); fmldd7b.Name = "Con9B";
            FormulaData fmldd7c = IF(fmldd2 > fmldd1 & fmldd1 > fmldd3 & fmldd3 > fmldd4 & fmldd4 > fmldd5, 9, 0); fmldd7c.Name = "Con9C";
            FormulaData fmldd7d = IF(fmldd1 > fmldd2 & fmldd2 > fmldd4 & fmldd4 > fmldd3 & fmldd3 > fmldd5, 9, 0); fmldd7d.Name = "Con9D";
            // The tests in a group are added, so P9 is 9 on a bar that matches one of its orders.
            // The group sums are then added again into Total.
            FormulaData fmldd7 = fmldd7a + fmldd7b + fmldd7c + fmldd7d; fmldd7.Name = "P9";
            // The three weight-8 orders each apply two separate neighbour swaps to the P10 order.
            // Con8A swaps Tenkan with Kijun and also swaps the two Senkou lines. Con8B swaps the
            // close with Tenkan plus the Senkou lines, and Con8C swaps the close with Tenkan plus
            // Kijun with Senkou A.
            FormulaData fmldd8a = IF(fmldd1 > fmldd3 & fmldd3 > fmldd2 & fmldd2 > fmldd5 & fmldd5 > fmldd4, 8, 0); fmldd8a.Name = "Con8A";
            FormulaData fmldd8b = IF(fmldd2 > fmldd1 & fmldd1 > fmldd3 & fmldd3 > fmldd5 & fmldd5 > fmldd4, 8, 0); fmldd8b.Name = "Con8B";
            FormulaData fmldd8c = IF(fmldd2 > fmldd1 & fmldd1 > fmldd4 & fmldd4 > fmldd3 & fmldd3 > fmldd5, 8, 0); fmldd8c.Name = "Con8C";
            FormulaData fmldd8 = fmldd8a + fmldd8b + fmldd8c; fmldd8.Name = "P8";
            // Group sizes run 1, 4, 3, 6, 7, 6, 4, 10, 6, 10 for weights 10 down to 1, and the
            // same sizes appear for -1 down to -10. That is 114 tests for the 120 possible orders
            // of five values, so some strict orders also score 0.
            FormulaData fmldd9a = IF(fmldd1 > fmldd2 & fmldd2 > fmldd5 & fmldd5 > fmldd3 & fmldd3 > fmldd4, 7, 0); fmldd9a.Name = "Con7A";
            FormulaData fmldd9b = IF(fmldd2 > fmldd3 & fmldd3 > fmldd1 & fmldd1 > fmldd4 & fmldd4 > fmldd5, 7, 0); fmldd9b.Name = "Con7B";
            FormulaData fmldd9c = IF(fmldd3 > fmldd1 & fmldd1 > fmldd2 & fmldd2 > fmldd4 & fmldd4 > fmldd5, 7, 0); fmldd9c.Name = "Con7C";
            FormulaData fmldd9d = IF(fmldd1 > fmldd2 & fmldd2 > fmldd4 & fmldd4 > fmldd5 & fmldd5 > fmldd3, 7, 0); fmldd9d.Name = "Con7D";
            FormulaData fmldd9e = IF(fmldd1 > fmldd3 & fmldd3 > fmldd4 & fmldd4 > fmldd2 & fmldd2 > fmldd5, 7, 0); fmldd9e.Name = "Con7E";
            FormulaData fmldd9f = IF(fmldd1 > fmldd4 & fmldd4 > fmldd2 & fmldd2 > fmldd3 & fmldd3 > fmldd5, 7, 0); fmldd9f.Name = "Con7F";
            // The weight-7 and weight-6 sums are held in dd9 and dd10, and both are still added
            // into Total.
            FormulaData dd9 = fmldd9a + fmldd9b + fmldd9c + fmldd9d + fmldd9e + fmldd9f; dd9.Name = "P7";
            FormulaData fmldd10a = IF(fmldd2 > fmldd1 & fmldd1 > fmldd5 & fmldd5 > fmldd3 & fmldd3 > fmldd4, 6, 0); fmldd10a.Name = "Con6A";
            FormulaData fmldd10b = IF(fmldd2 > fmldd3 & fmldd3 > fmldd1 & fmldd1 > fmldd5 & fmldd5 > fmldd4, 6, 0); fmldd10b.Name = "Con6B";
            FormulaData fmldd10c = IF(fmldd3 > fmldd1 & fmldd1 > fmldd2 & fmldd2 > fmldd5 & fmldd5 > fmldd4, 6, 0); fmldd10c.Name = "Con6C";
            FormulaData fmldd10d = IF(fmldd3 > fmldd2 & fmldd2 > fmldd1 & fmldd1 > fmldd4 & fmldd4 > fmldd5, 6, 0); fmldd10d.Name = "Con6D";
            FormulaData fmldd10e = IF(fmldd1 > fmldd2 & fmldd2 > fmldd5 & fmldd5 > fmldd4 & fmldd4 > fmldd3, 6, 0); fmldd10e.Name = "Con6E";
            FormulaData fmldd10f = IF(fmldd1 > fmldd4 & fmldd4 > fmldd3 & fmldd3 > fmldd2 & fmldd2 > fmldd5, 6, 0); fmldd10f.Name = "Con6F";
            FormulaData fmldd10g = IF(fmldd2 > fmldd1 & fmldd1 > fmldd4 & fmldd4 > fmldd5 & fmldd5 > fmldd3, 6, 0); fmldd10g.Name = "Con6G";
            FormulaData dd10 = fmldd10a + fmldd10b + fmldd10c + fmldd10d + fmldd10e + fmldd10f + fmldd10g; dd10.Name = "P6";
            FormulaData fmldd11a = IF(fmldd1 > fmldd3 & fmldd3 > fmldd5 & fmldd5 > fmldd2 & fmldd2 > fmldd4, 5, 0); fmldd11a.Name = "Con5A";
            FormulaData fmldd11b = IF(fmldd3 > fmldd2 & fmldd2 > fmldd1 & fmldd1 > fmldd5 & fmldd5 > fmldd4, 5, 0); fmldd11b.Name = "Con5B";
            FormulaData fmldd11c = IF(fmldd2 > fmldd1 & fmldd1 > fmldd5 & fmldd5 > fmldd4 & fmldd4 > fmldd3, 5, 0); fmldd11c.Name = "Con5C";
            FormulaData fmldd11d = IF(fmldd3 > fmldd1 & fmldd1 > fmldd4 & fmldd4 > fmldd2 & fmldd2 > fmldd5, 5, 0); fmldd11d.Name = "Con5D";
            FormulaData fmldd11e = IF(fmldd1 > fmldd4 & fmldd4 > fmldd2 & fmldd2 > fmldd5 & fmldd5 > fmldd3, 5, 0); fmldd11e.Name = "Con5E";
            FormulaData fmldd11f = IF(fmldd2 > fmldd4 & fmldd4 > fmldd1 & fmldd1 > fmldd3 & fmldd3 > fmldd5, 5, 0); fmldd11f.Name = "Con5F";
            FormulaData fmldd11 = fmldd11a + fmldd11b + fmldd11c + fmldd11d + fmldd11e + fmldd11f; fmldd11.Name = "P5";
            FormulaData fmldd12a = IF(fmldd1 > fmldd5 & fmldd5 > fmldd2 & fmldd2 > fmldd3 & fmldd3 > fmldd4, 4, 0); fmldd12a.Name = "Con4A";
            FormulaData fmldd12b = IF(fmldd1 > fmldd3 & fmldd3 > fmldd4 & fmldd4 > fmldd5 & fmldd5 > fmldd2, 4, 0); fmldd12b.Name = "Con4B";
            FormulaData fmldd12c = IF(fmldd2 > fmldd3 & fmldd3 > fmldd4 & fmldd4 > fmldd1 & fmldd1 > fmldd5, 4, 0); fmldd12c.Name = "Con4C";
            FormulaData fmldd12d = IF(fmldd4 > fmldd1 & fmldd1 > fmldd2 & fmldd2 > fmldd3 & fmldd3 > fmldd5, 4, 0); fmldd12d.Name = "Con4D";
            FormulaData fmldd12 = fmldd12a + fmldd12b + fmldd12c + fmldd12d; fmldd12.Name = "P4";
            FormulaData fmldd13a = IF(fmldd1 > fmldd5 & fmldd5 > fmldd3 & fmldd3 > fmldd2 & fmldd2 > fmldd4, 3, 0); fmldd13a.Name = "Con3A";
            FormulaData fmldd13b = IF(fmldd3 > fmldd1 & fmldd1 > fmldd5 & fmldd5 > fmldd2 & fmldd2 > fmldd4, 3, 0); fmldd13b.Name = "Con3B";
            FormulaData fmldd13c = IF(fmldd1 > fmldd5 & fmldd5 > fmldd2 & fmldd2 > fmldd4 & fmldd4 > fmldd3, 3, 0); fmldd13c.Name = "Con3C";
            FormulaData fmldd13d = IF(fmldd1 > fmldd3 & fmldd3 > fmldd5 & fmldd5 > fmldd4 & fmldd4 > fmldd2, 3, 0); fmldd13d.Name = "Con3D";
            FormulaData fmldd13e = IF(fmldd3 > fmldd2 & fmldd2 > fmldd4 & fmldd4 > fmldd1 & fmldd1 > fmldd5, 3, 0); fmldd13e.Name = "Con3E";
            FormulaData fmldd13f = IF(fmldd1 > fmldd4 & fmldd4 > fmldd3 & fmldd3 > fmldd5 & fmldd5 > fmldd2, 3, 0); fmldd13f.Name = "Con3F";
            FormulaData fmldd13g = IF(fmldd2 > fmldd4 & fmldd4 > fmldd1 & fmldd1 > fmldd5 & fmldd5 > fmldd3, 3, 0); fmldd13g.Name = "Con3G";
            FormulaData fmldd13h = IF(fmldd2 > fmldd4 & fmldd4 > fmldd3 & fmldd3 > fmldd1 & fmldd1 > fmldd5, 3, 0); fmldd13h.Name = "Con3H";
            FormulaData fmldd13i = IF(fmldd4 > fmldd1 & fmldd1 > fmldd3 & fmldd3 > fmldd2 & fmldd2 > fmldd5, 3, 0); fmldd13i.Name = "Con3I";
            FormulaData fmldd13j = IF(fmldd4 > fmldd2 & fmldd2 > fmldd1 & fmldd1 > fmldd3 & fmldd3 > fmldd5, 3, 0); fmldd13j.Name = "Con3J";
            FormulaData fmldd13 = fmldd13a + fmldd13b + fmldd13c + fmldd13d + fmldd13e + fmldd13f + fmldd13g + fmldd13h + fmldd13i + fmldd13j; fmldd13.Name = "P3";
            FormulaData fmldd14a = IF(fmldd2 > fmldd5 & fmldd5 > fmldd1 & fmldd1 > fmldd3 & fmldd3 > fmldd4, 2, 0); fmldd14a.Name = "Con2A";
            FormulaData fmldd14b = IF(fmldd2 > fmldd3 & fmldd3 > fmldd5 & fmldd5 > fmldd1 & fmldd1 > fmldd4, 2, 0); fmldd14b.Name = "Con2B";
            FormulaData fmldd14c = IF(fmldd3 > fmldd1 & fmldd1 > fmldd4 & fmldd4 > fmldd5 & fmldd5 > fmldd2, 2, 0); fmldd14c.Name = "Con2C";
            FormulaData fmldd14d = IF(fmldd1 > fmldd4 & fmldd4 > fmldd5 & fmldd5 > fmldd2 & fmldd2 > fmldd3, 2, 0); fmldd14d.Name = "Con2D";
            FormulaData fmldd14e = IF(fmldd3 > fmldd4 & fmldd4 > fmldd1 & fmldd1 > fmldd2 & fmldd2 > fmldd5, 2, 0); fmldd14e.Name = "Con2E";
            FormulaData fmldd14f = IF(fmldd4 > fmldd1 & fmldd1 > fmldd2 & fmldd2 > fmldd5 & fmldd5 > fmldd3, 2, 0); fmldd14f.Name = "Con2F";
            FormulaData fmldd14 = fmldd14a + fmldd14b + fmldd14c + fmldd14d + fmldd14e + fmldd14f; fmldd14.Name = "P2";
            FormulaData fmldd15a = IF(fmldd3 > fmldd2 & fmldd2 > fmldd5 & fmldd5 > fmldd1 & fmldd1 > fmldd4, 1, 0); fmldd15a.Name = "Con1A";
            FormulaData fmldd15b = IF(fmldd1 > fmldd5 & fmldd5 > fmldd3 & fmldd3 > fmldd4 & fmldd4 > fmldd2, 1, 0); fmldd15b.Name = "Con1B";
            FormulaData fmldd15c = IF(fmldd2 > fmldd5 & fmldd5 > fmldd1 & fmldd1 > fmldd4 & fmldd4 > fmldd3, 1, 0); fmldd15c.Name = "Con1C";
            FormulaData fmldd15d = IF(fmldd3 > fmldd1 & fmldd1 > fmldd5 & fmldd5 > fmldd4 & fmldd4 > fmldd2, 1, 0); fmldd15d.Name = "Con1D";
            FormulaData fmldd15e = IF(fmldd1 > fmldd5 & fmldd5 > fmldd4 & fmldd4 > fmldd2 & fmldd2 > fmldd3, 1, 0); fmldd15e.Name = "Con1E";
            FormulaData fmldd15f = IF(fmldd1 > fmldd4 & fmldd4 > fmldd5 & fmldd5 > fmldd3 & fmldd3 > fmldd2, 1, 0); fmldd15f.Name = "Con1F";
            FormulaData fmldd15g = IF(fmldd3 > fmldd4 & fmldd4 > fmldd2 & fmldd2 > fmldd1 & fmldd1 > fmldd5, 1, 0); fmldd15g.Name = "Con1G";
            FormulaData fmldd15h = IF(fmldd4 > fmldd2 & fmldd2 > fmldd1 & fmldd1 > fmldd5 & fmldd5 > fmldd3, 1, 0); fmldd15h.Name = "Con1H";
            FormulaData fmldd15i = IF(fmldd4 > fmldd2 & fmldd2 > fmldd3 & fmldd3 > fmldd1 & fmldd1 > fmldd5, 1, 0); fmldd15i.Name = "Con1I";
            FormulaData fmldd15j = IF(fmldd4 > fmldd3 & fmldd3 > fmldd1 & fmldd1 > fmldd2 & fmldd2 > fmldd5, 1, 0); fmldd15j.Name = "Con1J";
            FormulaData fmldd15 = fmldd15a + fmldd15b + fmldd15c + fmldd15d + fmldd15e + fmldd15f + fmldd15g + fmldd15h + fmldd15i + fmldd15j; fmldd15.Name = "P1";
            // Negative weights begin here. ConM1A holds when Senkou B > close > Kijun > Tenkan >
            // Senkou A, which is the exact reverse of the order in Con1I.
            FormulaData fmldd16a = IF(fmldd5 > fmldd1 & fmldd1 > fmldd3 & fmldd3 > fmldd2 & fmldd2 > fmldd4, -1, 0); fmldd16a.Name = "ConM1A";
            FormulaData fmldd16b = IF(fmldd5 > fmldd2 & fmldd2 > fmldd1 & fmldd1 > fmldd3 & fmldd3 > fmldd4, -1, 0); fmldd16b.Name = "ConM1B";
            FormulaData fmldd16c = IF(fmldd3 > fmldd5 & fmldd5 > fmldd1 & fmldd1 > fmldd2 & fmldd2 > fmldd4, -1, 0); fmldd16c.Name = "ConM1C";
            FormulaData fmldd16d = IF(fmldd5 > fmldd1 & fmldd1 > fmldd2 & fmldd2 > fmldd4 & fmldd4 > fmldd3, -1, 0); fmldd16d.Name = "ConM1D";
            FormulaData fmldd16e = IF(fmldd2 > fmldd3 & fmldd3 > fmldd5 & fmldd5 > fmldd4 & fmldd4 > fmldd1, -1, 0); fmldd16e.Name = "ConM1E";
            FormulaData fmldd16f = IF(fmldd3 > fmldd2 & fmldd2 > fmldd4 & fmldd4 > fmldd5 & fmldd5 > fmldd1, -1, 0); fmldd16f.Name = "ConM1F";
            FormulaData fmldd16g = IF(fmldd2 > fmldd4 & fmldd4 > fmldd5 & fmldd5 > fmldd1 & fmldd1 > fmldd3, -1, 0); fmldd16g.Name = "ConM1G";
            FormulaData fmldd16h = IF(fmldd2 > fmldd4 & fmldd4 > fmldd3 & fmldd3 > fmldd5 & fmldd5 > fmldd1, -1, 0); fmldd16h.Name = "ConM1H";
            FormulaData fmldd16i = IF(fmldd3 > fmldd4 & fmldd4 > fmldd1 & fmldd1 > fmldd5 & fmldd5 > fmldd2, -1, 0); fmldd16i.Name = "ConM1I";
            FormulaData fmldd16j = IF(fmldd4 > fmldd1 & fmldd1 > fmldd5 & fmldd5 > fmldd2 & fmldd2 > fmldd3, -1, 0); fmldd16j.Name = "ConM1J";
            FormulaData fmldd16 = fmldd16a + fmldd16b + fmldd16c + fmldd16d + fmldd16e + fmldd16f + fmldd16g + fmldd16h + fmldd16i + fmldd16j; fmldd16.Name = "M1";
            FormulaData fmldd17a = IF(fmldd5 > fmldd2 & fmldd2 > fmldd1 & fmldd1 > fmldd4 & fmldd4 > fmldd3, -2, 0); fmldd17a.Name = "ConM2A";
            FormulaData fmldd17b = IF(fmldd3 > fmldd5 & fmldd5 > fmldd2 & fmldd2 > fmldd1 & fmldd1 > fmldd4, -2, 0); fmldd17b.Name = "ConM2B";
            FormulaData fmldd17c = IF(fmldd3 > fmldd2 & fmldd2 > fmldd5 & fmldd5 > fmldd4 & fmldd4 > fmldd1, -2, 0); fmldd17c.Name = "ConM2C";
            FormulaData fmldd17d = IF(fmldd2 > fmldd5 & fmldd5 > fmldd4 & fmldd4 > fmldd1 & fmldd1 > fmldd3, -2, 0); fmldd17d.Name = "ConM2D";
            FormulaData fmldd17e = IF(fmldd4 > fmldd1 & fmldd1 > fmldd5 & fmldd5 > fmldd3 & fmldd3 > fmldd2, -2, 0); fmldd17e.Name = "ConM2E";
            FormulaData fmldd17f = IF(fmldd4 > fmldd3 & fmldd3 > fmldd1 & fmldd1 > fmldd5 & fmldd5 > fmldd2, -2, 0); fmldd17f.Name = "ConM2F";
            FormulaData fmldd17 = fmldd17a + fmldd17b + fmldd17c + fmldd17d + fmldd17e + fmldd17f; fmldd17.Name = "M2";
            FormulaData fmldd18a = IF(fmldd5 > fmldd2 & fmldd2 > fmldd3 & fmldd3 > fmldd1 & fmldd1 > fmldd4, -3, 0); fmldd18a.Name = "ConM3A";
            FormulaData fmldd18b = IF(fmldd5 > fmldd3 & fmldd3 > fmldd1 & fmldd1 > fmldd2 & fmldd2 > fmldd4, -3, 0); fmldd18b.Name = "ConM3B";
            FormulaData fmldd18c = IF(fmldd5 > fmldd1 & fmldd1 > fmldd3 & fmldd3 > fmldd4 & fmldd4 > fmldd2, -3, 0); fmldd18c.Name = "ConM3C";
            FormulaData fmldd18d = IF(fmldd2 > fmldd5 & fmldd5 > fmldd3 & fmldd3 > fmldd4 & fmldd4 > fmldd1, -3, 0); fmldd18d.Name = "ConM3D";
            FormulaData fmldd18e = IF(fmldd3 > fmldd5 & fmldd5 > fmldd1 & fmldd1 > fmldd4 & fmldd4 > fmldd2, -3, 0); fmldd18e.Name = "ConM3E";
            FormulaData fmldd18f = IF(fmldd5 > fmldd1 & fmldd1 > fmldd4 & fmldd4 > fmldd2 & fmldd2 > fmldd3, -3, 0); fmldd18f.Name = "ConM3F";
            FormulaData fmldd18g = IF(fmldd2 > fmldd4 & fmldd4 > fmldd5 & fmldd5 > fmldd3 & fmldd3 > fmldd1, -3, 0); fmldd18g.Name = "ConM3G";
            FormulaData fmldd18h = IF(fmldd3 > fmldd4 & fmldd4 > fmldd2 & fmldd2 > fmldd5 & fmldd5 > fmldd1, -3, 0); fmldd18h.Name = "ConM3H";
            FormulaData fmldd18i = IF(fmldd4 > fmldd2 & fmldd2 > fmldd5 & fmldd5 > fmldd1 & fmldd1 > fmldd3, -3, 0); fmldd18i.Name = "ConM3I";
            FormulaData fmldd18j = IF(fmldd4 > fmldd2 & fmldd2 > fmldd3 & fmldd3 > fmldd5 & fmldd5 > fmldd1, -3, 0); fmldd18j.Name = "ConM3J";
            FormulaData fmldd18 = fmldd18a + fmldd18b + fmldd18c + fmldd18d + fmldd18e + fmldd18f + fmldd18g + fmldd18h + fmldd18i + fmldd18j; fmldd18.Name = "M3";
            FormulaData fmldd19a = IF(fmldd5 > fmldd3 & fmldd3 > fmldd2 & fmldd2 > fmldd1 & fmldd1 > fmldd4, -4, 0); fmldd19a.Name = "ConM4A";
            FormulaData fmldd19b = IF(fmldd5 > fmldd1 & fmldd1 > fmldd4 & fmldd4 > fmldd3 & fmldd3 > fmldd2, -4, 0); fmldd19b.Name = "ConM4B";
            FormulaData fmldd19c = IF(fmldd2 > fmldd5 & fmldd5 > fmldd4 & fmldd4 > fmldd3 & fmldd3 > fmldd1, -4, 0); fmldd19c.Name = "ConM4C";
            FormulaData fmldd19d = IF(fmldd4 > fmldd3 & fmldd3 > fmldd2 & fmldd2 > fmldd5 & fmldd5 > fmldd1, -4, 0); fmldd19d.Name = "ConM4D";
            FormulaData fmldd19 = fmldd19a + fmldd19b + fmldd19c + fmldd19d; fmldd19.Name = "M4";
            FormulaData fmldd20a = IF(fmldd5 > fmldd3 & fmldd3 > fmldd1 & fmldd1 > fmldd4 & fmldd4 > fmldd2, -5, 0); fmldd20a.Name = "ConM5A";
            FormulaData fmldd20b = IF(fmldd3 > fmldd5 & fmldd5 > fmldd2 & fmldd2 > fmldd4 & fmldd4 > fmldd1, -5, 0); fmldd20b.Name = "ConM5B";
            FormulaData fmldd20c = IF(fmldd5 > fmldd2 & fmldd2 > fmldd4 & fmldd4 > fmldd1 & fmldd1 > fmldd3, -5, 0); fmldd20c.Name = "ConM5C";
            FormulaData fmldd20d = IF(fmldd3 > fmldd4 & fmldd4 > fmldd5 & fmldd5 > fmldd1 & fmldd1 > fmldd2, -5, 0); fmldd20d.Name = "ConM5D";
            FormulaData fmldd20e = IF(fmldd4 > fmldd5 & fmldd5 > fmldd1 & fmldd1 > fmldd2 & fmldd2 > fmldd3, -5, 0); fmldd20e.Name = "ConM5E";
            FormulaData fmldd20f = IF(fmldd4 > fmldd2 & fmldd2 > fmldd5 & fmldd5 > fmldd3 & fmldd3 > fmldd1, -5, 0); fmldd20f.Name = "ConM5F";
            FormulaData fmldd20 = fmldd20a + fmldd20b + fmldd20c + fmldd20d + fmldd20e + fmldd20f; fmldd20.Name = "M5";
            FormulaData fmldd21a = IF(fmldd5 > fmldd2 & fmldd2 > fmldd3 & fmldd3 > fmldd4 & fmldd4 > fmldd1, -6, 0); fmldd21a.Name = "ConM6A";
            FormulaData fmldd21b = IF(fmldd3 > fmldd5 & fmldd5 > fmldd4 & fmldd4 > fmldd1 & fmldd1 > fmldd2, -6, 0); fmldd21b.Name = "ConM6B";
            FormulaData fmldd21c = IF(fmldd3 > fmldd4 & fmldd4 > fmldd5 & fmldd5 > fmldd2 & fmldd2 > fmldd1, -6, 0); fmldd21c.Name = "ConM6C";
            FormulaData fmldd21d = IF(fmldd5 > fmldd4 & fmldd4 > fmldd1 & fmldd1 > fmldd2 & fmldd2 > fmldd3, -6, 0); fmldd21d.Name = "ConM6D";
            FormulaData fmldd21e = IF(fmldd4 > fmldd5 & fmldd5 > fmldd1 & fmldd1 > fmldd3 & fmldd3 > fmldd2, -6, 0); fmldd21e.Name = "ConM6E";
            FormulaData fmldd21f = IF(fmldd4 > fmldd3 & fmldd3 > fmldd5 & fmldd5 > fmldd1 & fmldd1 > fmldd2, -6, 0); fmldd21f.Name = "ConM6F";
            FormulaData fmldd21g = IF(fmldd4 > fmldd5 & fmldd5 > fmldd2 & fmldd2 > fmldd1 & fmldd1 > fmldd3, -6, 0); fmldd21g.Name = "ConM6G";
            FormulaData fmldd21 = fmldd21a + fmldd21b + fmldd21c + fmldd21d + fmldd21e + fmldd21f + fmldd21g; fmldd21.Name = "M6";
            FormulaData fmldd22a = IF(fmldd5 > fmldd3 & fmldd3 > fmldd2 & fmldd2 > fmldd4 & fmldd4 > fmldd1, -7, 0); fmldd22a.Name = "ConM7A";
            FormulaData fmldd22b = IF(fmldd5 > fmldd2 & fmldd2 > fmldd4 & fmldd4 > fmldd3 & fmldd3 > fmldd1, -7, 0); fmldd22b.Name = "ConM7B";
            FormulaData fmldd22c = IF(fmldd3 > fmldd5 & fmldd5 > fmldd4 & fmldd4 > fmldd2 & fmldd2 > fmldd1, -7, 0); fmldd22c.Name = "ConM7C";
            FormulaData fmldd22d = IF(fmldd5 > fmldd4 & fmldd4 > fmldd1 & fmldd1 > fmldd3 & fmldd3 > fmldd2, -7, 0); fmldd22d.Name = "ConM7D";
            FormulaData fmldd22e = IF(fmldd5 > fmldd4 & fmldd4 > fmldd2 & fmldd2 > fmldd1 & fmldd1 > fmldd3, -7, 0); fmldd22e.Name = "ConM7E";
            FormulaData fmldd22f = IF(fmldd4 > fmldd3 & fmldd3 > fmldd5 & fmldd5 > fmldd2 & fmldd2 > fmldd1, -7, 0); fmldd22f.Name = "ConM7F";
            FormulaData fmldd22 = fmldd22a + fmldd22b + fmldd22c + fmldd22d + fmldd22e + fmldd22f; fmldd22.Name = "M7";
            FormulaData fmldd23a = IF(fmldd5 > fmldd3 & fmldd3 > fmldd4 & fmldd4 > fmldd1 & fmldd1 > fmldd2, -8, 0); fmldd23a.Name = "ConM8A";
            FormulaData fmldd23b = IF(fmldd4 > fmldd5 & fmldd5 > fmldd2 & fmldd2 > fmldd3 & fmldd3 > fmldd1, -8, 0); fmldd23b.Name = "ConM8B";
            FormulaData fmldd23c = IF(fmldd4 > fmldd5 & fmldd5 > fmldd3 & fmldd3 > fmldd1 & fmldd1 > fmldd2, -8, 0); fmldd23c.Name = "ConM8C";
            FormulaData fmldd23 = fmldd23a + fmldd23b + fmldd23c; fmldd23.Name = "M8";
            FormulaData fmldd24a = IF(fmldd5 > fmldd3 & fmldd3 > fmldd4 & fmldd4 > fmldd2 & fmldd2 > fmldd1, -9, 0); fmldd24a.Name = "ConM9A";
            FormulaData fmldd24b = IF(fmldd5 > fmldd4 & fmldd4 > fmldd2 & fmldd2 > fmldd3 & fmldd3 > fmldd1, -9, 0); fmldd24b.Name = "ConM9B";
            FormulaData fmldd24c = IF(fmldd5 > fmldd4 & fmldd4 > fmldd3 & fmldd3 > fmldd1 & fmldd1 > fmldd2, -9, 0); fmldd24c.Name = "ConM9C";
            FormulaData fmldd24d = IF(fmldd4 > fmldd5 & fmldd5 > fmldd3 & fmldd3 > fmldd2 & fmldd2 > fmldd1, -9, 0); fmldd24d.Name = "ConM9D";
            FormulaData fmldd24 = fmldd24a + fmldd24b + fmldd24c + fmldd24d; fmldd24.Name = "M9";
            // M10 is a single test, the exact reverse of P10 (Senkou B > Senkou A > Kijun > Tenkan
            // > close), so its IF result goes into Total with no group sum.
            FormulaData fmldd25a = IF(fmldd5 > fmldd4 & fmldd4 > fmldd3 & fmldd3 > fmldd2 & fmldd2 > fmldd1, -10, 0); fmldd25a.Name = "M10";

            // Total adds all twenty group sums. On a bar whose order matches exactly one listed
            // test it equals that test's weight, between -10 and 10, and it is 0 when no test
            // matches. Example: close 110, Tenkan 108, Kijun 105, Senkou A 102 and Senkou B 100
            // give 10.
            FormulaData fmldd = 
                fmldd6 + fmldd7 + fmldd8 + dd9 + dd10 + fmldd11 + fmldd12 + fmldd13 + fmldd14 + fmldd15 +
                fmldd25a + fmldd24 + fmldd23 + fmldd22 + fmldd21 + fmldd20 + fmldd19 + fmldd18 + fmldd17 + fmldd16;
                fmldd.Name = "Total";
            fmldd.SetAttrs("Width2,ColorBlack");
            // RT is the previous bar's Total.
            FormulaData fmldd2_5 = REF(fmldd, 1); fmldd2_5.Name = "RT"; fmldd2_5.SetAttrs("width2,ColorBlue");
            // AVTR averages over 20 bars the range of each two-bar window: the higher high of this
            // bar and the last, minus the lower low of the same two bars. Example: highs 12 and 13
            // with lows 10 and 11 give 13 - 10 = 3 for that bar.
            FormulaData fmldd2_6 = MA(HHV(H, 2) - LLV(L, 2), 20); fmldd2_6.Name = "AVTR";
            // SD is the standard deviation of the same two-bar range over 20 bars, and it sets the
            // step between neighbouring levels below.
            FormulaData fmldd2_7 = STD(HHV(H, 2) - LLV(L, 2), 20); fmldd2_7.Name = "SD";
            // The bullish candidates are 20-bar highs of the high minus AVTR plus k times SD, with
            // k equal to -3, -2, -1, 0, 1, 2, 3 for BLV7 through BLV1. SD is never negative, so
            // BLV7 <= BLV6 <= ... <= BLV1 on every bar. Example: one bar with H 50, AVTR 2 and SD
            // 0.5 contributes 46.5 to BLV7, 48 to BLV4 and 49.5 to BLV1.
            FormulaData fmldd2_8 = HHV(H - fmldd2_6 - 3 * fmldd2_7, 20); fmldd2_8.Name = "BLV7";
            // The bearish candidates mirror this: 20-bar lows of the low plus AVTR plus 3, 2, 1,
            // 0, -1, -2, -3 times SD for BrV7 through BrV1, so BrV7 >= ... >= BrV1. With L 45,
            // AVTR 2 and SD 0.5, a bar contributes 48.5 to BrV7 and 45.5 to BrV1.
            FormulaData fmldd2_9 = LLV(L + fmldd2_6 + 3 * fmldd2_7, 20); fmldd2_9.Name = "BrV7";
            FormulaData fmldd2_10 = HHV(H - fmldd2_6 - 2 * fmldd2_7, 20); fmldd2_10.Name = "BLV6";
            FormulaData fmldd2_11 = LLV(L + fmldd2_6 + 2 * fmldd2_7, 20); fmldd2_11.Name = "BrV6";
            FormulaData fmldd2_12 = HHV(H - fmldd2_6 - fmldd2_7, 20); fmldd2_12.Name = "BLV5";
            FormulaData fmldd2_13 = LLV(L + fmldd2_6 + fmldd2_7, 20); fmldd2_13.Name = "BrV5";
            // BLV4 and BrV4 have no SD term, so each sits in the middle of its set of seven.
            FormulaData fmldd2_14 = HHV(H - fmldd2_6, 20); fmldd2_14.Name = "BLV4";
            FormulaData fmldd2_15 = LLV(L + fmldd2_6, 20); fmldd2_15.Name = "BrV4";
            FormulaData fmldd2_16 = HHV(H - fmldd2_6 + fmldd2_7, 20); fmldd2_16.Name = "BLV3";
            FormulaData fmldd2_17 = LLV(L + fmldd2_6 - fmldd2_7, 20); fmldd2_17.Name = "BrV3";
            FormulaData fmldd2_18 = HHV(H - fmldd2_6 + 2 * fmldd2_7, 20); fmldd2_18.Name = "BLV2";
            FormulaData fmldd2_19 = LLV(L + fmldd2_6 - 2 * fmldd2_7, 20); fmldd2_19.Name = "BrV2";
            FormulaData fmldd2_20 = HHV(H - fmldd2_6 + 3 * fmldd2_7, 20); fmldd2_20.Name = "BLV1";
            FormulaData fmldd2_21 = LLV(L + fmldd2_6 - 3 * fmldd2_7, 20); fmldd2_21.Name = "BrV1";
            // fmldd still holds the stacking Total at this point. Rebinding fmldd later to the
            // breakout count makes a new series and does not change what these IF calls were
            // given. A Total of 0 counts as bullish, so a bar with a tie takes the BLV side.
            // Example: Total 3 makes Val7 equal BLV7, and Total -2 makes it BrV7.
            FormulaData fmldd2_22 = IF(fmldd >= 0, fmldd2_8, fmldd2_9); fmldd2_22.Name = "Val7"; fmldd2_22.SetAttrs("ColorBlack");
            // Each ValN follows the same switch. The levels therefore run from Val7 lowest to Val1
            // highest on bullish bars and in the reverse order on bearish bars.
            FormulaData fmldd2_23 = IF(fmldd >= 0, fmldd2_10, fmldd2_11); fmldd2_23.Name = "Val6"; fmldd2_23.SetAttrs("ColorBlue");
            FormulaData fmldd2_24 = IF(fmldd >= 0, fmldd2_12, fmldd2_13); fmldd2_24.Name = "Val5"; fmldd2_24.SetAttrs("ColorCyan");
            FormulaData fmldd2_25 = IF(fmldd >= 0, fmldd2_14, fmldd2_15); fmldd2_25.Name = "Val4"; fmldd2_25.SetAttrs("ColorRed");
            FormulaData fmldd2_26 = IF(fmldd >= 0, fmldd2_16, fmldd2_17); fmldd2_26.Name = "Val3"; fmldd2_26.SetAttrs("ColorGreen");
            FormulaData fmldd2_27 = IF(fmldd >= 0, fmldd2_18, fmldd2_19); fmldd2_27.Name = "Val2"; fmldd2_27.SetAttrs("ColorLime");
            FormulaData fmldd2_28 = IF(fmldd >= 0, fmldd2_20, fmldd2_21); fmldd2_28.Name = "Val1"; fmldd2_28.SetAttrs("ColorGold");

            // Each FILLRGN shades between two neighbouring levels. The condition 1 does not limit
            // the fill to some bars, and six fills cover the gaps between the seven levels from
            // Val1 to Val7.
            FormulaData fmldd2_29 = FILLRGN(1, fmldd2_28, fmldd2_27); fmldd2_29.SetAttrs("Brush#45FFD700");
            FormulaData fmldd2_30 = FILLRGN(1, fmldd2_27, fmldd2_26); fmldd2_30.SetAttrs("Brush#55ADFF2F");
            FormulaData fmldd2_31 = FILLRGN(1, fmldd2_26, fmldd2_25); fmldd2_31.SetAttrs("Brush#35008000");
            FormulaData fmldd2_32 = FILLRGN(1, fmldd2_25, fmldd2_24); fmldd2_32.SetAttrs("Brush#30FF0000");
            FormulaData fmldd2_33 = FILLRGN(1, fmldd2_24, fmldd2_23); fmldd2_33.SetAttrs("Brush#2000FFFF");
            FormulaData fmldd2_34 = FILLRGN(1, fmldd2_23, fmldd2_22); fmldd2_34.SetAttrs("Brush#30D3D3D3");
            
            // Only the value labels of the seven levels are hidden; the levels and their fills
            // stay in the returned package.
            SETTEXTVISIBLE(fmldd2_22, false);
            SETTEXTVISIBLE(fmldd2_23, false);
            SETTEXTVISIBLE(fmldd2_24, false);
            SETTEXTVISIBLE(fmldd2_25, false);
            SETTEXTVISIBLE(fmldd2_26, false);
            SETTEXTVISIBLE(fmldd2_27, false);
            SETTEXTVISIBLE(fmldd2_28, false);


    
            
            // DD is a 3-bar average of the typical price ending at the previous bar, DD1 is DD
            // shifted one more bar, and WD is the 15-bar average ending at the previous bar.
            // Example: typical prices 9, 10, 11, 12 on the last four bars give DD = (9+10+11)/3 =
            // 10 on the last bar.
            FormulaData fmldd4_1 = REF(MA((H + L + C) / 3, 3), 1); fmldd4_1.Name = "DD"; fmldd4_1.SetAttrs("Width2,ColorDarkGreen");
            FormulaData fmldd4_2 = REF(fmldd4_1, 1); fmldd4_2.Name = "DD1"; fmldd4_2.SetAttrs("Width2,ColorDarkGreen");
            FormulaData fmldd4_3 = REF(MA((H + L + C) / 3, 15), 1); fmldd4_3.Name = "WD"; fmldd4_3.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn are the higher and lower of DD and DD1, and they are the bounds for
            // mode 22 colouring.
            FormulaData fmldd4_4 = MAX(fmldd4_1, fmldd4_2); fmldd4_4.Name = "PLmx";
            FormulaData fmldd4_5 = MIN(fmldd4_1, fmldd4_2); fmldd4_5.Name = "PLmn";
            
            
            SETTEXTVISIBLE(fmldd4_1, false);
            SETTEXTVISIBLE(fmldd4_2, false);
            SETTEXTVISIBLE(fmldd4_3, false);
            
            // Two fills shade between DD and DD1 with different brushes, one for DD above DD1 and
            // one for DD below. On a bar where the two are equal neither condition is true, so
            // that bar gets no fill.
            FormulaData fmldd4_6 = FILLRGN(fmldd4_1 > fmldd4_2, fmldd4_1, fmldd4_2);  fmldd4_6.SetAttrs("Brush#5000FF00");
            FormulaData fmldd4_7 = FILLRGN(fmldd4_1 < fmldd4_2, fmldd4_1, fmldd4_2);  fmldd4_7.SetAttrs("Brush#80008000");

           

            // For each lookback N from 5 to 100 in steps of 5, A is true when the close is more
            // than 2*ATR(10) above the N-bar lowest low. B is true when the close is more than
            // 2*ATR(10) below the N-bar highest high. Example with N 5: a lowest low of 95, ATR 2
            // and close 100 make A1 true, since 100 > 99.
            FormulaData fmltr1a = C > LLV(L, 5) + 2 * ATR(10); fmltr1a.Name = "A1";
            FormulaData fmltr1b = C < HHV(H, 5) - 2 * ATR(10); fmltr1b.Name = "B1";
            // AB1 is 1 when A1 was last true more recently than B1. If both are true on the same
            // bar, both counts are 0, the strict < fails and AB1 is 0. If B1 was true 3 bars ago
            // and A1 is true on this bar, 0 < 3 gives 1.
            FormulaData fmltr1ab = IF(BARSSINCE(fmltr1a) < BARSSINCE(fmltr1b), 1, 0); fmltr1ab.Name = "AB1"; fmltr1ab.SetAttrs("Colorstick");
            FormulaData fmltr2a = C > LLV(L, 10) + 2 * ATR(10); fmltr2a.Name = "A2";
            FormulaData fmltr2b = C < HHV(H, 10) - 2 * ATR(10); fmltr2b.Name = "B2";
            FormulaData fmltr2ab = IF(BARSSINCE(fmltr2a) < BARSSINCE(fmltr2b), 1, 0); fmltr2ab.Name = "AB2"; fmltr2ab.SetAttrs("Colorstick");
            FormulaData fmltr3a = C > LLV(L, 15) + 2 * ATR(10); fmltr3a.Name = "A3";
            FormulaData fmltr3b = C < HHV(H, 15) - 2 * ATR(10); fmltr3b.Name = "B3";
            FormulaData fmltr3ab = IF(BARSSINCE(fmltr3a) < BARSSINCE(fmltr3b), 1, 0); fmltr3ab.Name = "AB3"; fmltr3ab.SetAttrs("Colorstick"); ;
            FormulaData fmltr4a = C > LLV(L, 20) + 2 * ATR(10); fmltr4a.Name = "A4";
            FormulaData fmltr4b = C < HHV(H, 20) - 2 * ATR(10); fmltr4b.Name = "B4";
            FormulaData fmltr4ab = IF(BARSSINCE(fmltr4a) < BARSSINCE(fmltr4b), 1, 0); fmltr4ab.Name = "AB4"; fmltr4ab.SetAttrs("Colorstick");
            FormulaData fmltr5a = C > LLV(L, 25) + 2 * ATR(10); fmltr5a.Name = "A5";
            FormulaData fmltr5b = C < HHV(H, 25) - 2 * ATR(10); fmltr5b.Name = "B5";
            FormulaData fmltr5ab = IF(BARSSINCE(fmltr5a) < BARSSINCE(fmltr5b), 1, 0); fmltr5ab.Name = "AB5"; fmltr5ab.SetAttrs("Colorstick");
            FormulaData fmltr6a = C > LLV(L, 30) + 2 * ATR(10); fmltr6a.Name = "A6";
            FormulaData fmltr6b = C < HHV(H, 30) - 2 * ATR(10); fmltr6b.Name = "B6";
            FormulaData fmltr6ab = IF(BARSSINCE(fmltr6a) < BARSSINCE(fmltr6b), 1, 0); fmltr6ab.Name = "AB6"; fmltr6ab.SetAttrs("Colorstick");
            FormulaData fmltr7a = C > LLV(L, 35) + 2 * ATR(10); fmltr7a.Name = "A7";
            FormulaData fmltr7b = C < HHV(H, 35) - 2 * ATR(10); fmltr7b.Name = "B7";
            FormulaData fmltr7ab = IF(BARSSINCE(fmltr7a) < BARSSINCE(fmltr7b), 1, 0); fmltr7ab.Name = "AB7"; fmltr7ab.SetAttrs("Colorstick");
            FormulaData fmltr8a = C > LLV(L, 40) + 2 * ATR(10); fmltr8a.Name = "A8";
            FormulaData fmltr8b = C < HHV(H, 40) - 2 * ATR(10); fmltr8b.Name = "B8";
            FormulaData fmltr8ab = IF(BARSSINCE(fmltr8a) < BARSSINCE(fmltr8b), 1, 0); fmltr8ab.Name = "AB8"; fmltr8ab.SetAttrs("Colorstick");
            FormulaData fmltr9a = C > LLV(L, 45) + 2 * ATR(10); fmltr9a.Name = "A9";
            FormulaData fmltr9b = C < HHV(H, 45) - 2 * ATR(10); fmltr9b.Name = "B9";
            FormulaData fmltr9ab = IF(BARSSINCE(fmltr9a) < BARSSINCE(fmltr9b), 1, 0); fmltr9ab.Name = "AB9"; fmltr9ab.SetAttrs("Colorstick");
            FormulaData fmltr10a = C > LLV(L, 50) + 2 * ATR(10); fmltr10a.Name = "A10";
            FormulaData fmltr10b = C < HHV(H, 50) - 2 * ATR(10); fmltr10b.Name = "B10";
            FormulaData fmltr10ab = IF(BARSSINCE(fmltr10a) < BARSSINCE(fmltr10b), 1, 0); fmltr10ab.Name = "AB10"; fmltr10ab.SetAttrs("Colorstick");
            FormulaData fmltr11a = C > LLV(L, 55) + 2 * ATR(10); fmltr11a.Name = "A11";
            FormulaData fmltr11b = C < HHV(H, 55) - 2 * ATR(10); fmltr11b.Name = "B11";
            FormulaData fmltr11ab = IF(BARSSINCE(fmltr11a) < BARSSINCE(fmltr11b), 1, 0); fmltr11ab.Name = "AB11"; fmltr11ab.SetAttrs("Colorstick");
            FormulaData fmltr12a = C > LLV(L, 60) + 2 * ATR(10); fmltr12a.Name = "A12";
            FormulaData fmltr12b = C < HHV(H, 60) - 2 * ATR(10); fmltr12b.Name = "B12";
            FormulaData fmltr12ab = IF(BARSSINCE(fmltr12a) < BARSSINCE(fmltr12b), 1, 0); fmltr12ab.Name = "AB12"; fmltr12ab.SetAttrs("Colorstick");
            FormulaData fmltr13a = C > LLV(L, 65) + 2 * ATR(10); fmltr13a.Name = "A13";
            FormulaData fmltr13b = C < HHV(H, 65) - 2 * ATR(10); fmltr13b.Name = "B13";
            FormulaData fmltr13ab = IF(BARSSINCE(fmltr13a) < BARSSINCE(fmltr13b), 1, 0); fmltr13ab.Name = "AB13"; fmltr13ab.SetAttrs("Colorstick");
            FormulaData fmltr14a = C > LLV(L, 70) + 2 * ATR(10); fmltr14a.Name = "A14";
            FormulaData fmltr14b = C < HHV(H, 70) - 2 * ATR(10); fmltr14b.Name = "B14";
            FormulaData fmltr14ab = IF(BARSSINCE(fmltr14a) < BARSSINCE(fmltr14b), 1, 0); fmltr14ab.Name = "AB14"; fmltr14ab.SetAttrs("Colorstick");
            FormulaData fmltr15a = C > LLV(L, 75) + 2 * ATR(10); fmltr15a.Name = "A15";
            FormulaData fmltr15b = C < HHV(H, 75) - 2 * ATR(10); fmltr15b.Name = "B15";
            FormulaData fmltr15ab = IF(BARSSINCE(fmltr15a) < BARSSINCE(fmltr15b), 1, 0); fmltr15ab.Name = "AB15"; fmltr15ab.SetAttrs("Colorstick");
            FormulaData fmltr16a = C > LLV(L, 80) + 2 * ATR(10); fmltr16a.Name = "A16";
            FormulaData fmltr16b = C < HHV(H, 80) - 2 * ATR(10); fmltr16b.Name = "B16";
            FormulaData fmltr16ab = IF(BARSSINCE(fmltr16a) < BARSSINCE(fmltr16b), 1, 0); fmltr16ab.Name = "AB16"; fmltr16ab.SetAttrs("Colorstick");
            FormulaData fmltr17a = C > LLV(L, 85) + 2 * ATR(10); fmltr17a.Name = "A17";
            FormulaData fmltr17b = C < HHV(H, 85) - 2 * ATR(10); fmltr17b.Name = "B17";
            FormulaData fmltr17ab = IF(BARSSINCE(fmltr17a) < BARSSINCE(fmltr17b), 1, 0); fmltr17ab.Name = "AB17"; fmltr17ab.SetAttrs("Colorstick");
            FormulaData fmltr18a = C > LLV(L, 90) + 2 * ATR(10); fmltr18a.Name = "A18";
            FormulaData fmltr18b = C < HHV(H, 90) - 2 * ATR(10); fmltr18b.Name = "B18";
            FormulaData fmltr18ab = IF(BARSSINCE(fmltr18a) < BARSSINCE(fmltr18b), 1, 0); fmltr18ab.Name = "AB18"; fmltr18ab.SetAttrs("Colorstick");
            FormulaData fmltr19a = C > LLV(L, 95) + 2 * ATR(10); fmltr19a.Name = "A19";
            FormulaData fmltr19b = C < HHV(H, 95) - 2 * ATR(10); fmltr19b.Name = "B19";
            FormulaData fmltr19ab = IF(BARSSINCE(fmltr19a) < BARSSINCE(fmltr19b), 1, 0); fmltr19ab.Name = "AB19"; fmltr19ab.SetAttrs("Colorstick");
            // A20 and B20 use the widest lookback, 100 bars, which is the one DALDARA 21 selects.
            FormulaData fmltr20a = C > LLV(L, 100) + 2 * ATR(10); fmltr20a.Name = "A20";
            FormulaData fmltr20b = C < HHV(H, 100) - 2 * ATR(10); fmltr20b.Name = "B20";
            FormulaData fmltr20ab = IF(BARSSINCE(fmltr20a) < BARSSINCE(fmltr20b), 1, 0); fmltr20ab.Name = "AB20"; fmltr20ab.SetAttrs("Colorstick");
            // fmldd is rebound to the sum of the twenty AB flags. This is a count from 0 to 20 of
            // lookbacks whose A was true more recently than their B, and it is the series that
            // mode 1 compares from bar to bar.
            fmldd = fmltr1ab + fmltr2ab + fmltr3ab + fmltr4ab + fmltr5ab + fmltr6ab + fmltr7ab + fmltr8ab + fmltr9ab + fmltr10ab +
                fmltr11ab + fmltr12ab + fmltr13ab + fmltr14ab + fmltr15ab + fmltr16ab + fmltr17ab + fmltr18ab + fmltr19ab + fmltr20ab;
            fmldd.Name = "Total"; fmldd.SetAttrs("Width3,ColorBlack");
            // TotalA is the 5-bar average of that count.
            FormulaData fmlddTotalA = MA(fmldd, 5); fmlddTotalA.Name = "TotalA"; fmlddTotalA.SetAttrs("Width3,ColorRed");



           
            // Closeup counts an unchanged close as up, and CloseDn needs a strictly lower close,
            // so for any two numeric closes exactly one holds. Every colouring rule below comes as
            // an up/down pair split on this.
            FormulaData fml13cu = CLOSE >= REF(CLOSE, 1); fml13cu.Name = "Closeup";
            FormulaData fml13cd = CLOSE < REF(CLOSE, 1); fml13cd.Name = "CloseDn";
            // DALDARA 1 compares this bar's fmldd with the previous bar's. By this point fmldd holds
            // the breakout count from line 336, not the ordering score, so mode 1 means the count
            // fell while the close rose or held. DALDARA 2 to 21 select fmltr(DALDARA-1)a, so the lookback
            // is 5*(DALDARA-1) bars: DALDARA 2 uses 5 bars and DALDARA 21 uses 100. "== 0" means the close is
            // not above that lowest low plus 2*ATR(10).
            FormulaData fdl14A = IF(DALDARA == 1 & fmldd < REF(fmldd, 1) & fml13cu, STOCK, IF(DALDARA == 2 & fmltr1a == 0 & fml13cu, STOCK, IF(DALDARA == 3 & fmltr2a == 0 & fml13cu, STOCK, IF(DALDARA == 4 & fmltr3a == 0 & fml13cu, STOCK, IF(DALDARA == 5 & fmltr4a == 0 & fml13cu, STOCK, IF(DALDARA == 6 & fmltr5a == 0 & fml13cu, STOCK, IF(DALDARA == 7 & fmltr6a == 0 & fml13cu, STOCK, IF(DALDARA == 8 & fmltr7a == 0 & fml13cu, STOCK, IF(DALDARA == 9 & fmltr8a == 0 & fml13cu, STOCK, IF(DALDARA == 10 & fmltr9a == 0 & fml13cu, STOCK, IF(DALDARA == 11 & fmltr10a == 0 & fml13cu, STOCK, IF(DALDARA == 12 & fmltr11a == 0 & fml13cu, STOCK, IF(DALDARA == 13 & fmltr12a == 0 & fml13cu, STOCK, IF(DALDARA == 14 & fmltr13a == 0 & fml13cu, STOCK, IF(DALDARA == 15 & fmltr14a == 0 & fml13cu, STOCK, IF(DALDARA == 16 & fmltr15a == 0 & fml13cu, STOCK, IF(DALDARA == 17 & fmltr16a == 0 & fml13cu, STOCK, IF(DALDARA == 18 & fmltr17a == 0 & fml13cu, STOCK, IF(DALDARA == 19 & fmltr18a == 0 & fml13cu, STOCK, IF(DALDARA == 20 & fmltr19a == 0 & fml13cu, STOCK, IF(DALDARA == 21 & fmltr20a == 0 & fml13cu, STOCK, double.NaN)))))))))))))))))))));
            // AA1 paints matching up bars with a white brush and dark red colour, and AA2 below
            // gives its down bars a dark red brush. For DALDARA 2 to 21, AA1 and AA2 take the bars
            // where the chosen A test is false; AA3 and AA4 take the bars where it is true.
            fdl14A.Name = "AA1"; fdl14A.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData fml14B = IF(DALDARA == 1 & fmldd < REF(fmldd, 1) & fml13cd, STOCK, IF(DALDARA == 2 & fmltr1a == 0 & fml13cd, STOCK, IF(DALDARA == 3 & fmltr2a == 0 & fml13cd, STOCK, IF(DALDARA == 4 & fmltr3a == 0 & fml13cd, STOCK, IF(DALDARA == 5 & fmltr4a == 0 & fml13cd, STOCK, IF(DALDARA == 6 & fmltr5a == 0 & fml13cd, STOCK, IF(DALDARA == 7 & fmltr6a == 0 & fml13cd, STOCK, IF(DALDARA == 8 & fmltr7a == 0 & fml13cd, STOCK, IF(DALDARA == 9 & fmltr8a == 0 & fml13cd, STOCK, IF(DALDARA == 10 & fmltr9a == 0 & fml13cd, STOCK, IF(DALDARA == 11 & fmltr10a == 0 & fml13cd, STOCK, IF(DALDARA == 12 & fmltr11a == 0 & fml13cd, STOCK, IF(DALDARA == 13 & fmltr12a == 0 & fml13cd, STOCK, IF(DALDARA == 14 & fmltr13a == 0 & fml13cd, STOCK, IF(DALDARA == 15 & fmltr14a == 0 & fml13cd, STOCK, IF(DALDARA == 16 & fmltr15a == 0 & fml13cd, STOCK, IF(DALDARA == 17 & fmltr16a == 0 & fml13cd, STOCK, IF(DALDARA == 18 & fmltr17a == 0 & fml13cd, STOCK, IF(DALDARA == 19 & fmltr18a == 0 & fml13cd, STOCK, IF(DALDARA == 20 & fmltr19a == 0 & fml13cd, STOCK, IF(DALDARA == 21 & fmltr20a == 0 & fml13cd, STOCK, double.NaN)))))))))))))))))))));
            // AA2 is AA1's rule with CloseDn in place of Closeup. Each link of the chain tests a
            // different DALDARA value from 1 to 21, so at most one link can return STOCK on a bar.
            // A DALDARA outside 1 to 21 leaves every value NaN.
            fml14B.Name = "AA2"; fml14B.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData fml14C = IF(DALDARA == 1 & fmldd >= REF(fmldd, 1) & fml13cu, STOCK, IF(DALDARA == 2 & fmltr1a == 1 & fml13cu, STOCK, IF(DALDARA == 3 & fmltr2a == 1 & fml13cu, STOCK, IF(DALDARA == 4 & fmltr3a == 1 & fml13cu, STOCK, IF(DALDARA == 5 & fmltr4a == 1 & fml13cu, STOCK, IF(DALDARA == 6 & fmltr5a == 1 & fml13cu, STOCK, IF(DALDARA == 7 & fmltr6a == 1 & fml13cu, STOCK, IF(DALDARA == 8 & fmltr7a == 1 & fml13cu, STOCK, IF(DALDARA == 9 & fmltr8a == 1 & fml13cu, STOCK, IF(DALDARA == 10 & fmltr9a == 1 & fml13cu, STOCK, IF(DALDARA == 11 & fmltr10a == 1 & fml13cu, STOCK, IF(DALDARA == 12 & fmltr11a == 1 & fml13cu, STOCK, IF(DALDARA == 13 & fmltr12a == 1 & fml13cu, STOCK, IF(DALDARA == 14 & fmltr13a == 1 & fml13cu, STOCK, IF(DALDARA == 15 & fmltr14a == 1 & fml13cu, STOCK, IF(DALDARA == 16 & fmltr15a == 1 & fml13cu, STOCK, IF(DALDARA == 17 & fmltr16a == 1 & fml13cu, STOCK, IF(DALDARA == 18 & fmltr17a == 1 & fml13cu, STOCK, IF(DALDARA == 19 & fmltr18a == 1 & fml13cu, STOCK, IF(DALDARA == 20 & fmltr19a == 1 & fml13cu, STOCK, IF(DALDARA == 21 & fmltr20a == 1 & fml13cu, STOCK, double.NaN)))))))))))))))))))));
            // AA3 turns the test around: mode 1 needs the count to rise or hold, and modes 2 to 21
            // need the chosen A flag to equal 1. Example with DALDARA 2: a close of 100 above a
            // 5-bar low of 95 plus 2*ATR of 4 sets A1 to 1, and an up close puts the bar in AA3.
            fml14C.Name = "AA3"; fml14C.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        	FormulaData fml14D = IF(DALDARA == 1 & fmldd >= REF(fmldd, 1) & fml13cd, STOCK, IF(DALDARA == 2 & fmltr1a == 1 & fml13cd, STOCK, IF(DALDARA == 3 & fmltr2a == 1 & fml13cd, STOCK, IF(DALDARA == 4 & fmltr3a == 1 & fml13cd, STOCK, IF(DALDARA == 5 & fmltr4a == 1 & fml13cd, STOCK, IF(DALDARA == 6 & fmltr5a == 1 & fml13cd, STOCK, IF(DALDARA == 7 & fmltr6a == 1 & fml13cd, STOCK, IF(DALDARA == 8 & fmltr7a == 1 & fml13cd, STOCK, IF(DALDARA == 9 & fmltr8a == 1 & fml13cd, STOCK, IF(DALDARA == 10 & fmltr9a == 1 & fml13cd, STOCK, IF(DALDARA == 11 & fmltr10a == 1 & fml13cd, STOCK, IF(DALDARA == 12 & fmltr11a == 1 & fml13cd, STOCK, IF(DALDARA == 13 & fmltr12a == 1 & fml13cd, STOCK, IF(DALDARA == 14 & fmltr13a == 1 & fml13cd, STOCK, IF(DALDARA == 15 & fmltr14a == 1 & fml13cd, STOCK, IF(DALDARA == 16 & fmltr15a == 1 & fml13cd, STOCK, IF(DALDARA == 17 & fmltr16a == 1 & fml13cd, STOCK, IF(DALDARA == 18 & fmltr17a == 1 & fml13cd, STOCK, IF(DALDARA == 19 & fmltr18a == 1 & fml13cd, STOCK, IF(DALDARA == 20 & fmltr19a == 1 & fml13cd, STOCK, IF(DALDARA == 21 & fmltr20a == 1 & fml13cd, STOCK, double.NaN)))))))))))))))))))));
            // AA4 is AA3 for down closes. A flag cannot equal both 0 and 1, and a close cannot be
            // both up and down, so in modes 2 to 21 a bar falls in at most one of AA1 to AA4.
            fml14D.Name = "AA4"; fml14D.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Mode 22 splits the bars by the close: below PLmn is red, at or above PLmx is blue,
            // and between (or on PLmn) is gold. A close exactly on PLmn, below PLmx, is gold.
            FormulaData fml14E = IF(DALDARA == 22 & CLOSE < fmldd4_5 & fml13cu, STOCK, double.NaN);
            // AA5 takes up bars that close below PLmn, with a white brush and red colour. Example:
            // DD 101 and DD1 99 give PLmn 99 and PLmx 101, so a close of 98 is red, 100 is gold
            // and 101 is blue.
            fml14E.Name = "AA5"; fml14E.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData fml14F = IF(DALDARA == 22 & CLOSE < fmldd4_5 & fml13cd, STOCK, double.NaN);
            fml14F.Name = "AA6"; fml14F.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // AA7 and AA8 paint blue every close at or above PLmx, split by up or down close.
            FormulaData fml14G = IF(DALDARA == 22 & CLOSE >= fmldd4_4 & fml13cu, STOCK, double.NaN);
            fml14G.Name = "AA7"; fml14G.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData fml14H = IF(DALDARA == 22 & CLOSE >= fmldd4_4 & fml13cd, STOCK, double.NaN);
            fml14H.Name = "AA8"; fml14H.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // When DD equals DD1, PLmn and PLmx are the same value, so no close can be both >=
            // PLmn and < PLmx. The gold series is then empty on that bar, and the close is red or
            // blue.
            FormulaData fml14I = IF(DALDARA == 22 & CLOSE >= fmldd4_5 & CLOSE < fmldd4_4 & fml13cu, STOCK, double.NaN);
            fml14I.Name = "AA9"; fml14I.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
        	FormulaData fml14J = IF(DALDARA == 22 & CLOSE >= fmldd4_5 & CLOSE < fmldd4_4 & fml13cd, STOCK, double.NaN);
            fml14J.Name = "AA10"; fml14J.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Mode 23 uses the same three-way split against the lower and higher of Tenkan and
            // Kijun. A close exactly on MnTK, below MxTK, is gold.
            FormulaData fml14K = IF(DALDARA == 23 & CLOSE < fml11 & fml13cu, STOCK, double.NaN);
            // AA11 and AA12 paint red the closes below the lower of Tenkan and Kijun, split by up
            // or down close; AA13 and AA14 paint blue the closes at or above the higher one.
            fml14K.Name = "AA11"; fml14K.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData fml14L = IF(DALDARA == 23 & CLOSE < fml11 & fml13cd, STOCK, double.NaN);
            fml14L.Name = "AA12"; fml14L.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData fml14M = IF(DALDARA == 23 & CLOSE >= fml12 & fml13cu, STOCK, double.NaN);
            fml14M.Name = "AA13"; fml14M.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData fml14N = IF(DALDARA == 23 & CLOSE >= fml12 & fml13cd, STOCK, double.NaN);
            fml14N.Name = "AA14"; fml14N.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Gold needs MnTK <= close < MxTK, so when Tenkan equals Kijun the range is empty and
            // the bar is red or blue. Example: Tenkan 50 and Kijun 52 make a close of 49 red, 51
            // gold and 52 blue.
            FormulaData fml14O = IF(DALDARA == 23 & CLOSE >= fml11 & CLOSE < fml12 & fml13cu, STOCK, double.NaN);
            fml14O.Name = "AA15"; fml14O.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData fml14P = IF(DALDARA == 23 & CLOSE >= fml11 & CLOSE < fml12 & fml13cd, STOCK, double.NaN);
            fml14P.Name = "AA16"; fml14P.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


            


            // Hides the value labels of all sixteen colouring series, so the painted bars carry no
            // text.
            SETTEXTVISIBLE(fdl14A, false);
            SETTEXTVISIBLE(fml14B, false);
            SETTEXTVISIBLE(fml14C, false);
            SETTEXTVISIBLE(fml14D, false);
            SETTEXTVISIBLE(fml14E, false);
            SETTEXTVISIBLE(fml14F, false);
            SETTEXTVISIBLE(fml14G, false);
            SETTEXTVISIBLE(fml14H, false);
            SETTEXTVISIBLE(fml14I, false);
            SETTEXTVISIBLE(fml14J, false);
            SETTEXTVISIBLE(fml14K, false);
            SETTEXTVISIBLE(fml14L, false);
            SETTEXTVISIBLE(fml14M, false);
            SETTEXTVISIBLE(fml14N, false);
            SETTEXTVISIBLE(fml14O, false);
            SETTEXTVISIBLE(fml14P, false); 
            #endregion
            // The package holds 39 series in this order: the five band lines, the seven levels and
            // their six fills, DD, DD1 and WD with their two fills, then the sixteen colouring
            // series.
            return new FormulaPackage(new FormulaData[] { fml1, fml2, fml3, fml4, fml5
            , fmldd2_22, fmldd2_23, fmldd2_24, fmldd2_25, fmldd2_26, fmldd2_27, fmldd2_28, fmldd2_29, fmldd2_30, fmldd2_31, fmldd2_32, fmldd2_33, 
            fmldd2_34, fmldd4_1, fmldd4_2, fmldd4_3, fmldd4_6, fmldd4_7, fdl14A, fml14B, fml14C, fml14D, fml14E, fml14F, fml14G, fml14H, fml14I,
            fml14J, fml14K, fml14L, fml14M, fml14N, fml14O, fml14P }, "");
        }

        

        /// <summary>
        /// Display name handed to the host, the fixed text Clouds.
        /// </summary>
        public override string LongName
        {
            get { return "Clouds"; }
        }
        // this is the Description of The Indicator. Type whatever you want here.
        public override string Description
        {
            // Returns an empty description.
            get { return ""; }
        }
    }
}
