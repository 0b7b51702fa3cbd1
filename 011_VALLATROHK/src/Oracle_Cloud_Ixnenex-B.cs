/*
 * Three chart formulas share one calculation and differ only in the event series they return. Each
 * Run builds eleven fixed levels from 110 down to 0, then scores ten lookbacks from 7 to 70 bars.
 * A lookback scores 1 when its range ratio divided by its volume ratio, times the close change
 * over that lookback, is zero or positive. The ten scores are summed and scaled into TOTAL, which
 * runs from 0 to 100 in steps of 10, and TOTALA smooths it over 3 bars. Each package holds one
 * series named Event: a crossing of TOTAL above TOTALA, below 50, or below TOTALA, depending on
 * the class.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Formula whose Event marks bars where the scaled score crosses above its own 3-bar moving
    /// average.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Prirenor_Reaction_Index_7_Thru_70_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_Prirenor_Reaction_Index_7_Thru_70_LANDANIX()
        {

        }

        /// <summary>
        /// Builds every series from the provider's bars in one pass of chained expressions and
        /// returns only the crossing series, so a caller sees a single Event output.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored on the base before any expression is built, so the H, L, C and V series below
            // come from this call's provider.
            DataProvider = DP;

            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";
            // With highest 110, lowest 0 and width 11 the step is 110 / 11 = 10.
            FormulaData bandwidth = (highest - lowest) / width; bandwidth.Name = "BandWidth";
            // Each band steps down by 10 from the one before: band1 is 100, band2 is 90, and so on
            // down to band11 at 0, which matches the 0 to 100 range TOTAL can take.
            FormulaData band1 = (highest - bandwidth); band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack"); ;
            FormulaData band2 = (band1 - bandwidth); band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack"); ;
            FormulaData band3 = (band2 - bandwidth); band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack"); ;
            FormulaData band4 = (band3 - bandwidth); band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack"); ;
            FormulaData band5 = (band4 - bandwidth); band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack"); ;
            FormulaData band6 = (band5 - bandwidth); band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack"); ;
            FormulaData band7 = (band6 - bandwidth); band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack"); ;
            FormulaData band8 = (band7 - bandwidth); band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack"); ;
            FormulaData band9 = (band8 - bandwidth); band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack"); ;
            FormulaData band10 = (band9 - bandwidth); band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack"); ;
            FormulaData band11 = (band10 - bandwidth); band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack"); ;

            // The lookback is 7 here and rises by 7 on each following line up to 70. The first
            // factor is the bar's range against its 7-bar EMA and the second is volume against its
            // 7-bar EMA, so the product is range ratio over volume ratio times the 7-bar close
            // change. When both ratios are positive the flag just follows the close: a close of
            // 105 against 100 seven bars back gives 1, and 95 gives 0. A bar with H equal to L
            // makes the product 0, which still counts as 1.
            FormulaData A5 = IF((H - L) / EMA(H - L, 7) / (V / EMA(V, 7)) * (C - REF(C, 7)) >= 0, 1, 0); A5.Name = "A5";
            FormulaData A10 = IF((H - L) / EMA(H - L, 14) / (V / EMA(V, 14)) * (C - REF(C, 14)) >= 0, 1, 0); A10.Name = "A10";
            FormulaData A15 = IF((H - L) / EMA(H - L, 21) / (V / EMA(V, 21)) * (C - REF(C, 21)) >= 0, 1, 0); A15.Name = "A15";
            FormulaData A20 = IF((H - L) / EMA(H - L, 28) / (V / EMA(V, 28)) * (C - REF(C, 28)) >= 0, 1, 0); A20.Name = "A20";
            FormulaData A25 = IF((H - L) / EMA(H - L, 35) / (V / EMA(V, 35)) * (C - REF(C, 35)) >= 0, 1, 0); A25.Name = "A25";
            FormulaData A30 = IF((H - L) / EMA(H - L, 42) / (V / EMA(V, 42)) * (C - REF(C, 42)) >= 0, 1, 0); A30.Name = "A30";
            FormulaData A35 = IF((H - L) / EMA(H - L, 49) / (V / EMA(V, 49)) * (C - REF(C, 49)) >= 0, 1, 0); A35.Name = "A35";
            FormulaData A40 = IF((H - L) / EMA(H - L, 56) / (V / EMA(V, 56)) * (C - REF(C, 56)) >= 0, 1, 0); A40.Name = "A40";
            FormulaData A45 = IF((H - L) / EMA(H - L, 63) / (V / EMA(V, 63)) * (C - REF(C, 63)) >= 0, 1, 0); A45.Name = "A45";
            FormulaData A50 = IF((H - L) / EMA(H - L, 70) / (V / EMA(V, 70)) * (C - REF(C, 70)) >= 0, 1, 0); A50.Name = "A50";
            // Ten flags of 0 or 1 times 10 give a value from 0 to 100; with seven of the ten
            // lookbacks scoring 1, TOTAL is 70.
            FormulaData TOTAL = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; TOTAL.Name = "Total"; TOTAL.SetAttrs("Width2,ColorBlack");
            // Simple 3-bar average of TOTAL; if the last three values are 60, 70 and 80, TOTALA is
            // 70.
            FormulaData TOTALA = MA(TOTAL, 3); TOTALA.Name = "TotalA"; TOTALA.SetAttrs("Width2,ColorRed"); ;
            // Event series for this class, comparing TOTAL with TOTALA bar by bar, so a rise from
            // 60 to 80 while the average sits at 70 is a crossing above.
            FormulaData XQZ = CROSSABOVE(TOTAL, TOTALA); XQZ.Name = "Event"; XQZ.SetAttrs("width2,ColorGreen");




            // Only the Event series goes into the package, so the bands, flags, TOTAL and TOTALA
            // are not output series; to output more, add them to this array.
            return new FormulaPackage(new FormulaData[] { XQZ }, "");
        }

        /// <summary>
        /// Display name; all three classes report the same name, so they are told apart only by
        /// class name.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Event" ;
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

    /// <summary>
    /// Formula computing the same score as the class above, but whose Event marks bars where TOTAL
    /// falls below the fixed level 50.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Prirenor_Reaction_Index_7_Thru_70_XB50 : FormulaBase
    {
        public HK_Oracle_Bands_Prirenor_Reaction_Index_7_Thru_70_XB50()
        {

        }

        /// <summary>
        /// Same build order as the first class; only the final crossing expression differs.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";
            FormulaData bandwidth = (highest - lowest) / width; bandwidth.Name = "BandWidth";
            FormulaData band1 = (highest - bandwidth); band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack"); ;
            FormulaData band2 = (band1 - bandwidth); band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack"); ;
            FormulaData band3 = (band2 - bandwidth); band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack"); ;
            FormulaData band4 = (band3 - bandwidth); band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack"); ;
            FormulaData band5 = (band4 - bandwidth); band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack"); ;
            FormulaData band6 = (band5 - bandwidth); band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack"); ;
            FormulaData band7 = (band6 - bandwidth); band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack"); ;
            FormulaData band8 = (band7 - bandwidth); band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack"); ;
            FormulaData band9 = (band8 - bandwidth); band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack"); ;
            FormulaData band10 = (band9 - bandwidth); band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack"); ;
            FormulaData band11 = (band10 - bandwidth); band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack"); ;

            // Same ten flags with lookbacks 7 through 70 and the same zero-or-positive rule as the
            // first class.
            FormulaData A5 = IF((H - L) / EMA(H - L, 7) / (V / EMA(V, 7)) * (C - REF(C, 7)) >= 0, 1, 0); A5.Name = "A5";
            FormulaData A10 = IF((H - L) / EMA(H - L, 14) / (V / EMA(V, 14)) * (C - REF(C, 14)) >= 0, 1, 0); A10.Name = "A10";
            FormulaData A15 = IF((H - L) / EMA(H - L, 21) / (V / EMA(V, 21)) * (C - REF(C, 21)) >= 0, 1, 0); A15.Name = "A15";
            FormulaData A20 = IF((H - L) / EMA(H - L, 28) / (V / EMA(V, 28)) * (C - REF(C, 28)) >= 0, 1, 0); A20.Name = "A20";
            FormulaData A25 = IF((H - L) / EMA(H - L, 35) / (V / EMA(V, 35)) * (C - REF(C, 35)) >= 0, 1, 0); A25.Name = "A25";
            FormulaData A30 = IF((H - L) / EMA(H - L, 42) / (V / EMA(V, 42)) * (C - REF(C, 42)) >= 0, 1, 0); A30.Name = "A30";
            FormulaData A35 = IF((H - L) / EMA(H - L, 49) / (V / EMA(V, 49)) * (C - REF(C, 49)) >= 0, 1, 0); A35.Name = "A35";
            FormulaData A40 = IF((H - L) / EMA(H - L, 56) / (V / EMA(V, 56)) * (C - REF(C, 56)) >= 0, 1, 0); A40.Name = "A40";
            FormulaData A45 = IF((H - L) / EMA(H - L, 63) / (V / EMA(V, 63)) * (C - REF(C, 63)) >= 0, 1, 0); A45.Name = "A45";
            FormulaData A50 = IF((H - L) / EMA(H - L, 70) / (V / EMA(V, 70)) * (C - REF(C, 70)) >= 0, 1, 0); A50.Name = "A50";
            // TOTAL again ranges 0 to 100 in steps of 10, so a drop below 50 means it moves from
            // 50 or more to 40 or less, that is, at most four of the ten lookbacks score 1.
            FormulaData TOTAL = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; TOTAL.Name = "Total"; TOTAL.SetAttrs("Width2,ColorBlack");
            FormulaData TOTALA = MA(TOTAL, 3); TOTALA.Name = "TotalA"; TOTALA.SetAttrs("Width2,ColorRed"); ;
            // Compares TOTAL with the constant 50, which equals band6 in the ladder above; TOTALA
            // plays no part in this class's Event.
            FormulaData XQZ = CROSSBELOW(TOTAL, 50); XQZ.Name = "Event"; XQZ.SetAttrs("width2,ColorRed");


            // The package again carries only the Event series.
            return new FormulaPackage(new FormulaData[] { XQZ }, "");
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

    /// <summary>
    /// Formula computing the same score again, whose Event marks bars where TOTAL drops below its
    /// 3-bar average.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Prirenor_Reaction_Index_7_Thru_70_XBS : FormulaBase
    {
        public HK_Oracle_Bands_Prirenor_Reaction_Index_7_Thru_70_XBS()
        {

        }

        /// <summary>
        /// Identical pipeline to the first class; the returned crossing runs in the opposite
        /// direction.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";
            FormulaData bandwidth = (highest - lowest) / width; bandwidth.Name = "BandWidth";
            FormulaData band1 = (highest - bandwidth); band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack"); ;
            FormulaData band2 = (band1 - bandwidth); band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack"); ;
            FormulaData band3 = (band2 - bandwidth); band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack"); ;
            FormulaData band4 = (band3 - bandwidth); band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack"); ;
            FormulaData band5 = (band4 - bandwidth); band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack"); ;
            FormulaData band6 = (band5 - bandwidth); band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack"); ;
            FormulaData band7 = (band6 - bandwidth); band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack"); ;
            FormulaData band8 = (band7 - bandwidth); band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack"); ;
            FormulaData band9 = (band8 - bandwidth); band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack"); ;
            FormulaData band10 = (band9 - bandwidth); band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack"); ;
            FormulaData band11 = (band10 - bandwidth); band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack"); ;

            FormulaData A5 = IF((H - L) / EMA(H - L, 7) / (V / EMA(V, 7)) * (C - REF(C, 7)) >= 0, 1, 0); A5.Name = "A5";
            FormulaData A10 = IF((H - L) / EMA(H - L, 14) / (V / EMA(V, 14)) * (C - REF(C, 14)) >= 0, 1, 0); A10.Name = "A10";
            FormulaData A15 = IF((H - L) / EMA(H - L, 21) / (V / EMA(V, 21)) * (C - REF(C, 21)) >= 0, 1, 0); A15.Name = "A15";
            FormulaData A20 = IF((H - L) / EMA(H - L, 28) / (V / EMA(V, 28)) * (C - REF(C, 28)) >= 0, 1, 0); A20.Name = "A20";
            FormulaData A25 = IF((H - L) / EMA(H - L, 35) / (V / EMA(V, 35)) * (C - REF(C, 35)) >= 0, 1, 0); A25.Name = "A25";
            FormulaData A30 = IF((H - L) / EMA(H - L, 42) / (V / EMA(V, 42)) * (C - REF(C, 42)) >= 0, 1, 0); A30.Name = "A30";
            FormulaData A35 = IF((H - L) / EMA(H - L, 49) / (V / EMA(V, 49)) * (C - REF(C, 49)) >= 0, 1, 0); A35.Name = "A35";
            FormulaData A40 = IF((H - L) / EMA(H - L, 56) / (V / EMA(V, 56)) * (C - REF(C, 56)) >= 0, 1, 0); A40.Name = "A40";
            FormulaData A45 = IF((H - L) / EMA(H - L, 63) / (V / EMA(V, 63)) * (C - REF(C, 63)) >= 0, 1, 0); A45.Name = "A45";
            FormulaData A50 = IF((H - L) / EMA(H - L, 70) / (V / EMA(V, 70)) * (C - REF(C, 70)) >= 0, 1, 0); A50.Name = "A50";
            // Same 0 to 100 score in steps of 10 as the two classes above.
            FormulaData TOTAL = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; TOTAL.Name = "Total"; TOTAL.SetAttrs("Width2,ColorBlack");
            FormulaData TOTALA = MA(TOTAL, 3); TOTALA.Name = "TotalA"; TOTALA.SetAttrs("Width2,ColorRed"); ;
            // Mirror of the first class's event: if TOTAL goes from 80 to 60 while TOTALA is 70,
            // that bar is a crossing below.
            FormulaData XQZ = CROSSBELOW(TOTAL, TOTALA); XQZ.Name = "Event"; XQZ.SetAttrs("width2,ColorRed");


            // Single Event series, as in the other two classes.
            return new FormulaPackage(new FormulaData[] { XQZ }, "");
        }

        public override string LongName
        {
            get
            {
                return "Event";
            }
        }
        /// <summary>
        /// Description stays empty in all three classes, so the class name is the only way to tell
        /// them apart.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
