using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_2_EMA_NDAYS_Diff_Ref_MaXAMa_Long : FormulaBase
	{
		public double N1;
		public double N2;
		public double R1;
		public double R2;


		public HK_2_EMA_NDAYS_Diff_Ref_MaXAMa_Long()
			: base()
		{
			 
			AddParam("N1", @"4", @"2", @"300", @"", FormulaParamType.Double);
			 
			AddParam("N2", @"34", @"4", @"400", @"", FormulaParamType.Double);
			 
			AddParam("R1", @"1", @"1", @"50", @"", FormulaParamType.Double);
			 
			AddParam("R2", @"1", @"1", @"50", @"", FormulaParamType.Double);
			
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned before any series is built, because every expression below reads price
			// series and DP is the only input Run receives.
			this.DataProvider = DP;
			 
			FormulaData MA1 = EMA((OPEN + CLOSE) / 2, N1);
			MA1.Name = @"MA1";
			MA1.SetAttrs(@"width2,ColorBlue");
			 
			FormulaData MA1R = EMA(REF((OPEN + CLOSE) / 2, R1), N1);
			MA1R.Name = @"MA1R";
			MA1R.SetAttrs(@"width2,ColorRed");
			 
			FormulaData MA2 = EMA((OPEN + CLOSE) / 2, N2);
			MA2.Name = @"MA2";
			MA2.SetAttrs(@"width2,ColorBlue");
			 
			FormulaData MA2R = EMA(REF((OPEN + CLOSE) / 2, R2), N2);
			MA2R.Name = @"MA2R";
			MA2R.SetAttrs(@"width2,ColorRed");
			 
			// Argument order matters here. Swapping MA1 and MA2 gives the cross direction tested
			// by the Short variant, which uses CROSSBELOW on the same pair.
			FormulaData Event = CROSSABOVE(MA1,MA2);
			Event.Name = @"Event";
			Event.SetAttrs(@"Width2,ColorGreen");
			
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
