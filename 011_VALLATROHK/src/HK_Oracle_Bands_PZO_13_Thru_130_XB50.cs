/*
 * Builds ten ratios from a signed close series over EMA periods of 13, 26 and so on up to 130
 * bars. Run binds the data provider, computes the ratios, and counts how many of them are
 * non-negative on each bar. It scales that count to a 0–100 Total and marks the bars where Total
 * crosses below 50. Only the Event series goes into the returned package; the bands and TotalA are
 * computed but not packaged.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_PZO_13_Thru_130_XB50 : JalveVel.Edge.Scripting.FormulaBase
	{
		public HK_Oracle_Bands_PZO_13_Thru_130_XB50 () :
			base()
		{
		}

		public override JalveVel.Edge.Scripting.FormulaPackage Run(IDataProvider DP)
		{
			// The provider is bound before any series expression below is built from C.
			DataProvider = DP;

			// A bar counts as up only when its close is strictly above the previous close. An
			// unchanged close counts as down and gives -C.
			var R1 = IF(C > REF(C, 1), C, -C);
			R1.Name = "R";
			// The signed closes are averaged and divided by the averaged closes, so with positive
			// prices each ratio stays between -100 and 100. Its sign says whether up-closes
			// outweighed down-closes over that period. Each name's number times 13/5 gives the
			// period, so PZO5 uses 13.
			var PZO5 = 100 * (EMA(R1, 13) / EMA(C, 13));
			PZO5.Name = "PZO5";
			var PZO10 = 100 * (EMA(R1, 26) / EMA(C, 26));
			PZO10.Name = "PZO10";
			var PZO15 = 100 * (EMA(R1, 39) / EMA(C, 39));
			PZO15.Name = "PZO15";
			var PZO20 = 100 * (EMA(R1, 52) / EMA(C, 52));
			PZO20.Name = "PZO20";
			var PZO25 = 100 * (EMA(R1, 65) / EMA(C, 65));
			PZO25.Name = "PZO25";
			var PZO30 = 100 * (EMA(R1, 78) / EMA(C, 78));
			PZO30.Name = "PZO30";
			var PZO35 = 100 * (EMA(R1, 91) / EMA(C, 91));
			PZO35.Name = "PZO35";
			var PZO40 = 100 * (EMA(R1, 104) / EMA(C, 104));
			PZO40.Name = "PZO40";
			var PZO45 = 100 * (EMA(R1, 117) / EMA(C, 117));
			PZO45.Name = "PZO45";
			var PZO50 = 100 * (EMA(R1, 130) / EMA(C, 130));
			PZO50.Name = "PZO50";

			JalveVel.Edge.Scripting.FormulaData width = 11;
			width.Name = "width";
			JalveVel.Edge.Scripting.FormulaData lowest = 0;
			lowest.Name = "lowest";
			JalveVel.Edge.Scripting.FormulaData highest = 110;
			highest.Name = "highest";
			// The band math is (110 - 0) / 11 = 10, which places band1 at 100, band2 at 90 and so
			// on down to band11 at 0.
			var BandWidth = (highest - lowest)/ width;
			BandWidth.Name = "BandWidth";
			var band1 = highest - BandWidth;
			band1.Name = "band1";
			band1.SetAttrs("Width2,ColorBlack");
			var band2 = band1 - BandWidth;
			band2.Name = "band2";
			band2.SetAttrs("Width2,ColorBlack");
			var band3 = band2 - BandWidth;
			band3.Name = "band3";
			band3.SetAttrs("Width2,ColorBlack");
			var band4 = band3 - BandWidth;
			band4.Name = "band4";
			band4.SetAttrs("Width2,ColorBlack");
			var band5 = band4 - BandWidth;
			band5.Name = "band5";
			band5.SetAttrs("Width2,ColorBlack");
			var band6 = band5 - BandWidth;
			band6.Name = "band6";
			band6.SetAttrs("Width2,ColorBlack");
			var band7 = band6 - BandWidth;
			band7.Name = "band7";
			band7.SetAttrs("Width2,ColorBlack");
			var band8 = band7 - BandWidth;
			band8.Name = "band8";
			band8.SetAttrs("Width2,ColorBlack");
			var band9 = band8 - BandWidth;
			band9.Name = "band9";
			band9.SetAttrs("Width2,ColorBlack");
			var band10 = band9 - BandWidth;
			band10.Name = "band10";
			band10.SetAttrs("Width2,ColorBlack");
			var band11 = band10 - BandWidth;
			band11.Name = "band11";
			band11.SetAttrs("Width2,ColorBlack");

			// Each flag is 1 when its ratio is zero or above; zero itself counts as non-negative.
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

			// Ten flags times 10 keeps Total in 0–100 in steps of 10. For example, seven
			// non-negative ratios give 70.
			var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			var TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");

			// Flags the bar where Total passes from above 50 to below it, as in 60 followed by 40.
			var Event = CROSSBELOW(Total, 50);
			Event.Name = "Event";
			Event.SetAttrs("width2,ColorRed");

			// Event is the only series handed back to the host.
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
