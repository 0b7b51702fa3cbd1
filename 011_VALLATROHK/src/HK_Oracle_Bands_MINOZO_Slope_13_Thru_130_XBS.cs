/*
 * Builds the same ten-EMA slope score as the fixed-level variant, from lengths 13 to 130 in steps
 * of 13. Each ROR over 2 becomes a 1 or 0 flag, and the flags are summed and scaled by 10 into
 * Total. Event comes from CROSSBELOW of Total against TotalA, a 3-period MA of Total, instead of a
 * fixed threshold. That makes TotalA a direct input to the result. Only Event is returned in the
 * FormulaPackage.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_MINOZO_Slope_13_Thru_130_XBS : FormulaBase
	{
		public HK_Oracle_Bands_MINOZO_Slope_13_Thru_130_XBS() : base()
		{
		}

		public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;

// The suffix is an index, not the length. EMA5 is length 13 and EMA50 is length 130, with each
// length equal to 13 times the EMA's position.
FormulaData EMA5 = EMA(C, 13);
EMA5.Name = "EMA5";
FormulaData SLOPE5 = ROR(EMA5, 2);
SLOPE5.Name = "SLOPE5";
FormulaData EMA10 = EMA(C, 26);
EMA10.Name = "EMA10";
FormulaData SLOPE10 = ROR(EMA10, 2);
SLOPE10.Name = "SLOPE10";
FormulaData EMA15 = EMA(C, 39);
EMA15.Name = "EMA15";
FormulaData SLOPE15 = ROR(EMA15, 2);
SLOPE15.Name = "SLOPE15";
FormulaData EMA20 = EMA(C, 52);
EMA20.Name = "EMA20";
FormulaData SLOPE20 = ROR(EMA20, 2);
SLOPE20.Name = "SLOPE20";
FormulaData EMA25 = EMA(C, 65);
EMA25.Name = "EMA25";
FormulaData SLOPE25 = ROR(EMA25, 2);
SLOPE25.Name = "SLOPE25";
FormulaData EMA30 = EMA(C, 78);
EMA30.Name = "EMA30";
FormulaData SLOPE30 = ROR(EMA30, 2);
SLOPE30.Name = "SLOPE30";
FormulaData EMA35 = EMA(C, 91);
EMA35.Name = "EMA35";
FormulaData SLOPE35 = ROR(EMA35, 2);
SLOPE35.Name = "SLOPE35";
FormulaData EMA40 = EMA(C, 104);
EMA40.Name = "EMA40";
FormulaData SLOPE40 = ROR(EMA40, 2);
SLOPE40.Name = "SLOPE40";
FormulaData EMA45 = EMA(C, 117);
EMA45.Name = "EMA45";
FormulaData SLOPE45 = ROR(EMA45, 2);
SLOPE45.Name = "SLOPE45";
FormulaData EMA50 = EMA(C, 130);
EMA50.Name = "EMA50";
FormulaData SLOPE50 = ROR(EMA50, 2);
SLOPE50.Name = "SLOPE50";
FormulaData width = 11;
width.Name = "width";
FormulaData lowest = 0;
lowest.Name = "lowest";
FormulaData highest = 110;
highest.Name = "highest";
// With highest 110, lowest 0 and width 11, BandWidth is 10. The eleven bands fall at 100, 90, ...,
// 0, one per possible Total value.
FormulaData BandWidth = (highest - lowest) / width;
BandWidth.Name = "BandWidth";
FormulaData band1 = highest - BandWidth;
band1.Name = "band1";
band1.SetAttrs("Width2,ColorBlack");
FormulaData band2 = band1 - BandWidth;
band2.Name = "band2";
band2.SetAttrs("Width2,ColorBlack");
FormulaData band3 = band2 - BandWidth;
band3.Name = "band3";
band3.SetAttrs("Width2,ColorBlack");
FormulaData band4 = band3 - BandWidth;
band4.Name = "band4";
band4.SetAttrs("Width2,ColorBlack");
FormulaData band5 = band4 - BandWidth;
band5.Name = "band5";
band5.SetAttrs("Width2,ColorBlack");
FormulaData band6 = band5 - BandWidth;
band6.Name = "band6";
band6.SetAttrs("Width2,ColorBlack");
FormulaData band7 = band6 - BandWidth;
band7.Name = "band7";
band7.SetAttrs("Width2,ColorBlack");
FormulaData band8 = band7 - BandWidth;
band8.Name = "band8";
band8.SetAttrs("Width2,ColorBlack");
FormulaData band9 = band8 - BandWidth;
band9.Name = "band9";
band9.SetAttrs("Width2,ColorBlack");
FormulaData band10 = band9 - BandWidth;
band10.Name = "band10";
band10.SetAttrs("Width2,ColorBlack");
FormulaData band11 = band10 - BandWidth;
band11.Name = "band11";
band11.SetAttrs("Width2,ColorBlack");
// A flag is 1 for a zero or positive ROR and 0 for a negative one, so a flat EMA is scored as
// rising.
FormulaData A5 = IF(SLOPE5 >= 0, 1, 0);
A5.Name = "A5";
FormulaData A10 = IF(SLOPE10 >= 0, 1, 0);
A10.Name = "A10";
FormulaData A15 = IF(SLOPE15 >= 0, 1, 0);
A15.Name = "A15";
FormulaData A20 = IF(SLOPE20 >= 0, 1, 0);
A20.Name = "A20";
FormulaData A25 = IF(SLOPE25 >= 0, 1, 0);
A25.Name = "A25";
FormulaData A30 = IF(SLOPE30 >= 0, 1, 0);
A30.Name = "A30";
FormulaData A35 = IF(SLOPE35 >= 0, 1, 0);
A35.Name = "A35";
FormulaData A40 = IF(SLOPE40 >= 0, 1, 0);
A40.Name = "A40";
FormulaData A45 = IF(SLOPE45 >= 0, 1, 0);
A45.Name = "A45";
FormulaData A50 = IF(SLOPE50 >= 0, 1, 0);
A50.Name = "A50";
// Total ranges over 0, 10, ..., 100 in steps of 10. For example, four non-negative slopes give 40.
FormulaData Total = ((A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50)*10);
Total.Name = "Total";
Total.SetAttrs("Width2,ColorBlack");
// TotalA is averaged from Total over 3 periods, so it trails Total's step changes. Its values need
// not be multiples of 10.
FormulaData TotalA = MA(Total, 3);
TotalA.Name = "TotalA";
TotalA.SetAttrs("Width2,ColorRed");
// Here the comparison is against the moving TotalA rather than a constant. Event therefore depends
// on Total's own recent history, not only on its current level.
FormulaData Event = CROSSBELOW(Total, TotalA);
Event.Name = "Event";
Event.SetAttrs("width2,colorRed");

return new FormulaPackage (new FormulaData[] { Event }, "");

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
