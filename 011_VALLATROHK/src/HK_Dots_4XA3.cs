/*
 * Averages O, H, L and C into Price and takes its MA over each of the periods N1 to N4. Run
 * returns a package whose only series is Con1, named Event, which is CROSS of SMA4 against SMA3.
 * The constructor registers N1 to N4 as integer parameters, and Run reads those fields as the MA
 * periods.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class HK_Dots_4XA3 : FormulaBase
	{
		public double N1;
		public double N2;
		public double N3;
		public double N4;

		public HK_Dots_4XA3()
		{
			AddParam("N1","5","2","200","",FormulaParamType.Integer); 
			AddParam("N2","20","4","250","",FormulaParamType.Integer); 
			AddParam("N3","60","8","300","",FormulaParamType.Integer); 
			AddParam("N4","120","16","350","",FormulaParamType.Integer); 
		}
		

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			// Statements
			FormulaData Price = (O +H +L +C) / 4;
			// Price is the sum of the four series divided by 4, so O=10, H=12, L=8 and C=11 give
			// 41/4 = 10.25.
			Price.Name = "Price";
			FormulaData SMA1  = MA(Price,N1);
			SMA1.Name = "SMA1";
			SMA1.SetAttrs("Width2,ColorGreen");
			FormulaData SMA2  = MA(Price,N2);
			SMA2.Name = "SMA2";
			SMA2.SetAttrs("Width2,ColorRed");
			FormulaData SMA3 =  MA(Price,N3);
			SMA3.Name = "SMA3";
			SMA3.SetAttrs("Width2,ColorBlue");
			FormulaData SMA4 =  MA(Price,N4); 
			SMA4.Name = "SMA4";
			SMA4.SetAttrs("Width2,ColorBlack");
			// SMA4 goes first and SMA3 second, and swapping them changes which line is tested
			// against which.
			FormulaData Con1 = CROSS(SMA4,SMA3); 
			Con1.Name = "Event";
		    return new FormulaPackage(new FormulaData[] { Con1 }, "");
   	
		}
		public override string LongName => "Event";

		public override string Description => "";
	}
}
