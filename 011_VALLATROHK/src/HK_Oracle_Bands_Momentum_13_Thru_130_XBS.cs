/*
 * Scores how many of ten close-to-close momentum readings are non-negative and flags bars where
 * that score crosses below its own smoothed line. Run builds everything in one pass: ten
 * differences of CLOSE against lookbacks from 13 to 130 bars, ten 0/1 flags, a 0–100 score, its
 * three-bar MA, and the CROSSBELOW event, which is the only series handed back.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Momentum_13_Thru_130_XBS : FormulaBase
    {

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is assigned before any series is built, because every CLOSE and REF
            // call below depends on it coming first.
            DataProvider = DP;
            // The suffixes in MTM5 to MTM50 are not the lookbacks. The lookbacks step by 13, so
            // MTM5 uses 13 bars and MTM50 uses 130.
            var MTM5 = CLOSE - REF(CLOSE, 13);
            MTM5.Name = "MTM5";
            var MTM10 = CLOSE - REF(CLOSE, 26);
            MTM10.Name = "MTM10";
            var MTM15 = CLOSE - REF(CLOSE, 39);
            MTM15.Name = "MTM15";
            var MTM20 = CLOSE - REF(CLOSE, 52);
            MTM20.Name = "MTM20";
            var MTM25 = CLOSE - REF(CLOSE, 65);
            MTM25.Name = "MTM25";
            var MTM30 = CLOSE - REF(CLOSE, 78);
            MTM30.Name = "MTM30";
            var MTM35 = CLOSE - REF(CLOSE, 91);
            MTM35.Name = "MTM35";
            var MTM40 = CLOSE - REF(CLOSE, 104);
            MTM40.Name = "MTM40";
            var MTM45 = CLOSE - REF(CLOSE, 117);
            MTM45.Name = "MTM45";
            var MTM50 = CLOSE - REF(CLOSE, 130);
            MTM50.Name = "MTM50";

            // Because the test is >=, a zero change also counts as 1, so a flat close still adds
            // to the score.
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
            // Ten flags times 10 keeps Total between 0 and 100 in steps of 10; for example, seven
            // non-negative readings give 70.
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            var TotalA = MA(Total , 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Event marks bars where Total falls through TotalA, for example Total dropping from
            // 70 to 40 while TotalA sits near 60.
            var Event = CROSSBELOW(Total, TotalA);

            Event.Name = "Event";
            Event.SetAttrs("width2,colorRed");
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
