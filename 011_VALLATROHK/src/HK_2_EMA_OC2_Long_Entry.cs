using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_2_EMA_OC2_Long_Entry : FormulaBase
	{
		public double N1;
		public double N2;


		public HK_2_EMA_OC2_Long_Entry()
			: base()
		{
			 
			AddParam("N1", @"12", @"0", @"100", @"", FormulaParamType.Double);
			 
			AddParam("N2", @"26", @"0", @"200", @"", FormulaParamType.Double);
			
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			 
			// With O 10 and C 12, the midpoint fed to both averages is 11, so MA1 and MA2 differ
			// only in period.
			FormulaData MA1 = EMA((O + C) / 2, N1);
			MA1.Name = @"MA1";
			MA1.SetAttrs(@"Width2,ColorGreen");
			 
			FormulaData MA2 = EMA((O + C) / 2, N2);
			MA2.Name = @"MA2";
			MA2.SetAttrs(@"Width2,ColorRed");
			 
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
