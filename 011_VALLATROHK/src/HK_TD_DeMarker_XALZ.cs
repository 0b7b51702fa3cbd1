/*
 * Computes the same DeMarker-style oscillator D from bar-to-bar rises in highs and falls in lows.
 * It returns D together with an event series for where A1, the 30-bar average of D, crosses a
 * lower band.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
  [UserCategory("HK")]
	public class HK_TD_DeMarker_XALZ:FormulaBase
	{
		/// <summary>
		/// These are the periods for the D averages and the signal average; the constructor
		/// registers Per1 and Per2 with defaults 15 and 3 and a range of 2 to 100.
		/// </summary>
		public double PER1;
		public double PER2;
		public HK_TD_DeMarker_XALZ():base()
		{
			AddParam("Per1", "15", "2", "100", "", FormulaParamType.Plain);
			AddParam("Per2", "3", "2", "100", "", FormulaParamType.Plain);
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			var A=  IF((H>REF(H,1)),H-REF(H,1),0);
			A.Name = "A";
			var B = IF((L>REF(L,1)),0,REF(L,1)-L);
			B.Name = "B";
			// D stays between 0 and 100 because A and B are never negative. It has no value when
			// the PER1 averages of both A and B are 0.
			var D=100*(MA(A,PER1)/(MA(A,PER1)+MA(B,PER1)));
			D.Name = "D";
			D.SetAttrs("ColorGreen");

			var SD = STD(D,30);
			SD.Name = "SD";

			var A1=MA(D,30);
			A1.Name = "A1";
			var Sig=MA(D,PER2);
			Sig.Name = "Sig";
			Sig.SetAttrs("ColorRed");

			var UZ = MA(A1,34) + 1.3185*STD(A1,34);
			UZ.Name = "UZ";
			UZ.SetAttrs("width2,colorViolet");
			// LZ sits 1.3185 standard deviations of A1 below the 34-bar average of A1, both taken
			// over 34 bars.
			var LZ = MA(A1,34) - 1.3185*STD(A1,34);
			LZ.Name = "LZ";
			LZ.SetAttrs("width2,colorViolet");

			// The event is taken against the lower band LZ, not against Sig.
			var Event = CROSS(A1, LZ);
			Event.Name = "Event";

			return new FormulaPackage(new[] { D, Event });
		}

		public override string LongName
		{
			get { return "Event"; }
		}

		public override string Description
		{
			get { return ""; }
		}

	}
}
