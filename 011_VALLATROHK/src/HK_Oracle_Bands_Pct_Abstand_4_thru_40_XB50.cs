/*
 * Produces a single Event series that marks where a 0 to 100 trend score, Total, drops through the
 * fixed level 50. Total is ten times the sum of ten tests. Each test checks that a 3-period EMA of
 * (C - EMA(C, n)) * 100 / C is at least zero, with n running 4, 8, … 40. A ladder of eleven band
 * levels from 100 down to 0, and MA of Total over 3 as TotalA, are also built. Event alone goes
 * into the returned package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Pct_Abstand_4_thru_40_XB50 : JalveVel.Edge.Scripting.FormulaBase
    {
        public HK_Oracle_Bands_Pct_Abstand_4_thru_40_XB50()
        {
        }

        /// <summary>
        /// The data provider is set on the base class first, and every series is then derived from
        /// it within this call.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            base.DataProvider = DP;

            FormulaData width = 1 * 11; width.Name = "width";
            FormulaData lowest = 1 * 0; lowest.Name = "lowest";
            FormulaData highest = 1 * 110; highest.Name = "highest";

            // (110 - 0) / 11 gives a step of 10 between neighbouring bands.
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";

            // The bands step down by 10 from band1 at 100 to band11 at 0, matching the range of
            // Total.
            FormulaData band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

            // Only the inner EMA period changes across these lines, rising by 4 each time. The
            // outer 3-period EMA and the zero threshold stay the same for every test.
            FormulaData A5 = IF(EMA((C - EMA(C, 4)) * 100 / C, 3) >= 0, 1, 0); A5.Name = "A5";
            FormulaData A10 = IF(EMA((C - EMA(C, 8)) * 100 / C, 3) >= 0, 1, 0); A10.Name = "A10";
            FormulaData A15 = IF(EMA((C - EMA(C, 12)) * 100 / C, 3) >= 0, 1, 0); A15.Name = "A15";
            FormulaData A20 = IF(EMA((C - EMA(C, 16)) * 100 / C, 3) >= 0, 1, 0); A20.Name = "A20";
            FormulaData A25 = IF(EMA((C - EMA(C, 20)) * 100 / C, 3) >= 0, 1, 0); A25.Name = "A25";
            FormulaData A30 = IF(EMA((C - EMA(C, 24)) * 100 / C, 3) >= 0, 1, 0); A30.Name = "A30";
            FormulaData A35 = IF(EMA((C - EMA(C, 28)) * 100 / C, 3) >= 0, 1, 0); A35.Name = "A35";
            FormulaData A40 = IF(EMA((C - EMA(C, 32)) * 100 / C, 3) >= 0, 1, 0); A40.Name = "A40";
            FormulaData A45 = IF(EMA((C - EMA(C, 36)) * 100 / C, 3) >= 0, 1, 0); A45.Name = "A45";
            FormulaData A50 = IF(EMA((C - EMA(C, 40)) * 100 / C, 3) >= 0, 1, 0); A50.Name = "A50";

            // Ten tests at 10 points each cap Total at 100. With no test passing, Total is 0.
            FormulaData Total = 10 * (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50); Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // The threshold here is the constant 50 rather than TotalA. On the 0 to 100 scale, 50
            // means half of the ten tests pass. A fall from 60 to 40 crosses it.
            FormulaData Event = CROSSBELOW(Total, 50); Event.Name = "Event"; Event.SetAttrs("Width2,ColorRed");

            // The returned package carries Event and an empty string.
            return new JalveVel.Edge.Scripting.FormulaPackage(new FormulaData[] { Event }, "");
        }

        public override string LongName => "Event";

        public override string Description => "";
    }
}
