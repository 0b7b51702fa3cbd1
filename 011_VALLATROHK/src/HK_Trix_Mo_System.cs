/*
 * Turns a TRIX line, read from another formula by name, into a regime value D. D is 1 while the
 * latest buy signal is more recent than the latest sell, -1 in the opposite case, and 0 when the
 * two bar counts match.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	 [UserCategory("HK")]
	 public class HK_Trix_Mo_System:FormulaBase
		{
		  
		 
		 
			public HK_Trix_Mo_System()
			{
			
				
				
            
			}

			public override  FormulaPackage Run(DataProvider.IDataProvider DP)
			{       
				DataProvider=DP;
				
             FormulaData A = FML(DP, "TRIX(12,20)[TRIX]"); A.Name ="A";
			 // A sell fires when the one-bar TRIX change is negative and below its 3-bar
			 // average.
			 FormulaData BS = A-REF(A,1)<0 & MA((A-REF(A,1)),3)>A-REF(A,1); BS.Name ="Sell";
			 // Mirror of the sell rule: the one-bar change is positive and above its 3-bar
			 // average.
			 FormulaData BL = A-REF(A,1)>0 & MA(A-REF(A,1),3)<A-REF(A,1); BL.Name ="Buy";
			 // E.g. a buy 2 bars ago and a sell 5 bars ago give 2 < 5, so D is 1.
			 FormulaData D = IF(BARSSINCE(BL)<BARSSINCE(BS),1,IF(BARSSINCE(BL)>BARSSINCE(BS),-1,0));D.Name="D";D.SetAttrs("Colorstick");
			 
		
				
				 
				   return(new  FormulaPackage(new FormulaData[]{D},""));



			}

			public override string LongName
			{
				get
				{
					return "System";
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
