/*
 * Builds a combined trend filter and slope-timing system for two chart indicators that differ only
 * in which side's entry bar they flag. TD is -1 or 1 once close has stayed below or above its
 * 65-bar average for five bars, and 0 otherwise. A normalized regression slope, compared with its
 * own N2-bar average, decides whether an up or a down slope crossing happened more recently. Long
 * and Short need that timing to agree with TD's sign. Both classes shade those regions and output
 * an Event series that marks the bar where their side switches on.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class HK_PS_Division_System_w_65CC_Long : FormulaBase
	{
		public double N;
		public double N2;

		public HK_PS_Division_System_w_65CC_Long()
		{
			AddParam("N", "63", "2", "100", "", FormulaParamType.Integer);
			AddParam("N2", "13", "2", "100", "", FormulaParamType.Integer);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			// Both comparisons are 0/1 flags, so a 5-bar SUM above 4 means all five bars agreed;
			// on a mixed run such as three bars below and two above, neither test passes and TD is
			// 0.
			FormulaData TD = IF((SUM((C < MA(C, 65)), 5) > 4), -1, IF((SUM((C > MA(C, 65)), 5) > 4), 1, 0));
			TD.Name = "TD";
			TD.SetAttrs("colorstick");

			FormulaData slope = SLOPELR(C, N) / C;
			slope.Name = "var1";

			FormulaData slopeUp = (slope > MA(slope, N2));
			slopeUp.Name = "a";

			FormulaData slopeDown = (slope < MA(slope, N2));
			slopeDown.Name = "b";

			// Long holds when the slope last rose above its average more recently than it fell
			// below it, and TD is positive. Short is the mirror case, so the two can never both be
			// 1 on one bar.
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

			// Long only takes 0 or 1, so crossing 0.5 marks the single bar where it changes from 0
			// to 1.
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


	[UserCategoryAttribute("HK")]
	public class HK_PS_Division_System_w_65CC_Short : FormulaBase
	{
		public double N;
		public double N2;

		public HK_PS_Division_System_w_65CC_Short()
		{
			AddParam("N", "63", "2", "100", "", FormulaParamType.Integer);
			AddParam("N2", "13", "2", "100", "", FormulaParamType.Integer);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			FormulaData TD = IF((SUM((C < MA(C, 65)), 5) > 4), -1, IF((SUM((C > MA(C, 65)), 5) > 4), 1, 0));
			TD.Name = "TD";
			TD.SetAttrs("colorstick");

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

			// Everything above matches the long indicator; only this line differs, flagging the
			// bar where Short turns on.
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
