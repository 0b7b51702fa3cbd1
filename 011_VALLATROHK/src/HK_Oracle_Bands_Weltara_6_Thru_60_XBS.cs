/*
 * Scores each bar from 0 to 100 by counting how many of ten exponential averages of a
 * volume-weighted close change are zero or above, and returns a single event series. Run builds
 * every series from the provider it is given. It turns the ten sign flags into Total, smooths
 * Total over three bars, and flags bars where Total crosses below that smoothed line. The
 * averaging periods run from 6 to 60 in steps of 6.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Weltara_6_Thru_60_XBS : FormulaBase
    {

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Stored on the base class before any series below is built.
            DataProvider = DP;

            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";
            // 110 divided by 11 gives a step of 10, so band1 through band11 fall from 100 down to
            // 0 in tens.
            FormulaData bandWidth = (highest - lowest) / width; bandWidth.Name = "BandWidth";
            FormulaData band1 = highest - bandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = band1 - bandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - bandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - bandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - bandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - bandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - bandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - bandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = band8 - bandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - bandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = band10 - bandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

            // Close-to-close change divided by the two-bar high-low range, weighted by the mean
            // volume of the same two bars; a bar whose two-bar high equals its low gives
            // 0.
            FormulaData A = IF((HHV(H,2) - LLV(L, 2)) == 0, 0, ((C - REF(C, 1)) / (HHV(H,2) - LLV(L, 2))) * (V + REF(V, 1)) / 2); A.Name = "A";

            // Each flag is 1 when its EMA is zero or positive, so a flat average counts as 1. The
            // ten periods grow by 6 each, up to 60 in A50.
            FormulaData A5 = IF(EMA(A,6) >= 0, 1, 0); A5.Name = "A5";
            FormulaData A10 = IF(EMA(A, 12) >= 0, 1, 0); A10.Name = "A10";
            FormulaData A15 = IF(EMA(A, 18) >= 0, 1, 0); A15.Name = "A15";
            FormulaData A20 = IF(EMA(A, 24) >= 0, 1, 0); A20.Name = "A20";
            FormulaData A25 = IF(EMA(A, 30) >= 0, 1, 0); A25.Name = "A25";
            FormulaData A30 = IF(EMA(A, 36) >= 0, 1, 0); A30.Name = "A30";
            FormulaData A35 = IF(EMA(A, 42) >= 0, 1, 0); A35.Name = "A35";
            FormulaData A40 = IF(EMA(A, 48) >= 0, 1, 0); A40.Name = "A40";
            FormulaData A45 = IF(EMA(A, 54) >= 0, 1, 0); A45.Name = "A45";
            FormulaData A50 = IF(EMA(A, 60) >= 0, 1, 0); A50.Name = "A50";

            // Summing ten 0/1 flags and multiplying by 10 gives a score from 0 to 100 in steps of
            // 10. For example, seven non-negative averages give 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // Three-bar simple average of Total, which is the line Event is tested against.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // C6S
            FormulaData Event = CROSSBELOW(Total, TotalA); Event.Name = "Event"; Event.SetAttrs("ColorRed");


            // Only Event is handed back in the package, with an empty string as the second
            // argument.
            return new FormulaPackage(new[] { Event }, "");
        }

        public override string LongName
        {
            // Matches the name given to the returned series.
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
