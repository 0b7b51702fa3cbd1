/*
 * Flags the bars where an oscillator of the typical price, measured over a user-set period N,
 * falls below zero.
 */
using System.ComponentModel;


using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	//Category
	[UserCategory("HK")]
	public class HK_Oracle_Bands_CCI_XB0 : FormulaBase
	{
		public double N; 
		public HK_Oracle_Bands_CCI_XB0()
		    {
            // Registers N as an integer parameter; Run uses N as the period for both the moving
            // average and the average deviation.
            AddParam("N", "3", "3", "100", "", FormulaParamType.Integer);
		    }

		public override FormulaPackage Run(IDataProvider DP)
		{
			 base.DataProvider = DP;
			 
			   FormulaData TYP = (HIGH + LOW + CLOSE)/3;    TYP.Name = "TYP";
		       FormulaData Osc = (TYP-MA( TYP, N ))/(0.015*AVEDEV(TYP, N) );    Osc.Name = "Osc";
		       // With the arguments swapped, zero is the series that crosses Osc, so this marks
		       // bars where Osc drops below zero.
		       FormulaData Event = CROSS( 0,Osc );     Event.Name = "Event";
		       return new FormulaPackage(new FormulaData[]  {Event},"");
	        }

		public override string LongName {
			get {
				return "Event";
			}
		}
		
		public override string Description{
			get{
				return "";
			}
			
		}

	}
}
