/*
 * Builds a trade state series from a setup scan, an optional limit-price entry and an exit script
 * supplied as a parameter. The setup script receives X and Y. The entry either takes the setup bar
 * directly or requires the next bar's low to reach a price Z percent below the prior close.
 * SCALEINLT then merges entry and exit into the single returned state series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    [UserCategory("Connors")]
	public class ETFBB_System : FormulaBase
	{

        public double X;
        public double Y;
        public double Z;
        /// <summary>
        /// Script parameter whose text is evaluated as a formula by FML in Run, so any scan
        /// returning a signal can serve as the exit.
        /// </summary>
        public string EXITSCRIPT = "";
        
		public ETFBB_System()
		{
            
			this.AddParam("X", "0.1", "-1000", "1000", "%B value must be under X for Y days in a row", FormulaParamType.Generic);
            this.AddParam("Y", "2", "0", "100", "%B value must be under X for Y days in a row", FormulaParamType.Generic);
            this.AddParam("Z", "1", "0", "100", "Limit %", FormulaParamType.Generic);

            this.AddParam("EXITSCRIPT", "Scan.PBGTX(5,1,0.75)", "", "", "", FormulaParamType.Script);

		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;


            FormulaData setup = FML("Scan.ETFBB_Setups(X,Y)");
            setup.Name = "setup";

            // The limit is Z percent under the previous close: Z = 1 and a prior close of 50 give
            // 0.99 * 50 = 49.5.
            FormulaData limit = ((100.0 - Z) / 100.0) * REF(C,1);
            limit.Name = "limit";

            // With Z non-zero, entry needs a setup on the previous bar and a low at or below the
            // limit on this bar; with Z = 0, the setup bar itself is the entry.
            FormulaData entrysig = IF(Z != 0, REF(setup, 1.0) == 1.0 & L <= limit, setup == 1.0);
            entrysig.Name = "entrysig";

            FormulaData exitsig = FML(EXITSCRIPT);
            exitsig.Name = "exitsig";

            // Entry and exit are merged into one state series, which is the only output.
            FormulaData system = SCALEINLT(entrysig, exitsig, 1);
            system.Name = "system";
                
            return new FormulaPackage(new FormulaData[] { system }, "");


		}

		public override string LongName
		{
            get { return "ETF Trading with Bollinger Bands State"; }
		}

		public override string Description
		{
            get { return "Indicator that shows the ETF Trading with Bollinger Bands system. Add this indicator to a chart sub area to see all times the stock was traded by the system. A 1 value is shown when the system is in a trade and a 0 value is show at all other times."; }
		}
	}
    
}
