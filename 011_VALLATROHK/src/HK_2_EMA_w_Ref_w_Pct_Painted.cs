using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_2_EMA_w_Ref_w_Pct_Painted : FormulaBase
	{
		public double N1;
		public double N2;
		public double PCT1;
		public double PCT2;
		public double RB1;
		public double RB2;
		public double TYPE1;
		public double TYPE2;


		public HK_2_EMA_w_Ref_w_Pct_Painted()
			: base()
		{
			 
			AddParam("N1", @"4", @"2", @"500", @"", FormulaParamType.Double);
			 
			AddParam("N2", @"34", @"2", @"500", @"", FormulaParamType.Double);
			 
			AddParam("Pct1", @"1", @".8", @"1.2", @"", FormulaParamType.Double);
			 
			AddParam("Pct2", @"1", @".8", @"1.2", @"", FormulaParamType.Double);
			 
			AddParam("RB1", @"0", @"-10", @"10", @"", FormulaParamType.Double);
			 
			AddParam("RB2", @"0", @"-10", @"10", @"", FormulaParamType.Double);
			 
			AddParam("Type1", @"5", @"1", @"8", @"", FormulaParamType.Double);
			 
			AddParam("Type2", @"5", @"1", @"8", @"", FormulaParamType.Double);
			
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			 
			// Values 1 to 4 pick OPEN, HIGH, LOW or CLOSE, 5 to 7 pick the two midpoints or the
			// three-price mean, and any other value, such as 8 or 4.5, falls through to the
			// four-price mean. For example, TYPE1 = 7 with HIGH 12, LOW 8 and CLOSE 10 gives 10.
			FormulaData Data1 = IF(TYPE1 == 1, OPEN, IF(TYPE1 == 2, HIGH, IF(TYPE1 == 3, LOW, IF(TYPE1 == 4, CLOSE, IF(TYPE1 == 5, (OPEN + CLOSE) / 2, IF(TYPE1 == 6, (HIGH + LOW) / 2, IF(TYPE1 == 7, (HIGH + LOW + CLOSE) / 3, (OPEN + HIGH + LOW + CLOSE) / 4)))))));
			Data1.Name = @"Data1";
			 
			FormulaData Data2 = IF(TYPE2 == 1, OPEN, IF(TYPE2 == 2, HIGH, IF(TYPE2 == 3, LOW, IF(TYPE2 == 4, CLOSE, IF(TYPE2 == 5, (OPEN + CLOSE) / 2, IF(TYPE2 == 6, (HIGH + LOW) / 2, IF(TYPE2 == 7, (HIGH + LOW + CLOSE) / 3, (OPEN + HIGH + LOW + CLOSE) / 4)))))));
			Data2.Name = @"Data2";
			 
			// Scaling comes after averaging, so an EMA of 50 with PCT1 = 1.2 gives 60, and PCT1 =
			// 1 leaves the line unchanged.
			FormulaData MA1 = EMA(REF(Data1, RB1), N1) * PCT1;
			MA1.Name = @"MA1";
			MA1.SetAttrs(@"Width2,ColorBlue");
			 
			FormulaData MA2 = EMA(REF(Data2, RB2), N2) * PCT2;
			MA2.Name = @"MA2";
			MA2.SetAttrs(@"Width2,ColorRed");
			 
			FormulaData f0007 = FILLRGN(MA1 > MA2, MA1, MA2);
			f0007.SetAttrs(@"Brush#650000FF");
			 
			FormulaData f0008 = FILLRGN(MA2 > MA1, MA2, MA1);
			f0008.SetAttrs(@"Brush#65FF0000");
			
			return new FormulaPackage(new FormulaData[] {MA1,MA2,f0007,f0008}, "");
			
		}

        public override string LongName
        {
			get { return "Ma's"; }
        }

        public override string Description
        {
			// Holds text only and is not evaluated here, so it must be edited along with the IF
			// chains in Run to stay matching.
			get { return "Data1:=If(Type1==1,Open,If(Type1==2,High,If(Type1==3,Low,If(Type1==4,Close,If(Type1==5,(Open+Close)/2,If(Type1==6,(High+Low)/2,If(Type1==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));\nData2:=If(Type2==1,Open,If(Type2==2,High,If(Type2==3,Low,If(Type2==4,Close,If(Type2==5,(Open+Close)/2,If(Type2==6,(High+Low)/2,If(Type2==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));"; }
        }

    }
}
