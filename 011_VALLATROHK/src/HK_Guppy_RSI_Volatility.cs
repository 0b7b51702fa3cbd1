/*
 * Builds a volatility-weighted variant of the composite B, in which each RSI gap is weighted by
 * its own rolling standard deviation as well as by its factor of 1 to 5. It plots four coloured
 * state series plus Signal, a zero line, a 34-bar band and shaded fills. Unlike the event
 * formulas, the state series carry B itself rather than 1, so they trace B's height in the colour
 * of the current state.
 */
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Guppy_RSI_Volatility : FormulaBase
	{
		public double SN;

		public HK_Guppy_RSI_Volatility() 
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
			FormulaData K1 = STD(RS1, 4);
			K1.Name = "K1";
			FormulaData K2 = STD(RS2, 7);
			K2.Name = "K2";
			FormulaData K3 = STD(RS3, 12);
			K3.Name = "K3";
			FormulaData K4 = STD(RS4, 19);
			K4.Name = "K4";
			FormulaData K5 = STD(RS5, 31);
			K5.Name = "K5";
			// RS2 to RS5 already include their factors, so the numerator and the denominator use
			// the same weight i*Ki. For example, if every raw gap is 3, the ratio is 3 whatever
			// the K values are. If all five deviations are zero, the denominator is zero.
			FormulaData B = MA(MA((RS1 * K1 + RS2 * K2 + RS3 * K3 + RS4 * K4 + RS5 * K5) / (K1 + 2 * K2 + 3 * K3 + 4 * K4 + 5 * K5), 2), 2);
			B.Name = "B";
			FormulaData Signal = MA(B, SN);
			Signal.Name = "Signal";
			Signal.SetAttrs("ColorBlue");
			FormulaData Con1 = B >= 0;
			Con1.Name = "Con1";
			FormulaData Con2 = B < 0;
			Con2.Name = "Con2";
			FormulaData Con3 = B > REF(B, 1);
			Con3.Name = "Con3";
			FormulaData Con4 = B < REF(B, 1);
			Con4.Name = "Con4";
			FormulaData BullRise = IF(Con1 & Con3, B, 0);
			BullRise.Name = "BullRise";
			BullRise.SetAttrs("ColorLime");
			FormulaData BullFall = IF(Con1 & Con4, B, 0);
			BullFall.Name = "BullFall";
			BullFall.SetAttrs("ColorGreen");
			FormulaData BearFall = IF(Con2 & Con4, B, 0);
			BearFall.Name = "BearFall";
			BearFall.SetAttrs("ColorRed");
			FormulaData BearRise = IF(Con2 & Con3, B, 0);
			BearRise.Name = "BearRise";
			BearRise.SetAttrs("ColorDarkRed");
			FormulaData ZeroLine = 0;
			ZeroLine.Name = "ZeroLine";
			ZeroLine.SetAttrs("ColorBlack");
			// UZ and LZ sit 1.3185 standard deviations of B above and below its 34-bar mean.
			FormulaData UZ = MA(B, 34) + 1.3185 * STD(B, 34);
			UZ.Name = "UZ";
			UZ.SetAttrs("Width2,ColorViolet");
			FormulaData LZ = MA(B, 34) - 1.3185 * STD(B, 34);
			LZ.Name = "LZ";
			LZ.SetAttrs("Width2,ColorViolet");
			// Each fill is drawn between a state series and zero.
			FormulaData Sig1 = FILLRGN(1, BullRise, 0);
			Sig1.SetAttrs("Brush#5000FF00");
			FormulaData Sig2 = FILLRGN(1, BullFall, 0);
			Sig2.SetAttrs("Brush#50006400");
			FormulaData Sig3 = FILLRGN(1, BearRise, 0);
			Sig3.SetAttrs("Brush#508B0000");
			FormulaData Sig4 = FILLRGN(1, BearFall, 0);
			Sig4.SetAttrs("Brush#50FF0000");
            return new FormulaPackage(new FormulaData[] { Signal, BullRise, BullFall, BearFall, BearRise, ZeroLine, UZ, LZ, Sig1, Sig2, Sig3, Sig4 }, "");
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
