/*
 * Flags bars where a stochastic of RSI falls below its own moving average. Run builds an RSI over
 * RSN bars of each bar's open/close midpoint and rescales it against its PER1-bar range into K. It
 * then smooths K over SIG bars into Signal and packages only the series marking K crossing below
 * Signal.
 */
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")] 
	public class HK_StochRSI_K_XBS : FormulaBase
	{
		public double PER1;
		public double RSN;
		public double SIG;
		
		// Constructor - Setup Properties
		
		public HK_StochRSI_K_XBS():base()
		{
			// Registers the three tunable lengths before any Run; Run reads them through PER1, RSN
			// and SIG.
			base.AddParam("Per1", "14", "0", "100", "", FormulaParamType.Standard);
			base.AddParam("RSN", "14", "0", "100", "", FormulaParamType.Standard);
			base.AddParam("Sig", "3", "0", "100", "", FormulaParamType.Standard);
			
		}
		
		// Run Formula
		public override FormulaPackage Run(IDataProvider DP)
		{
			FormulaData Event;

			// Assigned before O and C are read below.
			base.DataProvider = DP;

			FormulaData A;
			FormulaData K;
			FormulaData Signal;
			FormulaData EightyLine;
			FormulaData FiftyLine;
			FormulaData twentyLine;
			FormulaData UpperZone;
			FormulaData LowerZone;

			A = RSI((O + C) / 2, RSN);
			A.Name = "A";
			
			// Example: A = 60 in a window whose low is 40 and high is 80 gives (60 - 40) / (80 -
			// 40) * 100 = 50. A flat window makes the divisor zero.
			K = (A- LLV(A,PER1)) / (HHV(A,PER1)-LLV(A,PER1)) * 100;
			K.Name = "K";
			K.SetAttrs("Width2,ColorBlack");
			
			Signal = MA(K,SIG);
			Signal.Name = "Signal";
			Signal.SetAttrs("Width2,ColorBlue");
			
			EightyLine = 80;
			EightyLine.Name = "EightyLine";
			EightyLine.SetAttrs("ColorRed");
			
			FiftyLine = 50;
			FiftyLine.Name = "FiftyLine";
			FiftyLine.SetAttrs("ColorBlack");
			
			twentyLine = 20;
			twentyLine.Name = "twentyLine";
			twentyLine.SetAttrs("ColorGreen");
			
			// Example: a 34-bar mean of 50 and deviation of 10 put UpperZone at 63.185 and
			// LowerZone at 36.815.
			UpperZone = MA(K,34) + 1.3185 * STD(K,34);
			UpperZone.Name = "UpperZone";
			UpperZone.SetAttrs("Width2,ColorViolet");
			
			LowerZone = MA(K,34) - 1.3185 * STD(K,34);
			LowerZone.Name = "LowerZone";
			LowerZone.SetAttrs("Width2,ColorViolet");						
			
			Event = CROSSBELOW(K,Signal);
			Event.Name = "Event";
			Event.SetAttrs("Width2,ColorRed");

			return new FormulaPackage(Event);
			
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
