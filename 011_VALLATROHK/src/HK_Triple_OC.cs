/*
 * Plots three pairs of moving averages, one of the open and one of the close, over the periods N1,
 * N2 and N3. Each pair gets two shaded regions between its lines: one brush where the close
 * average is above the open average and another where it is below. Bars where the two averages are
 * equal get neither fill. All twelve series are returned in one package, pair by pair.
 */
using System.Drawing;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	 [UserCategory("HK")]
	 public class HK_Triple_OC:FormulaBase
		{
		  public double N1;
		  public double N2;
		  public double N3;
		 
		 
			public HK_Triple_OC()
			{
			
				AddParam("N1","8" ,"3" , "100" ,"",FormulaParamType.Normal);
				AddParam("N2","40" ,"5" , "150" ,"",FormulaParamType.Normal);
				AddParam("N3","120" ,"8" , "250" ,"",FormulaParamType.Normal);
				
            
			}

			public override  FormulaPackage Run(DataProvider.IDataProvider DP)
			{       
				DataProvider=DP;
				
             FormulaData M1O= MA(this.OPEN, N1); M1O.Name="M1O";
				 M1O.SetAttrs("ColorRed");
				 FormulaData M1C= MA(CLOSE,N1); M1C.Name="M1C";
				 M1C.SetAttrs("ColorGreen");
				 // In both fills of a pair the higher average is passed first: M1C here, and M1O
				 // in the next line, where the condition is reversed.
				 FormulaData VLALLU= FILLRGN(M1O<M1C,M1C,M1O); VLALLU.SetAttrs("Brush#70008000");
				 FormulaData VLALLD= FILLRGN(M1O>M1C,M1O,M1C); VLALLD.SetAttrs("Brush#70800000");
				 FormulaData M2O= MA(OPEN, N2); M2O.Name="M2O";
				 M2O.SetAttrs("ColorRed");
				 FormulaData M2C= MA(CLOSE,N2); M2C.Name="M2C";
				 M2C.SetAttrs("ColorGreen");
				 FormulaData VLAMMU= FILLRGN(M2O<M2C,M2C,M2O); VLAMMU.SetAttrs("Brush#70FFD700");
				 FormulaData VLAMMD = FILLRGN(M2O>M2C,M2O,M2C); VLAMMD.SetAttrs("Brush#70FF00FF");
				 FormulaData M3O= MA(OPEN, N3); M3O.Name="M3O";
				 M3O.SetAttrs("ColorRed");
				 FormulaData M3C= MA(CLOSE,N3); M3C.Name="M3C";
				 M3C.SetAttrs("ColorGreen");
				 FormulaData VLACCU= FILLRGN(M3O<M3C,M3C,M3O); VLACCU.SetAttrs("Brush#7000FFFF");
				 FormulaData VLACCD= FILLRGN(M3O>M3C,M3O,M3C); VLACCD.SetAttrs("Brush#700000FF");
				 
			
				
				 
				 return(new  FormulaPackage(new FormulaData[]{M1O,M1C,VLALLU,VLALLD,M2O,M2C,VLAMMU,VLAMMD,M3O,M3C,VLACCU,VLACCD},""));



			}

			public override string LongName
			{
				get
				{
					return "MA's";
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
