using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_2_EMA_OC2 : FormulaBase
	{
		public double N1;
		public double N2;


		public HK_2_EMA_OC2()
			: base()
		{
			 
			AddParam("N1", @"12", @"0", @"100", @"", FormulaParamType.Double);
			 
			AddParam("N2", @"26", @"0", @"200", @"", FormulaParamType.Double);
			
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// Set before the series below read O and C.
			this.DataProvider = DP;
			 
			FormulaData MA1 = EMA((O + C) / 2, N1);
			MA1.Name = @"MA1";
			MA1.SetAttrs(@"Width2,ColorBlue");
			 
			FormulaData MA2 = EMA((O + C) / 2, N2);
			MA2.Name = @"MA2";
			MA2.SetAttrs(@"Width2,ColorRed");
			 
			// The two fill conditions exclude each other, so each bar gets at most one fill, and
			// bars where MA1 equals MA2 get none.
			FormulaData f0003 = FILLRGN(MA1 > MA2, MA1, MA2);
			f0003.SetAttrs(@"ExtendLR,Brush#250000FF");
			 
			FormulaData f0004 = FILLRGN(MA2 > MA1, MA2, MA1);
			f0004.SetAttrs(@"ExtendLR,Brush#25FF0000");
			
			return new FormulaPackage(new FormulaData[] {MA1,MA2,f0003,f0004}, "");
			
		}

        public override string LongName
        {
			get { return "MA's"; }
        }

        public override string Description
        {
			get { return ""; }
        }

    }
}
