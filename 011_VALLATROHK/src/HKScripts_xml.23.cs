/*
 * Four chart formulas that turn one test into event series. At each bar, LRC of C is compared with
 * MA of C over the same window, and whichever side held on a more recent bar, judged by BARSSINCE,
 * marks that window as long. The two classes without parameters run the test on ten fixed windows
 * (8 to 80 in steps of 8). They scale the count of long windows to a 0–100 Total and report where
 * Total falls below 50 or below its own 3-bar MA. The two parameterised classes run the test once
 * on window N and report where the long state switches on or off. Each Run sets the data provider
 * before building any series and returns a single Result series in its package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System;

namespace VALLATRO.HK
{
	/// <summary>
	/// Ten-window formula whose event fires where the scaled long count crosses below the fixed
	/// level 50.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_PS_Linear_Regression_Crossover_8_Thru_80_XB50 : FormulaBase
	{	
		public HK_Oracle_Bands_PS_Linear_Regression_Crossover_8_Thru_80_XB50() : base()
		{
		}
			
		/// <summary>
		/// Builds every series from the provider passed in, combines the ten long flags into Total,
		/// and hands back only the crossing series.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored on the base before any formula call, so that the series built below come from
            // this run's provider.
            base.DataProvider = DP;
            
            // A0 and B0 are strict comparisons in opposite directions. On a bar where LRC equals
            // MA, neither holds, and BARSSINCE for both keeps counting from the last bar where one
            // did.
            FormulaData A0 = LRC(C, 8) > MA(C, 8);
            A0.Name = "A5";

            FormulaData B0 = LRC(C, 8) < MA(C, 8);
            B0.Name = "B5";

            // Long0 is set when A0's BARSSINCE value is smaller than B0's, meaning A0 held more
            // recently. Short0 below is the mirror test, so a window whose two counts are equal is
            // neither long nor short.
            FormulaData Long0 = BARSSINCE(A0) < BARSSINCE(B0);
            Long0.Name = "Long5";
            Long0.SetAttrs("ColorGreen");

            FormulaData Short0 = BARSSINCE(A0) > BARSSINCE(B0);
            Short0.Name = "Short5";
            Short0.SetAttrs("ColorRed");


            // Each later block repeats the same four steps with the window grown by 8. The Name
            // strings are labels only; the window length is the second argument to LRC and MA.
            FormulaData A10 = LRC(C, 16) > MA(C, 16);
            A10.Name = "A10";

            FormulaData B10 = LRC(C, 16) < MA(C, 16);
            B10.Name = "b10";

            FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10);
            Long10.Name = "Long10";
            Long10.SetAttrs("ColorGreen");

            FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10);
            Short10.Name = "Short10";
            Short10.SetAttrs("ColorRed");


            FormulaData A15 = LRC(C, 24) > MA(C, 24);
            A15.Name = "A15";

            FormulaData B15 = LRC(C, 24) < MA(C, 24);
            B15.Name = "b15";

            FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15);
            Long15.Name = "Long15";
            Long15.SetAttrs("ColorGreen");

            FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15);
            Short15.Name = "Short15";
            Short15.SetAttrs("ColorRed");


            FormulaData A20 = LRC(C, 32) > MA(C, 32);
            A20.Name = "A20";

            FormulaData B20 = LRC(C, 32) < MA(C, 32);
            B20.Name = "b20";

            FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20);
            Long20.Name = "Long20";
            Long20.SetAttrs("ColorGreen");

            FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20);
            Short20.Name = "Short20";
            Short20.SetAttrs("ColorRed");


            FormulaData A25 = LRC(C, 40) > MA(C, 40);
            A25.Name = "A25";

            FormulaData B25 = LRC(C, 40) < MA(C, 40);
            B25.Name = "B25";

            FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25);
            Long25.Name = "Long25";
            Long25.SetAttrs("ColorGreen");

            FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25);
            Short25.Name = "Short25";
            Short25.SetAttrs("ColorRed");


            FormulaData A30 = LRC(C, 48) > MA(C, 48);
            A30.Name = "A30";

            FormulaData B30 = LRC(C, 48) < MA(C, 48);
            B30.Name = "b30";

            FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30);
            Long30.Name = "Long30";
            Long30.SetAttrs("ColorGreen");

            FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30);
            Short30.Name = "Short30";
            Short30.SetAttrs("ColorRed");


            FormulaData A35 = LRC(C, 56) > MA(C, 56);
            A35.Name = "A35";

            FormulaData B35 = LRC(C, 56) < MA(C, 56);
            B35.Name = "b35";

            FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35);
            Long35.Name = "Long35";
            Long35.SetAttrs("ColorGreen");

            FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35);
            Short35.Name = "Short35";
            Short35.SetAttrs("ColorRed");


            FormulaData A40 = LRC(C, 64) > MA(C, 64);
            A40.Name = "A40";

            FormulaData B40 = LRC(C, 64) < MA(C, 64);
            B40.Name = "b40";

            FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40);
            Long40.Name = "Long40";
            Long40.SetAttrs("ColorGreen");

            FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40);
            Short40.Name = "Short40";
            Short40.SetAttrs("ColorRed");


            FormulaData A45 = LRC(C, 72) > MA(C, 72);
            A45.Name = "A45";

            FormulaData B45 = LRC(C, 72) < MA(C, 72);
            B45.Name = "B45";

            FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45);
            Long45.Name = "Long45";
            Long45.SetAttrs("ColorGreen");

            FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45);
            Short45.Name = "Short45";
            Short45.SetAttrs("ColorRed");


            FormulaData A50 = LRC(C, 80) > MA(C, 80);
            A50.Name = "A50";

            FormulaData B50 = LRC(C, 80) < MA(C, 80);
            B50.Name = "B50";

            FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50);
            Long50.Name = "Long50";
            Long50.SetAttrs("ColorGreen");

            FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50);
            Short50.Name = "Short50";
            Short50.SetAttrs("ColorRed");



            // Each Long series is a comparison result and is taken as 0 or 1 here. The sum of ten
            // flags lies between 0 and 10, and multiplying by 10.0 maps it to 0–100. For example,
            // 6 long windows gives Total 60.
            FormulaData Total = (Long0 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10.0;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // Three-bar MA of Total, computed with the same MA call used for the price windows.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");


            // Marks bars where Total passes from at or above 50 to below it. For example, Total
            // going 60 then 40 fires on the bar of 40, while 50 then 50 does not.
            FormulaData Result = CROSSBELOW(Total, 50);
            Result.Name = "Event";
            Result.SetAttrs("ColorRed");

            // Only Result is packaged. The intermediate series reach the output solely through
            // their part in computing it.
            return new FormulaPackage(new FormulaData[] { Result }, "");
        }
		
		/// <summary>
		/// Every class here reports the same LongName and an empty Description, so they are told
		/// apart only by class name.
		/// </summary>
		public override string LongName { get { return "Event"; } }
		public override string Description { get { return ""; } }
	}


	/// <summary>
	/// Same ten-window count as the class above, but the event compares Total with its own 3-bar
	/// average instead of with 50.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_PS_Linear_Regression_Crossover_8_Thru_80_XBS : FormulaBase
	{	
		public HK_Oracle_Bands_PS_Linear_Regression_Crossover_8_Thru_80_XBS() : base()
		{
		}
			
		/// <summary>
		/// Steps match the fixed-level class up to Total; only the second argument of the crossing
		/// call differs.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;
            
            FormulaData A0 = LRC(C, 8) > MA(C, 8);
            A0.Name = "A5";

            FormulaData B0 = LRC(C, 8) < MA(C, 8);
            B0.Name = "B5";

            FormulaData Long0 = BARSSINCE(A0) < BARSSINCE(B0);
            Long0.Name = "Long5";
            Long0.SetAttrs("ColorGreen");

            FormulaData Short0 = BARSSINCE(A0) > BARSSINCE(B0);
            Short0.Name = "Short5";
            Short0.SetAttrs("ColorRed");


            FormulaData A10 = LRC(C, 16) > MA(C, 16);
            A10.Name = "A10";

            FormulaData B10 = LRC(C, 16) < MA(C, 16);
            B10.Name = "b10";

            FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10);
            Long10.Name = "Long10";
            Long10.SetAttrs("ColorGreen");

            FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10);
            Short10.Name = "Short10";
            Short10.SetAttrs("ColorRed");


            FormulaData A15 = LRC(C, 24) > MA(C, 24);
            A15.Name = "A15";

            FormulaData B15 = LRC(C, 24) < MA(C, 24);
            B15.Name = "b15";

            FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15);
            Long15.Name = "Long15";
            Long15.SetAttrs("ColorGreen");

            FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15);
            Short15.Name = "Short15";
            Short15.SetAttrs("ColorRed");


            FormulaData A20 = LRC(C, 32) > MA(C, 32);
            A20.Name = "A20";

            FormulaData B20 = LRC(C, 32) < MA(C, 32);
            B20.Name = "b20";

            FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20);
            Long20.Name = "Long20";
            Long20.SetAttrs("ColorGreen");

            FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20);
            Short20.Name = "Short20";
            Short20.SetAttrs("ColorRed");


            FormulaData A25 = LRC(C, 40) > MA(C, 40);
            A25.Name = "A25";

            FormulaData B25 = LRC(C, 40) < MA(C, 40);
            B25.Name = "B25";

            FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25);
            Long25.Name = "Long25";
            Long25.SetAttrs("ColorGreen");

            FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25);
            Short25.Name = "Short25";
            Short25.SetAttrs("ColorRed");


            FormulaData A30 = LRC(C, 48) > MA(C, 48);
            A30.Name = "A30";

            FormulaData B30 = LRC(C, 48) < MA(C, 48);
            B30.Name = "b30";

            FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30);
            Long30.Name = "Long30";
            Long30.SetAttrs("ColorGreen");

            FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30);
            Short30.Name = "Short30";
            Short30.SetAttrs("ColorRed");


            FormulaData A35 = LRC(C, 56) > MA(C, 56);
            A35.Name = "A35";

            FormulaData B35 = LRC(C, 56) < MA(C, 56);
            B35.Name = "b35";

            FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35);
            Long35.Name = "Long35";
            Long35.SetAttrs("ColorGreen");

            FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35);
            Short35.Name = "Short35";
            Short35.SetAttrs("ColorRed");


            FormulaData A40 = LRC(C, 64) > MA(C, 64);
            A40.Name = "A40";

            FormulaData B40 = LRC(C, 64) < MA(C, 64);
            B40.Name = "b40";

            FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40);
            Long40.Name = "Long40";
            Long40.SetAttrs("ColorGreen");

            FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40);
            Short40.Name = "Short40";
            Short40.SetAttrs("ColorRed");


            FormulaData A45 = LRC(C, 72) > MA(C, 72);
            A45.Name = "A45";

            FormulaData B45 = LRC(C, 72) < MA(C, 72);
            B45.Name = "B45";

            FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45);
            Long45.Name = "Long45";
            Long45.SetAttrs("ColorGreen");

            FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45);
            Short45.Name = "Short45";
            Short45.SetAttrs("ColorRed");


            FormulaData A50 = LRC(C, 80) > MA(C, 80);
            A50.Name = "A50";

            FormulaData B50 = LRC(C, 80) < MA(C, 80);
            B50.Name = "B50";

            FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50);
            Long50.Name = "Long50";
            Long50.SetAttrs("ColorGreen");

            FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50);
            Short50.Name = "Short50";
            Short50.SetAttrs("ColorRed");



            FormulaData Total = (Long0 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10.0;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // TotalA lags Total, so a sudden drop in the long count pulls Total under it before
            // the average catches up.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");


            // Fires where Total moves below TotalA. For example, Total values 70, 70, 70 give
            // TotalA 70. If Total then falls to 40, TotalA becomes (70+70+40)/3 = 60 and Total is
            // now below it, so this bar is an event.
            FormulaData Result = CROSSBELOW(Total, TotalA);
            Result.Name = "Event";
            Result.SetAttrs("ColorRed");

            return new FormulaPackage(new FormulaData[] { Result }, "");
        }
		
		public override string LongName { get { return "Event"; } }
		public override string Description { get { return ""; } }
	}

	/// <summary>
	/// Single-window formula whose event fires on the bar where the long state turns on.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_PS_Linear_Regression_Crossover_XA0 : FormulaBase
	{
		/// <summary>
		/// Window length for both LRC and MA. The framework fills it from the parameter registered
		/// in the constructor, and it is used as a double.
		/// </summary>
		public double N;		

		public HK_Oracle_Bands_PS_Linear_Regression_Crossover_XA0() : base()
		{
			// Registers N with the strings 5, 2 and 100, which read as default, lower and upper
			// values; the empty string is passed as the fourth argument.
			AddParam("N", "5", "2", "100", "", FormulaParamType.Double);
		}
			
		public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;

            // Same strict pair as in the ten-window classes, so equal LRC and MA values leave both
            // A and B false on that bar.
            FormulaData A = LRC(C, N) > MA(C, N);
            A.Name = "A";

            FormulaData B = LRC(C, N) < MA(C, N);
            B.Name = "B";

            // True when A held on a more recent bar than B.
            FormulaData Long = BARSSINCE(A) < BARSSINCE(B);
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");


            // Recasts the long flag as an explicit 1 or 0 so the crossing test below has a numeric
            // series to compare against a threshold.
            FormulaData D = IF(Long, 1, 0);
            D.Name = "D";


            // Threshold 0.5 sits between the only two values of D. The cross therefore fires
            // exactly where D steps from 0 to 1, for example on the first long bar after a run of
            // non-long bars.
            FormulaData Result = CROSS(D, 0.5);
            Result.Name = "Event";

            return new FormulaPackage(new FormulaData[] { Result }, "");
        }
		
		public override string LongName { get { return "Event"; } }
		public override string Description { get { return ""; } }
	}


	/// <summary>
	/// Mirror of the previous class: the same long flag, with the event fired where it turns off.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_PS_Linear_Regression_Crossover_XB0 : FormulaBase
	{
		public double N;		

		public HK_Oracle_Bands_PS_Linear_Regression_Crossover_XB0() : base()
		{
			AddParam("N", "5", "2", "100", "", FormulaParamType.Double);
		}
			
		public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;

            FormulaData A = LRC(C, N) > MA(C, N);
            A.Name = "A";

            FormulaData B = LRC(C, N) < MA(C, N);
            B.Name = "B";

            FormulaData Long = BARSSINCE(A) < BARSSINCE(B);
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");


            FormulaData D = IF(Long, 1, 0);
            D.Name = "D";


            // Arguments are reversed from the previous class, so the threshold ends up above D.
            // The event fires where D steps from 1 to 0, on the first non-long bar after a long
            // run.
            FormulaData Result = CROSS(0.5, D);
            Result.Name = "Event";

            return new FormulaPackage(new FormulaData[] { Result }, "");
        }
		
		public override string LongName { get { return "Event"; } }
		public override string Description { get { return ""; } }
	}

}
