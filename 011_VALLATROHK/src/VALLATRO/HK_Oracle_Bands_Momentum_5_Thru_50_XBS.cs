/*
 * Scores each bar by comparing CLOSE with REF(CLOSE, n) for n = 5, 10, … 50 and turning each of
 * the ten differences into a 0/1 flag. The flags are summed and multiplied by ten into a 0–100
 * Total, and TotalA smooths Total with MA over 3. Event is CROSSBELOW of Total against TotalA, and
 * it is the only series returned in the package.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO
{
    namespace LANDERA
    {
        [JalveVel.Edge.UserCategory("LANDERA")]
        public class HK_Oracle_Bands_Momentum_5_Thru_50_XBS : JalveVel.Edge.Scripting.FormulaBase
        {
            public HK_Oracle_Bands_Momentum_5_Thru_50_XBS()
            {

            }

            public override FormulaPackage Run(IDataProvider DP)
            {
                base.DataProvider = DP;

				// Each MTM series is CLOSE minus REF(CLOSE, n), with n stepping by 5 from 5 to 50,
				// so all ten readings come from the one close series.
				var MTM5 = CLOSE - REF(CLOSE, 5);
				MTM5.Name = "MTM5";
				var MTM10 = CLOSE - REF(CLOSE, 10);
				MTM10.Name = "MTM10";
				var MTM15 = CLOSE - REF(CLOSE, 15);
				MTM15.Name = "MTM15";
				var MTM20 = CLOSE - REF(CLOSE, 20);
				MTM20.Name = "MTM20";
				var MTM25 = CLOSE - REF(CLOSE, 25);
				MTM25.Name = "MTM25";
				var MTM30 = CLOSE - REF(CLOSE, 30);
				MTM30.Name = "MTM30";
				var MTM35 = CLOSE - REF(CLOSE, 35);
				MTM35.Name = "MTM35";
				var MTM40 = CLOSE - REF(CLOSE, 40);
				MTM40.Name = "MTM40";
				var MTM45 = CLOSE - REF(CLOSE, 45);
				MTM45.Name = "MTM45";
				var MTM50 = CLOSE - REF(CLOSE, 50);
				MTM50.Name = "MTM50";
				// A flag is 1 when its momentum is zero or above, so an unchanged close counts the
				// same as a rise, and 0 otherwise.
				var A5 = IF((MTM5 >= 0), 1, 0);
				A5.Name = "A5";
				var A10 = IF((MTM10 >= 0), 1, 0);
				A10.Name = "A10";
				var A15 = IF((MTM15 >= 0), 1, 0);
				A15.Name = "A15";
				var A20 = IF((MTM20 >= 0), 1, 0);
				A20.Name = "A20";
				var A25 = IF((MTM25 >= 0), 1, 0);
				A25.Name = "A25";
				var A30 = IF((MTM30 >= 0), 1, 0);
				A30.Name = "A30";
				var A35 = IF((MTM35 >= 0), 1, 0);
				A35.Name = "A35";
				var A40 = IF((MTM40 >= 0), 1, 0);
				A40.Name = "A40";
				var A45 = IF((MTM45 >= 0), 1, 0);
				A45.Name = "A45";
				var A50 = IF((MTM50 >= 0), 1, 0);
				A50.Name = "A50";
				// Ten 0/1 flags times 10 keep Total between 0 and 100 in steps of 10; for example,
				// seven non-negative readings give 70.
				var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
				Total.Name = "Total";
				Total.SetAttrs("Width2,ColorBlack");
				var TotalA = MA(Total, 3);
				TotalA.Name = "TotalA";
				TotalA.SetAttrs("Width2,ColorRed");
				// CROSSBELOW takes Total first and its 3-period MA second; Event is the only
				// series placed in the returned package.
				var Event = CROSSBELOW(Total, TotalA);
				Event.Name = "Event";
				Event.SetAttrs("ColorRed");

                return new FormulaPackage(new FormulaData[]{Event}, "");
            }

            /// <summary>
            /// LongName and Description return fixed strings, whatever data is supplied.
            /// </summary>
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
}
