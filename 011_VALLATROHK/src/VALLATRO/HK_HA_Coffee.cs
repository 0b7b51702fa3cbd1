  /*
   * Scores where HC from STOCKHEIKINASHI sits inside a range spanning the current HH and HL and
   * the HC value N bars earlier. The raw score is smoothed by a WMA over N2 bars into CAvg. CAvg
   * drives every output: a further N3-bar MA, bands 1.3185 standard deviations around its 30-bar
   * mean, and green or red fills on either side of zero.
   */
  using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;


namespace VALLATRO
{
	namespace LANDERA
	{	
		[UserCategory("LANDERA"),Serializable]
		public class HK_HA_Coffee : FormulaBase
		{
			public double N;public double N2; public double N3;
			public HK_HA_Coffee() : base()
			{  
			
			this.AddParam("N","1","1","100","",FormulaParamType.IntegerNumber);
			this.AddParam("N2","4","2","100","",FormulaParamType.IntegerNumber);
			this.AddParam("N3","3","2","100","",FormulaParamType.IntegerNumber);
				
			}
			
			
			public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
			{			
			    this.DataProvider = DP;
			     
				FormulaData HC  = STOCKHEIKINASHI;HC.Name = "HC";
				(HC["O"]).Name = "HO";
				FormulaData HH = HC["H"];HH.Name = "HH";
				FormulaData HL = HC["L"];HL.Name = "HL";
				
				FormulaData MaxHigh= MAX(new FormulaData[]{REF(HC,N),HH});	MaxHigh.Name = "MaxHigh";
				FormulaData MinLow = MIN(new FormulaData[]{REF(HC,N),HL});	MinLow.Name  = "MinLow";
				
				FormulaData Range = MaxHigh - MinLow;Range.Name = "Range";
				// A flat range would divide by zero, so 0.0001 stands in for a range of exactly 0.
				FormulaData Divisor = IF(Range==0, 0.0001, Range);Divisor.Name = "Divisor";
				// Equals (2*HC - MaxHigh - MinLow) / range: with MaxHigh 12, MinLow 8 and HC 11 it
				// gives (3 - 1) / 4 = 0.5, and HC at the midpoint 10 gives 0.
				FormulaData Coffee = (HC - MinLow - (MaxHigh - HC)) / Divisor;Coffee.Name = "Coffee";
				
				FormulaData CAvg=WMA(Coffee, N2);CAvg.Name = "CAvg";CAvg.SetAttrs("Width2");
				FormulaData BPerAvg = MA(CAvg,N3);BPerAvg.Name = "BPerAvg";BPerAvg.SetAttrs("Width2,ColorBlue");
				
				
				
				FormulaData UZ = MA(CAvg,30) + 1.3185 * STD(CAvg, 30);UZ.Name = "UZ";UZ.SetAttrs("Width2,ColorViolet");
				FormulaData LZ = MA(CAvg,30) - 1.3185 * STD(CAvg, 30);LZ.Name = "LZ";LZ.SetAttrs("Width2,ColorViolet");
				
				// Green shades between zero and CAvg while CAvg is positive, and red while it is
				// negative.
				FormulaData FILL  = FILLRGN(CAvg>0,0,CAvg);FILL.SetAttrs("Brush#50008000");
				FormulaData FILL1 = FILLRGN(CAvg<0, 0,CAvg);FILL1.SetAttrs("Brush#50800000");
				
				
				
				return new FormulaPackage (new FormulaData []{CAvg, BPerAvg, UZ, LZ, FILL, FILL1},"");
			}
			
			public override string LongName { get { return ""; } }
			public override string Description { get { return ""; } }
		}
	}
}
