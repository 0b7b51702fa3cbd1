//MA channel

using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;  
using JalveVel.Edge;


namespace VALLATRO.HK
{  
  /// <summary>
  /// Draws three moving-average channels at 10/8, 50/40 and 200/160 bars. Each channel pairs an
  /// average of highs with a shorter average of lows and shades between them. Line width grows with
  /// the period length, and each channel has its own brush.
  /// </summary>
  [UserCategory("HK")]
    public class HK_J_Bernstein_MAC_D_W_M : FormulaBase
    {
  
    public HK_J_Bernstein_MAC_D_W_M()
        {
            
        }

    public override FormulaPackage Run(IDataProvider DP)
		{	
			DataProvider = DP;
			 
		// A fill condition of 1 shades every bar between MAH and MAL, whichever of the two is on
		// top.
		FormulaData MAH = MA(H,10); MAH.Name = "MAH"; MAH.SetAttrs("Width2,ColorGreen");  
		FormulaData MAL = MA(L,8); MAL.Name = "MAL"; MAL.SetAttrs("Width2,ColorRed");  
		FormulaData HMACBBB = FILLRGN(1,MAH,MAL);  HMACBBB.SetAttrs("ExtendLR,Brush#3087CEFA");
		FormulaData MAHW = MA(H,50); MAHW.Name = "MAHW"; MAHW.SetAttrs("Width3,ColorGreen");   
		FormulaData MALW = MA(L,40); MALW.Name = "MALW"; MALW.SetAttrs("Width3,ColorRed");   
		FormulaData WMACBBB = FILLRGN(1,MAHW,MALW);  WMACBBB.SetAttrs("ExtendLR,Brush#6087CEFA");
		FormulaData MAHM = MA(H,200); MAHM.Name = "MAHM"; MAHM.SetAttrs("Width4,ColorGreen");    
		FormulaData MALM = MA(L,160); MALM.Name = "MALM"; MALM.SetAttrs("Width4,ColorRed");    
		FormulaData MMACBBB = FILLRGN(1,MAHM,MALM);  MMACBBB.SetAttrs("ExtendLR,Brush#9087CEFA");	
		// Text is turned off for all six average lines. The three fills are not passed to
		// SETTEXTVISIBLE.
		SETTEXTVISIBLE(MAH,false);
		SETTEXTVISIBLE(MAL,false);
		SETTEXTVISIBLE(MAHW,false);
		SETTEXTVISIBLE(MALW,false);
		SETTEXTVISIBLE(MAHM,false);
		SETTEXTVISIBLE(MALM,false);
		
		// The package lists each pair of lines followed by its fill, from shortest to longest.
		return new FormulaPackage(new FormulaData[] {MAH, MAL, HMACBBB, MAHW, MALW, WMACBBB, MAHM, MALM, MMACBBB},""); 
        }
		
		    /// <summary>
		    /// The display name is MA Channel, the same as the weekly-only variant.
		    /// </summary>
		    public override string LongName
			{
				get
				{
					return "MA Channel";
				}
			}
			
        	public override string Description
			{
				get 
				{ 
					return ""; 
				}
			}
    }
}
