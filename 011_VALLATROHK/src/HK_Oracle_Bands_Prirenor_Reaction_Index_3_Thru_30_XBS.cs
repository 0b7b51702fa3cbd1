/*
 * Builds the same ten-test score as the XB50 formula, using periods 3 to 30 in steps of 3. Here
 * Event comes from CROSSBELOW of the score against its own 3-period MA, not against a fixed level.
 * Each test divides (H - L) / EMA(H - L, n) by V / EMA(V, n) and multiplies by C - REF(C, n). A
 * test scores 1 when that product is zero or more. Run sets DataProvider first and returns only
 * Event.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_Prirenor_Reaction_Index_3_Thru_30_XBS : FormulaBase
    {
        public HK_Oracle_Bands_Prirenor_Reaction_Index_3_Thru_30_XBS()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // With width 11 and a span of 110, BandW is 10, so the bands fall from 100 at band1 to
            // 0 at band11.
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
            // A flat close, where C equals REF(C, 3), makes the product 0 and still counts as 1
            // because the test uses >= 0.
            var A5 = IF((((H - L) / EMA(H - L, 3) / (V / EMA(V, 3)) * (C - REF(C, 3))) >= 0), 1, 0); A5.Name = nameof(A5);
            var A10 = IF((((H - L) / EMA(H - L, 6) / (V / EMA(V, 6)) * (C - REF(C, 6))) >= 0), 1, 0); A10.Name = nameof(A10);
            var A15 = IF((((H - L) / EMA(H - L, 9) / (V / EMA(V, 9)) * (C - REF(C, 9))) >= 0), 1, 0); A15.Name = nameof(A15);
            var A20 = IF((((H - L) / EMA(H - L, 12) / (V / EMA(V, 12)) * (C - REF(C, 12))) >= 0), 1, 0); A20.Name = nameof(A20);
            var A25 = IF((((H - L) / EMA(H - L, 15) / (V / EMA(V, 15)) * (C - REF(C, 15))) >= 0), 1, 0); A25.Name = nameof(A25);
            var A30 = IF((((H - L) / EMA(H - L, 18) / (V / EMA(V, 18)) * (C - REF(C, 18))) >= 0), 1, 0); A30.Name = nameof(A30);
            var A35 = IF((((H - L) / EMA(H - L, 21) / (V / EMA(V, 21)) * (C - REF(C, 21))) >= 0), 1, 0); A35.Name = nameof(A35);
            var A40 = IF((((H - L) / EMA(H - L, 24) / (V / EMA(V, 24)) * (C - REF(C, 24))) >= 0), 1, 0); A40.Name = nameof(A40);
            var A45 = IF((((H - L) / EMA(H - L, 27) / (V / EMA(V, 27)) * (C - REF(C, 27))) >= 0), 1, 0); A45.Name = nameof(A45);
            var A50 = IF((((H - L) / EMA(H - L, 30) / (V / EMA(V, 30)) * (C - REF(C, 30))) >= 0), 1, 0); A50.Name = nameof(A50);
            // Ten 0-or-1 terms times 10 keep Total between 0 and 100 in steps of 10; four passing
            // tests give 40.
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = nameof(Total); Total.SetAttrs("Width2,ColorBlack");
            // TotalA averages the last 3 Total values, so three bars of 70, 70 and 40 give 60.
            var TotalA = MA(Total, 3); TotalA.Name = nameof(TotalA); TotalA.SetAttrs("Width2,ColorRed");
            // Because the reference is TotalA and not a fixed level, Event depends on Total moving
            // against its own recent average, whatever the score's absolute level.
            var Event = CROSSBELOW(Total, TotalA); Event.Name = nameof(Event); Event.SetAttrs("Width2,ColorRed");
            return new FormulaPackage(
            new[]
            {
                Event
            }, "");
        }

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
