/*
 * Three chart formulas compute the same 0–100 score and differ only in the event each one reports.
 * The score comes from ten lookbacks, 8 to 80 bars in steps of 8. Each lookback gives a 0/1 flag
 * from the sign of a range ratio, a volume ratio and the close change over that lookback. The ten
 * flags are summed and scaled by 10, and the sum is also averaged over 3 bars. XA50 fires when the
 * score rises through 50, LANDANIX when it crosses above its own average, and XB50 when it falls
 * through 50. The classes share no state, and each Run rebuilds every series from the provider it
 * is given.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK {
    /// <summary>
    /// This formula reports when the 0–100 reaction score rises through 50. It shares all of its
    /// score logic with the LANDANIX and XB50 formulas.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Prirenor_Reaction_Index_8_Thru_80_XA50 : FormulaBase {
        public HK_Oracle_Bands_Prirenor_Reaction_Index_8_Thru_80_XA50() : base() {
        }

        /// <summary>
        /// Builds the score step by step from the provider's bar series and returns a package
        /// holding only the Event series. Every intermediate series gets a Name, and some get
        /// drawing attributes.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP) {
            // The provider is stored before any series such as H, L, C or V is touched below.
            DataProvider = DP;

            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
            // With highest 110, lowest 0 and width 11, this is (110 - 0) / 11 = 10.
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            // The bands step down by BandWidth from 110, so band1 is 100, band2 is 90, and so on
            // down to band11 at 0. They form eleven fixed levels spaced 10 apart, each styled
            // black and two wide.
            FormulaData band1 = highest - BandWidth;
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = band1 - BandWidth;
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - BandWidth;
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - BandWidth;
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - BandWidth;
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - BandWidth;
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - BandWidth;
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - BandWidth;
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = band8 - BandWidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - BandWidth;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");
            // The flag multiplies three terms: today's range over its 8-bar EMA, divided by
            // today's volume over its 8-bar EMA, times the close change against 8 bars back. The
            // flag is 1 when that product is zero or more. With a positive range and positive
            // volume, only the close change sets the sign. For example, a close of 105 against 100
            // eight bars ago gives 1, and 95 gives 0. A bar with H equal to L makes the product 0,
            // so it also scores 1.
            FormulaData A5 = IF(((H - L) / EMA(H - L, 8) / (V / EMA(V, 8)) * (C - REF(C, 8)) >= 0), 1, 0);
            A5.Name = "A5";
            FormulaData A10 = IF(((H - L) / EMA(H - L, 16) / (V / EMA(V, 16)) * (C - REF(C, 16)) >= 0), 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF(((H - L) / EMA(H - L, 24) / (V / EMA(V, 24)) * (C - REF(C, 24)) >= 0), 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF(((H - L) / EMA(H - L, 32) / (V / EMA(V, 32)) * (C - REF(C, 32)) >= 0), 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF(((H - L) / EMA(H - L, 40) / (V / EMA(V, 40)) * (C - REF(C, 40)) >= 0), 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF(((H - L) / EMA(H - L, 48) / (V / EMA(V, 48)) * (C - REF(C, 48)) >= 0), 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF(((H - L) / EMA(H - L, 56) / (V / EMA(V, 56)) * (C - REF(C, 56)) >= 0), 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF(((H - L) / EMA(H - L, 64) / (V / EMA(V, 64)) * (C - REF(C, 64)) >= 0), 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF(((H - L) / EMA(H - L, 72) / (V / EMA(V, 72)) * (C - REF(C, 72)) >= 0), 1, 0);
            A45.Name = "A45";
            // This is the longest lookback. Its close comparison and both EMAs reach 80 bars back.
            FormulaData A50 = IF(((H - L) / EMA(H - L, 80) / (V / EMA(V, 80)) * (C - REF(C, 80)) >= 0), 1, 0);
            A50.Name = "A50";
            // Ten flags times 10 keeps Total in steps of 10 between 0 and 100. For example, six
            // flags at 1 give 60.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // TotalA is the 3-bar average of Total. For example, totals of 40, 60 and 80 give 60.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Event marks the bar where Total moves above 50. Because Total moves in steps of 10,
            // a move from 40 to 60 is such a bar.
            FormulaData Event = CROSSABOVE(Total, 50);
            Event.Name = "Event";
            Event.SetAttrs("Width2,ColorGreen");
            // Only Event goes into the package, so none of the bands, flags, Total or TotalA leave
            // this method. The second argument is an empty string.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        /// <summary>
        /// All three formulas report the same LongName, "Event". Only the class name tells them
        /// apart.
        /// </summary>
        public override string LongName => "Event";

        public override string Description => "";
    }
    /// <summary>
    /// Computes the same bands, flags, Total and TotalA as the XA50 formula. Its Event tests Total
    /// against its own 3-bar average instead of a fixed level.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Prirenor_Reaction_Index_8_Thru_80_LANDANIX : FormulaBase {
        public HK_Oracle_Bands_Prirenor_Reaction_Index_8_Thru_80_LANDANIX() : base() {
        }

        /// <summary>
        /// Every step up to TotalA matches the XA50 Run. Only the crossing test differs.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP) {
            DataProvider = DP;

            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            FormulaData band1 = highest - BandWidth;
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = band1 - BandWidth;
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - BandWidth;
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - BandWidth;
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - BandWidth;
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - BandWidth;
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - BandWidth;
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - BandWidth;
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = band8 - BandWidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - BandWidth;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");
            FormulaData A5 = IF(((H - L) / EMA(H - L, 8) / (V / EMA(V, 8)) * (C - REF(C, 8)) >= 0), 1, 0);
            A5.Name = "A5";
            FormulaData A10 = IF(((H - L) / EMA(H - L, 16) / (V / EMA(V, 16)) * (C - REF(C, 16)) >= 0), 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF(((H - L) / EMA(H - L, 24) / (V / EMA(V, 24)) * (C - REF(C, 24)) >= 0), 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF(((H - L) / EMA(H - L, 32) / (V / EMA(V, 32)) * (C - REF(C, 32)) >= 0), 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF(((H - L) / EMA(H - L, 40) / (V / EMA(V, 40)) * (C - REF(C, 40)) >= 0), 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF(((H - L) / EMA(H - L, 48) / (V / EMA(V, 48)) * (C - REF(C, 48)) >= 0), 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF(((H - L) / EMA(H - L, 56) / (V / EMA(V, 56)) * (C - REF(C, 56)) >= 0), 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF(((H - L) / EMA(H - L, 64) / (V / EMA(V, 64)) * (C - REF(C, 64)) >= 0), 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF(((H - L) / EMA(H - L, 72) / (V / EMA(V, 72)) * (C - REF(C, 72)) >= 0), 1, 0);
            A45.Name = "A45";
            FormulaData A50 = IF(((H - L) / EMA(H - L, 80) / (V / EMA(V, 80)) * (C - REF(C, 80)) >= 0), 1, 0);
            A50.Name = "A50";
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Here the crossing line moves with the score. Suppose totals of 50, 40 and 30 give an
            // average of 40 while Total sits at 30. If the next Total is 60, the average becomes
            // (40 + 30 + 60) / 3 = 43.3. Total has then risen from below its average to above it,
            // so that bar is an Event.
            FormulaData Event = CROSSABOVE(Total, TotalA);
            Event.Name = "Event";
            Event.SetAttrs("Width2,ColorGreen");
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        public override string LongName => "Event";

        public override string Description => "";
    }
    /// <summary>
    /// Computes the same score as the other two formulas and reports the opposite move to XA50,
    /// Total falling through 50.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Prirenor_Reaction_Index_8_Thru_80_XB50 : FormulaBase {
        public HK_Oracle_Bands_Prirenor_Reaction_Index_8_Thru_80_XB50() : base() {
        }

        public override FormulaPackage Run(IDataProvider DP) {
            DataProvider = DP;

            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            FormulaData band1 = highest - BandWidth;
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = band1 - BandWidth;
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - BandWidth;
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - BandWidth;
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - BandWidth;
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - BandWidth;
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - BandWidth;
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - BandWidth;
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = band8 - BandWidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - BandWidth;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");
            FormulaData A5 = IF(((H - L) / EMA(H - L, 8) / (V / EMA(V, 8)) * (C - REF(C, 8)) >= 0), 1, 0);
            A5.Name = "A5";
            FormulaData A10 = IF(((H - L) / EMA(H - L, 16) / (V / EMA(V, 16)) * (C - REF(C, 16)) >= 0), 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF(((H - L) / EMA(H - L, 24) / (V / EMA(V, 24)) * (C - REF(C, 24)) >= 0), 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF(((H - L) / EMA(H - L, 32) / (V / EMA(V, 32)) * (C - REF(C, 32)) >= 0), 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF(((H - L) / EMA(H - L, 40) / (V / EMA(V, 40)) * (C - REF(C, 40)) >= 0), 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF(((H - L) / EMA(H - L, 48) / (V / EMA(V, 48)) * (C - REF(C, 48)) >= 0), 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF(((H - L) / EMA(H - L, 56) / (V / EMA(V, 56)) * (C - REF(C, 56)) >= 0), 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF(((H - L) / EMA(H - L, 64) / (V / EMA(V, 64)) * (C - REF(C, 64)) >= 0), 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF(((H - L) / EMA(H - L, 72) / (V / EMA(V, 72)) * (C - REF(C, 72)) >= 0), 1, 0);
            A45.Name = "A45";
            FormulaData A50 = IF(((H - L) / EMA(H - L, 80) / (V / EMA(V, 80)) * (C - REF(C, 80)) >= 0), 1, 0);
            A50.Name = "A50";
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // CROSSBELOW mirrors the XA50 test. A move from 60 to 40 marks an Event, while a move
            // from 40 to 60 does not.
            FormulaData Event = CROSSBELOW(Total, 50);
            Event.Name = "Event";
            // This Event is styled red, where the two rising-cross formulas use green.
            Event.SetAttrs("Width2,ColorRed");
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        public override string LongName => "Event";

        /// <summary>
        /// As in the other two formulas, the description is empty, so the score's meaning is kept
        /// only in these comments and the XA50 summary.
        /// </summary>
        public override string Description => "";
    }
}
