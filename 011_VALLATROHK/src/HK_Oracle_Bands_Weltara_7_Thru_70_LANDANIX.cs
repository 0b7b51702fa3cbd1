/*
 * Computes a 0-to-100 score from ten exponential averages of a volume-weighted close change, with
 * periods from 7 to 70 in steps of 7. It reports bars where that score crosses above its own
 * three-bar average. The provider passed to Run feeds every series. The ten sign flags sum into
 * Total, TotalA smooths Total, and Event is the only series returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Weltara_7_Thru_70_LANDANIX : FormulaBase
    {

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Assigned before any series below is built.
            DataProvider = DP;

            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";
            // The step is (110 - 0) / 11 = 10, which places band1 at 100 and band11 at 0.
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

            // Volume-weighted price change per bar; a zero two-bar high-low range gives 0.
            FormulaData A = IF((HHV(H, 2) - LLV(L, 2)) == 0, 0, ((C - REF(C, 1)) / (HHV(H, 2) - LLV(L, 2))) * (V + REF(V, 1)) / 2); A.Name = "A";

            // A flag of 1 means the 7-bar EMA of A is zero or above. Each later flag adds 7 to the
            // period, ending at 70 for A50.
            FormulaData A5 = IF(EMA(A, 7) >= 0, 1, 0); A5.Name = "A5";
            FormulaData A10 = IF(EMA(A, 14) >= 0, 1, 0); A10.Name = "A10";
            FormulaData A15 = IF(EMA(A, 21) >= 0, 1, 0); A15.Name = "A15";
            FormulaData A20 = IF(EMA(A, 28) >= 0, 1, 0); A20.Name = "A20";
            FormulaData A25 = IF(EMA(A, 35) >= 0, 1, 0); A25.Name = "A25";
            FormulaData A30 = IF(EMA(A, 42) >= 0, 1, 0); A30.Name = "A30";
            FormulaData A35 = IF(EMA(A, 49) >= 0, 1, 0); A35.Name = "A35";
            FormulaData A40 = IF(EMA(A, 56) >= 0, 1, 0); A40.Name = "A40";
            FormulaData A45 = IF(EMA(A, 63) >= 0, 1, 0); A45.Name = "A45";
            FormulaData A50 = IF(EMA(A, 70) >= 0, 1, 0); A50.Name = "A50";

            // Summing ten 0/1 flags and scaling by 10 limits Total to 0, 10, ..., 100. With four
            // averages below zero, Total is 60.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // TotalA averages the last three values of Total, so it lags behind. A sudden rise in
            // Total lifts Total above TotalA and produces the cross that Event looks for.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            //A50S
            FormulaData Event = CROSSABOVE(Total, TotalA); Event.Name = "Event"; Event.SetAttrs("ColorGreen");

            // Event is the only series placed in the package.
            return new FormulaPackage(new[] { Event }, "");
        }

        public override string LongName
        {
            // Same text as the name of the returned series.
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
