/*
 * Builds one chart series that flags the bar where a 0-to-100 score drops below its own 3-bar
 * average. After the data provider is handed to the base class, Run lays out eleven band levels
 * and computes ten 0/1 flags with look-back periods from 9 to 90 in steps of 9. Each flag tests
 * the sign of a product of two ratios and a change in C. The flags are summed and scaled into
 * Total, TotalA smooths it, and only the crossing of the two is returned.
 */
using System.Drawing.Drawing2D;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Prirenor_Reaction_Index_9_Thru_90_XBS : FormulaBase
    {
        // CONSTRUCTOR
        public HK_Oracle_Bands_Prirenor_Reaction_Index_9_Thru_90_XBS()
        {
            // Nothing to do here
        }
        
        public override FormulaPackage Run(IDataProvider DP)
        {

            // This must stay the first step of Run, before any expression below reads H, L, C or
            // V.
            base.DataProvider = DP; // VERY IMPORTANT, DO NOT CHANGE

            // BEGIN USER DEFINED AREA

            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";

            // BandWidth is (110 - 0) / 11 = 10, which places band1 at 100, band2 at 90, and so on
            // down to band11 at 0.
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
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


            // A product of zero counts as 1, just as a positive one does, so an unchanged C
            // against REF(C, 9) still sets the flag. The next nine lines use periods 18, 27, and
            // so on up to 90.
            FormulaData A5 = IF((H - L) / EMA(H - L, 9) / (V / EMA(V, 9)) * (C - REF(C, 9)) >= 0, 1, 0); A5.Name = "A5";
            FormulaData A10 = IF((H - L) / EMA(H - L, 18) / (V / EMA(V, 18)) * (C - REF(C, 18)) >= 0, 1, 0); A10.Name = "A10";
            FormulaData A15 = IF((H - L) / EMA(H - L, 27) / (V / EMA(V, 27)) * (C - REF(C, 27)) >= 0, 1, 0); A15.Name = "A15";
            FormulaData A20 = IF((H - L) / EMA(H - L, 36) / (V / EMA(V, 36)) * (C - REF(C, 36)) >= 0, 1, 0); A20.Name = "A20";
            FormulaData A25 = IF((H - L) / EMA(H - L, 45) / (V / EMA(V, 45)) * (C - REF(C, 45)) >= 0, 1, 0); A25.Name = "A25";
            FormulaData A30 = IF((H - L) / EMA(H - L, 54) / (V / EMA(V, 54)) * (C - REF(C, 54)) >= 0, 1, 0); A30.Name = "A30";
            FormulaData A35 = IF((H - L) / EMA(H - L, 63) / (V / EMA(V, 63)) * (C - REF(C, 63)) >= 0, 1, 0); A35.Name = "A35";
            FormulaData A40 = IF((H - L) / EMA(H - L, 72) / (V / EMA(V, 72)) * (C - REF(C, 72)) >= 0, 1, 0); A40.Name = "A40";
            FormulaData A45 = IF((H - L) / EMA(H - L, 81) / (V / EMA(V, 81)) * (C - REF(C, 81)) >= 0, 1, 0); A45.Name = "A45";
            FormulaData A50 = IF((H - L) / EMA(H - L, 90) / (V / EMA(V, 90)) * (C - REF(C, 90)) >= 0, 1, 0); A50.Name = "A50";

            // With ten 0/1 flags times 10, Total is always a multiple of 10 between 0 and 100. For
            // example, seven flags set gives 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // TotalA averages three Total values, so it can fall between the ten-point steps. For
            // example, 70, 60 and 60 average to about 63.3.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // Unlike a fixed-level test, this crossing follows the moving TotalA, so it can fire
            // at any score level.
            FormulaData Event = CROSSBELOW(Total, TotalA); Event.Name = "Event"; Event.SetAttrs("width2,colorRed");

            // The band levels, Total and TotalA are named and styled, but only Event is placed in
            // the package.
            return new FormulaPackage(new FormulaData[] { Event }, "");

            //END USER DEFINED AREA

        }

        /// <summary>
        /// The display name matches the name on the returned series, and Description below is
        /// empty.
        /// </summary>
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
