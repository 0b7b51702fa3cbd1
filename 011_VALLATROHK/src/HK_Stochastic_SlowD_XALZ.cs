/*
 * Computes the stochastic chain and a 34-bar volatility band around SD. It signals where SD
 * crosses above the lower band, so the trigger level moves with SD's recent mean and spread
 * instead of staying fixed.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	 [JalveVel.Edge.UserCategory("HK")]	
	public class HK_Stochastic_SlowD_XALZ : FormulaBase
	{
		public double PER1,PER2, PER3 , SIG  ;
		public HK_Stochastic_SlowD_XALZ() : base()
		{		
			// Registers four parameters, each given 14 or 3 followed by 0 and 100 as strings.
			AddParam( "Per1" , "14" , "0" , "100" , "" , FormulaParamType.General ) ;
			AddParam( "Per2" , "3" , "0" , "100" , "" , FormulaParamType.General ) ;
			AddParam( "Per3" , "3" , "0" , "100" , "" , FormulaParamType.General ) ;
			AddParam( "Sig" , "3" , "0" , "100" , "" , FormulaParamType.General ) ;
		}

		public override FormulaPackage Run( IDataProvider DP ) 
		{
			this.DataProvider = DP ;
								
			var K = ((C-LLV(L,PER1))/(HHV(H,PER1)-LLV(L,PER1)))*100;
			K.Name="K";
			var D = MA(((C-LLV(L,PER1))/(HHV(H,PER1)-LLV(L,PER1)))*100,PER2);
			D.Name="D";
			var SD=MA(MA(((C-LLV(L,PER1))/(HHV(H,PER1)-LLV(L,PER1)))*100,PER2),PER3);
			SD.Name="SD";
			SD.SetAttrs("Width2,ColorBlack");
			var Signal1 = MA(SD,SIG);
			Signal1.Name="Signal";
			Signal1.SetAttrs("Width2,ColorBlue");
			var UpperZone = MA(SD,34)+1.3185*STD(SD,34);
			// The band series here carry the short names UZ and LZ rather than the longer names
			// used in the fixed-level variants.
			UpperZone.Name="UZ";
			UpperZone.SetAttrs("Width2,ColorViolet");
			var LowerZone = MA(SD,34)-1.3185*STD(SD,34);
			LowerZone.Name="LZ";
			LowerZone.SetAttrs("Width2,ColorViolet");
			// The crossing target depends on both MA(SD,34) and STD(SD,34), so a widening spread
			// lowers the level SD has to rise through.
			var ULocal = CROSSABOVE(SD,LowerZone);	
			ULocal.Name="Event";
			ULocal.SetAttrs("ColorGreen");


			return new FormulaPackage( new FormulaData[] { ULocal } , "" );
			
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
