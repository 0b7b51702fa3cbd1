/*
 * Plots the composite B itself, its SN-bar average Signal and a constant zero line. It uses the
 * same five weighted RSI gaps and double 2-bar smoothing as the event formulas, so this B matches
 * the B those formulas test.
 */
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Guppy_RSI_Value : FormulaBase
	{
		public double SN;

		public HK_Guppy_RSI_Value() 
		{
			AddParam("SN", "10", "3", "100", "", FormulaParamType.Integer);
		}
	
		public override FormulaPackage Run(IDataProvider DP) 
		{
			DataProvider = DP;
			FormulaData RS1 = RSI(C, 3) - RSI(C, 12);
			RS1.Name = "RS1";
			FormulaData RS2 = 2 * (RSI(C, 5) - RSI(C, 20));
			RS2.Name = "RS2";
			FormulaData RS3 = 3 * (RSI(C, 8) - RSI(C, 32));
			RS3.Name = "RS3";
			FormulaData RS4 = 4 * (RSI(C, 13) - RSI(C, 52));
			RS4.Name = "RS4";
			FormulaData RS5 = 5 * (RSI(C, 21) - RSI(C, 84));
			RS5.Name = "RS5";
			FormulaData B = MA(MA((RS1 + RS2 + RS3 + RS4 + RS5) / 15, 2), 2);
			B.Name = "B";
			B.SetAttrs("Width2,ColorGreen");
			FormulaData Signal = MA(B, SN);
			Signal.Name = "Signal";
			Signal.SetAttrs("ColorBlue");
			// Assigning 0 gives a flat series at zero, the level that splits the bull and bear
			// states in the event formulas.
			FormulaData ZeroLine = 0;
			ZeroLine.Name = "ZeroLine";
			ZeroLine.SetAttrs("ColorBlack");
            return new FormulaPackage(new FormulaData[] { B, Signal, ZeroLine }, "");
		}

		public override string LongName
		{
			get 
			{
                return "OSC";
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
