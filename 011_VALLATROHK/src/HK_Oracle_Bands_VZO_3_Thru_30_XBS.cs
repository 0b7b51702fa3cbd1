/*
 * Counts how many of ten ratio series sit at or above zero and scales that count to 0 to 100 as
 * Total. Each series comes from EMAs of R and V over a period from 3 to 30 in steps of 3. Total is
 * then averaged over 3 bars as TotalA. The only series returned is Event, from CROSSBELOW of Total
 * against TotalA.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_VZO_3_Thru_30_XBS : FormulaBase
    {
        public HK_Oracle_Bands_VZO_3_Thru_30_XBS() : base() { }

        public override string LongName => "Event";
        public override string Description => "";

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // R keeps the size of V and takes its sign from whether C is above REF(C, 1), so ties
            // give -V.
            FormulaData R = IF(C > REF(C, 1), V, -V);
            R.Name = @"R";
            // For the shortest period, 3, the ratio reaches 100 only when the EMA of R equals the
            // EMA of V.
            FormulaData VZO5 = 100 * (EMA(R, 3) / EMA(V, 3));
            VZO5.Name = @"VZO5";
            FormulaData VZO10 = 100 * (EMA(R, 6) / EMA(V, 6));
            VZO10.Name = @"VZO10";
            FormulaData VZO15 = 100 * (EMA(R, 9) / EMA(V, 9));
            VZO15.Name = @"VZO15";
            FormulaData VZO20 = 100 * (EMA(R, 12) / EMA(V, 12));
            VZO20.Name = @"VZO20";
            FormulaData VZO25 = 100 * (EMA(R, 15) / EMA(V, 15));
            VZO25.Name = @"VZO25";
            FormulaData VZO30 = 100 * (EMA(R, 18) / EMA(V, 18));
            VZO30.Name = @"VZO30";
            FormulaData VZO35 = 100 * (EMA(R, 21) / EMA(V, 21));
            VZO35.Name = @"VZO35";
            FormulaData VZO40 = 100 * (EMA(R, 24) / EMA(V, 24));
            VZO40.Name = @"VZO40";
            FormulaData VZO45 = 100 * (EMA(R, 27) / EMA(V, 27));
            VZO45.Name = @"VZO45";
            FormulaData VZO50 = 100 * (EMA(R, 30) / EMA(V, 30));
            VZO50.Name = @"VZO50";
            // A ratio of exactly 0 also sets its flag to 1.
            FormulaData A5 = IF(VZO5 >= 0, 1, 0);
            A5.Name = @"A5";
            FormulaData A10 = IF(VZO10 >= 0, 1, 0);
            A10.Name = @"A10";
            FormulaData A15 = IF(VZO15 >= 0, 1, 0);
            A15.Name = @"A15";
            FormulaData A20 = IF(VZO20 >= 0, 1, 0);
            A20.Name = @"A20";
            FormulaData A25 = IF(VZO25 >= 0, 1, 0);
            A25.Name = @"A25";
            FormulaData A30 = IF(VZO30 >= 0, 1, 0);
            A30.Name = @"A30";
            FormulaData A35 = IF(VZO35 >= 0, 1, 0);
            A35.Name = @"A35";
            FormulaData A40 = IF(VZO40 >= 0, 1, 0);
            A40.Name = @"A40";
            FormulaData A45 = IF(VZO45 >= 0, 1, 0);
            A45.Name = @"A45";
            FormulaData A50 = IF(VZO50 >= 0, 1, 0);
            A50.Name = @"A50";
            // Multiplying the count by 10 maps 0 to 10 set flags onto 0 to 100, so three flags
            // give 30.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = @"Total";
            Total.SetAttrs(@"Width2,ColorBlack");
            // TotalA lags Total because it averages it over 3 bars, and Event below compares the
            // two.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = @"TotalA";
            TotalA.SetAttrs(@"Width2,ColorRed");
            FormulaData Event = CROSSBELOW(Total, TotalA);
            Event.Name = @"Event";
            Event.SetAttrs(@"ColorRed");
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
    }
}
