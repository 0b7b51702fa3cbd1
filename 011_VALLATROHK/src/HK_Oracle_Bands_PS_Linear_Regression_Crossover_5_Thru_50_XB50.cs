/*
 * Scores trend agreement across ten lookbacks and flags the bar where that score drops under a
 * fixed midpoint. For each period from 5 to 50 in steps of 5, Run compares LRC of the close with
 * the moving average of the same length, checks which side was seen more recently, and turns that
 * into a Long flag. The ten flags are summed and scaled into Total, which runs from 0 to 100 in
 * steps of 10. Only the Event series, Total crossing below 50, is packaged and returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_PS_Linear_Regression_Crossover_5_Thru_50_XB50 : FormulaBase
	{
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

		/// <summary>
		/// The provider is stored first so that C and the series functions below have data to work
		/// on.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			// A5 holds on bars where LRC is above the 5-bar MA, and B5 on the next line holds
			// where it is below. Both tests are strict, so the two never hold on the same bar, and
			// neither holds when the values are equal.
			FormulaData LRC5E = LRC(C, 5.00000) > MA(C, 5.00000);
			LRC5E.Name = "A5";
			FormulaData MA5E = LRC(C, 5.00000) < MA(C, 5.00000);
			MA5E.Name = "B5";
			// Long5 holds when A5 happened more recently than B5, meaning fewer bars have passed
			// since LRC was last above the average. Example: A5 true 2 bars ago and B5 true 7 bars
			// ago gives 2 < 7, so Long5 holds.
			FormulaData Long5 = BARSSINCE(LRC5E) < BARSSINCE(MA5E);
			Long5.Name = "Long5";
			Long5.SetAttrs("ColorGreen");
			// Short5 is the mirror test, and in the same example it fails because 2 > 7 is false.
			// Since A5 and B5 never share a bar, exactly one of Long5 and Short5 holds once both
			// have occurred.
			FormulaData Short5 = (BARSSINCE(LRC5E) > BARSSINCE(MA5E));
			Short5.Name = "Short5";
			Short5.SetAttrs("ColorRed");
			// The same four-series block repeats for periods 10 through 50. Only the period and
			// the Name strings change, and those strings are kept exactly as they stand, mixed
			// case included (b10, B25).
			FormulaData LRC10E = LRC(C, 10.00000) > MA(C, 10.00000);
			LRC10E.Name = "A10";
			FormulaData MA10E = LRC(C, 10.00000) < MA(C, 10.00000);
			MA10E.Name = "b10";
			FormulaData Long10 = BARSSINCE(LRC10E) < BARSSINCE(MA10E);
			Long10.Name = "Long10";
			Long10.SetAttrs("ColorGreen");
			FormulaData Short10 = (BARSSINCE(LRC10E) > BARSSINCE(MA10E));
			Short10.Name = "Short10";
			Short10.SetAttrs("ColorRed");
			FormulaData LRC15E = LRC(C, 15.00000) > MA(C, 15.00000);
			LRC15E.Name = "A15";
			FormulaData MA15E = LRC(C, 15.00000) < MA(C, 15.00000);
			MA15E.Name = "b15";
			FormulaData Long15 = BARSSINCE(LRC15E) < BARSSINCE(MA15E);
			Long15.Name = "Long15";
			Long15.SetAttrs("ColorGreen");
			FormulaData Short15 = (BARSSINCE(LRC15E) > BARSSINCE(MA15E));
			Short15.Name = "Short15";
			Short15.SetAttrs("ColorRed");
			FormulaData LRC20E = LRC(C, 20.00000) > MA(C, 20.00000);
			LRC20E.Name = "A20";
			FormulaData MA20E = LRC(C, 20.00000) < MA(C, 20.00000);
			MA20E.Name = "b20";
			FormulaData Long20 = BARSSINCE(LRC20E) < BARSSINCE(MA20E);
			Long20.Name = "Long20";
			Long20.SetAttrs("ColorGreen");
			FormulaData Short20 = (BARSSINCE(LRC20E) > BARSSINCE(MA20E));
			Short20.Name = "Short20";
			Short20.SetAttrs("ColorRed");
			FormulaData LRC25E = LRC(C, 25.00000) > MA(C, 25.00000);
			LRC25E.Name = "A25";
			FormulaData MA25E = LRC(C, 25.00000) < MA(C, 25.00000);
			MA25E.Name = "B25";
			FormulaData Long25 = BARSSINCE(LRC25E) < BARSSINCE(MA25E);
			Long25.Name = "Long25";
			Long25.SetAttrs("ColorGreen");
			FormulaData Short25 = (BARSSINCE(LRC25E) > BARSSINCE(MA25E));
			Short25.Name = "Short25";
			Short25.SetAttrs("ColorRed");
			FormulaData LRC30E = LRC(C, 30.00000) > MA(C, 30.00000);
			LRC30E.Name = "A30";
			FormulaData MA30E = LRC(C, 30.00000) < MA(C, 30.00000);
			MA30E.Name = "b30";
			FormulaData Long30 = BARSSINCE(LRC30E) < BARSSINCE(MA30E);
			Long30.Name = "Long30";
			Long30.SetAttrs("ColorGreen");
			FormulaData Short30 = (BARSSINCE(LRC30E) > BARSSINCE(MA30E));
			Short30.Name = "Short30";
			Short30.SetAttrs("ColorRed");
			FormulaData LRC35E = LRC(C, 35.00000) > MA(C, 35.00000);
			LRC35E.Name = "A35";
			FormulaData MA35E = LRC(C, 35.00000) < MA(C, 35.00000);
			MA35E.Name = "b35";
			FormulaData Long35 = BARSSINCE(LRC35E) < BARSSINCE(MA35E);
			Long35.Name = "Long35";
			Long35.SetAttrs("ColorGreen");
			FormulaData Short35 = (BARSSINCE(LRC35E) > BARSSINCE(MA35E));
			Short35.Name = "Short35";
			Short35.SetAttrs("ColorRed");
			FormulaData LRC40E = LRC(C, 40.00000) > MA(C, 40.00000);
			LRC40E.Name = "A40";
			FormulaData MA40E = LRC(C, 40.00000) < MA(C, 40.00000);
			MA40E.Name = "b40";
			FormulaData Long40 = BARSSINCE(LRC40E) < BARSSINCE(MA40E);
			Long40.Name = "Long40";
			Long40.SetAttrs("ColorGreen");
			FormulaData Short40 = (BARSSINCE(LRC40E) > BARSSINCE(MA40E));
			Short40.Name = "Short40";
			Short40.SetAttrs("ColorRed");
			FormulaData LRC45E = LRC(C, 45.00000) > MA(C, 45.00000);
			LRC45E.Name = "A45";
			FormulaData MA45E = LRC(C, 45.00000) < MA(C, 45.00000);
			MA45E.Name = "B45";
			FormulaData Long45 = BARSSINCE(LRC45E) < BARSSINCE(MA45E);
			Long45.Name = "Long45";
			Long45.SetAttrs("ColorGreen");
			FormulaData Short45 = (BARSSINCE(LRC45E) > BARSSINCE(MA45E));
			Short45.Name = "Short45";
			Short45.SetAttrs("ColorRed");
			FormulaData LRC50E = LRC(C, 50.00000) > MA(C, 50.00000);
			LRC50E.Name = "A50";
			FormulaData MA50E = LRC(C, 50.00000) < MA(C, 50.00000);
			MA50E.Name = "B50";
			FormulaData Long50 = BARSSINCE(LRC50E) < BARSSINCE(MA50E);
			Long50.Name = "Long50";
			Long50.SetAttrs("ColorGreen");
			FormulaData Short50 = (BARSSINCE(LRC50E) > BARSSINCE(MA50E));
			Short50.Name = "Short50";
			Short50.SetAttrs("ColorRed");
			// Each Long flag adds 1 when it holds, so the sum counts how many of the ten periods
			// are long, and multiplying by 10 maps that count to 0..100. For example, 7 long
			// periods give 70.
			FormulaData Total = ((Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10.00000);
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			// TotalA is a 3-bar average of Total; for Total values 70, 60 and 50 it is 60.
			FormulaData TotalA = MA(Total, 3.00000);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// Event marks the bar where Total falls through the fixed level 50, for example from
			// 60 on the previous bar to 40 on this one. Because Total moves in steps of 10, one
			// period flipping is enough to cross when Total starts at 60 and drops to 50 or lower.
			FormulaData Event = CROSSBELOW(Total, 50.00000);
			Event.Name = "Event";
			Event.SetAttrs("ColorRed");
			// Only Event goes into the package, with an empty second argument, so callers of this
			// formula see that one series.
			return new FormulaPackage(new FormulaData[]
			{
				Event
			}, "");
		}
	}
}
