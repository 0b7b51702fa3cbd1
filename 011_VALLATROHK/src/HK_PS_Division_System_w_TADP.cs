/*
 * Grades each bar into one of six trend phases from the close and its 50- and 200-bar averages,
 * then combines that phase score with slope timing into long and short states. Each of the three
 * classes repeats the same pipeline in Run. Every series is rebuilt from the data provider set at
 * the start of Run. The System class outputs the Long and Short flags with their shaded regions.
 * The _Long and _Short classes output the regions plus an Event series marking the bar where their
 * side begins.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// This variant returns the raw Long and Short flags together with their fills, with no Event
	/// series.
	/// </summary>
	[UserCategoryAttribute("HK")]
	public class HK_PS_Division_System_w_TADP : FormulaBase
	{
		public double N;
		public double N2;

		/// <summary>
		/// N (default 63) is the regression length for the slope and N2 (default 13) is the length
		/// of the slope's moving average. Both are registered as integers between 2 and 100, though
		/// the fields are doubles.
		/// </summary>
		public HK_PS_Division_System_w_TADP()
		{
			AddParam("N", "63", "2", "100", "", FormulaParamType.Integer);
			AddParam("N2", "13", "2", "100", "", FormulaParamType.Integer);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// The provider is assigned before any series is built from CLOSE or C.
			DataProvider = DP;

			FormulaData ML1 = MA(CLOSE, 50);
			ML1.Name = "ML1";

			FormulaData ML2 = MA(CLOSE, 200);
			ML2.Name = "ML2";

			// Within each phase test, the & operators require all three comparisons to hold on the
			// same bar. With ML1=100, ML2=110 and CLOSE=105, only this test passes, and the bar
			// scores 1.
			FormulaData RecP = IF((ML1 < ML2) & (CLOSE < ML2) & (CLOSE > ML1), 1, 0);
			RecP.Name = "RecP";
			RecP.SetAttrs("ColorLightGreen");

			FormulaData WarnP = IF((ML1 > ML2) & (CLOSE > ML2) & (CLOSE < ML1), -1, 0);
			WarnP.Name = "WarnP";
			WarnP.SetAttrs("ColorOrange");

			FormulaData AcumP = IF((ML1 < ML2) & (CLOSE > ML2) & (CLOSE > ML1), 2, 0);
			AcumP.Name = "AcumP";
			AcumP.SetAttrs("ColorGreen");

			FormulaData DispP = IF((ML1 > ML2) & (CLOSE < ML2) & (CLOSE < ML1), -2, 0);
			DispP.Name = "DispP";
			DispP.SetAttrs("ColorRed");

			FormulaData BullP = IF((ML1 > ML2) & (CLOSE > ML2) & (CLOSE > ML1), 3, 0);
			BullP.Name = "BullP";
			BullP.SetAttrs("ColorDarkGreen");

			FormulaData BearP = IF((ML1 < ML2) & (CLOSE < ML2) & (CLOSE < ML1), -3, 0);
			BearP.Name = "BearP";
			BearP.SetAttrs("ColorDarkRed");

			// With strict comparisons, at most one of the six phase series is nonzero on a bar, so
			// this sum is that phase's score, from -3 to 3. If a price equals an average, no test
			// passes and TD is 0.
			FormulaData TD = RecP + WarnP + AcumP + DispP + BullP + BearP;
			TD.Name = "TD";

			// Dividing by C turns the slope into a fraction of price. For example, a slope of 0.5
			// on a close of 50 gives 0.01, so bars at different price levels can be compared.
			FormulaData slope = SLOPELR(C, N) / C;
			slope.Name = "var1";

			// slopeUp and slopeDown are strict and opposite, so on a bar where slope equals its
			// average, both are 0.
			FormulaData slopeUp = (slope > MA(slope, N2));
			slopeUp.Name = "a";

			FormulaData slopeDown = (slope < MA(slope, N2));
			slopeDown.Name = "b";

			// Long needs the latest slopeUp bar to be nearer than the latest slopeDown bar and TD
			// to be one of the positive phases (1, 2 or 3). Short mirrors this with a negative
			// phase.
			FormulaData Long = (BARSSINCE(slopeUp) < BARSSINCE(slopeDown)) & (TD > 0);
			Long.Name = "Long";
			Long.SetAttrs("ColorGreen");

			FormulaData Short = (BARSSINCE(slopeUp) > BARSSINCE(slopeDown)) & (TD < 0);
			Short.Name = "Short";
			Short.SetAttrs("ColorRed");

			// The condition restricts filling to bars where the flag is set, shading from 0 up to
			// the flag's value.
			FormulaData FGlong = FILLRGN((Long > 0), 0, Long);
			FGlong.SetAttrs("Brush#50008000");

			FormulaData FGshort = FILLRGN((Short > 0), 0, Short);
			FGshort.SetAttrs("Brush#50800000");

			return new FormulaPackage(new FormulaData[] { Long, Short, FGlong, FGshort }, "");
		}

		public override string LongName
		{
			get { return "System"; }
		}

		public override string Description
		{
			get { return ""; }
		}
	}


	/// <summary>
	/// Apart from the TD computation, this class matches the 65-bar long indicator, so changes to
	/// the slope or Long logic should be mirrored across all these classes.
	/// </summary>
	[UserCategoryAttribute("HK")]
	public class HK_PS_Division_System_w_TADP_Long : FormulaBase
	{
		public double N;
		public double N2;

		public HK_PS_Division_System_w_TADP_Long()
		{
			AddParam("N", "63", "2", "100", "", FormulaParamType.Integer);
			AddParam("N2", "13", "2", "100", "", FormulaParamType.Integer);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			FormulaData ML1 = MA(CLOSE, 50);
			ML1.Name = "ML1";

			FormulaData ML2 = MA(CLOSE, 200);
			ML2.Name = "ML2";

			FormulaData RecP = IF((ML1 < ML2) & (CLOSE < ML2) & (CLOSE > ML1), 1, 0);
			RecP.Name = "RecP";
			RecP.SetAttrs("ColorLightGreen");

			FormulaData WarnP = IF((ML1 > ML2) & (CLOSE > ML2) & (CLOSE < ML1), -1, 0);
			WarnP.Name = "WarnP";
			WarnP.SetAttrs("ColorOrange");

			FormulaData AcumP = IF((ML1 < ML2) & (CLOSE > ML2) & (CLOSE > ML1), 2, 0);
			AcumP.Name = "AcumP";
			AcumP.SetAttrs("ColorGreen");

			FormulaData DispP = IF((ML1 > ML2) & (CLOSE < ML2) & (CLOSE < ML1), -2, 0);
			DispP.Name = "DispP";
			DispP.SetAttrs("ColorRed");

			FormulaData BullP = IF((ML1 > ML2) & (CLOSE > ML2) & (CLOSE > ML1), 3, 0);
			BullP.Name = "BullP";
			BullP.SetAttrs("ColorDarkGreen");

			FormulaData BearP = IF((ML1 < ML2) & (CLOSE < ML2) & (CLOSE < ML1), -3, 0);
			BearP.Name = "BearP";
			BearP.SetAttrs("ColorDarkRed");

			FormulaData TD = RecP + WarnP + AcumP + DispP + BullP + BearP;
			TD.Name = "TD";

			FormulaData slope = SLOPELR(C, N) / C;
			slope.Name = "var1";

			FormulaData slopeUp = (slope > MA(slope, N2));
			slopeUp.Name = "a";

			FormulaData slopeDown = (slope < MA(slope, N2));
			slopeDown.Name = "b";

			FormulaData Long = (BARSSINCE(slopeUp) < BARSSINCE(slopeDown)) & (TD > 0);
			Long.Name = "Long";
			Long.SetAttrs("ColorGreen");

			FormulaData Short = (BARSSINCE(slopeUp) > BARSSINCE(slopeDown)) & (TD < 0);
			Short.Name = "Short";
			Short.SetAttrs("ColorRed");

			FormulaData FGlong = FILLRGN((Long > 0), 0, Long);
			FGlong.SetAttrs("Brush#50008000");

			FormulaData FGShort = FILLRGN((Short > 0), 0, Short);
			FGShort.SetAttrs("Brush#50800000");

			// Fires on the bar where Long goes from 0 to 1, because Long only takes the values 0
			// and 1.
			FormulaData Event = CROSS(Long, 0.5);
			Event.Name = "Event";

			return new FormulaPackage(new FormulaData[] { FGlong, FGShort, Event }, "");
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


	/// <summary>
	/// This class is the same as the TADP long indicator except for its Event line.
	/// </summary>
	[UserCategoryAttribute("HK")]
	public class HK_PS_Division_System_w_TADP_Short : FormulaBase
	{
		public double N;
		public double N2;

		public HK_PS_Division_System_w_TADP_Short()
		{
			AddParam("N", "63", "2", "100", "", FormulaParamType.Integer);
			AddParam("N2", "13", "2", "100", "", FormulaParamType.Integer);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			FormulaData ML1 = MA(CLOSE, 50);
			ML1.Name = "ML1";

			FormulaData ML2 = MA(CLOSE, 200);
			ML2.Name = "ML2";

			FormulaData RecP = IF((ML1 < ML2) & (CLOSE < ML2) & (CLOSE > ML1), 1, 0);
			RecP.Name = "RecP";
			RecP.SetAttrs("ColorLightGreen");

			FormulaData WarnP = IF((ML1 > ML2) & (CLOSE > ML2) & (CLOSE < ML1), -1, 0);
			WarnP.Name = "WarnP";
			WarnP.SetAttrs("ColorOrange");

			FormulaData AcumP = IF((ML1 < ML2) & (CLOSE > ML2) & (CLOSE > ML1), 2, 0);
			AcumP.Name = "AcumP";
			AcumP.SetAttrs("ColorGreen");

			FormulaData DispP = IF((ML1 > ML2) & (CLOSE < ML2) & (CLOSE < ML1), -2, 0);
			DispP.Name = "DispP";
			DispP.SetAttrs("ColorRed");

			FormulaData BullP = IF((ML1 > ML2) & (CLOSE > ML2) & (CLOSE > ML1), 3, 0);
			BullP.Name = "BullP";
			BullP.SetAttrs("ColorDarkGreen");

			FormulaData BearP = IF((ML1 < ML2) & (CLOSE < ML2) & (CLOSE < ML1), -3, 0);
			BearP.Name = "BearP";
			BearP.SetAttrs("ColorDarkRed");

			FormulaData TD = RecP + WarnP + AcumP + DispP + BullP + BearP;
			TD.Name = "TD";

			FormulaData slope = SLOPELR(C, N) / C;
			slope.Name = "var1";

			FormulaData slopeUp = (slope > MA(slope, N2));
			slopeUp.Name = "a";

			FormulaData slopeDown = (slope < MA(slope, N2));
			slopeDown.Name = "b";

			FormulaData Long = (BARSSINCE(slopeUp) < BARSSINCE(slopeDown)) & (TD > 0);
			Long.Name = "Long";
			Long.SetAttrs("ColorGreen");

			FormulaData Short = (BARSSINCE(slopeUp) > BARSSINCE(slopeDown)) & (TD < 0);
			Short.Name = "Short";
			Short.SetAttrs("ColorRed");

			FormulaData FGlong = FILLRGN((Long > 0), 0, Long);
			FGlong.SetAttrs("Brush#50008000");

			FormulaData FGShort = FILLRGN((Short > 0), 0, Short);
			FGShort.SetAttrs("Brush#50800000");

			// This marks the bar where Short turns on.
			FormulaData Event = CROSS(Short, 0.5);
			Event.Name = "Event";

			return new FormulaPackage(new FormulaData[] { FGlong, FGShort, Event }, "");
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
