/*
 * Builds a chart signal that counts how many of ten vortex-style oscillators are at or above zero,
 * using windows of 10 to 100 bars in steps of 10. Run reads bars from the supplied data provider
 * and turns each window into a plus line, a minus line and their difference. Each difference
 * becomes a vote of 0 or 1, and the vote count is scaled to a score from 0 to 100. The score is
 * averaged over 3 bars, and only the series that compares the score with that average through
 * CROSSABOVE is returned for plotting. Every call rebuilds all series from the provider it is
 * given.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;

    [UserCategory("HK")]
    public class HK_Oracle_Bands_Vortex_Osc_10_Thru_100_LANDANIX : FormulaBase
    {
        // Constructor
        public HK_Oracle_Bands_Vortex_Osc_10_Thru_100_LANDANIX()
        {
        }

        /// <summary>
        /// Returns a package that holds only the Event series. Every other series named here,
        /// colours included, feeds the calculation but is not handed back.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned first, so the provider is in place before any series expression below uses
            // HIGH, LOW, CLOSE or ATR.
            DataProvider = DP;
            // Denominator for the first window: ATR with period 1, summed over the last 10 bars.
            // Each later block follows this pattern with a window twice its name suffix, so
            // trSum10 uses 20 bars and trSum50 uses 100.
            FormulaData trSum5 = SUM(ATR(1d), 10d);
            trSum5.Name = "trSum5";
            // Upward movement: the absolute distance from this bar's high to the previous bar's
            // low, summed over the same 10 bars and divided by trSum5. When the denominator is 0,
            // which happens when ATR is 0 on every bar of the window, the IF yields 0 instead of
            // dividing.
            FormulaData VtxP5 = IF(trSum5 == 0d, 0d, SUM(ABS(HIGH - REF(LOW, 1d)), 10d) / trSum5);
            VtxP5.Name = "VtxP5";
            VtxP5.SetAttrs("ColorGreen");
            // Downward counterpart, built from the absolute distance between this bar's low and
            // the previous bar's high. It shares the zero guard, so in a window whose ATR sum is 0
            // both lines are 0.
            FormulaData VtxM5 = IF(trSum5 == 0d, 0d, SUM(ABS(LOW - REF(HIGH, 1d)), 10d) / trSum5);
            VtxM5.Name = "VtxM5";
            VtxM5.SetAttrs("ColorRed");
            // Positive when upward movement outweighs downward movement over the window. For
            // example, VtxP5 = 1.1 and VtxM5 = 0.8 give OST5 = 0.3, while VtxP5 = 0.7 and VtxM5 =
            // 0.9 give -0.2.
            FormulaData OST5 = VtxP5 - VtxM5;
            OST5.Name = "OST5";
            OST5.SetAttrs("Colorstick");
            // The same three steps repeat here for a 20-bar window. The blocks down to OST50
            // differ only in window length (30 to 100 bars), and all of them reuse the one-bar
            // lookback of REF.
            FormulaData trSum10 = SUM(ATR(1d), 20d);
            trSum10.Name = "trSum10";
            FormulaData VtxP10 = IF(trSum10 == 0d, 0d, SUM(ABS(HIGH - REF(LOW, 1d)), 20d) / trSum10);
            VtxP10.Name = "VtxP10";
            VtxP10.SetAttrs("ColorGreen");
            FormulaData VtxM10 = IF(trSum10 == 0d, 0d, SUM(ABS(LOW - REF(HIGH, 1d)), 20d) / trSum10);
            VtxM10.Name = "VtxM10";
            VtxM10.SetAttrs("ColorRed");
            FormulaData OST10 = VtxP10 - VtxM10;
            OST10.Name = "OST10";
            OST10.SetAttrs("Colorstick");
            FormulaData trSum15 = SUM(ATR(1d), 30d);
            trSum15.Name = "trSum15";
            FormulaData VtxP15 = IF(trSum15 == 0d, 0d, SUM(ABS(HIGH - REF(LOW, 1d)), 30d) / trSum15);
            VtxP15.Name = "VtxP15";
            VtxP15.SetAttrs("ColorGreen");
            FormulaData VtxM15 = IF(trSum15 == 0d, 0d, SUM(ABS(LOW - REF(HIGH, 1d)), 30d) / trSum15);
            VtxM15.Name = "VtxM15";
            VtxM15.SetAttrs("ColorRed");
            FormulaData OST15 = VtxP15 - VtxM15;
            OST15.Name = "OST15";
            OST15.SetAttrs("Colorstick");
            FormulaData trSum20 = SUM(ATR(1d), 40d);
            trSum20.Name = "trSum20";
            FormulaData VtxP20 = IF(trSum20 == 0d, 0d, SUM(ABS(HIGH - REF(LOW, 1d)), 40d) / trSum20);
            VtxP20.Name = "VtxP20";
            VtxP20.SetAttrs("ColorGreen");
            FormulaData VtxM20 = IF(trSum20 == 0d, 0d, SUM(ABS(LOW - REF(HIGH, 1d)), 40d) / trSum20);
            VtxM20.Name = "VtxM20";
            VtxM20.SetAttrs("ColorRed");
            FormulaData OST20 = VtxP20 - VtxM20;
            OST20.Name = "OST20";
            OST20.SetAttrs("Colorstick");
            FormulaData trSum25 = SUM(ATR(1d), 50d);
            trSum25.Name = "trSum25";
            FormulaData VtxP25 = IF(trSum25 == 0d, 0d, SUM(ABS(HIGH - REF(LOW, 1d)), 50d) / trSum25);
            VtxP25.Name = "VtxP25";
            VtxP25.SetAttrs("ColorGreen");
            FormulaData VtxM25 = IF(trSum25 == 0d, 0d, SUM(ABS(LOW - REF(HIGH, 1d)), 50d) / trSum25);
            VtxM25.Name = "VtxM25";
            VtxM25.SetAttrs("ColorRed");
            FormulaData OST25 = VtxP25 - VtxM25;
            OST25.Name = "OST25";
            OST25.SetAttrs("Colorstick");
            FormulaData trSum30 = SUM(ATR(1d), 60d);
            trSum30.Name = "trSum30";
            FormulaData VtxP30 = IF(trSum30 == 0d, 0d, SUM(ABS(HIGH - REF(LOW, 1d)), 60d) / trSum30);
            VtxP30.Name = "VtxP30";
            VtxP30.SetAttrs("ColorGreen");
            FormulaData VtxM30 = IF(trSum30 == 0d, 0d, SUM(ABS(LOW - REF(HIGH, 1d)), 60d) / trSum30);
            VtxM30.Name = "VtxM30";
            VtxM30.SetAttrs("ColorRed");
            FormulaData OST30 = VtxP30 - VtxM30;
            OST30.Name = "OST30";
            OST30.SetAttrs("Colorstick");
            FormulaData trSum35 = SUM(ATR(1d), 70d);
            trSum35.Name = "trSum35";
            FormulaData VtxP35 = IF(trSum35 == 0d, 0d, SUM(ABS(HIGH - REF(LOW, 1d)), 70d) / trSum35);
            VtxP35.Name = "VtxP35";
            VtxP35.SetAttrs("ColorGreen");
            FormulaData VtxM35 = IF(trSum35 == 0d, 0d, SUM(ABS(LOW - REF(HIGH, 1d)), 70d) / trSum35);
            VtxM35.Name = "VtxM35";
            VtxM35.SetAttrs("ColorRed");
            FormulaData OST35 = VtxP35 - VtxM35;
            OST35.Name = "OST35";
            OST35.SetAttrs("Colorstick");
            FormulaData trSum40 = SUM(ATR(1d), 80d);
            trSum40.Name = "trSum40";
            FormulaData VtxP40 = IF(trSum40 == 0d, 0d, SUM(ABS(HIGH - REF(LOW, 1d)), 80d) / trSum40);
            VtxP40.Name = "VtxP40";
            VtxP40.SetAttrs("ColorGreen");
            FormulaData VtxM40 = IF(trSum40 == 0d, 0d, SUM(ABS(LOW - REF(HIGH, 1d)), 80d) / trSum40);
            VtxM40.Name = "VtxM40";
            VtxM40.SetAttrs("ColorRed");
            FormulaData OST40 = VtxP40 - VtxM40;
            OST40.Name = "OST40";
            OST40.SetAttrs("Colorstick");
            FormulaData trSum45 = SUM(ATR(1d), 90d);
            trSum45.Name = "trSum45";
            FormulaData VtxP45 = IF(trSum45 == 0d, 0d, SUM(ABS(HIGH - REF(LOW, 1d)), 90d) / trSum45);
            VtxP45.Name = "VtxP45";
            VtxP45.SetAttrs("ColorGreen");
            FormulaData VtxM45 = IF(trSum45 == 0d, 0d, SUM(ABS(LOW - REF(HIGH, 1d)), 90d) / trSum45);
            VtxM45.Name = "VtxM45";
            VtxM45.SetAttrs("ColorRed");
            FormulaData OST45 = VtxP45 - VtxM45;
            OST45.Name = "OST45";
            OST45.SetAttrs("Colorstick");
            FormulaData trSum50 = SUM(ATR(1d), 100d);
            trSum50.Name = "trSum50";
            FormulaData VtxP50 = IF(trSum50 == 0d, 0d, SUM(ABS(HIGH - REF(LOW, 1d)), 100d) / trSum50);
            VtxP50.Name = "VtxP50";
            VtxP50.SetAttrs("ColorGreen");
            FormulaData VtxM50 = IF(trSum50 == 0d, 0d, SUM(ABS(LOW - REF(HIGH, 1d)), 100d) / trSum50);
            VtxM50.Name = "VtxM50";
            VtxM50.SetAttrs("ColorRed");
            FormulaData OST50 = VtxP50 - VtxM50;
            OST50.Name = "OST50";
            OST50.SetAttrs("Colorstick");
            FormulaData width = 11d;
            width.Name = "width";
            FormulaData lowest = 0d;
            lowest.Name = "lowest";
            FormulaData highest = 110d;
            highest.Name = "highest";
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
            FormulaData TYP = (HIGH + LOW + CLOSE) / 3d;
            TYP.Name = "TYP";
            // Each vote is 1 when its oscillator is at or above zero. An OST of exactly 0 also
            // counts as 1, and that includes the zero-denominator case where both lines were
            // forced to 0.
            FormulaData A5 = IF(OST5 >= 0d, 1d, 0d);
            A5.Name = "A5";
            FormulaData A10 = IF(OST10 >= 0d, 1d, 0d);
            A10.Name = "A10";
            FormulaData A15 = IF(OST15 >= 0d, 1d, 0d);
            A15.Name = "A15";
            FormulaData A20 = IF(OST20 >= 0d, 1d, 0d);
            A20.Name = "A20";
            FormulaData A25 = IF(OST25 >= 0d, 1d, 0d);
            A25.Name = "A25";
            FormulaData A30 = IF(OST30 >= 0d, 1d, 0d);
            A30.Name = "A30";
            FormulaData A35 = IF(OST35 >= 0d, 1d, 0d);
            A35.Name = "A35";
            FormulaData A40 = IF(OST40 >= 0d, 1d, 0d);
            A40.Name = "A40";
            FormulaData A45 = IF(OST45 >= 0d, 1d, 0d);
            A45.Name = "A45";
            FormulaData A50 = IF(OST50 >= 0d, 1d, 0d);
            A50.Name = "A50";
            // Ten votes multiplied by 10 give a score from 0 to 100 in steps of 10. For example,
            // seven non-negative oscillators and three negative ones give (7 × 1 + 3 × 0) × 10 =
            // 70, and all ten give 100.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10d;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Three-bar moving average of the score, used as the line the score is compared
            // against in the next step.
            FormulaData TotalA = MA(Total, 3d);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Total is passed as the first argument and TotalA as the second. Total only changes
            // in steps of 10, when the number of non-negative oscillators changes, so any movement
            // relative to TotalA comes from votes flipping across the ten windows.
            FormulaData Event = CROSSABOVE(Total, TotalA);
            Event.Name = "Event";
            Event.SetAttrs("width2,ColorGreen");
            // Event is the only series placed in the plot array, so it is the single output the
            // chart receives. The intermediate lines above would reach the chart only if they were
            // added to this array.
            FormulaData[] JalveVelPlots = new FormulaData[]{
                Event
            };

            return new FormulaPackage(JalveVelPlots, "");
        }

        /// <summary>
        /// Display name of the indicator. It matches the Name given to the single returned series.
        /// </summary>
        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        { 
            get { return ""; } 
        }
    }
}
