//MA channel

using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;  
using JalveVel.Edge;


namespace VALLATRO.HK
{  
  /// <summary>
  /// Draws one channel between a 50-bar average of highs and a 40-bar average of lows, shaded on
  /// every bar. It matches the middle channel of HK_J_Bernstein_MAC_D_W_M, but with thinner lines
  /// and no SETTEXTVISIBLE calls.
  /// </summary>
  [UserCategory("HK")]
    public class HK_J_Bernstein_MAC_Weekly : FormulaBase
    {
  
    public HK_J_Bernstein_MAC_Weekly()
        {
            
        }
		
		public override FormulaPackage Run(IDataProvider DP)
		{	
			DataProvider = DP;
			
		FormulaData MAH = MA(H,50); MAH.Name = "MAH"; MAH.SetAttrs("Width2,ColorGreen");
		FormulaData MAL = MA(L,40); MAL.Name = "MAL"; MAL.SetAttrs("Width2,ColorRed");
		// A fill condition of 1 shades the full channel, whichever line is on top.
		FormulaData MACBBB = FILLRGN(1,MAH,MAL);  MACBBB.SetAttrs("ExtendLR,Brush#6087CEFA");
		
		return new FormulaPackage(new FormulaData[] {MAH, MAL, MACBBB},""); 
        }
		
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
