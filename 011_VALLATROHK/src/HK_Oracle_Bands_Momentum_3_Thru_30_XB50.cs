/*
 * Scores how many of ten close-to-close momentum readings, with lookbacks from 3 to 30 bars, are
 * non-negative, and flags bars where that 0–100 score crosses below the fixed level 50. The
 * differences become 0/1 flags, which are summed and scaled. Total is compared with the constant,
 * and only the Event series is returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Momentum_3_Thru_30_XB50 : FormulaBase
    {

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is assigned first, ahead of every CLOSE and REF call that builds the
            // series below.
            DataProvider = DP;
            // The suffixes are not the lookbacks: MTM5 uses 3 bars and MTM50 uses 30.
            var MTM5 = CLOSE - REF(CLOSE, 3);
            MTM5.Name = "MTM5";
            var MTM10 = CLOSE - REF(CLOSE, 6);
            MTM10.Name = "MTM10";
            var MTM15 = CLOSE - REF(CLOSE, 9);
            MTM15.Name = "MTM15";
            var MTM20 = CLOSE - REF(CLOSE, 12);
            MTM20.Name = "MTM20";
            var MTM25 = CLOSE - REF(CLOSE, 15);
            MTM25.Name = "MTM25";
            var MTM30 = CLOSE - REF(CLOSE, 18);
            MTM30.Name = "MTM30";
            var MTM35 = CLOSE - REF(CLOSE, 21);
            MTM35.Name = "MTM35";
            var MTM40 = CLOSE - REF(CLOSE, 24);
            MTM40.Name = "MTM40";
            var MTM45 = CLOSE - REF(CLOSE, 27);
            MTM45.Name = "MTM45";
            var MTM50 = CLOSE - REF(CLOSE, 30);
            MTM50.Name = "MTM50";

            // Because of >=, a flat close over the lookback still contributes a 1.
            var A5 = IF(MTM5 >= 0, 1, 0);
            A5.Name = "A5";
            var A10 = IF(MTM10 >= 0, 1, 0);
            A10.Name = "A10";
            var A15 = IF(MTM15 >= 0, 1, 0);
            A15.Name = "A15";
            var A20 = IF(MTM20 >= 0, 1, 0);
            A20.Name = "A20";
            var A25 = IF(MTM25 >= 0, 1, 0);
            A25.Name = "A25";
            var A30 = IF(MTM30 >= 0, 1, 0);
            A30.Name = "A30";
            var A35 = IF(MTM35 >= 0, 1, 0);
            A35.Name = "A35";
            var A40 = IF(MTM40 >= 0, 1, 0);
            A40.Name = "A40";
            var A45 = IF(MTM45 >= 0, 1, 0);
            A45.Name = "A45";
            var A50 = IF(MTM50 >= 0, 1, 0);
            A50.Name = "A50";
            // Total takes only multiples of 10 from 0 to 100; for example, six non-negative
            // readings give 60, and four give 40.
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            var TotalA = MA(Total , 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Event marks bars where Total falls through the constant 50, for example a drop from
            // 60 to 40, when more than half of the readings turn negative.
            var Event = CROSSBELOW(Total, 50);

            Event.Name = "Event";
            Event.SetAttrs("ColorRed");
            // Only Event goes into the package, so the styling set on Total and TotalA has no
            // effect on the returned output.
            return new FormulaPackage(new[] { Event },"");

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
