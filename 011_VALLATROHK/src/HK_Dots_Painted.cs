/*
 * Averages O, H, L and C into Price and takes its MA over the periods N1 to N4. Run returns the
 * four lines plus six FILLRGN shadings, two for each neighbouring pair: SMA1 with SMA2, SMA2 with
 * SMA3, and SMA3 with SMA4. Price itself is not part of the returned package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class HK_Dots_Painted : FormulaBase
	{
		public double N1;
		public double N2;
		public double N3;
		public double N4;

		public HK_Dots_Painted()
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
			// Each pair gets one fill for bars where its first line is above the second and
			// another for bars where it is below, each with its own brush. On bars where the two
			// lines are equal, neither condition holds, so that span is left unfilled.
			FormulaData EC1 =  FILLRGN(SMA1 > SMA2,SMA1,SMA2); 
			EC1.SetAttrs("Brush#3000FF00");
			FormulaData EC2 =  FILLRGN(SMA1 < SMA2,SMA1,SMA2); 
			EC2.SetAttrs("Brush#50008000");
			FormulaData EC3 =  FILLRGN(SMA2 > SMA3,SMA2,SMA3); 
			EC3.SetAttrs("Brush#30FA8072");
			FormulaData EC4 =  FILLRGN(SMA2 < SMA3,SMA2,SMA3); 
			EC4.SetAttrs("Brush#50FF0000");
			FormulaData EC5 =  FILLRGN(SMA3 > SMA4,SMA3,SMA4); 
			EC5.SetAttrs("Brush#2000FFFF");
			FormulaData EC6 =  FILLRGN(SMA3 < SMA4,SMA3,SMA4); 
			EC6.SetAttrs("Brush#504169E1");
		    return new FormulaPackage(new FormulaData[] { SMA1,SMA2,SMA3,SMA4, EC1,EC2,EC3,EC4,EC5,EC6 }, "");
   	
		}
		public override string LongName => "MA's";

		public override string Description => "";
	}
}
