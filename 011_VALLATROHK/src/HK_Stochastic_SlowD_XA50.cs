/*
 * Derives the double-smoothed stochastic SD from close, high and low. It emits an Event series at
 * bars where SD crosses above the midpoint level 50, drawn in green.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	 [JalveVel.Edge.UserCategory("HK")]	
	public class HK_Stochastic_SlowD_XA50 : FormulaBase
	{
		/// <summary>
		/// Run reads these four fields for window lengths; their names match the registered
		/// parameters up to case.
		/// </summary>
		public double PER1,PER2, PER3 , SIG  ;
		public HK_Stochastic_SlowD_XA50() : base()
		{		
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
			// The bands sit 1.3185 standard deviations of SD around its 34-bar mean. For example,
			// a mean of 50 and a deviation of 10 give bands at 63.185 and 36.815. The 34-bar
			// window is fixed, not a parameter.
			var UpperZone = MA(SD,34)+1.3185*STD(SD,34);
			UpperZone.Name="UpperZone";
			UpperZone.SetAttrs("Width2,ColorViolet");
			var LowerZone = MA(SD,34)-1.3185*STD(SD,34);
			LowerZone.Name="LowerZone";
			LowerZone.SetAttrs("Width2,ColorViolet");
			// Only the level passed here separates this formula from the 20-level up-cross
			// variant.
			var ULocal = CROSSABOVE(SD,50);	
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
