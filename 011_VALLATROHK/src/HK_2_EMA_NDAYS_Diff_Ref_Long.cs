using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_2_EMA_NDAYS_Diff_Ref_Long : FormulaBase
	{
		public double N1;
		public double R1;


		public HK_2_EMA_NDAYS_Diff_Ref_Long()
			: base()
		{
			 
			AddParam("N1", @"10", @"2", @"300", @"", FormulaParamType.Double);
			 
			AddParam("R1", @"1", @"1", @"50", @"", FormulaParamType.Double);
			
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned first, since the series below read prices and DP is Run's only input.
			this.DataProvider = DP;
			 
			FormulaData MA1 = EMA((OPEN + CLOSE) / 2, N1);
			MA1.Name = @"MA1";
			MA1.SetAttrs(@"width2,ColorBlue");
			 
			FormulaData MA1R = EMA(REF((OPEN + CLOSE) / 2, R1), N1);
			MA1R.Name = @"MA1R";
			MA1R.SetAttrs(@"width2,ColorRed");
			 
			// MA1 and MA1R feed this series, but only Event goes into the returned package.
			FormulaData Event = CROSSABOVE(MA1,MA1R);
			Event.Name = @"Event";
			Event.SetAttrs(@"width2,ColorGreen");
			
			return new FormulaPackage(new FormulaData[] {Event}, "");
			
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
