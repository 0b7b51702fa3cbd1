/*
 * Plots two exponential moving averages of the open/close midpoint, over N1 and N2 bars, each
 * alongside a copy shifted by RN bars. It also shades the area between the two unshifted averages
 * in a colour that depends on which one is on top.
 */
using System.Drawing;
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
        [UserCategory("HK")] 
        public class HK_2_MA_w_LookBack:FormulaBase
	{ 	public double N1;
	public double N2;
	public double RN;
   	public HK_2_MA_w_LookBack() 
      	{ 
            AddParam("N1","10" ,"0","250","",FormulaParamType.INT); 
            AddParam("N2","20" ,"0","300","",FormulaParamType.INT); 
            AddParam("RN","1" ,"-5","100","",FormulaParamType.INT); 
        }

   	#region#### Run ####
   	public override FormulaPackage Run(IDataProvider DP)
    {
      		        DataProvider = DP; 
        FormulaData medbp1 = EMA((OPEN+CLOSE)/2,N1);
medbp1.Name="medbp1";
medbp1.SetAttrs("Width2,ColorGreen");
// REF moves medbp1 back by RN bars, so with RN set to 1 each bar of medbpRa shows the average from
// the bar before. The same shift is applied to medbp2 further down.
FormulaData medbpRa = REF(medbp1,RN);
medbpRa.Name="medbpRa";
medbpRa.SetAttrs("Width2,ColorRed");
FormulaData medbp2 = EMA((OPEN+CLOSE)/2,N2);
medbp2.Name="medbp2";
medbp2.SetAttrs("Width2,ColorBlue");
FormulaData medbpRb = REF(medbp2,RN);
medbpRb.Name="medbpRb";
medbpRb.SetAttrs("Width2,ColorDarkBlue");
FormulaData FILL1 = FILLRGN((medbp1>medbp2),medbp1, medbp2);
FILL1.SetAttrs("ExtendLR,Brush#5000FFFF");
// Both fills use strict comparisons, so bars where the two averages are equal get no shading.
FormulaData FILL2 = FILLRGN((medbp1<medbp2),medbp2, medbp1);
FILL2.SetAttrs("ExtendLR,Brush#504169E1");

 return new FormulaPackage( new FormulaData[]{medbp1,medbpRa, medbp2,medbpRb, FILL1, FILL2}, "" );
}
	#endregion### Run ###
	#region#### Full Name ####
    /// <summary>
    /// 公式长名
    /// HelpText(EN): Formula's full name
    /// HepText(CN): 公式的长名 
    /// </summary>
        public override string LongName { 
        get { 
string x = "MA's";
 return x; 
 } //eoFormulaName
 	}    
	#endregion### Full Name ### 
	#region#### Description ####
    /// <summary>
    /// 公式描述。
    /// HelpText(EN): Formula's decription. 
    /// HepText(CN): 公式的描述。
    /// </summary>
 	public override string Description { 
     get { 
        string x = "";
 return x; 
 }//eoDescription
 	}    
    	#endregion### Description public string Description 

};
}
