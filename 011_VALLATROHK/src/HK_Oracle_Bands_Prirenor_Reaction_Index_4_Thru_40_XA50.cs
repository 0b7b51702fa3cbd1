/*
 * Scores each bar from 0 to 100 with ten yes-or-no tests and returns one series, Event, from
 * CROSSABOVE of the score against the fixed level 50. It uses periods 4 to 40 in steps of 4, not
 * the 3 to 30 of the two XB formulas. Each test multiplies (H - L) / EMA(H - L, n) divided by V /
 * EMA(V, n) by C - REF(C, n). A test scores 1 when that product is zero or more. Run sets
 * DataProvider before building the series.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_Prirenor_Reaction_Index_4_Thru_40_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_Prirenor_Reaction_Index_4_Thru_40_XA50()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // BandW is (110 - 0) / 11 = 10, which places band1 at 100 and steps down by 10 to
            // band11 at 0.
            var width = (FormulaData)(11); width.Name = nameof(width);
            var lowest = (FormulaData)(0); lowest.Name = nameof(lowest);
            var highest = (FormulaData)(110); highest.Name = nameof(highest);
            var BandW = (highest - lowest) / width; BandW.Name = "BandWidth";
            var band1 = highest - BandW; band1.Name = nameof(band1); band1.SetAttrs("Width2,ColorBlack");
            var band2 = band1 - BandW; band2.Name = nameof(band2); band2.SetAttrs("Width2,ColorBlack");
            var band3 = band2 - BandW; band3.Name = nameof(band3); band3.SetAttrs("Width2,ColorBlack");
            var band4 = band3 - BandW; band4.Name = nameof(band4); band4.SetAttrs("Width2,ColorBlack");
            var band5 = band4 - BandW; band5.Name = nameof(band5); band5.SetAttrs("Width2,ColorBlack");
            var band6 = band5 - BandW; band6.Name = nameof(band6); band6.SetAttrs("Width2,ColorBlack");
            var band7 = band6 - BandW; band7.Name = nameof(band7); band7.SetAttrs("Width2,ColorBlack");
            var band8 = band7 - BandW; band8.Name = nameof(band8); band8.SetAttrs("Width2,ColorBlack");
            var band9 = band8 - BandW; band9.Name = nameof(band9); band9.SetAttrs("Width2,ColorBlack");
            var band10 = band9 - BandW; band10.Name = nameof(band10); band10.SetAttrs("Width2,ColorBlack");
            var band11 = band10 - BandW; band11.Name = nameof(band11); band11.SetAttrs("Width2,ColorBlack");
            // Each n is used three times in a line, for both EMAs and the REF lookback; the names
            // A5 to A50 do not give the period, which here is 4 times the term's position.
            var A5 = IF((((H - L) / EMA(H - L, 4) / (V / EMA(V, 4)) * (C - REF(C, 4))) >= 0), 1, 0); A5.Name = nameof(A5);
            var A10 = IF((((H - L) / EMA(H - L, 8) / (V / EMA(V, 8)) * (C - REF(C, 8))) >= 0), 1, 0); A10.Name = nameof(A10);
            var A15 = IF((((H - L) / EMA(H - L, 12) / (V / EMA(V, 12)) * (C - REF(C, 12))) >= 0), 1, 0); A15.Name = nameof(A15);
            var A20 = IF((((H - L) / EMA(H - L, 16) / (V / EMA(V, 16)) * (C - REF(C, 16))) >= 0), 1, 0); A20.Name = nameof(A20);
            var A25 = IF((((H - L) / EMA(H - L, 20) / (V / EMA(V, 20)) * (C - REF(C, 20))) >= 0), 1, 0); A25.Name = nameof(A25);
            var A30 = IF((((H - L) / EMA(H - L, 24) / (V / EMA(V, 24)) * (C - REF(C, 24))) >= 0), 1, 0); A30.Name = nameof(A30);
            var A35 = IF((((H - L) / EMA(H - L, 28) / (V / EMA(V, 28)) * (C - REF(C, 28))) >= 0), 1, 0); A35.Name = nameof(A35);
            var A40 = IF((((H - L) / EMA(H - L, 32) / (V / EMA(V, 32)) * (C - REF(C, 32))) >= 0), 1, 0); A40.Name = nameof(A40);
            var A45 = IF((((H - L) / EMA(H - L, 36) / (V / EMA(V, 36)) * (C - REF(C, 36))) >= 0), 1, 0); A45.Name = nameof(A45);
            var A50 = IF((((H - L) / EMA(H - L, 40) / (V / EMA(V, 40)) * (C - REF(C, 40))) >= 0), 1, 0); A50.Name = nameof(A50);
            // With ten terms of 0 or 1, Total moves in steps of 10 from 0 to 100; six passing
            // tests give 60.
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = nameof(Total); Total.SetAttrs("Width2,ColorBlack");
            var TotalA = MA(Total, 3); TotalA.Name = nameof(TotalA); TotalA.SetAttrs("Width2,ColorRed");
            // Uses CROSSABOVE against 50 where the XB50 formula uses CROSSBELOW, and this Event is
            // styled green, not red.
            var Event = CROSSABOVE(Total, 50); Event.Name = nameof(Event); Event.SetAttrs("Width2,ColorGreen");
            return new FormulaPackage(
            new[]
            {
                Event
            }, "");
        }
        /// <summary>
        /// LongName matches the Name given to the returned Event series.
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
