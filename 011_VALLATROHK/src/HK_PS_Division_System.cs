/*
 * Three indicators share one trend test. The linear-regression slope of the close over N bars,
 * divided by the close, is compared with its own N2-bar moving average. The most recent bar where
 * it was above that average, against the most recent where it was below, decides whether Long or
 * Short is on. HK_PS_Division_System outputs both states and their fills. The _Long and _Short
 * classes output the fills plus an Event series that marks where their side changes state.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Division_System : FormulaBase
    {
        /// <summary>
        /// N is the regression length and N2 the averaging length for var1. No code in this class
        /// assigns them, so they hold what the parameters registered in the constructor supply.
        /// </summary>
        public double N;
        public double N2;

        public HK_PS_Division_System()
        {
            // Registers N with a default of 63 and N2 with a default of 13, each an integer within
            // 2 to 100.
            AddParam("N", "63", "2", "100", "", FormulaParamType.Integer);
            AddParam("N2", "13", "2", "100", "", FormulaParamType.Integer);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            // Dividing the slope by the close makes it relative to price. A slope of 0.5 per bar
            // at a close of 50 gives 0.01, the same as a slope of 2 at 200, so the series compares
            // across price levels.
            FormulaData var1 = SLOPELR(C, N) / C;
            var1.Name = "var1";
            // a and b use strict comparisons, so on a bar where var1 equals its average neither
            // holds.
            FormulaData a = var1 > MA(var1, N2);
            a.Name = "a";
            FormulaData b = var1 < MA(var1, N2);
            b.Name = "b";
            // The smaller BARSSINCE count belongs to the more recent event. With a 2 bars ago and
            // b 7 bars ago, Long is on. Long and Short are never on together.
            FormulaData Long = BARSSINCE(a) < BARSSINCE(b);
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");

            FormulaData Short = BARSSINCE(a) > BARSSINCE(b);
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");

            FormulaData fillLong = FILLRGN(Long > 0, 0, Long);
            fillLong.SetAttrs("Brush#50008000");
            FormulaData fillShort = FILLRGN(Short > 0, 0, Short);
            fillShort.SetAttrs("Brush#50800000");

            // This class returns the two state lines and both fills. The Long and Short variants
            // below return the fills and an Event instead.
            FormulaData[] fd = new FormulaData[]
            {
                Long,
                Short,
                fillLong,
                fillShort,
            };

            return new FormulaPackage(fd, "");
        }

        #region Meta-Data
        public override string LongName { get { return "System"; } }
        public override string Description { get { return ""; } }
        #endregion
    }

    [UserCategory("HK")]
    public class HK_PS_Division_System_Long : FormulaBase
    {
        public double N;
        public double N2;

        public HK_PS_Division_System_Long()
        {
            AddParam("N", "63", "2", "100", "", FormulaParamType.Integer);
            AddParam("N2", "13", "2", "100", "", FormulaParamType.Integer);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            FormulaData var1 = SLOPELR(C, N) / C;
            var1.Name = "var1";
            FormulaData a = var1 > MA(var1, N2);
            a.Name = "a";
            FormulaData b = var1 < MA(var1, N2);
            b.Name = "b";
            FormulaData Long = BARSSINCE(a) < BARSSINCE(b);
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");

            FormulaData Short = BARSSINCE(a) > BARSSINCE(b);
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");

            FormulaData fillLong = FILLRGN(Long > 0, 0, Long);
            fillLong.SetAttrs("Brush#50008000");
            FormulaData fillShort = FILLRGN(Short > 0, 0, Short);
            fillShort.SetAttrs("Brush#50800000");
            // Long is built from a comparison, and 0.5 lies between its false and true values, so
            // CROSS marks the bar where the long state changes. Everything before this line
            // matches HK_PS_Division_System.
            FormulaData Event = CROSS(Long, 0.5);
            Event.Name = "Event";

            FormulaData[] fd = new FormulaData[]
            {
                fillLong,
                fillShort,
                Event,
            };

            return new FormulaPackage(fd, "");
        }

        #region Meta-Data
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
        #endregion
    }

    [UserCategory("HK")]
    public class HK_PS_Division_System_Short : FormulaBase
    {
        public double N;
        public double N2;

        public HK_PS_Division_System_Short()
        {
            AddParam("N", "63", "2", "100", "", FormulaParamType.Integer);
            AddParam("N2", "13", "2", "100", "", FormulaParamType.Integer);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            FormulaData var1 = SLOPELR(C, N) / C;
            var1.Name = "var1";
            FormulaData a = var1 > MA(var1, N2);
            a.Name = "a";
            FormulaData b = var1 < MA(var1, N2);
            b.Name = "b";
            FormulaData Long = BARSSINCE(a) < BARSSINCE(b);
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");

            FormulaData Short = BARSSINCE(a) > BARSSINCE(b);
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");

            FormulaData fillLong = FILLRGN(Long > 0, 0, Long);
            fillLong.SetAttrs("Brush#50008000");
            FormulaData fillShort = FILLRGN(Short > 0, 0, Short);
            fillShort.SetAttrs("Brush#50800000");
            // Same as the Long variant, except that Event follows Short.
            FormulaData Event = CROSS(Short, 0.5);
            Event.Name = "Event";

            FormulaData[] fd = new FormulaData[]
            {
                fillLong,
                fillShort,
                Event,
            };

            return new FormulaPackage(fd, "");
        }

        #region Meta-Data
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
        #endregion
    }
}
