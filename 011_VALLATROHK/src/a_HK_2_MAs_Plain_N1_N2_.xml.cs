/*
 * Plots two simple moving averages, over N1 and N2 bars, of a price series formed as (O+C)/2,
 * drawing the first in green and the second in red.
 */
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
        [UserCategory("HK")] 
        public class HK_2_MAs_Plain:FormulaBase
	{ 	public double N1;
	public double N2;
   	public HK_2_MAs_Plain() 
      	{ 
            AddParam("N1","6" ,"0","1000","",FormulaParamType.INT); 
            AddParam("N2","21" ,"0","1000","",FormulaParamType.INT); 
        }

   	#region#### Run ####
   	public override FormulaPackage Run(IDataProvider DP)
    {
      		        DataProvider = DP; 
        // Price is only an input and is not returned; for O of 3 and C of 5 its value on that bar
        // is 4.
        FormulaData Price = (O+C)/2;
Price.Name="Price";
FormulaData MA1 = MA(Price,N1);
MA1.Name="MA1";
MA1.SetAttrs("Width2,ColorGreen");
FormulaData MA2 = MA(Price,N2);
MA2.Name="MA2";
MA2.SetAttrs("Width2,ColorRed");

 // Only the two averages are returned, in the order MA1 then MA2.
 return new FormulaPackage( new FormulaData[]{MA1,MA2}, "" );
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
string x = "Plot Price";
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
