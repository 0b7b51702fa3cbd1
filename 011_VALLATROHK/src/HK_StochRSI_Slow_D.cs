/*
 * Draws a slowed stochastic-RSI oscillator with a signal line, fixed 80/50/20 levels, a band
 * around its 34-bar mean, and shaded regions. Run turns the RSI of the open/close midpoint into K
 * by its PER1-bar range, averages K over PER2 and then PER3 bars into SD, and averages SD over SIG
 * bars into Signal. Every later line and fill is built from SD, and eleven series are returned in
 * the order of the package.
 */
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")] 
	public class HK_StochRSI_Slow_D : FormulaBase
	{
		public double PER1;
		public double PER2;
		public double PER3;
		public double RSN;
		public double SIG;
		
		// Constructor - Setup Properties
		
		public HK_StochRSI_Slow_D():base()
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
			
			FormulaData FILLGRN;
			FormulaData FILLRED;
			FormulaData STODnSIGGRN;
			FormulaData STODnSIGRED;


			FormulaData K_Calc;
			
			// Assigned before O and C are read below.
			base.DataProvider = DP;
			
			A = RSI((O + C) / 2, RSN);
			A.Name = "A";
			
			// Example: A = 55 with a PER1-bar low of 35 and high of 75 gives 50.
			K_Calc =  (A- LLV(A,PER1)) / (HHV(A,PER1)-LLV(A,PER1)) * 100;
			K = K_Calc;
			K.Name = "K";
			
			D = MA(K_Calc,PER2);
			D.Name = "D";

			// Repeats D's inner average and smooths it again. With PER2 = PER3 = 3, each SD value
			// draws on five consecutive K values.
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
			
			LowerZone = MA(SD,34) - 1.3185 * STD(SD,34);
			LowerZone.Name = "LowerZone";
			LowerZone.SetAttrs("Width2,ColorViolet");						
			
			// Where SD is at or above 50, shades from 50 up to the lower of SD and Signal. For
			// example, SD 60 and Signal 55 fill 50 to 55.
			FILLGRN = FILLRGN(SD >= FiftyLine,MIN(SD,Signal),FiftyLine);
			FILLGRN.SetAttrs("ExtendLR,Brush#33008000");

			// Mirrors the green region below 50, from the higher of the two lines down to 50. SD
			// exactly 50 falls only in the green region.
			FILLRED = FILLRGN(SD < FiftyLine,MAX(SD,Signal),FiftyLine);
			FILLRED.SetAttrs("ExtendLR,Brush#33800000");

			// Shades the gap between SD and Signal, one region per side; bars where they are equal
			// get neither.
			STODnSIGGRN = FILLRGN(SD > Signal,SD,Signal);
			STODnSIGGRN.SetAttrs("Brush#66008000");
			
			STODnSIGRED = FILLRGN(SD < Signal,SD,Signal);
			STODnSIGRED.SetAttrs("Brush#66800000");

			return new FormulaPackage(SD,Signal,EightyLine,FiftyLine,twentyLine,UpperZone,LowerZone,FILLGRN,FILLRED,STODnSIGGRN,STODnSIGRED);
		}
		
		public override string LongName
		{
			get { return "Osc"; }
		}
		
		public override string Description
		{
			get { return ""; }
		}
		
	}
}
