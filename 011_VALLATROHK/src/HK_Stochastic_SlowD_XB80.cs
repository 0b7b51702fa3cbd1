/*
 * Computes the stochastic chain from close, high and low. It signals bars where SD falls through
 * the level 80, and only that Event series is returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	 [JalveVel.Edge.UserCategory("HK")]	
	public class HK_Stochastic_SlowD_XB80 : FormulaBase
	{
		public double PER1,PER2, PER3 , SIG  ;
		public HK_Stochastic_SlowD_XB80() : base()
		{		
			AddParam( "Per1" , "14" , "0" , "100" , "" , FormulaParamType.General ) ;
			AddParam( "Per2" , "3" , "0" , "100" , "" , FormulaParamType.General ) ;
			AddParam( "Per3" , "3" , "0" , "100" , "" , FormulaParamType.General ) ;
			AddParam( "Sig" , "3" , "0" , "100" , "" , FormulaParamType.General ) ;
		}

		public override FormulaPackage Run( IDataProvider DP ) 
		{
			this.DataProvider = DP ;
								
			// While the close lies inside the window's range, K stays between 0 and 100. SD is an
			// average of K, so it stays in that range too, and a level of 80 lies within it.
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
			UpperZone.Name="UZ";
			UpperZone.SetAttrs("Width2,ColorViolet");
			var LowerZone = MA(SD,34)-1.3185*STD(SD,34);
			LowerZone.Name="LZ";
			LowerZone.SetAttrs("Width2,ColorViolet");
			// A fixed level of 80 makes this Event independent of SIG and of the band series
			// computed above.
			var ULocal = CROSSBELOW(SD,80);	
			ULocal.Name="Event";
			ULocal.SetAttrs("ColorRed");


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
