/*
 * Computes the oscillator data1 as the difference between a short and a long average of a chosen
 * price, and marks the bar where it starts rising while at or above zero. Run assigns DataProvider
 * before any price series is read. The sign of data1 and its change from the previous bar give
 * four 0/1 state flags. Only the smoothed line data2 and the Event flag are returned.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class AGET_Osc_BullRise : FormulaBase
    {
        /// <summary>
        /// N1 and N2 are the short and long lengths subtracted in data1, and N3 only smooths data2.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double TYPE1;
        public AGET_Osc_BullRise() : base()
        {
            AddParam("N1", "5", "2", "200", "");
            AddParam("N2", "17", "3", "400", "");
            AddParam("N3", "5", "2", "200", "");
            AddParam("Type1", "5", "1", "8", "");
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // TYPE1 = 5 gives (OPEN + CLOSE) / 2, and any value outside 1 to 7, such as 8, falls
            // through to the four-price average.
            var Price = IF(TYPE1 == 1, OPEN, IF(TYPE1 == 2, HIGH, IF(TYPE1 == 3, LOW, IF(TYPE1 == 4, CLOSE, IF(TYPE1 == 5, (OPEN + CLOSE) / 2, IF(TYPE1 == 6, (HIGH + LOW) / 2, IF(TYPE1 == 7, (HIGH + LOW + CLOSE) / 3, (OPEN + HIGH + LOW + CLOSE) / 4)))))));
            Price.Name = "Price";

            var data1 = EMA(Price, N1) - EMA(Price, N2);
            data1.Name = "data1";

            var data2 = EMA(MA(Price, N1) - EMA(Price, N2), N3);
            data2.Name = "data2";
            data2.SetAttrs($"colorBlue");

            var Con1 = data1 >= 0;
            Con1.Name = "Con1";

            var Con2 = data1 < 0;
            Con2.Name = "Con2";

            var Con3 = data1 > REF(data1, 1);
            Con3.Name = "Con3";

            // An unchanged data1 satisfies neither Con3 nor Con4, so every state flag is 0 on that
            // bar.
            var Con4 = data1 < REF(data1, 1);
            Con4.Name = "Con4";

            var BullRise = IF(Con1 & Con3, 1, 0);
            BullRise.Name = "BullRise";
            BullRise.SetAttrs("Width2,ColorLime");

            var BullFall = IF(Con1 & Con4, 1, 0);
            BullFall.Name = "BullFall";
            BullFall.SetAttrs("Width2,ColorGreen");

            var BearFall = IF(Con2 & Con4, 1, 0);
            BearFall.Name = "BearFall";
            BearFall.SetAttrs("Width2,ColorRed");

            var BearRise = IF(Con2 & Con3, 1, 0);
            BearRise.Name = "BearRise";
            BearRise.SetAttrs("Width2,ColorDarkRed");

            var Upper = (MA(MA(Price, N1) - MA(Price, N2), 34) + (1.3185 * STD((MA(Price, N1) - MA(Price, N2)), 34)));
            Upper.Name = "Upper";
            Upper.SetAttrs("Width2,colorViolet");

            var Lower = (MA(MA(Price, N1) - MA(Price, N2), 34) - (1.3185 * STD((MA(Price, N1) - MA(Price, N2)), 34)));
            Lower.Name = "Lower";
            Lower.SetAttrs("Width2,ColorViolet");

            // BullRise is 0 or 1, so passing above 0.5 means it switches from 0 to 1. Example:
            // data1 of -0.3, -0.1, 0.2 leaves BullRise at 0 on the second bar because data1 is
            // negative, then sets it on the third bar, which is marked.
            var Event = CROSSABOVE(BullRise, 0.5);
            Event.Name = "Event";

            return new FormulaPackage(new FormulaData[]{data2, Event},"");
        }

        public override string LongName => "Event";

        public override string Description => "";

    }
}
