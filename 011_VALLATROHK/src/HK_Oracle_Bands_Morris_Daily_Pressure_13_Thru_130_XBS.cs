/*
 * Builds a ten-line daily pressure vote, with EMAs of 13 to 130 bars each scoring 1 when the
 * smoothed ratio is at least 0.5. It sums the votes into a 0–100 total and smooths that total over
 * 3 bars. Run returns only the bars where the total crosses below its own 3-bar average, so the
 * signal follows the total's recent level rather than a fixed threshold. Eleven levels from 100
 * down to 0 are built beside it at the total's 10-point steps.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using FormulaData = JalveVel.Edge.Scripting.FormulaData;
using DataProvider = JalveVel.Edge.Scripting.DataProvider.IDataProvider;
using FormulaBase = JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Morris_Daily_Pressure_13_Thru_130_XBS : FormulaBase
    {

        public HK_Oracle_Bands_Morris_Daily_Pressure_13_Thru_130_XBS() // constructor
            : base() { }

        public override FormulaPackage Run(DataProvider DP)
        {
            // Stored first, ahead of every use of H, L, O, C, EMA and MA below.
            DataProvider = DP;
            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
            // This is 110 / 11 = 10; band1 = 110 - 10 = 100, and each band below subtracts another
            // 10, so band11 is 0.
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            FormulaData band1 = highest - BandWidth;
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = band1 - BandWidth;
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - BandWidth;
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - BandWidth;
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - BandWidth;
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - BandWidth;
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - BandWidth; 
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - BandWidth;
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = band8 - BandWidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - BandWidth; 
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");
            // Pressure is (H - O + C - L) / (2 * (H - L)), a 0–1 ratio that is 0.5 when
            // high equals low; a ratio of 0.5 or more scores 1.
            FormulaData A5 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * (L))), 13) * 100 >= 50, 1, 0); A5.Name = "A5";
            // Only the EMA length changes from line to line, 26 through 130 in steps of 13. The
            // zero-range branch puts 0.5 wherever the divisor 2 * H - 2 * L would be zero. A bar
            // with high 10, low 0, open 2 and close 8 gives (8 + 8) / 20 = 0.8.
            FormulaData A10 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * (L))), 26) * 100 >= 50, 1, 0); A10.Name = "A10";
            FormulaData A15 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * (L))), 39) * 100 >= 50, 1, 0); A15.Name = "A15";
            FormulaData A20 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * (L))), 52) * 100 >= 50, 1, 0); A20.Name = "A20";
            FormulaData A25 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * (L))), 65) * 100 >= 50, 1, 0); A25.Name = "A25";
            FormulaData A30 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * (L))), 78) * 100 >= 50, 1, 0); A30.Name = "A30";
            FormulaData A35 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * (L))), 91) * 100 >= 50, 1, 0); A35.Name = "A35";
            FormulaData A40 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * (L))), 104) * 100 >= 50, 1, 0); A40.Name = "A40";
            FormulaData A45 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * (L))), 117) * 100 >= 50, 1, 0); A45.Name = "A45";
            FormulaData A50 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * (L))), 130) * 100 >= 50, 1, 0); A50.Name = "A50";

            // The sum of ten 0/1 votes times 10: four agreeing lines give 40, and all ten give
            // 100.
            FormulaData TOTAL = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            TOTAL.Name = "Total";
            TOTAL.SetAttrs("Width2,ColorBlack");
            // Simple average of the last three TOTAL values; 80, 80 and 50 give 70, so a sudden
            // drop leaves TotalA above TOTAL.
            FormulaData TotalA = MA(TOTAL, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Marks bars where TOTAL passes from above TotalA to below it, as CROSSBELOW judges
            // the two series; this is the downward mirror of a CROSSABOVE on the same pair.
            FormulaData event1 = CROSSBELOW(TOTAL, TotalA);
            event1.Name = "Event";
            event1.SetAttrs("width2,colorRed");
            // Only event1 is returned, coloured red by its attributes; TOTAL and TotalA reach
            // callers only through it.
            return new FormulaPackage(new FormulaData[] { event1 }, "");
        }

        /// <summary>
        /// Display name shown for the formula; Description below is empty.
        /// </summary>
        public override string LongName { get { return "Event"; } }

        public override string Description { get { return ""; } }
    }
}
