/*
 * Builds the same stochastic chain as its sibling formulas, K, then D, then SD. It returns a
 * single Event series that marks where SD crosses above the fixed level 20.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	 [JalveVel.Edge.UserCategory("HK")]	
	public class HK_Stochastic_SlowD_XA20 : FormulaBase
	{
		/// <summary>
		/// Run uses these fields as the lookback lengths of the K window, the two smoothing
		/// averages and the signal average.
		/// </summary>
		public double PER1,PER2, PER3 , SIG  ;
		public HK_Stochastic_SlowD_XA20() : base()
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
			// SD writes out D's expression again inside the outer MA, so it equals MA(D,PER3).
			var SD=MA(MA(((C-LLV(L,PER1))/(HHV(H,PER1)-LLV(L,PER1)))*100,PER2),PER3);
			SD.Name="SD";
			SD.SetAttrs("Width2,ColorBlack");
			var Signal1 = MA(SD,SIG);
			Signal1.Name="Signal";
			Signal1.SetAttrs("Width2,ColorBlue");
			var UpperZone = MA(SD,34)+1.3185*STD(SD,34);
			UpperZone.Name="UpperZone";
			UpperZone.SetAttrs("Width2,ColorViolet");
			var LowerZone = MA(SD,34)-1.3185*STD(SD,34);
			LowerZone.Name="LowerZone";
			LowerZone.SetAttrs("Width2,ColorViolet");
			// The threshold is a constant, so Signal and the zones have no effect on this Event,
			// which depends on SD alone.
			var ULocal = CROSSABOVE(SD,20);	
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
