/*
 * Compares a symbol's closing series with its N-bar simple moving average and shades between them
 * by which is higher. A constant 50 line is drawn as well, shaded toward the nearer series only
 * when both series sit together above or below it.
 */
using JalveVel.Edge.Scripting; 
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
using System.Drawing;

namespace VALLATRO.HK
{
[UserCategory("HK")]
public class HK_SP_Utilities_Stks_Above_20_SMA : FormulaBase
{ 
    public double N;
    public string SYM1 = "";
	public HK_SP_Utilities_Stks_Above_20_SMA()
	{ 
				AddParam("Sym1" , "$SUTW" , ""  , ""  , "" , FormulaParamType.Symbol); 
				AddParam("N" , "10" , "3"  , "100"  , "" , FormulaParamType.Number); 
	}
	
	public override FormulaPackage Run(IDataProvider DP) 
	{ 
       // The provider passed to Run is stored on the base class before any series is requested.
       this.DataProvider = DP;   									   
       																		   
       var AA = FML(SYM1, "C"); 
       AA.Name = "AA"; 
       AA.SetAttrs("Width2,ColorBlue"); 
       var AAAvg = SMA(AA, N); 
       AAAvg.Name = "AAAvg";  
       AAAvg.SetAttrs("Width2,ColorRed"); 

       var UP = this.FILLRGN(AA > AAAvg , AA, AAAvg); 
       UP.SetAttrs("Brush#500000FF"); 
       var DOWN =this.FILLRGN(AA < AAAvg , AA, AAAvg ); 
       DOWN.SetAttrs("Brush#50FF0000"); 

       SETTEXTVISIBLE(AA, false);
       SETTEXTVISIBLE(AAAvg, false);
       
       // F turns the constant 50 into a series so it can be named, styled and returned like the
       // other outputs; its value label is hidden below.
       FormulaData F = 50; 
       F.Name = "F"; 
       F.SetAttrs("width2,ColorBlack"); 
        
       SETTEXTVISIBLE(F, false);
       var Overbought = MAX(AA, AAAvg); 
       Overbought.Name = "Mx"; 
       var Oversold= MIN(AA, AAAvg); 
       Oversold.Name = "Mn"; 

       var OS = FILLRGN(Oversold > 50 , Oversold , 50); 
       OS.SetAttrs("Brush#100000FF"); 
       var OB =FILLRGN(Overbought < 50 , Overbought , 50 ); 
       OB.SetAttrs("Brush#10FF0000"); 

       return new FormulaPackage(new[] {AA, AAAvg, UP,DOWN, F,  OS,OB} , "");        
    }
    
	public override string LongName
	{
		get { return "Osc"; }
	}
	
	public override string Description
	{
		get { return ""; }
	}	
}
}
