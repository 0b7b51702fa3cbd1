/*
 * Marks long and short states by pairing the latest CCI extreme with a 65-bar trend filter on
 * closes. Unlike the ranked variants, it returns the Long and Short series themselves along with
 * their shaded regions.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_CCI_Commodity_Channel_Index_w_65CC : FormulaBase
    {

	public double N;
	public HK_PS_CCI_Commodity_Channel_Index_w_65CC()
      {
		 		AddParam("N", "14" ,"3" ,"100","",FormulaParamType.VALUE);
	}
	

public override FormulaPackage Run(IDataProvider DP)
      {
	  this.DataProvider = DP;
	  
// TD is -1 when all five latest closes sit below their 65-bar average and 1 when all five sit
// above it. Otherwise it is 0. For example, four of five closes above gives a sum of 4, which
// fails the >4 test.
var TD=FormulaBase.IF(FormulaBase.SUM(C<FormulaBase.MA(C,65),5)>4,-1,FormulaBase.IF(FormulaBase.SUM(C>FormulaBase.MA(C,65),5)>4,1,0)); TD.Name="TD"; TD.SetAttrs("colorstick");

var A1=FML(DP,"CCI(N)[CCI]"); A1.Name="A1";
var a=A1<-200; a.Name="a";
var b=A1> 200; b.Name="b";
// Long and Short use the same CCI recency test as the ranked variants, filtered by the sign of TD.
var Long=FormulaBase.BARSSINCE(a)<FormulaBase.BARSSINCE(b)&TD>0; Long.Name="Long"; Long.SetAttrs("ColorGreen");
var Short=FormulaBase.BARSSINCE(a)>FormulaBase.BARSSINCE(b)&TD<0; Short.Name="Short"; Short.SetAttrs("ColorRed");
var OverBought=FILLRGN(Long>0,0,Long); OverBought.SetAttrs("Brush#50008000");
var OverSold=FILLRGN(Short>0,0,Short); OverSold.SetAttrs("Brush#50800000");


		return new FormulaPackage( new FormulaData[] { Long,Short,OverBought,OverSold}, "" );
   	}
	
	public override string LongName { get { return "System"; } }
        public override string Description { get { return ""; } }
    }
}
