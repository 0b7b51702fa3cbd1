/*
 * Recomputes the same TRIX regime D and emits only the bars where the constant -0.5 crosses above
 * D. Because D is limited to -1, 0 or 1, this marks D dropping to -1, the start of a sell regime.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	 [UserCategory("HK")]
	 public class HK_Trix_Mo_System_Short:FormulaBase
		{
		  
		 
		 
			public HK_Trix_Mo_System_Short()
			{
			
				
				
            
			}

			public override  FormulaPackage Run(DataProvider.IDataProvider DP)
			{       
				DataProvider=DP;
				
             FormulaData A = FML(DP, "TRIX(12,20)[TRIX]"); A.Name ="A";
			 FormulaData BS = A-REF(A,1)<0 & MA((A-REF(A,1)),3)>A-REF(A,1); BS.Name ="Sell";
			 FormulaData BL = A-REF(A,1)>0 & MA(A-REF(A,1),3)<A-REF(A,1); BL.Name ="Buy";
			 FormulaData D = IF(BARSSINCE(BL)<BARSSINCE(BS),1,IF(BARSSINCE(BL)>BARSSINCE(BS),-1,0));D.Name="D";D.SetAttrs("Colorstick");
			 // The arguments are the reverse of the long version, with -0.5 first, so the event
			 // fires on D falling rather than rising.
			 FormulaData Event = CROSS(-0.5,D); Event.Name ="Event";
		
				
				 
				  return(new  FormulaPackage(new FormulaData[]{Event},""));



			}

			public override string LongName
			{
				get
				{
					return "Event";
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
