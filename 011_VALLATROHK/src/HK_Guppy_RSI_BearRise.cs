/*
 * Computes a smoothed composite B of five short-minus-long RSI gaps on the close and sorts each
 * bar into one of four states by the sign of B and its move from the previous bar. It returns one
 * series, Event, which marks where the below-zero-and-rising state starts. DataProvider is set
 * first so that every series reads this run's bars.
 */
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Guppy_RSI_BearRise : FormulaBase
	{
		public double SN;

		public HK_Guppy_RSI_BearRise() 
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
			// The weights 1 to 5 on RS1 to RS5 add up to 15, so this is a weighted mean. For
			// example, if every gap is 6, the sum is 90 and B is 6 before the two 2-bar
			// smoothings.
			FormulaData B = MA(MA((RS1 + RS2 + RS3 + RS4 + RS5) / 15, 2), 2);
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
			FormulaData BullRise = IF(Con1 & Con3, 1, 0);
			BullRise.Name = "BullRise";
			BullRise.SetAttrs("Width2,ColorLime");
			FormulaData BullFall = IF(Con1 & Con4, 1, 0);
			BullFall.Name = "BullFall";
			BullFall.SetAttrs("Width2,ColorGreen");
			FormulaData BearFall = IF(Con2 & Con4, 1, 0);
			BearFall.Name = "BearFall";
			BearFall.SetAttrs("Width2,ColorRed");
			FormulaData BearRise = IF(Con2 & Con3, 1, 0);
			BearRise.Name = "BearRise";
			BearRise.SetAttrs("Width2,ColorDarkRed");
			FormulaData UZ = MA(B, 34) + 1.3185 * STD(B, 34);
			UZ.Name = "UZ";
			UZ.SetAttrs("Width2,ColorViolet");
			FormulaData LZ = MA(B, 34) - 1.3185 * STD(B, 34);
			LZ.Name = "LZ";
			LZ.SetAttrs("Width2,ColorViolet");
			// BearRise holds only 0 or 1, so a crossing of 0.5 can only be its step from 0 to 1.
			FormulaData Event = CROSS(BearRise, 0.5);
			Event.Name = "Event";
            return new FormulaPackage(new FormulaData[] { Event }, "");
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
