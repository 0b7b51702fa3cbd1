/*
 * Plots a band of two exponential moving averages, one of bar opens and one of bar closes, over
 * the price chart. Each average is taken from the previous bar. For periods 8, 12, 16, 20 and 24,
 * the bar's open–close midpoint is flagged long when it is at or above the higher average, and
 * short when it is at or below the lower one. ARROWS picks one period whose two lines are drawn
 * and shaded. Circles mark the bars where that period's long or short flag turns on.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System;

#nullable disable

namespace VALLATRO.HK
{
    /// <summary>
    /// Plot on Price
    /// </summary>
    [UserCategory("HK")]
    public class HK_OpenClose_8_System : FormulaBase
    {
        /// <summary>
        /// Run reads this value to pick the period. 1 to 4 select 8, 12, 16 or 20. Every comparison
        /// uses exact equality, so fractional values match none of them.
        /// </summary>
        public double ARROWS;

        public HK_OpenClose_8_System()
        {
            AddParam("Arrows", "5", "0", "5", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is assigned before any OPEN, CLOSE, LOW or HIGH series is read below.
            DataProvider = DP;
            // Midpoint of each bar, e.g. open 10 and close 12 give 11.
            FormulaData price = (OPEN + CLOSE) / 2.0;
            price.Name = "Price";
            // REF by 1 shifts the average back one bar, so each bar is compared with averages that
            // end on the bar before it.
            FormulaData open8 = REF(EMA(OPEN, 8.0), 1.0);
            open8.Name = "OP8";
            FormulaData close8 = REF(EMA(CLOSE, 8.0), 1.0);
            close8.Name = "CL8";
            FormulaData max8 = MAX(open8, close8);
            max8.Name = "Max8";
            FormulaData min8 = MIN(open8, close8);
            min8.Name = "Min8";
            // Example: OP8 10.5 and CL8 11.2 give Max8 11.2 and Min8 10.5. A price of 11 sets
            // neither flag, 11.5 sets Long8 and 10.5 sets Short8. If the two averages are equal, a
            // price equal to them sets both flags.
            FormulaData long8 = IF(price >= max8, 1.0, 0.0);
            long8.Name = "Long8";
            FormulaData short8 = IF(price <= min8, 1.0, 0.0);
            short8.Name = "Short8";
            FormulaData open12 = REF(EMA(OPEN, 12.0), 1.0);
            open12.Name = "OP12";
            FormulaData close12 = REF(EMA(CLOSE, 12.0), 1.0);
            close12.Name = "CL12";
            FormulaData max12 = MAX(open12, close12);
            max12.Name = "Max12";
            FormulaData min12 = MIN(open12, close12);
            min12.Name = "Min12";
            FormulaData long12 = IF(price >= max12, 1.0, 0.0);
            long12.Name = "Long12";
            FormulaData short12 = IF(price <= min12, 1.0, 0.0);
            short12.Name = "Short12";
            FormulaData open16 = REF(EMA(OPEN, 16.0), 1.0);
            open16.Name = "OP16";
            FormulaData close16 = REF(EMA(CLOSE, 16.0), 1.0);
            close16.Name = "CL16";
            FormulaData max16 = MAX(open16, close16);
            max16.Name = "Max16";
            FormulaData min16 = MIN(open16, close16);
            min16.Name = "Min16";
            FormulaData long16 = IF(price >= max16, 1.0, 0.0);
            long16.Name = "Long16";
            FormulaData short16 = IF(price <= min16, 1.0, 0.0);
            short16.Name = "Short16";
            FormulaData open20 = REF(EMA(OPEN, 20.0), 1.0);
            open20.Name = "OP20";
            FormulaData close20 = REF(EMA(CLOSE, 20.0), 1.0);
            close20.Name = "CL20";
            FormulaData max20 = MAX(open20, close20);
            max20.Name = "Max20";
            FormulaData min20 = MIN(open20, close20);
            min20.Name = "Min20";
            FormulaData long20 = IF(price >= max20, 1.0, 0.0);
            long20.Name = "Long20";
            FormulaData short20 = IF(price <= min20, 1.0, 0.0);
            short20.Name = "Short20";
            FormulaData open24 = REF(EMA(OPEN, 24.0), 1.0);
            open24.Name = "OP24";
            FormulaData close24 = REF(EMA(CLOSE, 24.0), 1.0);
            close24.Name = "CL24";
            FormulaData max24 = MAX(open24, close24);
            max24.Name = "Max24";
            FormulaData min24 = MIN(open24, close24);
            min24.Name = "Min24";
            FormulaData long24 = IF(price >= max24, 1.0, 0.0);
            long24.Name = "Long24";
            FormulaData short24 = IF(price <= min24, 1.0, 0.0);
            short24.Name = "Short24";
            // Values 1 to 4 pick their period's line. Any other value, including 0 and 5, falls
            // through to the 24-bar line.
            FormulaData openLine = IF(ARROWS == 1.0, open8, IF(ARROWS == 2.0, open12, IF(ARROWS == 3.0, open16, IF(ARROWS == 4.0, open20, open24))));
            openLine.Name = "Oline";
            openLine.SetAttrs("Width2,ColorMagenta");
            FormulaData closeLine = IF(ARROWS == 1.0, close8, IF(ARROWS == 2.0, close12, IF(ARROWS == 3.0, close16, IF(ARROWS == 4.0, close20, close24))));
            closeLine.Name = "Cline";
            closeLine.SetAttrs("Width2,ColorCyan");
            // The two fills cover the band between the lines. The first brush is used where the
            // close average is above the open average, and the second where it is below.
            FormulaData fillUp = FILLRGN(closeLine > openLine, closeLine, openLine);
            fillUp.SetAttrs("Brush#FF00FFFF");
            FormulaData fillDown = FILLRGN(openLine > closeLine, openLine, closeLine);
            fillDown.SetAttrs("Brush#FFFF00FF");
            // A circle is drawn only where the chosen flag rises from 0 to 1 against the previous
            // bar, so a run of long bars gets one mark on its first bar. It sits 0.7 price units
            // under the low. Unlike the lines, the 24-bar case needs ARROWS to equal exactly 5, so
            // other values draw no marks.
            FormulaData longMarks = DRAWSHAPE(IF(ARROWS == 1.0 & long8 > REF(long8, 1.0), long8, IF(ARROWS == 2.0 & long12 > REF(long12, 1.0), long12, IF(ARROWS == 3.0 & long16 > REF(long16, 1.0), long16, IF(ARROWS == 4.0 & long20 > REF(long20, 1.0), long20, IF(ARROWS == 5.0 & long24 > REF(long24, 1.0), long24, 0.0))))), LOW - 0.7, 1, true, 0.0, "Circle", 0.5, "Blue", "Blue");
            // The same rule applies to the short flags, with the circle placed 0.7 above the high.
            FormulaData shortMarks = DRAWSHAPE(IF(ARROWS == 1.0 & short8 > REF(short8, 1.0), short8, IF(ARROWS == 2.0 & short12 > REF(short12, 1.0), short12, IF(ARROWS == 3.0 & short16 > REF(short16, 1.0), short16, IF(ARROWS == 4.0 & short20 > REF(short20, 1.0), short20, IF(ARROWS == 5.0 & short24 > REF(short24, 1.0), short24, 0.0))))), HIGH + 0.7, 1, true, 0.0, "Circle", 0.5, "orange", "Orange");
            // These six series are the only outputs returned; the per-period flags and averages
            // are intermediate.
            return new FormulaPackage(new FormulaData[6]
            {
                openLine,
                closeLine,
                fillUp,
                fillDown,
                longMarks,
                shortMarks
            }, "");
        }

        public override string LongName => "Plot on Price";

        public override string Description => "";
    }
}
