/*
 * Flags bars where a slowed stochastic of RSI crosses above a band below its own 34-bar mean. K is
 * the RSI over RSN bars of the open/close midpoint, rescaled to 0-100 against its PER1-bar range,
 * then averaged over PER2 and PER3 bars into SD. LowerZone is SD's 34-bar mean minus 1.3185
 * deviations. Only the series marking SD crossing above LowerZone is packaged.
 */
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")] 
	public class HK_StochRSI_Slow_D_XALZ : FormulaBase
	{
		public double PER1;
		public double PER2;
		public double PER3;
		public double RSN;
		public double SIG;
		
		// Constructor - Setup Properties
		
		public HK_StochRSI_Slow_D_XALZ():base()
		{
			base.AddParam("Per1", "14", "0", "100", "", FormulaParamType.Standard);
			base.AddParam("Per2", "3", "0", "100", "", FormulaParamType.Standard);
			base.AddParam("Per3", "3", "0", "100", "", FormulaParamType.Standard);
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
			FormulaData D;
			FormulaData SD;
			FormulaData Signal;
			FormulaData EightyLine;
			FormulaData FiftyLine;
			FormulaData twentyLine;
			FormulaData UpperZone;
			FormulaData LowerZone;

			FormulaData K_Calc;
			
			A = RSI((O + C) / 2, RSN);
			A.Name = "A";
			
			// Example: A = 40 with a window low of 20 and high of 60 gives 50.
			K_Calc =  (A- LLV(A,PER1)) / (HHV(A,PER1)-LLV(A,PER1)) * 100;
			K = K_Calc;
			K.Name = "K";
			
			D = MA(K_Calc,PER2);
			D.Name = "D";

			SD = MA(MA(K_Calc,PER2),PER3);
			SD.Name = "SD";
			SD.SetAttrs("Width2,ColorBlack");
			
			Signal = MA(SD,SIG);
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
			
			UpperZone = MA(SD,34) + 1.3185 * STD(SD,34);
			UpperZone.Name = "UpperZone";
			UpperZone.SetAttrs("Width2,ColorViolet");
			
			// Example: a mean of 50 and deviation of 10 put the level at 36.815; it moves each bar
			// with SD's mean and spread.
			LowerZone = MA(SD,34) - 1.3185 * STD(SD,34);
			LowerZone.Name = "LowerZone";
			LowerZone.SetAttrs("Width2,ColorViolet");						
			
			// LowerZone is itself built from SD, so a wider spread lowers the level the cross must
			// clear.
			Event = CROSSABOVE(SD,LowerZone);
			Event.Name = "Event";
			Event.SetAttrs("Width2,ColorGreen");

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
