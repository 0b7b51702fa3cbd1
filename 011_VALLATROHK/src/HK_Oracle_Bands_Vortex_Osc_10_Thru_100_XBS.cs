/*
 * Computes a vortex-style oscillator at ten periods, counts how many are non-negative, and flags
 * bars where that count drops below its short moving average. VortexOscillator builds each series
 * from summed price movement over summed range. Run scales the count to 0–100, adds fixed
 * horizontal bands on that scale, and returns only the event series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Vortex_Osc_10_Thru_100_XBS : FormulaBase
    {
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData[] oscillators = new FormulaData[10];
            // Period is 10*(i+1), giving 10 to 100. The name suffix is 5*(i+1), so period 10 gets
            // names ending "5".
            for (int i = 0; i < oscillators.Length; i++)
            {
                double period = (i + 1) * 10;
                oscillators[i] = VortexOscillator(period, ((i + 1) * 5).ToString());
            }

            FormulaData width = (FormulaData)11d;
            width.Name = "width";
            FormulaData lowest = (FormulaData)0d;
            lowest.Name = "lowest";
            FormulaData highest = (FormulaData)110d;
            highest.Name = "highest";
            // With 110, 0 and 11, bandWidth comes out as 10.
            FormulaData bandWidth = (highest - lowest) / width;
            bandWidth.Name = "BandWidth";

            FormulaData band = highest;
            // Eleven subtractions of 10 from 110 give band1 = 100 down to band11 = 0, matching the
            // 0–100 scale of Total.
            for (int i = 1; i <= 11; i++)
            {
                band = band - bandWidth;
                band.Name = "band" + i;
                band.SetAttrs("Width2,ColorBlack");
            }

            ((HIGH + LOW + CLOSE) / (FormulaData)3d).Name = "TYP";

            FormulaData total = null;
            for (int i = 0; i < oscillators.Length; i++)
            {
                // Zero counts as above, so an oscillator contributes 1 whenever upward movement at
                // least equals downward movement.
                FormulaData above = IF(oscillators[i] >= (FormulaData)0d, (FormulaData)1d, (FormulaData)0d);
                above.Name = "A" + ((i + 1) * 5);
                // Seeding from null lets the first flag start the sum without adding a constant
                // zero.
                total = total is null ? above : total + above;
            }

            // Scaling by 10 maps the count to 0–100; for example, seven non-negative oscillators
            // give 70.
            total = total * (FormulaData)10d;
            total.Name = "Total";
            total.SetAttrs("Width2,ColorBlack");

            FormulaData totalAverage = MA(total, 3d);
            totalAverage.Name = "TotalA";
            totalAverage.SetAttrs("Width2,ColorRed");

            // This is the only series returned.
            FormulaData signal = CROSSBELOW(total, totalAverage);
            signal.Name = "Event";
            signal.SetAttrs("width2,ColorRed");

            return new FormulaPackage(new FormulaData[] { signal }, "");
        }

        private FormulaData VortexOscillator(double period, string suffix)
        {
            FormulaData trueRangeSum = SUM(ATR(1d), period);
            trueRangeSum.Name = "trSum" + suffix;

            // Returns 0 instead of dividing by zero when the summed range is zero.
            FormulaData plus = IF(trueRangeSum == (FormulaData)0d, (FormulaData)0d,
                SUM(ABS(HIGH - REF(LOW, 1d)), period) / trueRangeSum);
            plus.Name = "VtxP" + suffix;
            plus.SetAttrs("ColorGreen");

            FormulaData minus = IF(trueRangeSum == (FormulaData)0d, (FormulaData)0d,
                SUM(ABS(LOW - REF(HIGH, 1d)), period) / trueRangeSum);
            minus.Name = "VtxM" + suffix;
            minus.SetAttrs("ColorRed");

            FormulaData oscillator = plus - minus;
            oscillator.Name = "OST" + suffix;
            oscillator.SetAttrs("Colorstick");
            return oscillator;
        }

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
