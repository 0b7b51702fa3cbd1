/*
 * Five chart formulas that turn event scripts into bar counts. Each Run first stores the data
 * provider. It then either evaluates a scan script through FML or builds a condition from the
 * close and its moving average, and passes the result to BARSSINCE or BARSSINCEWITHRESET. The
 * single counted series is the only output. The two violation formulas mirror each other: one
 * starts counting at the scan signal and clears when the close is back above the average, and the
 * other starts at a cross above the average and clears at the scan signal. In both, the same N
 * feeds the script call and the average.
 */
using System.Linq;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;

using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    [UserCategory("Morales and Kacher")]
    public class MK_BARSSINCE_PP : FormulaBase
    {
        /// <summary>
        /// Lookback named inside the scan script text; AddParam in the constructor registers it
        /// with default 10 and bounds 1 to 1000.
        /// </summary>
        public double N;

        public MK_BARSSINCE_PP()
        {
            this.AddParam("N", "10", "1", "1000", "", FormulaParamType.Generic);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored before anything else so that the FML script evaluation and BARSSINCE below
            // work against this provider's bars.
            this.DataProvider = DP;

            // The script text names N, so the scan runs with this formula's lookback rather than a
            // fixed one.
            FormulaData cond1 = FML("Scan.MK_PP(N)");
            cond1.Name = "cond1";

            // The counted series is built from cond1 alone; the same script-then-count steps
            // repeat in the reverse and gap formulas below.
            FormulaData BARSSINCE_ = BARSSINCE(cond1);

            return new FormulaPackage(new FormulaData[] { BARSSINCE_ }, "");

        }

        public override string LongName
        {
            get { return "Bars Since Pocket Pivot"; }
        }

        public override string Description
        {
            get { return "The number of bars since a Morales and Kacher Pocket Pivot.\n0: Not seen yet; 1: Seen Today; N: Seen N-1 bars ago.";}
        }
    }

    [UserCategory("Morales and Kacher")]
    public class MK_BARSSINCE_PP_REV : FormulaBase
    {
        public double N;

        public MK_BARSSINCE_PP_REV()
        {
            this.AddParam("N", "10", "1", "1000", "", FormulaParamType.Generic);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            FormulaData cond1 = FML("Scan.MK_PP_REV(N)");
            cond1.Name = "cond1";

            FormulaData BARSSINCE_ = BARSSINCE(cond1);

            return new FormulaPackage(new FormulaData[] { BARSSINCE_ }, "");

        }

        public override string LongName
        {
            get { return "Bars Since Reverse Pocket Pivot"; }
        }

        public override string Description
        {
            get { return "The number of bars since a Morales and Kacher Reverse Pocket Pivot.\n0: Not seen yet; 1: Seen Today; N: Seen N-1 bars ago."; }
        }
    }

    [UserCategory("Morales and Kacher")]
    public class MK_BARSSINCE_BGU : FormulaBase
    {
            /// <summary>
            /// No parameters are registered because the scan script here is called with an empty
            /// argument list.
            /// </summary>
            public MK_BARSSINCE_BGU()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            FormulaData cond1 = FML("Scan.MK_BGU()");
            cond1.Name = "cond1";

            FormulaData BARSSINCE_ = BARSSINCE(cond1);

            return new FormulaPackage(new FormulaData[] { BARSSINCE_ }, "");

        }

        public override string LongName
        {
            get { return "Bars Since Buyable Gap Up"; }
        }

        public override string Description
        {
            get { return "The number of bars since a Morales and Kacher Buyable Gap Up.\n0: Not seen yet; 1: Seen Today; N: Seen N-1 bars ago."; }
        }
    }

    [UserCategory("Morales and Kacher")]
    public class MK_BARSINVIOL : FormulaBase
    {
		public double N;

        public MK_BARSINVIOL()
        {
            this.AddParam("N", "10", "1", "1000", "", FormulaParamType.Generic);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            // Counting starts on bars where the scan reports a violation for the same N used by
            // the average below.
            FormulaData signalCond = FML("Scan.MK_MAVIOL(N)");
            signalCond.Name = "signalCond";

            // The count clears once the close is back above its N-bar simple average; for example,
            // a close of 51 against a 10-bar average of 50 resets it.
            FormulaData resetCond = C > MA(C, N);
            resetCond.Name = "resetCond";

            FormulaData BARSSINCEWITHRESET_ = BARSSINCEWITHRESET(signalCond, resetCond);

            return new FormulaPackage(new FormulaData[] { BARSSINCEWITHRESET_ }, "");

        }

        public override string LongName
        {
            get { return "Bars In Violation"; }
        }

        public override string Description
        {
            get { return "The number of bars the security has been in a Morales and Kacher moving average violation.\n0: Not currently in violation of moving average\n1: Violation occurred today\nN (N>1) : Violation occurred N-1 bars ago\n\nThe Morales and Kacher definition of a moving average violation, allows for some porosity around the moving average. The violation is defined as a move below the intraday low of the first day the stock closed below the moving average.\n\n"; }
        }
    }

    [UserCategory("Morales and Kacher")]
    public class MK_BARSOUTVIOL : FormulaBase
    {
		public double N;

        public MK_BARSOUTVIOL()
        {
            this.AddParam("N", "10", "1", "1000", "", FormulaParamType.Generic);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            // Counting starts on the bar where the close crosses above its N-bar average, the
            // reverse of the violation count above.
            FormulaData signalCond = CROSSABOVE(C, MA(C, N));
            signalCond.Name = "signalCond";

            // A fresh violation from the scan clears the count, so the value only grows while no
            // new violation has occurred since the recovery.
            FormulaData resetCond = FML("Scan.MK_MAVIOL(N)");
            resetCond.Name = "resetCond";

            FormulaData BARSSINCEWITHRESET_ = BARSSINCEWITHRESET(signalCond, resetCond);

            return new FormulaPackage(new FormulaData[] { BARSSINCEWITHRESET_ }, "");

        }

        public override string LongName
        {
            get { return "Bars Out of Violation"; }
        }

        public override string Description
        {
            get { return "Displays the number of bars that have occured since the security recovered from a Moving Average violation. An MA Violation is considered to be any move below the intraday low of the last bar that crossed below the MA."; }
        }
    }
}
