using System.ComponentModel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HPETF
{
    /// <summary>
    /// Signal system for the %B strategy. It publishes named columns that PercentBOverlay and the
    /// PercentB scans look up by name. Renaming any Name here breaks those lookups.
    /// </summary>
    [UserCategory("Scans")]
    public class PercentBSystem : FormulaBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public PercentBSystem()
        {
            
        }
        /// <summary>
        /// Run the formula
        /// </summary>
        /// <param name="DP">data provider that holds the input data for the formula</param>
        /// <returns>a collection of output, <see cref="FormulaPackage"/></returns>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            //long
            FormulaData Above200 = C > MA(C, 200);
            Above200.Name = "Above200";
            // %B over 5 bars with a band width of 1, read from the B column of the PercentB
            // formula. Values below 0 or above 1 mean the close is outside the band.
            FormulaData PercentB = FML("PercentB(5, 1)[B]");
            PercentB.Name = "B";
            // This is the same %B series shifted back by one and two bars, so each bar can test
            // the two bars before it.
            FormulaData PercentB1 = REF(PercentB, 1);
            PercentB1.Name = "B1";
            FormulaData PercentB2 = REF(PercentB, 2);
            PercentB2.Name = "B2";

            // 0.2 is the oversold threshold for longs. For example, a %B of 0.15 passes and 0.25
            // does not.
            FormulaData BCond = PercentB < 0.2;
            BCond.Name = "BCond";
            FormulaData B1Cond = PercentB1 < 0.2;
            B1Cond.Name = "B1Cond";
            FormulaData B2Cond = PercentB2 < 0.2;
            B2Cond.Name = "B2Cond";

            // The first long entry needs the close above the 200-bar average and %B under 0.2 on
            // this bar and each of the previous two bars. For example, %B values of 0.1, 0.18 and
            // 0.05 qualify, but 0.1, 0.21 and 0.05 do not.
            FormulaData Long1 = Above200 & BCond & B1Cond & B2Cond;
            Long1.Name = "Long1";
            // The second long entry needs only today's %B under 0.2. Every bar that meets Long1
            // therefore also meets Long2.
            FormulaData Long2 = Above200 & BCond;
            Long2.Name = "Long2";
            // The long exit is %B above 0.8, so the close is in the top fifth of the band. It does
            // not require the close to be above the 200-bar average.
            FormulaData LongExit = PercentB > 0.8;
            LongExit.Name = "LongExit";
            // Held state built from both entry kinds and the exit. The argument order is entry,
            // second entry, exit, and MDUMDDSystem uses the same order.
            FormulaData HoldLong = SEQUENCE(Long1, Long2, LongExit);
            HoldLong.Name = "HoldLong";

            //short
            FormulaData Below200 = C < MA(C, 200);
            Below200.Name = "Below200";

            // 0.8 is the overbought threshold for shorts, mirroring the 0.2 threshold used for
            // longs.
            FormulaData SBCond = PercentB > 0.8;
            SBCond.Name = "SBCond";
            FormulaData SB1Cond = PercentB1 > 0.8;
            SB1Cond.Name = "SB1Cond";
            FormulaData SB2Cond = PercentB2 > 0.8;
            SB2Cond.Name = "SB2Cond";

            // The first short entry needs %B above 0.8 on this bar and each of the previous two
            // bars, all under a close below the 200-bar average.
            FormulaData Short1 = Below200 & SBCond & SB1Cond & SB2Cond;
            Short1.Name = "Short1";
            FormulaData Short2 = Below200 & SBCond;
            Short2.Name = "Short2";
            // The short exit uses the same 0.2 test as the long entry. A bar can therefore exit a
            // short and, if the trend filter flips, also qualify as a long entry.
            FormulaData ShortExit = PercentB < 0.2;
            ShortExit.Name = "ShortExit";
            FormulaData HoldShort = SEQUENCE(Short1, Short2, ShortExit);
            HoldShort.Name = "HoldShort";
            // The order of these outputs is part of the formula's contract. Only the names are
            // used by the overlay and scans in this file, but positional readers need the order.
            return new FormulaPackage(Long1, Long2, LongExit, HoldLong, Short1, Short2, ShortExit, HoldShort);
        }
        public override string LongName
        {
            get { return ""; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
    /// <summary>
    /// Chart overlay for PercentBSystem. Its layout and 1% icon offsets match R3Overlay.
    /// </summary>
    [UserCategory("Scans")]
    public class PercentBOverlay : FormulaBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public PercentBOverlay()
        {
           
        }
        /// <summary>
        /// Run the formula
        /// </summary>
        /// <param name="DP">data provider that holds the input data for the formula</param>
        /// <returns>a collection of output, <see cref="FormulaPackage"/></returns>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Entry icons sit 1% below the low, so a low of 20.00 gives 19.80.
            var LongBreak1 = DRAWICONUP(FML("HPETF.PercentBSystem[Long1]"), L-0.01*L);
            var LongBreak2 = DRAWICONUP(FML("HPETF.PercentBSystem[Long2]"), L-0.01*L);
            // The exit icon sits 1% above the high, so a high of 20.00 gives 20.20.
            var LongExit = DRAWICONDN(FML("HPETF.PercentBSystem[LongExit]"), H+0.01*H);
            var ShortBreak1 = DRAWICONDN(FML("HPETF.PercentBSystem[Short1]"), H + 0.01 * H);
            var ShortBreak2 = DRAWICONDN(FML("HPETF.PercentBSystem[Short2]"), H + 0.01 * H);
            // The short exit icon is placed below the bar, the same placement as the long entries.
            var ShortExit = DRAWICONUP(FML("HPETF.PercentBSystem[ShortExit]"), L - 0.01*L);

            return new FormulaPackage(LongBreak1, LongBreak2, LongExit,ShortBreak1, ShortBreak2, ShortExit);
        }
        public override string LongName
        {
            get { return ""; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
    /// <summary>
    /// Scan for the three-bar %B long entry. Since Long1 implies Long2, its hits are always a
    /// subset of PercentBLongEntry2's hits.
    /// </summary>
    [UserCategory("Scans")]
    public class PercentBLongEntry1 : FormulaBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public PercentBLongEntry1()
        {
            
        }
        /// <summary>
        /// Run the formula
        /// </summary>
        /// <param name="DP">data provider that holds the input data for the formula</param>
        /// <returns>a collection of output, <see cref="FormulaPackage"/></returns>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // The column name must match the Name set in PercentBSystem.
            var Event = FML("HPETF.PercentBSystem[Long1]");
            Event.Name = "Event";

            return new FormulaPackage(Event);
        }
        public override string LongName
        {
            get { return ""; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
    [UserCategory("Scans")]
    public class PercentBLongEntry2 : FormulaBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public PercentBLongEntry2()
        {

        }
        /// <summary>
        /// Run the formula
        /// </summary>
        /// <param name="DP">data provider that holds the input data for the formula</param>
        /// <returns>a collection of output, <see cref="FormulaPackage"/></returns>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            var Event = FML("HPETF.PercentBSystem[Long2]");
            Event.Name = "Event";

            return new FormulaPackage(Event);
        }
        public override string LongName
        {
            get { return ""; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
    /// <summary>
    /// Scan for bars with %B above 0.8. It ignores whether a long position was actually held.
    /// </summary>
    [UserCategory("Scans")]
    public class PercentBLongExit : FormulaBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public PercentBLongExit()
        {

        }
        /// <summary>
        /// Run the formula
        /// </summary>
        /// <param name="DP">data provider that holds the input data for the formula</param>
        /// <returns>a collection of output, <see cref="FormulaPackage"/></returns>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            var Event = FML("HPETF.PercentBSystem[LongExit]");
            Event.Name = "Event";

            return new FormulaPackage(Event);
        }
        public override string LongName
        {
            get { return ""; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
    /// <summary>
    /// Scan for either %B long entry on a bar. It is true where Long1 or Long2 is true.
    /// </summary>
    [UserCategory("Scans")]
    public class PercentBLongEntryCombined : FormulaBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public PercentBLongEntryCombined()
        {

        }
        /// <summary>
        /// Run the formula
        /// </summary>
        /// <param name="DP">data provider that holds the input data for the formula</param>
        /// <returns>a collection of output, <see cref="FormulaPackage"/></returns>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // OR of the two entry series, giving at most one hit per bar.
            var Event = FML("HPETF.PercentBSystem[Long1]") | FML("HPETF.PercentBSystem[Long2]");
            Event.Name = "Event";

            return new FormulaPackage(Event);
        }
        public override string LongName
        {
            get { return ""; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
    /// <summary>
    /// Scan for the three-bar %B short entry, the mirror of PercentBLongEntry1.
    /// </summary>
    [UserCategory("Scans")]
    public class PercentBShortEntry1 : FormulaBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public PercentBShortEntry1()
        {

        }
        /// <summary>
        /// Run the formula
        /// </summary>
        /// <param name="DP">data provider that holds the input data for the formula</param>
        /// <returns>a collection of output, <see cref="FormulaPackage"/></returns>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            var Event = FML("HPETF.PercentBSystem[Short1]");
            Event.Name = "Event";

            return new FormulaPackage(Event);
        }
        public override string LongName
        {
            get { return ""; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
    [UserCategory("Scans")]
    public class PercentBShortEntry2 : FormulaBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public PercentBShortEntry2()
        {

        }
        /// <summary>
        /// Run the formula
        /// </summary>
        /// <param name="DP">data provider that holds the input data for the formula</param>
        /// <returns>a collection of output, <see cref="FormulaPackage"/></returns>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            var Event = FML("HPETF.PercentBSystem[Short2]");
            Event.Name = "Event";

            return new FormulaPackage(Event);
        }
        public override string LongName
        {
            get { return ""; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
    /// <summary>
    /// Scan for the %B short exit, which is %B below 0.2. It does not check for an open short.
    /// </summary>
    [UserCategory("Scans")]
    public class PercentBShortExit : FormulaBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public PercentBShortExit()
        {

        }
        /// <summary>
        /// Run the formula
        /// </summary>
        /// <param name="DP">data provider that holds the input data for the formula</param>
        /// <returns>a collection of output, <see cref="FormulaPackage"/></returns>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            var Event = FML("HPETF.PercentBSystem[ShortExit]");
            Event.Name = "Event";

            return new FormulaPackage(Event);
        }
        public override string LongName
        {
            get { return ""; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
    /// <summary>
    /// Scan for either %B short entry on a bar.
    /// </summary>
    [UserCategory("Scans")]
    public class PercentBShortEntryCombined : FormulaBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public PercentBShortEntryCombined()
        {

        }
        /// <summary>
        /// Run the formula
        /// </summary>
        /// <param name="DP">data provider that holds the input data for the formula</param>
        /// <returns>a collection of output, <see cref="FormulaPackage"/></returns>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            var Event = FML("HPETF.PercentBSystem[Short1]")|FML("HPETF.PercentBSystem[Short2]");
            Event.Name = "Event";

            return new FormulaPackage(Event);
        }
        public override string LongName
        {
            get { return ""; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
}
