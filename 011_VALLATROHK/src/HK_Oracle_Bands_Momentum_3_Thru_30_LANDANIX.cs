/*
 * Scores how many of ten close-to-close momentum readings are non-negative and flags bars where
 * that score crosses above its three-bar MA. The lookbacks run from 3 to 30 bars in steps of 3.
 * The flags are summed and scaled to 0–100, smoothed, and compared, and only the resulting Event
 * series goes into the returned package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Momentum_3_Thru_30_LANDANIX : FormulaBase
    {

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is set before any CLOSE or REF call, so the whole series chain below is
            // built after it.
            DataProvider = DP;
            // The suffixes are not the lookbacks: MTM5 uses 3 bars and MTM50 uses 30, stepping by
            // 3.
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

            // Because the test is >=, a close equal to the earlier close still sets the flag to 1.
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
            // Total is a multiple of 10 from 0 (every reading negative) to 100 (none negative);
            // for example, four non-negative readings give 40.
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            var TotalA = MA(Total , 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Event marks bars where Total rises through its smoothed line, for example a jump
            // from 40 to 80 while TotalA is near 60.
            var Event = CROSSABOVE(Total, TotalA);

            Event.Name = "Event";
            Event.SetAttrs("ColorGreen");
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
