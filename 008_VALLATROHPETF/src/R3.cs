using System.ComponentModel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HPETF
{
    /// <summary>
    /// Chart overlay for the R3 strategy. It reads every signal column from HPETF.R3System by name
    /// and draws one icon per signal. If a column is renamed there, it must be renamed here too.
    /// </summary>
    [UserCategory("Scans")]
    public class R3Overlay : FormulaBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public R3Overlay()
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

            // Long entry icons go 1% below the bar's low so they sit clear of the candle. For
            // example, a low of 50.00 puts the icon at 49.50.
            var LongBreak1 = DRAWICONUP(FML("HPETF.R3System[Long1]"), L-0.01*L);
            var LongBreak2 = DRAWICONUP(FML("HPETF.R3System[Long2]"), L - 0.01 * L);
            // The long exit uses a down icon 1% above the high. A high of 80.00 places it at
            // 80.80, so exits and entries appear on opposite sides of the bar.
            var LongExit = DRAWICONDN(FML("HPETF.R3System[LongExit]"), H + 0.01 * H);
            // Short entries point down and sit above the bar, mirroring the long entries. Both
            // short entry kinds share the 1% offset, so on a bar where both fire the icons
            // overlap.
            var ShortBreak1 = DRAWICONDN(FML("HPETF.R3System[Short1]"), H + 0.01 * H);
            var ShortBreak2 = DRAWICONDN(FML("HPETF.R3System[Short2]"), H + 0.01 * H);
            // The short exit is drawn as an up icon below the low, the same placement as a long
            // entry. On a chart with both sides active, the icon's position alone does not tell a
            // short exit from a long entry.
            var ShortExit = DRAWICONUP(FML("HPETF.R3System[ShortExit]"), L - 0.01 * L);
            


            // The output order is long first, then short. Consumers that read outputs by position
            // depend on this order.
            return new FormulaPackage(LongBreak1, LongBreak2, LongExit, ShortBreak1, ShortBreak2, ShortExit);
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
    /// Single-signal scan for the first R3 long entry. Every scan in this file names its output
    /// "Event", which is the one name a scan result is read under.
    /// </summary>
    [UserCategory("Scans")]
    public class R3LongEntry1 : FormulaBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public R3LongEntry1()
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

            // The bracketed name selects one output column of HPETF.R3System. A misspelt column
            // name is only detected when the formula runs.
            var Event = FML("HPETF.R3System[Long1]");
            // This overwrites the name "Long1" carried from the source formula, so every scan
            // exposes the same output name.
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
    public class R3LongEntry2 : FormulaBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public R3LongEntry2()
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

            var Event = FML("HPETF.R3System[Long2]");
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
    /// Scan for the R3 long exit alone. It fires on exit bars whether or not a long position was
    /// open, because it reads the raw exit column and not a held state.
    /// </summary>
    [UserCategory("Scans")]
    public class R3LongExit : FormulaBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public R3LongExit()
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

            var Event = FML("HPETF.R3System[LongExit]");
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
    /// Scan that fires when either R3 long entry kind occurs on a bar.
    /// </summary>
    [UserCategory("Scans")]
    public class R3LongEntryCombined : FormulaBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public R3LongEntryCombined()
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

            // The bitwise OR of the two signal series is true on any bar where at least one entry
            // is true. A bar where both are true still yields a single hit.
            var Event = FML("HPETF.R3System[Long1]")|FML("HPETF.R3System[Long2]");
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
    /// Scan for the first R3 short entry. It mirrors R3LongEntry1 with the short column.
    /// </summary>
    [UserCategory("Scans")]
    public class R3ShortEntry1 : FormulaBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public R3ShortEntry1()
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

            var Event = FML("HPETF.R3System[Short1]");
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
    public class R3ShortEntry2 : FormulaBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public R3ShortEntry2()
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

            var Event = FML("HPETF.R3System[Short2]");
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
    /// Scan for the R3 short exit. Like the long exit scan, it does not check that a short position
    /// was held.
    /// </summary>
    [UserCategory("Scans")]
    public class R3ShortExit : FormulaBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public R3ShortExit()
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

            var Event = FML("HPETF.R3System[ShortExit]");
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
    /// Combined short entry scan, the short-side counterpart of R3LongEntryCombined.
    /// </summary>
    [UserCategory("Scans")]
    public class R3ShortEntryCombined : FormulaBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public R3ShortEntryCombined()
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

            // True where either short entry column is true, reported once per bar.
            var Event = FML("HPETF.R3System[Short1]")|FML("HPETF.R3System[Short2]");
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
