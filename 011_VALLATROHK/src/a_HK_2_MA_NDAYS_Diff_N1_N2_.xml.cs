/*
 * Plots two simple moving averages of the open/close midpoint, over N1 and N2 bars, and shades the
 * gap between them in one of two colours depending on which average is higher.
 */
using System.Drawing;
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
        [UserCategory("HK")] 
        public class HK_2_MA_NDAYS_Diff:FormulaBase
	{ 	public double N1;
	public double N2;
   	public HK_2_MA_NDAYS_Diff() 
      	{ 
            AddParam("N1","10" ,"2","300","",FormulaParamType.INT); 
            AddParam("N2","12" ,"4","400","",FormulaParamType.INT); 
        }

   	#region#### Run ####
   	public override FormulaPackage Run(IDataProvider DP)
    {
      		        DataProvider = DP; 
        FormulaData MA1 = MA((OPEN+CLOSE)/2,N1);
MA1.Name="MA1";
MA1.SetAttrs("width2,ColorBlue");
FormulaData MA2 = MA((OPEN+CLOSE)/2,N2);
MA2.Name="MA2";
MA2.SetAttrs("width2,ColorRed");
// Each fill is drawn only on bars where its condition holds, and the higher line is passed first.
// On bars where MA1 equals MA2 neither comparison is true, so no fill is drawn there.
FormulaData FILL1 = FILLRGN((MA1>MA2),MA1, MA2);
FILL1.SetAttrs("ExtendLR,Brush#FF0000FF");
FormulaData FILL2 = FILLRGN((MA2>MA1),MA2, MA1);
FILL2.SetAttrs("ExtendLR,Brush#FFFF0000");

 return new FormulaPackage( new FormulaData[]{MA1,MA2,FILL1, FILL2}, "" );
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
string x = "Plot ma's";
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
