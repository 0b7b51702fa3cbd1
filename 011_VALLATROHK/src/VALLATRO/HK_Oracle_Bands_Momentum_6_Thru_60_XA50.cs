/*
 * Builds ten flags from CLOSE minus REF(CLOSE, n) for n = 6, 12, … 60, counting each difference of
 * zero or more as 1. It sums the flags and multiplies by ten, giving a Total from 0 to 100. Event
 * is CROSSABOVE of Total against the constant 50, and it is the only series returned. TotalA is
 * still computed and styled, but Event does not draw on it.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO
{
    namespace LANDERA
    {
        [JalveVel.Edge.UserCategory("LANDERA")]
        public class HK_Oracle_Bands_Momentum_6_Thru_60_XA50 : JalveVel.Edge.Scripting.FormulaBase
        {
            public HK_Oracle_Bands_Momentum_6_Thru_60_XA50()
            {

            }

            public override FormulaPackage Run(IDataProvider DP)
            {
                base.DataProvider = DP;

				// The MTM labels stay at 5 through 50 while the lags step by 6 from 6 to 60.
				var MTM5 = CLOSE - REF(CLOSE, 6);
				MTM5.Name = "MTM5";
				var MTM10 = CLOSE - REF(CLOSE, 12);
				MTM10.Name = "MTM10";
				var MTM15 = CLOSE - REF(CLOSE, 18);
				MTM15.Name = "MTM15";
				var MTM20 = CLOSE - REF(CLOSE, 24);
				MTM20.Name = "MTM20";
				var MTM25 = CLOSE - REF(CLOSE, 30);
				MTM25.Name = "MTM25";
				var MTM30 = CLOSE - REF(CLOSE, 36);
				MTM30.Name = "MTM30";
				var MTM35 = CLOSE - REF(CLOSE, 42);
				MTM35.Name = "MTM35";
				var MTM40 = CLOSE - REF(CLOSE, 48);
				MTM40.Name = "MTM40";
				var MTM45 = CLOSE - REF(CLOSE, 54);
				MTM45.Name = "MTM45";
				var MTM50 = CLOSE - REF(CLOSE, 60);
				MTM50.Name = "MTM50";
				// A difference of exactly zero yields 1, so a flat close is scored with the rises.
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
				// Total moves in steps of 10, so 50 is a level it can reach exactly; five flags at
				// 1 give 50.
				var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
				Total.Name = "Total";
				Total.SetAttrs("Width2,ColorBlack");
				var TotalA = MA(Total, 3);
				TotalA.Name = "TotalA";
				TotalA.SetAttrs("Width2,ColorRed");
				// The threshold here is the fixed value 50, not the TotalA average computed just
				// above.
				var Event = CROSSABOVE(Total, 50);
				Event.Name = "Event";
				Event.SetAttrs("ColorGreen");

                return new FormulaPackage(new FormulaData[]{Event}, "");
            }

            /// <summary>
            /// LongName and Description return fixed strings.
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
