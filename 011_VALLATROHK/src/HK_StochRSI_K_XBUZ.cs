/*
 * Flags bars where a stochastic of RSI drops below a band drawn above its own 34-bar mean. K is
 * built as the RSI over RSN bars of the open/close midpoint, rescaled against its PER1-bar range.
 * UpperZone is K's 34-bar mean plus 1.3185 deviations, and only the series marking K crossing
 * below UpperZone is packaged.
 */
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")] 
	public class HK_StochRSI_K_XBUZ : FormulaBase
	{
		public double PER1;
		public double RSN;
		public double SIG;
		
		// Constructor - Setup Properties
		
		public HK_StochRSI_K_XBUZ():base()
		{
			// Registers the lengths that Run reads through PER1, RSN and SIG.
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
			
			// Places A within its PER1-bar low-high range on a 0-100 scale: A = 70 with low 50 and
			// high 90 gives 50.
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
			
			// The band moves every bar with K's mean and spread, so the cross is against a moving
			// level. For example, a mean of 40 and deviation of 20 put it at 66.37.
			UpperZone = MA(K,34) + 1.3185 * STD(K,34);
			UpperZone.Name = "UpperZone";
			UpperZone.SetAttrs("Width2,ColorViolet");
			
			LowerZone = MA(K,34) - 1.3185 * STD(K,34);
			LowerZone.Name = "LowerZone";
			LowerZone.SetAttrs("Width2,ColorViolet");						
			
			Event = CROSSBELOW(K,UpperZone);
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
