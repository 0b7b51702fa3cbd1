/*
 * Builds an oscillator from how far the close sits above or below 21 smoothed copies of the bar
 * midpoint. Run filters (OPEN + CLOSE) / 2 with a two-pole Butterworth filter at 21 periods spaced
 * INC apart, starting at BL, and shifts each filter back LB bars. It then weights each
 * close-to-filter gap, with weights falling from 6 to 4. The weighted sum is Alpha21, which is
 * smoothed by an EMA and wrapped in 10-bar deviation bands. Shaded regions mark where Alpha21
 * leads or trails its EMA, and where both sit on the same side of zero.
 */
using System.Drawing;
using System.Windows;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_Alpha21_RS_V2_Buttered : FormulaBase
    {
        #region Inputs
        /// <summary>
        /// Period of the shortest filter, B1; every later filter adds INC to it.
        /// </summary>
        public double BL;
        /// <summary>
        /// Step between consecutive filter periods, so B21 uses BL + 20 * INC; with the defaults BL
        /// = 3 and INC = 3 the periods run 3, 6, 9 up to 63.
        /// </summary>
        public double INC;
        /// <summary>
        /// Number of bars each filtered series is shifted back before the close is compared with
        /// it; the default 0 compares against the current bar's filter value.
        /// </summary>
        public double LB;
        /// <summary>
        /// Period of the EMA that produces the signal line Alpha21A.
        /// </summary>
        public double AVG;
        #endregion
        /// <summary>
        /// Each AddParam gives a name, a default, a lower bound and an upper bound, all integers;
        /// the largest allowed BL and INC make B21's period 200 + 20 * 100 = 2200 bars.
        /// </summary>
        public HK_Alpha21_RS_V2_Buttered()
        {
            AddParam("BL", "3", "2", "200", "", FormulaParamType.Int);
            AddParam("Inc", "3", "2", "100", "", FormulaParamType.Int);
            AddParam("LB", "0", "0", "100", "", FormulaParamType.Int);
            AddParam("Avg", "3", "0", "100", "", FormulaParamType.Int);
        }

        /// <summary>
        /// This method is called when the formula engine is ready to run your indicator over the supplied IDataProvider DataProvider
        /// This is the entry point for your indicator
        /// Values from BaseData are accessed by the names above (O for Open, C for Close, etc)
        /// The method must return a FormulaPackage type (normally "return new FormulaPackage(...)" but you can also return
        /// a string value containing the error message you wish to display to the user in case the data requested is not available.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // All 21 filters take the same input, the bar midpoint, and differ only in period; B1
            // is the fastest and tracks price most closely.
            FormulaData B1 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL), LB); B1.Name = "B1";
            FormulaData B2 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 1 * INC), LB); B2.Name = "B2";
            FormulaData B3 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 2 * INC), LB); B3.Name = "B3";
            FormulaData B4 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 3 * INC), LB); B4.Name = "B4";
            FormulaData B5 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 4 * INC), LB); B5.Name = "B5";
            FormulaData B6 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 5 * INC), LB); B6.Name = "B6";
            FormulaData B7 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 6 * INC), LB); B7.Name = "B7";
            FormulaData B8 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 7 * INC), LB); B8.Name = "B8";
            FormulaData B9 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 8 * INC), LB); B9.Name = "B9";
            FormulaData B10 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 9 * INC), LB); B10.Name = "B10";
            FormulaData B11 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 10 * INC), LB); B11.Name = "B11";
            FormulaData B12 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 11 * INC), LB); B12.Name = "B12";
            FormulaData B13 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 12 * INC), LB); B13.Name = "B13";
            FormulaData B14 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 13 * INC), LB); B14.Name = "B14";
            FormulaData B15 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 14 * INC), LB); B15.Name = "B15";
            FormulaData B16 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 15 * INC), LB); B16.Name = "B16";
            FormulaData B17 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 16 * INC), LB); B17.Name = "B17";
            FormulaData B18 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 17 * INC), LB); B18.Name = "B18";
            FormulaData B19 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 18 * INC), LB); B19.Name = "B19";
            FormulaData B20 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 19 * INC), LB); B20.Name = "B20";
            FormulaData B21 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 20 * INC), LB); B21.Name = "B21";
            // Each Seg is the close's fractional distance from one filter times a weight; the
            // weights step down by 0.1 from 6 here to 4 at Seg21, so faster filters count slightly
            // more.
            FormulaData Seg1 = (CLOSE - B1) / B1 * 6; Seg1.Name = "Seg1";
            FormulaData Seg2 = (CLOSE - B2) / B2 * 5.9; Seg2.Name = "Seg2";
            FormulaData Seg3 = (CLOSE - B3) / B3 * 5.8; Seg3.Name = "Seg3";
            FormulaData Seg4 = (CLOSE - B4) / B4 * 5.7; Seg4.Name = "Seg4";
            FormulaData Seg5 = (CLOSE - B5) / B5 * 5.6; Seg5.Name = "Seg5";
            FormulaData Seg6 = (CLOSE - B6) / B6 * 5.5; Seg6.Name = "Seg6";
            FormulaData Seg7 = (CLOSE - B7) / B7 * 5.4; Seg7.Name = "Seg7";
            FormulaData Seg8 = (CLOSE - B8) / B8 * 5.3; Seg8.Name = "Seg8";
            FormulaData Seg9 = (CLOSE - B9) / B9 * 5.2; Seg9.Name = "Seg9";
            FormulaData Seg10 = (CLOSE - B10) / B10 * 5.1; Seg10.Name = "Seg10";
            FormulaData Seg11 = (CLOSE - B11) / B11 * 5.0; Seg11.Name = "Seg11";
            FormulaData Seg12 = (CLOSE - B12) / B12 * 4.9; Seg12.Name = "Seg12";
            FormulaData Seg13 = (CLOSE - B13) / B13 * 4.8; Seg13.Name = "Seg13";
            FormulaData Seg14 = (CLOSE - B14) / B14 * 4.7; Seg14.Name = "Seg14";
            FormulaData Seg15 = (CLOSE - B15) / B15 * 4.6; Seg15.Name = "Seg15";
            FormulaData Seg16 = (CLOSE - B16) / B16 * 4.5; Seg16.Name = "Seg16";
            FormulaData Seg17 = (CLOSE - B17) / B17 * 4.4; Seg17.Name = "Seg17";
            FormulaData Seg18 = (CLOSE - B18) / B18 * 4.3; Seg18.Name = "Seg18";
            FormulaData Seg19 = (CLOSE - B19) / B19 * 4.2; Seg19.Name = "Seg19";
            FormulaData Seg20 = (CLOSE - B20) / B20 * 4.1; Seg20.Name = "Seg20";
            FormulaData Seg21 = (CLOSE - B21) / B21 * 4; Seg21.Name = "Seg21";
            // The 21 weights add to 105, so a close 1% above every filter gives gaps of 0.01 and
            // Alpha21 = 0.01 * 105 = 1.05; a close 1% below all of them gives -1.05.
            FormulaData Alpha21 = Seg1 + Seg2 + Seg3 + Seg4 + Seg5 + Seg6 + Seg7 + Seg8 + Seg9 + Seg10 + Seg11 + Seg12 + Seg13 + Seg14 + Seg15 + Seg16 + Seg17 + Seg18 + Seg19 + Seg20 + Seg21; Alpha21.Name = "Alpha21";Alpha21.SetAttrs("Width2,ColorBlue");
            FormulaData Alpha21A = EMA(Alpha21, AVG);Alpha21A.Name = "Alpha21A";Alpha21A.SetAttrs("width2,Colorred");
            // Band width is 1.3185 standard deviations of Alpha21 over a fixed 10 bars,
            // independent of BL, INC and AVG; Lower mirrors it below the same mean.
            FormulaData Upper = MA(Alpha21, 10) + 1.3185 * STD(Alpha21, 10); Upper.Name = "Upper"; Upper.SetAttrs("Width2,colorBlack");
            FormulaData Lower = MA(Alpha21, 10) - 1.3185 * STD(Alpha21, 10); Lower.Name = "Lower";Lower.SetAttrs("Width2,ColorBlack");
            // FA shades between the two lines where Alpha21 is above its EMA and FA1 where it is
            // below; bars where they are equal get neither fill.
            FormulaData FA = FILLRGN(Alpha21 > Alpha21A, Alpha21, Alpha21A);FA.SetAttrs("Brush#800000FF");
            FormulaData FA1 = FILLRGN(Alpha21 < Alpha21A, Alpha21, Alpha21A);FA1.SetAttrs("Brush#80FF0000");
            // mx and mn are the upper and lower of the two lines on each bar; they feed only FA2
            // and FA3 and are not returned.
            FormulaData mx = MAX(Alpha21, Alpha21A);mx.Name = "mx";
            FormulaData mn = MIN(Alpha21, Alpha21A);mn.Name = "mn";
            // FA2 fills from the lower line down to zero only when both lines are positive, and
            // FA3 fills from the upper line up to zero only when both are negative, so bars with
            // the lines on opposite sides of zero get neither.
            FormulaData FA2 = FILLRGN(mn > 0, mn, 0);FA2.SetAttrs("Brush#200000FF");
            FormulaData FA3 = FILLRGN(mx < 0, mx, 0); FA3.SetAttrs("Brush#20FF0000");

            //The line below helps to remove the text window.
            SETTEXTVISIBLE(Alpha21, false);
            SETTEXTVISIBLE(Alpha21A, false);
            SETTEXTVISIBLE(Upper, false);
            SETTEXTVISIBLE(Lower, false);
            // The four lines come first in the package, followed by the four fills.
            return new FormulaPackage(new FormulaData[] { Alpha21, Alpha21A, Upper, Lower, FA, FA1, FA2, FA3 }, "");
        }
        /// <summary>
        /// Must return a friendly name for you indicator
        /// </summary>
        public override string LongName
        {
            get { return "Osc"; }
        }
        /// <summary>
        /// good description of your indicator and its usage. Use "" for no description
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
    }
}
