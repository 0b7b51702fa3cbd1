/*
 * Scores how many of ten lookback periods, from 12 to 120 bars, show a non-negative weighted price
 * change, and signals when that score crosses above its own 3-bar average. Run stores the data
 * provider, turns each period into a 1 or 0 flag, sums the flags into Total on a 0 to 100 scale,
 * smooths Total into TotalA, and returns only the Event series.
 */
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_Prirenor_Reaction_Index_12_Thru_120_LANDANIX : JalveVel.Edge.Scripting.FormulaBase
    {
        public HK_Oracle_Bands_Prirenor_Reaction_Index_12_Thru_120_LANDANIX()
        {} 

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Assigned before the first use of H, L, C and V, which come from the same base class.
            DataProvider = DP;

            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";

            // With the values above, BandWidth = (110 - 0) / 11 = 10.
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";

            // band1 = 110 - 10 = 100, and each later band subtracts another 10, so band11 ends at
            // 0.
            FormulaData band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2"+","+"ColorBlack");
            FormulaData band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2"+","+"ColorBlack");
            FormulaData band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2"+","+"ColorBlack");
            FormulaData band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2"+","+"ColorBlack");
            FormulaData band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2"+","+"ColorBlack");
            FormulaData band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2"+","+"ColorBlack");
            FormulaData band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2"+","+"ColorBlack");
            FormulaData band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2"+","+"ColorBlack");
            FormulaData band9 = band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2"+","+"ColorBlack");
            FormulaData band10 = band9 - BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2"+","+"ColorBlack");
            FormulaData band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2"+","+"ColorBlack");
            // Range against its 12-bar EMA, divided by volume against its 12-bar EMA, times the
            // 12-bar change in close. While both ratios are positive the sign follows the close
            // change, so A5 is 1 when the close is at or above its value 12 bars back. A bar with
            // zero range gives a product of 0, which also counts as 1.
            FormulaData A5 = FormulaBase.IF((((H - L) / FormulaBase.EMA(H - L, 12)) / (V / FormulaBase.EMA(V, 12)) * (C - FormulaBase.REF(C, 12)) >= 0), 1, 0); A5.Name = "A5";
            // Each later flag repeats the test with a period 12 bars longer, ending at 120 for
            // A50.
            FormulaData A10 = FormulaBase.IF((((H - L) / FormulaBase.EMA(H - L, 24)) / (V / FormulaBase.EMA(V, 24)) * (C - FormulaBase.REF(C, 24)) >= 0), 1, 0); A10.Name = "A10";
            FormulaData A15 = FormulaBase.IF((((H - L) / FormulaBase.EMA(H - L, 36)) / (V / FormulaBase.EMA(V, 36)) * (C - FormulaBase.REF(C, 36)) >= 0), 1, 0); A15.Name = "A15";
            FormulaData A20 = FormulaBase.IF((((H - L) / FormulaBase.EMA(H - L, 48)) / (V / FormulaBase.EMA(V, 48)) * (C - FormulaBase.REF(C, 48)) >= 0), 1, 0); A20.Name = "A20";
            FormulaData A25 = FormulaBase.IF((((H - L) / FormulaBase.EMA(H - L, 60)) / (V / FormulaBase.EMA(V, 60)) * (C - FormulaBase.REF(C, 60)) >= 0), 1, 0); A25.Name = "A25";
            FormulaData A30 = FormulaBase.IF((((H - L) / FormulaBase.EMA(H - L, 72)) / (V / FormulaBase.EMA(V, 72)) * (C - FormulaBase.REF(C, 72)) >= 0), 1, 0); A30.Name = "A30";
            FormulaData A35 = FormulaBase.IF((((H - L) / FormulaBase.EMA(H - L, 84)) / (V / FormulaBase.EMA(V, 84)) * (C - FormulaBase.REF(C, 84)) >= 0), 1, 0); A35.Name = "A35";
            FormulaData A40 = FormulaBase.IF((((H - L) / FormulaBase.EMA(H - L, 96)) / (V / FormulaBase.EMA(V, 96)) * (C - FormulaBase.REF(C, 96)) >= 0), 1, 0); A40.Name = "A40";
            FormulaData A45 = FormulaBase.IF((((H - L) / FormulaBase.EMA(H - L, 108)) / (V / FormulaBase.EMA(V, 108)) * (C - FormulaBase.REF(C, 108)) >= 0), 1, 0); A45.Name = "A45";
            FormulaData A50 = FormulaBase.IF((((H - L) / FormulaBase.EMA(H - L, 120)) / (V / FormulaBase.EMA(V, 120)) * (C - FormulaBase.REF(C, 120)) >= 0), 1, 0); A50.Name = "A50";
            // Ten 0/1 flags times 10 give 0 to 100 in steps of 10, so seven flags at 1 give 70.
            FormulaData Total = (((((((((A5 + A10) + A15) + A20) + A25) + A30) + A35) + A40) + A45) + A50) * 10; Total.Name = "Total";Total.SetAttrs("Width2"+","+"ColorBlack");
            // Three scores of 40, 60 and 80 average to 60.
            FormulaData TotalA = FormulaBase.MA(Total, 3); TotalA.Name = "TotalA";TotalA.SetAttrs("Width2"+","+"ColorRed");
            // With Totals 60, 60 and 50, TotalA is about 56.7 and Total sits below it. A next
            // Total of 80 lifts TotalA to about 63.3 and puts Total above it, so that bar is
            // marked.
            FormulaData Event = FormulaBase.CROSSABOVE(Total, TotalA); Event.Name = "Event";Event.SetAttrs("width2"+","+"ColorGreen");


            return new FormulaPackage(new FormulaData[] { Event },
                "");
        }

        public override string LongName
        {
            // The display name matches the name of the returned series.
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }

    }
}
