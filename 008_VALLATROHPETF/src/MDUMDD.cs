using System.ComponentModel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HPETF
{
    /// <summary>
    /// Signal system for the MDUMDD strategy. The overlay and scans read its columns by the names
    /// set here.
    /// </summary>
    [UserCategory("Scans")]
    public class MDUMDDSystem : FormulaBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public MDUMDDSystem()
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
            // The pullback condition is the close below its 5-bar average, tested with a strict
            // less-than.
            FormulaData Below5 = C < MA(C, 5);
            Below5.Name = "Below5";
            // A bar counts as lower only when its close is strictly below the previous close, so
            // an unchanged close does not count.
            FormulaData islower = C < REF(C, 1);
            islower.Name = "islower";
            // At least four of the last five bars must have closed lower. For example, the pattern
            // down, down, up, down, down qualifies, while three downs do not.
            FormulaData fouroffive = COUNT(islower, 5) >= 4;
            fouroffive.Name = "fouroffive";
           
            // The first long entry is an uptrend above the 200-bar average, a close below the
            // 5-bar average, and at least four down closes out of five.
            FormulaData Long1 = (Above200 & Below5 & fouroffive);
            Long1.Name = "Long1";
            // The long exit is the close back above the 5-bar average. It is the exact reverse of
            // Below5, apart from bars where the close equals the average.
            FormulaData LongExit = C > MA(C, 5);
            LongExit.Name = "LongExit";


            (SEQUENCE(Long1, LongExit)).Name = "TempLong";
            // The second long entry adds to the position when, still above the 200-bar average,
            // the close is below the close captured on the most recent Long1 bar. VALUEWHEN takes
            // that close from the last bar where Long1 was true.
            FormulaData Long2 = (Above200 & C < VALUEWHEN(C, Long1));
            Long2.Name = "Long2";
            // Argument order is entry, add-on entry, exit, matching PercentBSystem.
            FormulaData HoldLong = SEQUENCE(Long1, Long2, LongExit);
            HoldLong.Name = "HoldLong";
            //short
            FormulaData Below200 = C < MA(C, 200);
            Below200.Name = "Below200";
            // The short side mirrors the long side: a close below the 200-bar average, a close
            // above the 5-bar average, and at least four higher closes out of five.
            FormulaData Above5 = C > MA(C, 5);
            Above5.Name = "Above5";
            FormulaData ishigher = C > REF(C, 1);
            ishigher.Name = "ishigher";
            // At least four of the last five closes were strictly higher than the close before
            // them.
            FormulaData Sfouroffive = COUNT(ishigher, 5) >= 4;
            Sfouroffive.Name = "Sfouroffive";

            FormulaData Short1 = (Below200 & Above5 & Sfouroffive);
            Short1.Name = "Short1";
            FormulaData ShortExit = C < MA(C, 5);
            ShortExit.Name = "ShortExit";

            (SEQUENCE(Short1, ShortExit)).Name = "TempShort";
            // The second short entry fires when the close rises above the close of the most recent
            // Short1 bar while still below the 200-bar average.
            FormulaData Short2 = (Below200 & C > VALUEWHEN(C, Short1));
            Short2.Name = "Short2";
            FormulaData HoldShort = SEQUENCE(Short1, Short2, ShortExit);
            HoldShort.Name = "HoldShort";


            // The output order here differs from PercentBSystem, with the exit listed before the
            // second entry. Readers that go by position must account for this.
            return new FormulaPackage(Long1, LongExit, Long2, HoldLong, Short1, ShortExit, Short2, HoldShort);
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
    /// Chart overlay for MDUMDDSystem. It uses the same icon directions and 1% offsets as the other
    /// overlays.
    /// </summary>
    [UserCategory("Scans")]
    public class MDUMDDOverlay : FormulaBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public MDUMDDOverlay()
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

            // Entry icons sit 1% below the low, so a low of 100.00 gives 99.00.
            var LongBreak1 = DRAWICONUP(FML("HPETF.MDUMDDSystem[Long1]"), L-0.01*L);
            var LongBreak2 = DRAWICONUP(FML("HPETF.MDUMDDSystem[Long2]"), L-0.01*L);
            // The exit icon sits 1% above the high, so a high of 100.00 gives 101.00.
            var LongExit = DRAWICONDN(FML("HPETF.MDUMDDSystem[LongExit]"), H+0.01*H);
            var ShortBreak1 = DRAWICONDN(FML("HPETF.MDUMDDSystem[Short1]"), H + 0.01 * H);
            var ShortBreak2 = DRAWICONDN(FML("HPETF.MDUMDDSystem[Short2]"), H + 0.01 * H);
            var ShortExit = DRAWICONUP(FML("HPETF.MDUMDDSystem[ShortExit]"), L - 0.01*L);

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
    /// Scan for the first MDUMDD long entry, the four-of-five down-close pullback.
    /// </summary>
    [UserCategory("Scans")]
    public class MDUMDDLongEntry1 : FormulaBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public MDUMDDLongEntry1()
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

            var Event = FML("HPETF.MDUMDDSystem[Long1]");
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
    /// Scan for the MDUMDD add-on long entry. It can only fire after some earlier Long1 bar has set
    /// the reference close.
    /// </summary>
    [UserCategory("Scans")]
    public class MDUMDDLongEntry2 : FormulaBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public MDUMDDLongEntry2()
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

            var Event = FML("HPETF.MDUMDDSystem[Long2]");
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
    /// Scan for the close crossing back above the 5-bar average. It is not tied to an open
    /// position.
    /// </summary>
    [UserCategory("Scans")]
    public class MDUMDDLongExit : FormulaBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public MDUMDDLongExit()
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

            var Event = FML("HPETF.MDUMDDSystem[LongExit]");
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
    /// Scan for either MDUMDD long entry on a bar.
    /// </summary>
    [UserCategory("Scans")]
    public class MDUMDDLongEntryCombined : FormulaBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public MDUMDDLongEntryCombined()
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

            // OR of the two entry series, giving one hit per bar even when both are true.
            var Event = FML("HPETF.MDUMDDSystem[Long1]") | FML("HPETF.MDUMDDSystem[Long2]");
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
    /// Scan for the first MDUMDD short entry, the four-of-five up-close rally below the 200-bar
    /// average.
    /// </summary>
    [UserCategory("Scans")]
    public class MDUMDDShortEntry1 : FormulaBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public MDUMDDShortEntry1()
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

            var Event = FML("HPETF.MDUMDDSystem[Short1]");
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
    /// Scan for the MDUMDD add-on short entry, which needs an earlier Short1 bar as its reference
    /// close.
    /// </summary>
    [UserCategory("Scans")]
    public class MDUMDDShortEntry2 : FormulaBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public MDUMDDShortEntry2()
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

            var Event = FML("HPETF.MDUMDDSystem[Short2]");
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
