/*
 * Computes a chart oscillator from closing prices by taking the square root of the scaled close,
 * subtracting the square root of the scaled moving average of close, multiplying the gap by 180
 * and smoothing it over two bars. That oscillator is tested against 33 fixed levels, spaced 22.5
 * apart from -360 to 360. Each upward or downward crossing yields a dot series that holds a value
 * only on the bar where the crossing happens. Run also adds two bands built from an 18-bar mean
 * and standard deviation of the oscillator, two shaded regions between zero and the oscillator,
 * and horizontal guide lines at the same 33 levels. All of these are returned together in one
 * package.
 */
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK {
    /// <summary>
    /// Formula listed under the "HK" category. Run is its only computation, and it depends on the
    /// two public fields that the constructor registers as parameters.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Gann_SQ_52 : FormulaBase {

        /// <summary>
        /// Multiplier applied to both the close and its moving average before the square roots are
        /// taken. It must not be zero, because then both roots are zero and the oscillator stays
        /// flat at 0.
        /// </summary>
        public double N1;
        /// <summary>
        /// Bar count for the moving average of close that the current close is compared with. Its
        /// parameter is registered under the name "Prd", not "PRD".
        /// </summary>
        public double PRD;

        /// <summary>
        /// Registers the two user-visible parameters; the strings after each name are passed
        /// exactly as written.
        /// </summary>
        public HK_Gann_SQ_52() {
            AddParam("N1", "1", "1", "10");
            AddParam("Prd", "52", "1", "52");
        }

        /// <summary>
        /// Builds every output series from the data provider in one pass and returns them together.
        /// The Step and CH_ series are intermediate values and are not part of the returned
        /// package.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP) {
            // Assigned before any series is built, so that C and the functions below read bars
            // from this provider.
            DataProvider = DP;

            // Moving average of close over PRD bars, which serves as the reference the current
            // close is measured against.
            FormulaData Step1 = MA(C, PRD); Step1.Name = "Step1";
            // Steps 2 and 3 scale the close and its average by the same N1, so for N1 = 1 they are
            // simply the close and the average.
            FormulaData Step2 = N1 * C; Step2.Name = "Step2";
            FormulaData Step3 = Step1 * N1; Step3.Name = "Step3";
            // Steps 4 and 5 take square roots of the scaled close and the scaled average, so the
            // oscillator measures the gap between roots rather than between prices.
            FormulaData Step4 = SQRT(Step2); Step4.Name = "Step4";
            FormulaData Step5 = SQRT(Step3); Step5.Name = "Step5";
            // Positive when the close is above its average and negative when it is below. For
            // example, with N1 = 1, close 100 and average 81, the result is 10 − 9 = 1.
            FormulaData Step6 = Step4 - Step5; Step6.Name = "Step6";
            // The expression evaluates left to right as (Step6 * 360) / 2, which is Step6 × 180.
            // The worked gap of 1 therefore becomes 180, which is one of the 22.5-spaced levels.
            FormulaData Step7 = Step6 * 360 / 2; Step7.Name = "Step7";
            // Two-bar moving average of Step7. This is the oscillator that every crossing, band
            // and fill below is based on, and it is drawn as a stick chart.
            FormulaData EX = MA(Step7, 2); EX.Name = "Step8"; EX.SetAttrs("ColorStick");
            // CH_UP1 to CH_UP33 use CROSS(EX, level), so each one marks a bar where EX moves from
            // below a level to above it. The levels rise from -360 to 360 in steps of 22.5.
            FormulaData CH_UP1 = CROSS(EX, -360); CH_UP1.Name = "CH_UP1";
            FormulaData CH_UP2 = CROSS(EX, -337.5); CH_UP2.Name = "CH_UP2";
            FormulaData CH_UP3 = CROSS(EX, -315); CH_UP3.Name = "CH_UP3";
            FormulaData CH_UP4 = CROSS(EX, -292.5); CH_UP4.Name = "CH_UP4";
            FormulaData CH_UP5 = CROSS(EX, -270); CH_UP5.Name = "CH_UP5";
            FormulaData CH_UP6 = CROSS(EX, -247.5); CH_UP6.Name = "CH_UP6";
            FormulaData CH_UP7 = CROSS(EX, -225); CH_UP7.Name = "CH_UP7";
            FormulaData CH_UP8 = CROSS(EX, -202.5); CH_UP8.Name = "CH_UP8";
            FormulaData CH_UP9 = CROSS(EX, -180); CH_UP9.Name = "CH_UP9";
            FormulaData CH_UP10 = CROSS(EX, -157.5); CH_UP10.Name = "CH_UP10";
            FormulaData CH_UP11 = CROSS(EX, -135); CH_UP11.Name = "CH_UP11";
            FormulaData CH_UP12 = CROSS(EX, -112.5); CH_UP12.Name = "CH_UP12";
            FormulaData CH_UP13 = CROSS(EX, -90); CH_UP13.Name = "CH_UP13";
            FormulaData CH_UP14 = CROSS(EX, -67.5); CH_UP14.Name = "CH_UP14";
            FormulaData CH_UP15 = CROSS(EX, -45); CH_UP15.Name = "CH_UP15";
            FormulaData CH_UP16 = CROSS(EX, -22.5); CH_UP16.Name = "CH_UP16";
            // Level 0 is the seventeenth of the 33 levels. Entries 1–17 cover -360 to 0 and
            // entries 18–33 cover 22.5 to 360, and the marker offsets further down switch sign at
            // this boundary.
            FormulaData CH_UP17 = CROSS(EX, 0d); CH_UP17.Name = "CH_UP17";
            FormulaData CH_UP18 = CROSS(EX, 22.5); CH_UP18.Name = "CH_UP18";
            FormulaData CH_UP19 = CROSS(EX, 45); CH_UP19.Name = "CH_UP19";
            FormulaData CH_UP20 = CROSS(EX, 67.5); CH_UP20.Name = "CH_UP20";
            FormulaData CH_UP21 = CROSS(EX, 90); CH_UP21.Name = "CH_UP21";
            FormulaData CH_UP22 = CROSS(EX, 112.5); CH_UP22.Name = "CH_UP22";
            FormulaData CH_UP23 = CROSS(EX, 135); CH_UP23.Name = "CH_UP23";
            FormulaData CH_UP24 = CROSS(EX, 157.5); CH_UP24.Name = "CH_UP24";
            FormulaData CH_UP25 = CROSS(EX, 180); CH_UP25.Name = "CH_UP25";
            FormulaData CH_UP26 = CROSS(EX, 202.5); CH_UP26.Name = "CH_UP26";
            FormulaData CH_UP27 = CROSS(EX, 225); CH_UP27.Name = "CH_UP27";
            FormulaData CH_UP28 = CROSS(EX, 247.5); CH_UP28.Name = "CH_UP28";
            FormulaData CH_UP29 = CROSS(EX, 270); CH_UP29.Name = "CH_UP29";
            FormulaData CH_UP30 = CROSS(EX, 292.5); CH_UP30.Name = "CH_UP30";
            FormulaData CH_UP31 = CROSS(EX, 315); CH_UP31.Name = "CH_UP31";
            FormulaData CH_UP32 = CROSS(EX, 337.5); CH_UP32.Name = "CH_UP32";
            FormulaData CH_UP33 = CROSS(EX, 360); CH_UP33.Name = "CH_UP33";
            // CH_DN1 to CH_DN33 swap the arguments to CROSS(level, EX), so each marks a bar where
            // EX falls from above a level to below it. These levels run downward from 360 to -360,
            // the reverse of the upward list.
            FormulaData CH_DN1 = CROSS(360, EX); CH_DN1.Name = "CH_DN1";
            FormulaData CH_DN2 = CROSS(337.5, EX); CH_DN2.Name = "CH_DN2";
            FormulaData CH_DN3 = CROSS(315, EX); CH_DN3.Name = "CH_DN3";
            FormulaData CH_DN4 = CROSS(292.5, EX); CH_DN4.Name = "CH_DN4";
            FormulaData CH_DN5 = CROSS(270, EX); CH_DN5.Name = "CH_DN5";
            FormulaData CH_DN6 = CROSS(247.5, EX); CH_DN6.Name = "CH_DN6";
            FormulaData CH_DN7 = CROSS(225, EX); CH_DN7.Name = "CH_DN7";
            FormulaData CH_DN8 = CROSS(202.5, EX); CH_DN8.Name = "CH_DN8";
            FormulaData CH_DN9 = CROSS(180, EX); CH_DN9.Name = "CH_DN9";
            FormulaData CH_DN10 = CROSS(157.5, EX); CH_DN10.Name = "CH_DN10";
            FormulaData CH_DN11 = CROSS(135, EX); CH_DN11.Name = "CH_DN11";
            FormulaData CH_DN12 = CROSS(112.5, EX); CH_DN12.Name = "CH_DN12";
            FormulaData CH_DN13 = CROSS(90, EX); CH_DN13.Name = "CH_DN13";
            FormulaData CH_DN14 = CROSS(67.5, EX); CH_DN14.Name = "CH_DN14";
            FormulaData CH_DN15 = CROSS(45, EX); CH_DN15.Name = "CH_DN15";
            FormulaData CH_DN16 = CROSS(22.5, EX); CH_DN16.Name = "CH_DN16";
            // Downward crossing of zero. As with the upward list, entries 1–17 are the levels 360
            // down to 0 and entries 18–33 are -22.5 down to -360.
            FormulaData CH_DN17 = CROSS(0d, EX); CH_DN17.Name = "CH_DN17";
            FormulaData CH_DN18 = CROSS(-22.5, EX); CH_DN18.Name = "CH_DN18";
            FormulaData CH_DN19 = CROSS(-45, EX); CH_DN19.Name = "CH_DN19";
            FormulaData CH_DN20 = CROSS(-67.5, EX); CH_DN20.Name = "CH_DN20";
            FormulaData CH_DN21 = CROSS(-90, EX); CH_DN21.Name = "CH_DN21";
            FormulaData CH_DN22 = CROSS(-112.5, EX); CH_DN22.Name = "CH_DN22";
            FormulaData CH_DN23 = CROSS(-135, EX); CH_DN23.Name = "CH_DN23";
            FormulaData CH_DN24 = CROSS(-157.5, EX); CH_DN24.Name = "CH_DN24";
            FormulaData CH_DN25 = CROSS(-180, EX); CH_DN25.Name = "CH_DN25";
            FormulaData CH_DN26 = CROSS(-202.5, EX); CH_DN26.Name = "CH_DN26";
            FormulaData CH_DN27 = CROSS(-225, EX); CH_DN27.Name = "CH_DN27";
            FormulaData CH_DN28 = CROSS(-247.5, EX); CH_DN28.Name = "CH_DN28";
            FormulaData CH_DN29 = CROSS(-270, EX); CH_DN29.Name = "CH_DN29";
            FormulaData CH_DN30 = CROSS(-292.5, EX); CH_DN30.Name = "CH_DN30";
            FormulaData CH_DN31 = CROSS(-315, EX); CH_DN31.Name = "CH_DN31";
            FormulaData CH_DN32 = CROSS(-337.5, EX); CH_DN32.Name = "CH_DN32";
            FormulaData CH_DN33 = CROSS(-360, EX); CH_DN33.Name = "CH_DN33";
            // Each CU series equals EX − 22 on the bar where its upward crossing happens and NaN
            // on every other bar, so only that bar gets a dot. The text label is switched off.
            // Entries 1–17, which are crossings at levels at or below zero, put the dot 22 units
            // under the line.
            FormulaData CU1 = IF(CH_UP1, EX - 22, (FormulaData)double.NaN); CU1.Name = "CU1"; CU1.SetAttrs("Pointdot,ColorBlue"); SETTEXTVISIBLE(CU1, false);
            FormulaData CU2 = IF(CH_UP2, EX - 22, (FormulaData)double.NaN); CU2.Name = "CU2"; CU2.SetAttrs("Pointdot,ColorBlue"); SETTEXTVISIBLE(CU2, false);
            FormulaData CU3 = IF(CH_UP3, EX - 22, (FormulaData)double.NaN); CU3.Name = "CU3"; CU3.SetAttrs("Pointdot,ColorBlue"); SETTEXTVISIBLE(CU3, false);
            FormulaData CU4 = IF(CH_UP4, EX - 22, (FormulaData)double.NaN); CU4.Name = "CU4"; CU4.SetAttrs("Pointdot,ColorBlue"); SETTEXTVISIBLE(CU4, false);
            FormulaData CU5 = IF(CH_UP5, EX - 22, (FormulaData)double.NaN); CU5.Name = "CU5"; CU5.SetAttrs("Pointdot,ColorBlue"); SETTEXTVISIBLE(CU5, false);
            FormulaData CU6 = IF(CH_UP6, EX - 22, (FormulaData)double.NaN); CU6.Name = "CU6"; CU6.SetAttrs("Pointdot,ColorBlue"); SETTEXTVISIBLE(CU6, false);
            FormulaData CU7 = IF(CH_UP7, EX - 22, (FormulaData)double.NaN); CU7.Name = "CU7"; CU7.SetAttrs("Pointdot,ColorBlue"); SETTEXTVISIBLE(CU7, false);
            FormulaData CU8 = IF(CH_UP8, EX - 22, (FormulaData)double.NaN); CU8.Name = "CU8"; CU8.SetAttrs("Pointdot,ColorBlue"); SETTEXTVISIBLE(CU8, false);
            FormulaData CU9 = IF(CH_UP9, EX - 22, (FormulaData)double.NaN); CU9.Name = "CU9"; CU9.SetAttrs("Pointdot,ColorBlue"); SETTEXTVISIBLE(CU9, false);
            FormulaData CU10 = IF(CH_UP10, EX - 22, (FormulaData)double.NaN); CU10.Name = "CU10"; CU10.SetAttrs("Pointdot,ColorBlue"); SETTEXTVISIBLE(CU10, false);
            FormulaData CU11 = IF(CH_UP11, EX - 22, (FormulaData)double.NaN); CU11.Name = "CU11"; CU11.SetAttrs("Pointdot,ColorBlue"); SETTEXTVISIBLE(CU11, false);
            FormulaData CU12 = IF(CH_UP12, EX - 22, (FormulaData)double.NaN); CU12.Name = "CU12"; CU12.SetAttrs("Pointdot,ColorBlue"); SETTEXTVISIBLE(CU12, false);
            FormulaData CU13 = IF(CH_UP13, EX - 22, (FormulaData)double.NaN); CU13.Name = "CU13"; CU13.SetAttrs("Pointdot,ColorBlue"); SETTEXTVISIBLE(CU13, false);
            FormulaData CU14 = IF(CH_UP14, EX - 22, (FormulaData)double.NaN); CU14.Name = "CU14"; CU14.SetAttrs("Pointdot,ColorBlue"); SETTEXTVISIBLE(CU14, false);
            FormulaData CU15 = IF(CH_UP15, EX - 22, (FormulaData)double.NaN); CU15.Name = "CU15"; CU15.SetAttrs("Pointdot,ColorBlue"); SETTEXTVISIBLE(CU15, false);
            FormulaData CU16 = IF(CH_UP16, EX - 22, (FormulaData)double.NaN); CU16.Name = "CU16"; CU16.SetAttrs("Pointdot,ColorBlue"); SETTEXTVISIBLE(CU16, false);
            // The last of the below-line markers, for an upward crossing of level 0. If EX crosses
            // up from −5 to 10, the dot is drawn at 10 − 22 = −12.
            FormulaData CU17 = IF(CH_UP17, EX - 22, (FormulaData)double.NaN); CU17.Name = "CU17"; CU17.SetAttrs("Pointdot,ColorBlue"); SETTEXTVISIBLE(CU17, false);
            // From entry 18 on, the levels are above zero and the dot moves to EX + 22, above the
            // line. Upward markers therefore sit under the oscillator for levels at or below zero
            // and over it for levels above zero.
            FormulaData CU18 = IF(CH_UP18, EX + 22, (FormulaData)double.NaN); CU18.Name = "CU18"; CU18.SetAttrs("Pointdot,ColorBlue"); SETTEXTVISIBLE(CU18, false);
            FormulaData CU19 = IF(CH_UP19, EX + 22, (FormulaData)double.NaN); CU19.Name = "CU19"; CU19.SetAttrs("Pointdot,ColorBlue"); SETTEXTVISIBLE(CU19, false);
            FormulaData CU20 = IF(CH_UP20, EX + 22, (FormulaData)double.NaN); CU20.Name = "CU20"; CU20.SetAttrs("Pointdot,ColorBlue"); SETTEXTVISIBLE(CU20, false);
            FormulaData CU21 = IF(CH_UP21, EX + 22, (FormulaData)double.NaN); CU21.Name = "CU21"; CU21.SetAttrs("Pointdot,ColorBlue"); SETTEXTVISIBLE(CU21, false);
            FormulaData CU22 = IF(CH_UP22, EX + 22, (FormulaData)double.NaN); CU22.Name = "CU22"; CU22.SetAttrs("Pointdot,ColorBlue"); SETTEXTVISIBLE(CU22, false);
            FormulaData CU23 = IF(CH_UP23, EX + 22, (FormulaData)double.NaN); CU23.Name = "CU23"; CU23.SetAttrs("Pointdot,ColorBlue"); SETTEXTVISIBLE(CU23, false);
            FormulaData CU24 = IF(CH_UP24, EX + 22, (FormulaData)double.NaN); CU24.Name = "CU24"; CU24.SetAttrs("Pointdot,ColorBlue"); SETTEXTVISIBLE(CU24, false);
            FormulaData CU25 = IF(CH_UP25, EX + 22, (FormulaData)double.NaN); CU25.Name = "CU25"; CU25.SetAttrs("Pointdot,ColorBlue"); SETTEXTVISIBLE(CU25, false);
            FormulaData CU26 = IF(CH_UP26, EX + 22, (FormulaData)double.NaN); CU26.Name = "CU26"; CU26.SetAttrs("Pointdot,ColorBlue"); SETTEXTVISIBLE(CU26, false);
            FormulaData CU27 = IF(CH_UP27, EX + 22, (FormulaData)double.NaN); CU27.Name = "CU27"; CU27.SetAttrs("Pointdot,ColorBlue"); SETTEXTVISIBLE(CU27, false);
            FormulaData CU28 = IF(CH_UP28, EX + 22, (FormulaData)double.NaN); CU28.Name = "CU28"; CU28.SetAttrs("Pointdot,ColorBlue"); SETTEXTVISIBLE(CU28, false);
            FormulaData CU29 = IF(CH_UP29, EX + 22, (FormulaData)double.NaN); CU29.Name = "CU29"; CU29.SetAttrs("Pointdot,ColorBlue"); SETTEXTVISIBLE(CU29, false);
            FormulaData CU30 = IF(CH_UP30, EX + 22, (FormulaData)double.NaN); CU30.Name = "CU30"; CU30.SetAttrs("Pointdot,ColorBlue"); SETTEXTVISIBLE(CU30, false);
            FormulaData CU31 = IF(CH_UP31, EX + 22, (FormulaData)double.NaN); CU31.Name = "CU31"; CU31.SetAttrs("Pointdot,ColorBlue"); SETTEXTVISIBLE(CU31, false);
            FormulaData CU32 = IF(CH_UP32, EX + 22, (FormulaData)double.NaN); CU32.Name = "CU32"; CU32.SetAttrs("Pointdot,ColorBlue"); SETTEXTVISIBLE(CU32, false);
            FormulaData CU33 = IF(CH_UP33, EX + 22, (FormulaData)double.NaN); CU33.Name = "CU33"; CU33.SetAttrs("Pointdot,ColorBlue"); SETTEXTVISIBLE(CU33, false);
            // Downward crossings of levels 360 to 0 (entries 1–17) put a dot 22 units above EX and
            // use a different colour from the upward markers. They are otherwise built the same
            // way as the CU series, with NaN on every other bar.
            FormulaData CD1 = IF(CH_DN1, EX + 22, (FormulaData)double.NaN); CD1.Name = "CD1"; CD1.SetAttrs("Pointdot,ColorCyan"); SETTEXTVISIBLE(CD1, false);
            FormulaData CD2 = IF(CH_DN2, EX + 22, (FormulaData)double.NaN); CD2.Name = "CD2"; CD2.SetAttrs("Pointdot,ColorCyan"); SETTEXTVISIBLE(CD2, false);
            FormulaData CD3 = IF(CH_DN3, EX + 22, (FormulaData)double.NaN); CD3.Name = "CD3"; CD3.SetAttrs("Pointdot,ColorCyan"); SETTEXTVISIBLE(CD3, false);
            FormulaData CD4 = IF(CH_DN4, EX + 22, (FormulaData)double.NaN); CD4.Name = "CD4"; CD4.SetAttrs("Pointdot,ColorCyan"); SETTEXTVISIBLE(CD4, false);
            FormulaData CD5 = IF(CH_DN5, EX + 22, (FormulaData)double.NaN); CD5.Name = "CD5"; CD5.SetAttrs("Pointdot,ColorCyan"); SETTEXTVISIBLE(CD5, false);
            FormulaData CD6 = IF(CH_DN6, EX + 22, (FormulaData)double.NaN); CD6.Name = "CD6"; CD6.SetAttrs("Pointdot,ColorCyan"); SETTEXTVISIBLE(CD6, false);
            FormulaData CD7 = IF(CH_DN7, EX + 22, (FormulaData)double.NaN); CD7.Name = "CD7"; CD7.SetAttrs("Pointdot,ColorCyan"); SETTEXTVISIBLE(CD7, false);
            FormulaData CD8 = IF(CH_DN8, EX + 22, (FormulaData)double.NaN); CD8.Name = "CD8"; CD8.SetAttrs("Pointdot,ColorCyan"); SETTEXTVISIBLE(CD8, false);
            FormulaData CD9 = IF(CH_DN9, EX + 22, (FormulaData)double.NaN); CD9.Name = "CD9"; CD9.SetAttrs("Pointdot,ColorCyan"); SETTEXTVISIBLE(CD9, false);
            FormulaData CD10 = IF(CH_DN10, EX + 22, (FormulaData)double.NaN); CD10.Name = "CD10"; CD10.SetAttrs("Pointdot,ColorCyan"); SETTEXTVISIBLE(CD10, false);
            FormulaData CD11 = IF(CH_DN11, EX + 22, (FormulaData)double.NaN); CD11.Name = "CD11"; CD11.SetAttrs("Pointdot,ColorCyan"); SETTEXTVISIBLE(CD11, false);
            FormulaData CD12 = IF(CH_DN12, EX + 22, (FormulaData)double.NaN); CD12.Name = "CD12"; CD12.SetAttrs("Pointdot,ColorCyan"); SETTEXTVISIBLE(CD12, false);
            FormulaData CD13 = IF(CH_DN13, EX + 22, (FormulaData)double.NaN); CD13.Name = "CD13"; CD13.SetAttrs("Pointdot,ColorCyan"); SETTEXTVISIBLE(CD13, false);
            FormulaData CD14 = IF(CH_DN14, EX + 22, (FormulaData)double.NaN); CD14.Name = "CD14"; CD14.SetAttrs("Pointdot,ColorCyan"); SETTEXTVISIBLE(CD14, false);
            FormulaData CD15 = IF(CH_DN15, EX + 22, (FormulaData)double.NaN); CD15.Name = "CD15"; CD15.SetAttrs("Pointdot,ColorCyan"); SETTEXTVISIBLE(CD15, false);
            FormulaData CD16 = IF(CH_DN16, EX + 22, (FormulaData)double.NaN); CD16.Name = "CD16"; CD16.SetAttrs("Pointdot,ColorCyan"); SETTEXTVISIBLE(CD16, false);
            // The last of the above-line downward markers, for a fall through level 0. If EX drops
            // from 5 to −8, the dot is drawn at −8 + 22 = 14.
            FormulaData CD17 = IF(CH_DN17, EX + 22, (FormulaData)double.NaN); CD17.Name = "CD17"; CD17.SetAttrs("Pointdot,ColorCyan"); SETTEXTVISIBLE(CD17, false);
            // Downward crossings of levels below zero (entries 18–33) put the dot at EX − 22,
            // under the line. This mirrors the upward list, where the marker side also depends on
            // the sign of the level.
            FormulaData CD18 = IF(CH_DN18, EX - 22, (FormulaData)double.NaN); CD18.Name = "CD18"; CD18.SetAttrs("Pointdot,ColorCyan"); SETTEXTVISIBLE(CD18, false);
            FormulaData CD19 = IF(CH_DN19, EX - 22, (FormulaData)double.NaN); CD19.Name = "CD19"; CD19.SetAttrs("Pointdot,ColorCyan"); SETTEXTVISIBLE(CD19, false);
            FormulaData CD20 = IF(CH_DN20, EX - 22, (FormulaData)double.NaN); CD20.Name = "CD20"; CD20.SetAttrs("Pointdot,ColorCyan"); SETTEXTVISIBLE(CD20, false);
            FormulaData CD21 = IF(CH_DN21, EX - 22, (FormulaData)double.NaN); CD21.Name = "CD21"; CD21.SetAttrs("Pointdot,ColorCyan"); SETTEXTVISIBLE(CD21, false);
            FormulaData CD22 = IF(CH_DN22, EX - 22, (FormulaData)double.NaN); CD22.Name = "CD22"; CD22.SetAttrs("Pointdot,ColorCyan"); SETTEXTVISIBLE(CD22, false);
            FormulaData CD23 = IF(CH_DN23, EX - 22, (FormulaData)double.NaN); CD23.Name = "CD23"; CD23.SetAttrs("Pointdot,ColorCyan"); SETTEXTVISIBLE(CD23, false);
            FormulaData CD24 = IF(CH_DN24, EX - 22, (FormulaData)double.NaN); CD24.Name = "CD24"; CD24.SetAttrs("Pointdot,ColorCyan"); SETTEXTVISIBLE(CD24, false);
            FormulaData CD25 = IF(CH_DN25, EX - 22, (FormulaData)double.NaN); CD25.Name = "CD25"; CD25.SetAttrs("Pointdot,ColorCyan"); SETTEXTVISIBLE(CD25, false);
            FormulaData CD26 = IF(CH_DN26, EX - 22, (FormulaData)double.NaN); CD26.Name = "CD26"; CD26.SetAttrs("Pointdot,ColorCyan"); SETTEXTVISIBLE(CD26, false);
            FormulaData CD27 = IF(CH_DN27, EX - 22, (FormulaData)double.NaN); CD27.Name = "CD27"; CD27.SetAttrs("Pointdot,ColorCyan"); SETTEXTVISIBLE(CD27, false);
            FormulaData CD28 = IF(CH_DN28, EX - 22, (FormulaData)double.NaN); CD28.Name = "CD28"; CD28.SetAttrs("Pointdot,ColorCyan"); SETTEXTVISIBLE(CD28, false);
            FormulaData CD29 = IF(CH_DN29, EX - 22, (FormulaData)double.NaN); CD29.Name = "CD29"; CD29.SetAttrs("Pointdot,ColorCyan"); SETTEXTVISIBLE(CD29, false);
            FormulaData CD30 = IF(CH_DN30, EX - 22, (FormulaData)double.NaN); CD30.Name = "CD30"; CD30.SetAttrs("Pointdot,ColorCyan"); SETTEXTVISIBLE(CD30, false);
            FormulaData CD31 = IF(CH_DN31, EX - 22, (FormulaData)double.NaN); CD31.Name = "CD31"; CD31.SetAttrs("Pointdot,ColorCyan"); SETTEXTVISIBLE(CD31, false);
            FormulaData CD32 = IF(CH_DN32, EX - 22, (FormulaData)double.NaN); CD32.Name = "CD32"; CD32.SetAttrs("Pointdot,ColorCyan"); SETTEXTVISIBLE(CD32, false);
            FormulaData CD33 = IF(CH_DN33, EX - 22, (FormulaData)double.NaN); CD33.Name = "CD33"; CD33.SetAttrs("Pointdot,ColorCyan"); SETTEXTVISIBLE(CD33, false);

            // Upper band is the 18-bar mean of EX plus 1.3185 of its 18-bar standard deviation, so
            // it widens as EX varies more over those bars.
            FormulaData UZ = MA(EX, 18) + 1.3185 * STD(EX, 18); UZ.Name = "UZ"; UZ.SetAttrs("Width2,ColorViolet");
            // Lower band mirrors the upper one around the same 18-bar mean. With a mean of 0 and a
            // deviation of 100, the two bands sit at ±131.85.
            FormulaData LZ = MA(EX, 18) - 1.3185 * STD(EX, 18); LZ.Name = "LZ"; LZ.SetAttrs("Width2,ColorViolet");
            // Shades the area between zero and EX on bars where EX is above zero.
            FormulaData FILL1 = FILLRGN(EX > 0, 0, EX); FILL1.SetAttrs("Brush#50008000");
            // Shades the area between zero and EX where EX is below zero, using its own brush.
            // Bars where EX is exactly 0 fall in neither fill.
            FormulaData FILL2 = FILLRGN(EX < 0, 0, EX); FILL2.SetAttrs("Brush#50800000");
            // Horizontal guides at the same 33 levels as the CROSS calls. Changing a level means
            // editing it here, in both crossing lists, and checking which side of zero it falls on
            // for the marker offset.
            SETHLINE(360d, 337.5d, 315d, 292.5d, 270d, 247.5d, 225d, 202.5d, 180d, 157.5d, 135d,112.5d,
                        90d, 67.5d, 45d, 22.5d,0d,-22.5,-45,-67.5,-90d,-112.5,-135,-157.5,-180d, -202.5, -225, -247.5, -270, -292.5, -315, -337.5, -360);
            // Returns 71 series: EX, the 33 upward markers, the 33 downward markers, the two bands
            // and the two fills. The trailing argument is an empty string.
            return new FormulaPackage(new FormulaData[] {
                EX,
                CU1, CU2, CU3, CU4, CU5, CU6, CU7, CU8, CU9, CU10, CU11, CU12, CU13, CU14, CU15, CU16, CU17,
                CU18, CU19, CU20, CU21, CU22, CU23, CU24, CU25, CU26, CU27, CU28, CU29, CU30, CU31, CU32, CU33,
                CD1, CD2, CD3, CD4, CD5, CD6, CD7, CD8, CD9, CD10, CD11, CD12, CD13, CD14, CD15, CD16, CD17,
                CD18, CD19, CD20, CD21, CD22, CD23, CD24, CD25, CD26, CD27, CD28, CD29, CD30, CD31, CD32, CD33,
                UZ, LZ, FILL1, FILL2 }, "");
        }

        /// <summary>
        /// Short name reported for this formula.
        /// </summary>
        public override string LongName {
            get {
                return "OSC";
            }
        }

        /// <summary>
        /// Description reported for this formula, which is empty.
        /// </summary>
        public override string Description {
            get {
                return "";
            }
        }

    }
}
