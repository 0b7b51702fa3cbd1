/*
 * Runs the same ten-ratio breadth count over short EMA periods of 3, 6 and so on up to 30 bars.
 * Total is the number of non-negative ratios times 10. The only returned series, Event, marks bars
 * where Total crosses above 50.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_PZO_3_Thru_30_XA50 : JalveVel.Edge.Scripting.FormulaBase
	{
		public HK_Oracle_Bands_PZO_3_Thru_30_XA50() :
			base()
		{
		}

		public override JalveVel.Edge.Scripting.FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			// A close equal to the prior one is treated as down and gives -C.
			var R1 = IF(C > REF(C, 1), C, -C);
			R1.Name = "R";
			// The periods step by 3, and each name's number times 3/5 gives the period, so PZO5
			// uses 3 and PZO50 uses 30.
			var PZO5 = 100 * (EMA(R1, 3) / EMA(C, 3));
			PZO5.Name = "PZO5";
			var PZO10 = 100 * (EMA(R1, 6) / EMA(C, 6));
			PZO10.Name = "PZO10";
			var PZO15 = 100 * (EMA(R1, 9) / EMA(C, 9));
			PZO15.Name = "PZO15";
			var PZO20 = 100 * (EMA(R1, 12) / EMA(C, 12));
			PZO20.Name = "PZO20";
			var PZO25 = 100 * (EMA(R1, 15) / EMA(C, 15));
			PZO25.Name = "PZO25";
			var PZO30 = 100 * (EMA(R1, 18) / EMA(C, 18));
			PZO30.Name = "PZO30";
			var PZO35 = 100 * (EMA(R1, 21) / EMA(C, 21));
			PZO35.Name = "PZO35";
			var PZO40 = 100 * (EMA(R1, 24) / EMA(C, 24));
			PZO40.Name = "PZO40";
			var PZO45 = 100 * (EMA(R1, 27) / EMA(C, 27));
			PZO45.Name = "PZO45";
			var PZO50 = 100 * (EMA(R1, 30) / EMA(C, 30));
			PZO50.Name = "PZO50";
			// Zero counts as non-negative and sets the flag to 1.
			var A5 = IF(PZO5 >= 0, 1, 0);
			A5.Name = "A5";
			var A10 = IF(PZO10 >= 0, 1, 0);
			A10.Name = "A10";
			var A15 = IF(PZO15 >= 0, 1, 0);
			A15.Name = "A15";
			var A20 = IF(PZO20 >= 0, 1, 0);
			A20.Name = "A20";
			var A25 = IF(PZO25 >= 0, 1, 0);
			A25.Name = "A25";
			var A30 = IF(PZO30 >= 0, 1, 0);
			A30.Name = "A30";
			var A35 = IF(PZO35 >= 0, 1, 0);
			A35.Name = "A35";
			var A40 = IF(PZO40 >= 0, 1, 0);
			A40.Name = "A40";
			var A45 = IF(PZO45 >= 0, 1, 0);
			A45.Name = "A45";
			var A50 = IF(PZO50 >= 0, 1, 0);
			A50.Name = "A50";
			var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			var TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// The signal fires on the bar where Total rises from below 50 to above it, for example
			// from 40 to 70.
			var Event = CROSSABOVE(Total, 50);
			Event.Name = "Event";
			Event.SetAttrs("ColorGreen");
			return new JalveVel.Edge.Scripting.FormulaPackage(
				new[] {
					Event
				},
				""
			);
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
