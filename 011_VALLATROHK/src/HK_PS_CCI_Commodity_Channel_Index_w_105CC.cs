/*
 * Marks a CCI swing state on each bar: a 105-bar trend filter and the latest CCI extreme decide
 * whether Long or Short holds, and each state is plotted with a shaded fill.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	[UserCategory ("HK")]
	public class HK_PS_CCI_Commodity_Channel_Index_w_105CC : FormulaBase
	{
		// Param
		public double N;
		
		// Constructor
		public HK_PS_CCI_Commodity_Channel_Index_w_105CC()
		{
			AddParam("N","14","3","100");
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			// TD is -1 only when all of the last 5 closes are below the 105-bar average, 1 when
			// all 5 are above, else 0; for example, 4 of 5 above gives 0.
			FormulaData TD=IF(SUM(C<MA(C,105),5)>4,-1,IF(SUM(C>MA(C,105),5)>4,1,0));
			TD.Name  = "TD";
			TD.SetAttrs("colorstick");
			FormulaData A1=FML(DP,"CCI(N)[CCI]");
			A1.Name  = "A1";
			FormulaData a=A1<-200;
			a.Name  = "a";
			FormulaData b=A1>200;
			b.Name  = "b";
			// Long is 1 while the last CCI dip under -200 is more recent than the last rise over
			// 200 and TD is positive.
			FormulaData Long=BARSSINCE(a) < BARSSINCE(b) & TD>0;
			Long.Name  = "Long";
			Long.SetAttrs("ColorGreen");
 			FormulaData Short=BARSSINCE(a) > BARSSINCE(b) & TD<0;
 			Short.Name  = "Short";
 			Short.SetAttrs("ColorRed");
 			FormulaData LA=FILLRGN(Long>0,0,Long);
 			LA.SetAttrs("Brush#50008000");
 			FormulaData LB=FILLRGN(Short>0,0,Short);
 			LB.SetAttrs("Brush#50800000");
			return new FormulaPackage(new FormulaData[]{Long,Short,LA,LB});
		}

		public override string LongName 	{ get { return "System";} }
		public override string Description { get { return "";} }
	}
}
