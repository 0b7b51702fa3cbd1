/*
 * Gives the short entry event of the 105-bar CCI system: Long and Short are computed as in the
 * system formula, only their fills are plotted, and Event flags the bar where Short starts.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	[UserCategory ("HK")]
	public class HK_PS_CCI_Commodity_Channel_Index_w_105CC_Short : FormulaBase
	{
		// Param
		public double N;
		
		// Constructor
		public HK_PS_CCI_Commodity_Channel_Index_w_105CC_Short()
		{
			AddParam("N","14","3","100");
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			FormulaData TD=IF(SUM(C<MA(C,105),5)>4,-1,IF(SUM(C>MA(C,105),5)>4,1,0));
			TD.Name  = "TD";
			TD.SetAttrs("colorstick");
			// N is used only inside this formula text passed to FML, which supplies the CCI
			// series.
			FormulaData A1=FML(DP,"CCI(N)[CCI]");
			A1.Name  = "A1";
			FormulaData a=A1<-200;
			a.Name  = "a";
			FormulaData b=A1>200;
			b.Name  = "b";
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
 			// Short is 0 or 1, so a cross of 0.5 fires only on a bar where Short turns from 0 to
 			// 1, not on the bars that follow.
 			FormulaData Event=CROSS(Short,0.5);
 			Event.Name  = "Event";
			return new FormulaPackage(new FormulaData[]{LA,LB,Event});
		}

		public override string LongName 	{ get { return "Event";} }
		public override string Description { get { return "";} }
	}
}
