/*
 * Narrows the BullRise event to bull turns that come straight out of a moving bearish bar. Event
 * needs BullRise to step from 0 to 1 and the previous bar to have been BearFall or BearRise. B and
 * the state flags are built the same way as in the sibling formulas.
 */
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Guppy_RSI_BullRise_XA0 : FormulaBase
	{
		public double SN;

		public HK_Guppy_RSI_BullRise_XA0() 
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
			// Both bear flags need B below zero, so this fires only where B moves from negative to
			// zero or above while rising. A previous bar with negative but unchanged B sets
			// neither bear flag and blocks the event. For example, B of -0.5, -0.4, 0.3 fires on
			// the last bar, while -0.4, -0.4, 0.3 does not.
			FormulaData Event = CROSS(BullRise, 0.5) & (REF(BearFall, 1) > 0 | REF(BearRise, 1) > 0);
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
