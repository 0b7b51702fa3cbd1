/*
 * Builds a ten-row chart indicator in which each row shows whether one of the last ten closes was
 * above or below a six-bar simple average of a selectable price. The constructor registers the
 * parameters. Run then picks the price series from TYPE1, averages it, and for each lag from 0 to
 * 9 builds a gray Bull/Bear line pair and two FILLRGN bands that shade that row. Two more series
 * count how many rows are bullish and how many are bearish. All of them go back to the caller in a
 * single FormulaPackage, grouped row by row with the two counts last.
 */
using System;
using System.ComponentModel;
using JalveVel.Edge;
using System.Data.SqlClient;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_TTM_Trend_6_Bar : FormulaBase
    {
        public double N1;
        public double N10;
        public double N2;
        public double N3;
        public double N4;
        public double N5;
        public double N6;
        public double N7;
        public double N8;
        public double N9;
        /// <summary>
        /// TYPE1 picks the price that Run averages. Values 1 to 7 each select one specific price,
        /// and any other value, including 8, falls through to the mean of open, high, low and
        /// close.
        /// </summary>
        public double TYPE1;

        public HK_TTM_Trend_6_Bar()
        {
            // Each call registers one Double parameter by name, followed by three numeric strings.
            // The calls run in string order of the names (N1, N10, N2 ...), not numeric order.
            AddParam("N1", "6", "2", "100", "", FormulaParamType.Double);
            AddParam("N10", "24", "11", "1000", "", FormulaParamType.Double);
            AddParam("N2", "8", "3", "200", "", FormulaParamType.Double);
            AddParam("N3", "10", "4", "300", "", FormulaParamType.Double);
            AddParam("N4", "12", "5", "400", "", FormulaParamType.Double);
            AddParam("N5", "14", "6", "500", "", FormulaParamType.Double);
            AddParam("N6", "16", "7", "600", "", FormulaParamType.Double);
            AddParam("N7", "18", "8", "700", "", FormulaParamType.Double);
            AddParam("N8", "20", "9", "800", "", FormulaParamType.Double);
            AddParam("N9", "22", "10", "900", "", FormulaParamType.Double);
            AddParam("Type1", "5", "1", "8", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series below is built, so every expression in this method works
            // on the data passed in as DP.
            this.DataProvider = DP;
            //----------BEGIN OF CODE IN FML
            var Price = IF(TYPE1 == 1, OPEN, IF(TYPE1 == 2, HIGH, IF(TYPE1 == 3, LOW, IF(TYPE1 == 4, CLOSE, IF(TYPE1 == 5, (OPEN + CLOSE) / 2, IF(TYPE1 == 6, (HIGH + LOW) / 2, IF(TYPE1 == 7, (HIGH + LOW + CLOSE) / 3, (OPEN + HIGH + LOW + CLOSE) / 4))))))); Price.Name = "Price";
            // A1 is the simple average of the current Price and the five before it. Worked
            // example: Prices of 10, 11, 12, 13, 14 and 15 sum to 75, and 75/6 gives A1 = 12.5. A
            // close of 13 then gives Bull1 = 1 and Bear1 = 0.
            var A1 = SUM(Price, 6) / 6; A1.Name = "A1";
            // The comparison uses the close, not Price, against an average of Price. A close
            // exactly equal to A1 sets both Bull1 and Bear1 to 0, which leaves row one unshaded.
            var Bull1 = IF(C > A1, 1, 0); Bull1.Name = "Bull1"; Bull1.SetAttrs("Width2,ColorGray");
            var Bear1 = IF(C < A1, 1, 0); Bear1.Name = "Bear1"; Bear1.SetAttrs("Width2,ColorGray");
            // Shades the band between levels 0 and 1 wherever row one is bullish. The next line
            // shades the same band with the second brush wherever it is bearish.
            var undefined0 = FILLRGN(Bull1 == 1, 1, 0); undefined0.SetAttrs("ExtendLR,Brush#650000FF");
            var undefined1 = FILLRGN(Bear1 == 1, 1, 0); undefined1.SetAttrs("ExtendLR,Brush#65FF0000");
            // Shifts the same six-bar average back one bar, so that row two compares the previous
            // close with the average as it stood on that bar.
            var A2 = REF(SUM(Price, 6) / 6, 1); A2.Name = "A2";
            // Bull2 moves between 1 and 2 so that its line stays inside row two's band. Because of
            // that offset it can't be summed as a flag, so Bull2C below holds the same test as 0
            // or 1 for the counts.
            var Bull2 = IF(REF(C, 1) > A2, 2, 1); Bull2.Name = "Bull2"; Bull2.SetAttrs("Width2,ColorGray");
            var Bear2 = IF(REF(C, 1) < A2, 2, 1); Bear2.Name = "Bear2"; Bear2.SetAttrs("Width2,ColorGray");
            var Bull2C = IF(REF(C, 1) > A2, 1, 0); Bull2C.Name = "Bull2C";
            var Bear2C = IF(REF(C, 1) < A2, 1, 0); Bear2C.Name = "Bear2C";
            // Fills between 2 and 1 only when Bull2 reaches its upper level. The fill conditions
            // are written against the offset levels, not the C flags.
            var undefined2 = FILLRGN(Bull2 == 2, 2, 1); undefined2.SetAttrs("ExtendLR,Brush#650000FF");
            var undefined3 = FILLRGN(Bear2 == 2, 2, 1); undefined3.SetAttrs("ExtendLR,Brush#65FF0000");
            // From here the pattern repeats. Row k compares the close k-1 bars back with the
            // average k-1 bars back, and draws between levels k-1 and k.
            var A3 = REF(SUM(Price, 6) / 6, 2); A3.Name = "A3";
            var Bull3 = IF(REF(C, 2) > A3, 3, 2); Bull3.Name = "Bull3"; Bull3.SetAttrs("Width2,ColorGray");
            var Bear3 = IF(REF(C, 2) < A3, 3, 2); Bear3.Name = "Bear3"; Bear3.SetAttrs("Width2,ColorGray");
            var Bull3C = IF(REF(C, 2) > A3, 1, 0); Bull3C.Name = "Bull3C";
            var Bear3C = IF(REF(C, 2) < A3, 1, 0); Bear3C.Name = "Bear3C";
            var undefined4 = FILLRGN(Bull3 == 3, 3, 2); undefined4.SetAttrs("ExtendLR,Brush#650000FF");
            var undefined5 = FILLRGN(Bear3 == 3, 3, 2); undefined5.SetAttrs("ExtendLR,Brush#65FF0000");
            var A4 = REF(SUM(Price, 6) / 6, 3); A4.Name = "A4";
            var Bull4 = IF(REF(C, 3) > A4, 4, 3); Bull4.Name = "Bull4"; Bull4.SetAttrs("Width2,ColorGray");
            var Bear4 = IF(REF(C, 3) < A4, 4, 3); Bear4.Name = "Bear4"; Bear4.SetAttrs("Width2,ColorGray");
            var Bull4C = IF(REF(C, 3) > A4, 1, 0); Bull4C.Name = "Bull4C";
            var Bear4C = IF(REF(C, 3) < A4, 1, 0); Bear4C.Name = "Bear4C";
            var undefined6 = FILLRGN(Bull4 == 4, 4, 3); undefined6.SetAttrs("ExtendLR,Brush#650000FF");
            var undefined7 = FILLRGN(Bear4 == 4, 4, 3); undefined7.SetAttrs("ExtendLR,Brush#65FF0000");
            var A5 = REF(SUM(Price, 6) / 6, 4); A5.Name = "A5";
            var Bull5 = IF(REF(C, 4) > A5, 5, 4); Bull5.Name = "Bull5"; Bull5.SetAttrs("Width2,ColorGray");
            var Bear5 = IF(REF(C, 4) < A5, 5, 4); Bear5.Name = "Bear5"; Bear5.SetAttrs("Width2,ColorGray");
            var Bull5C = IF(REF(C, 4) > A5, 1, 0); Bull5C.Name = "Bull5C";
            var Bear5C = IF(REF(C, 4) < A5, 1, 0); Bear5C.Name = "Bear5C";
            var undefined8 = FILLRGN(Bull5 == 5, 5, 4); undefined8.SetAttrs("ExtendLR,Brush#650000FF");
            var undefined9 = FILLRGN(Bear5 == 5, 5, 4); undefined9.SetAttrs("ExtendLR,Brush#65FF0000");
            var A6 = REF(SUM(Price, 6) / 6, 5); A6.Name = "A6";
            var Bull6 = IF(REF(C, 5) > A6, 6, 5); Bull6.Name = "Bull6"; Bull6.SetAttrs("Width2,ColorGray");
            var Bear6 = IF(REF(C, 5) < A6, 6, 5); Bear6.Name = "Bear6"; Bear6.SetAttrs("Width2,ColorGray");
            var Bull6C = IF(REF(C, 5) > A6, 1, 0); Bull6C.Name = "Bull6C";
            var Bear6C = IF(REF(C, 5) < A6, 1, 0); Bear6C.Name = "Bear6C";
            var undefined10 = FILLRGN(Bull6 == 6, 6, 5); undefined10.SetAttrs("ExtendLR,Brush#650000FF");
            var undefined11 = FILLRGN(Bear6 == 6, 6, 5); undefined11.SetAttrs("ExtendLR,Brush#65FF0000");
            var A7 = REF(SUM(Price, 6) / 6, 6); A7.Name = "A7";
            var Bull7 = IF(REF(C, 6) > A7, 7, 6); Bull7.Name = "Bull7"; Bull7.SetAttrs("Width2,ColorGray");
            var Bear7 = IF(REF(C, 6) < A7, 7, 6); Bear7.Name = "Bear7"; Bear7.SetAttrs("Width2,ColorGray");
            var Bull7C = IF(REF(C, 6) > A7, 1, 0); Bull7C.Name = "Bull7C";
            var Bear7C = IF(REF(C, 6) < A7, 1, 0); Bear7C.Name = "Bear7C";
            var undefined12 = FILLRGN(Bull7 == 7, 7, 6); undefined12.SetAttrs("ExtendLR,Brush#650000FF");
            var undefined13 = FILLRGN(Bear7 == 7, 7, 6); undefined13.SetAttrs("ExtendLR,Brush#65FF0000");
            var A8 = REF(SUM(Price, 6) / 6, 7); A8.Name = "A8";
            var Bull8 = IF(REF(C, 7) > A8, 8, 7); Bull8.Name = "Bull8"; Bull8.SetAttrs("Width2,ColorGray");
            var Bear8 = IF(REF(C, 7) < A8, 8, 7); Bear8.Name = "Bear8"; Bear8.SetAttrs("Width2,ColorGray");
            var Bull8C = IF(REF(C, 7) > A8, 1, 0); Bull8C.Name = "Bull8C";
            var Bear8C = IF(REF(C, 7) < A8, 1, 0); Bear8C.Name = "Bear8C";
            var undefined14 = FILLRGN(Bull8 == 8, 8, 7); undefined14.SetAttrs("ExtendLR,Brush#650000FF");
            var undefined15 = FILLRGN(Bear8 == 8, 8, 7); undefined15.SetAttrs("ExtendLR,Brush#65FF0000");
            var A9 = REF(SUM(Price, 6) / 6, 8); A9.Name = "A9";
            var Bull9 = IF(REF(C, 8) > A9, 9, 8); Bull9.Name = "Bull9"; Bull9.SetAttrs("Width2,ColorGray");
            var Bear9 = IF(REF(C, 8) < A9, 9, 8); Bear9.Name = "Bear9"; Bear9.SetAttrs("Width2,ColorGray");
            var Bull9C = IF(REF(C, 8) > A9, 1, 0); Bull9C.Name = "Bull9C";
            var Bear9C = IF(REF(C, 8) < A9, 1, 0); Bear9C.Name = "Bear9C";
            var undefined16 = FILLRGN(Bull9 == 9, 9, 8); undefined16.SetAttrs("ExtendLR,Brush#650000FF");
            var undefined17 = FILLRGN(Bear9 == 9, 9, 8); undefined17.SetAttrs("ExtendLR,Brush#65FF0000");
            // The last row, lag 9, covers the oldest of the ten bars and sits in the top band
            // between 9 and 10.
            var A10 = REF(SUM(Price, 6) / 6, 9); A10.Name = "A10";
            var Bull10 = IF(REF(C, 9) > A10, 10, 9); Bull10.Name = "Bull10"; Bull10.SetAttrs("Width2,ColorGray");
            var Bear10 = IF(REF(C, 9) < A10, 10, 9); Bear10.Name = "Bear10"; Bear10.SetAttrs("Width2,ColorGray");
            var Bull10C = IF(REF(C, 9) > A10, 1, 0); Bull10C.Name = "Bull10C";
            var Bear10C = IF(REF(C, 9) < A10, 1, 0); Bear10C.Name = "Bear10C";
            var undefined18 = FILLRGN(Bull10 == 10, 10, 9); undefined18.SetAttrs("ExtendLR,Brush#650000FF");
            var undefined19 = FILLRGN(Bear10 == 10, 10, 9); undefined19.SetAttrs("ExtendLR,Brush#65FF0000");
            // BullCT counts the rows whose close was above its average, so it ranges from 0 to 10.
            // Bull1 goes in directly because its values are already 0 or 1. Worked example: if the
            // three newest closes are above and the other seven below, BullCT = 3 and BearCT = 7.
            var BullCT = Bull1 + Bull2C + Bull3C + Bull4C + Bull5C + Bull6C + Bull7C + Bull8C + Bull9C + Bull10C; BullCT.Name = "BullCT"; BullCT.SetAttrs("Width2,ColorBlue");
            // Rows where the close equals the average add to neither count, so BullCT + BearCT can
            // be less than 10. In the returned package, each row's Bull and Bear lines come before
            // its two fills, and the two counts close the list.
            var BearCT = Bear1 + Bear2C + Bear3C + Bear4C + Bear5C + Bear6C + Bear7C + Bear8C + Bear9C + Bear10C; BearCT.Name = "BearCT"; BearCT.SetAttrs("Width2,ColorRed");
            //----------END OF CODE IN FML

            return new FormulaPackage(new FormulaData[] {
Bull1,Bear1,undefined0,undefined1,Bull2,Bear2,undefined2,undefined3,Bull3,Bear3,undefined4,undefined5,Bull4,Bear4,undefined6,undefined7,Bull5,Bear5,undefined8,undefined9,Bull6,Bear6,undefined10,undefined11,Bull7,Bear7,undefined12,undefined13,Bull8,Bear8,undefined14,undefined15,Bull9,Bear9,undefined16,undefined17,Bull10,Bear10,undefined18,undefined19,BullCT,BearCT },"");
        }

        /// <summary>
        /// The long name is the fixed string "Binary", which differs from the class name. The
        /// description below is an empty string.
        /// </summary>
        public override string LongName { get { return "Binary"; } }
        public override string Description { get { return ""; } }
    }
}
