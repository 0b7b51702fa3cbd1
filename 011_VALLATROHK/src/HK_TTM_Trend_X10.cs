/*
 * Draws ten stacked trend bands, one for each lookback period. Each band compares a chosen price
 * series with a stop line: the moving average of L over that period plus half of ATR over the same
 * period. Run first builds the price series P from TYPE1. Then, for each period, it builds bull
 * and bear step series, lifts them into their own one-unit band, and shades the band wherever the
 * condition holds. Last, it adds per-level 0/1 flags into a bull count and a bear count.
 */
using VALLATRO.HK;
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_TTM_Trend_X10 : FormulaBase
    {
        /// <summary>
        /// Lookback periods for the ten levels, read only in Run: N1 drives level 1, N2 level 2,
        /// and so on up to N10 for level 10.
        /// </summary>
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
        /// Picks the price series P in Run: values 1 to 7 select specific OHLC forms, and any other
        /// value falls through to the four-price average.
        /// </summary>
        public double TYPE1;

        /// <summary>
        /// Registers the eleven integer parameters. The first numeric value given for the periods
        /// rises by two per level, from 6 for N1 to 24 for N10, so higher levels use longer
        /// windows.
        /// </summary>
        public HK_TTM_Trend_X10()
        {
            this.AddParam("N1", "6", "2", "100", "", FormulaParamType.Int);
            this.AddParam("N10", "24", "11", "1000", "", FormulaParamType.Int);
            this.AddParam("N2", "8", "3", "200", "", FormulaParamType.Int);
            this.AddParam("N3", "10", "4", "300", "", FormulaParamType.Int);
            this.AddParam("N4", "12", "5", "400", "", FormulaParamType.Int);
            this.AddParam("N5", "14", "6", "500", "", FormulaParamType.Int);
            this.AddParam("N6", "16", "7", "600", "", FormulaParamType.Int);
            this.AddParam("N7", "18", "8", "700", "", FormulaParamType.Int);
            this.AddParam("N8", "20", "9", "800", "", FormulaParamType.Int);
            this.AddParam("N9", "22", "10", "900", "", FormulaParamType.Int);
            this.AddParam("Type1", "5", "1", "8", "", FormulaParamType.Int);
        }

        /// <summary>
        /// Every series here is built from the same P and differs only in its period and band
        /// offset. The package returns four series per level (bull, bear, bull fill, bear fill) in
        /// level order, then BullCT and BearCT, 42 in total.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any price series is touched, so OPEN, HIGH, LOW, CLOSE, L and ATR
            // below are read through this provider.
            DataProvider = DP;

            // Nested IF chain on TYPE1. For example, TYPE1 = 5 with open 10 and close 12 gives 11.
            // A value outside 1 to 7, such as 8 or 0, reaches the last branch: (OPEN + HIGH + LOW
            // + CLOSE) / 4.
            FormulaData P = IF(TYPE1 == 1, OPEN, IF(TYPE1 == 2, HIGH, IF(TYPE1 == 3, LOW, IF(TYPE1 == 4, CLOSE, IF(TYPE1 == 5, (OPEN + CLOSE) / 2, IF(TYPE1 == 6, (HIGH + LOW) / 2, IF(TYPE1 == 7, (HIGH + LOW + CLOSE) / 3, (OPEN + HIGH + LOW + CLOSE) / 4)))))));
            P.Name = "Price";

            /////// 1A /////////
            FormulaData Stop1A = MA(L, N1) + ATR(N1) * 0.5; Stop1A.Name = "A1"; //######### 1A
            // Level 1 occupies the band from 0 to 1: Bull1 is 1 when P is strictly above A1,
            // otherwise 0, and Bear1 mirrors it. When P equals A1 exactly, both are 0.
            FormulaData Bull1 = IF((P > Stop1A), 1, 0); Bull1.Name = "Bull1"; Bull1.SetAttrs("Width2,ColorGray");
            FormulaData Bear1 = IF((P < Stop1A), 1, 0); Bear1.Name = "Bear1"; Bear1.SetAttrs("Width2,ColorGray");
            // Shades the band between 1 and 0 on bars where the condition holds, with the bull and
            // bear brushes set apart.
            FormulaData BullRGN1 = FILLRGN(Bull1 == 1, 1, 0); BullRGN1.SetAttrs("ExtendLR,Brush#650000FF");
            FormulaData BearRGN1 = FILLRGN(Bear1 == 1, 1, 0); BearRGN1.SetAttrs("ExtendLR,Brush#65FF0000");

            /////// 2A /////////
            FormulaData Stop2A = MA(L, N2) + ATR(N2) * 0.5; Stop2A.Name = "A2"; //######### 2A
            // Level k gives k on the condition and k − 1 otherwise, so level 2 moves between 1 and
            // 2 and never overlaps level 1. For example, P = 100 and A2 = 101 give Bull2 = 1 and
            // Bear2 = 2.
            FormulaData Bull2 = IF((P > Stop2A), 2, 1); Bull2.Name = "Bull2"; Bull2.SetAttrs("Width2,ColorGray");
            FormulaData Bear2 = IF((P < Stop2A), 2, 1); Bear2.Name = "Bear2"; Bear2.SetAttrs("Width2,ColorGray");
            // Bull2 and Bear2 are 1 or 2, not 0 or 1, so separate 0/1 flags are needed for the
            // counts. Level 1 needs none, because its series are already 0/1.
            FormulaData Bull2C = IF((P > Stop2A), 1, 0); Bull2C.Name = "Bull2C";
            FormulaData Bear2C = IF((P < Stop2A), 1, 0); Bear2C.Name = "Bear2C";
            // The fill bounds 2 and 1 match the values Bull2 and Bear2 take, so the shading covers
            // exactly this level's band.
            FormulaData BullRGN2 = FILLRGN(Bull2 == 2, 2, 1); BullRGN2.SetAttrs("ExtendLR,Brush#650000FF");
            FormulaData BearRGN2 = FILLRGN(Bear2 == 2, 2, 1); BearRGN2.SetAttrs("ExtendLR,Brush#65FF0000");

            /////// 3A /////////
            FormulaData Stop3A = MA(L, N3) + ATR(N3) * 0.5; Stop3A.Name = "A3"; //######### 3A
            FormulaData Bull3 = IF((P > Stop3A), 3, 2); Bull3.Name = "Bull3"; Bull3.SetAttrs("Width2,ColorGray");
            FormulaData Bear3 = IF((P < Stop3A), 3, 2); Bear3.Name = "Bear3"; Bear3.SetAttrs("Width2,ColorGray");
            FormulaData Bull3C = IF((P > Stop3A), 1, 0); Bull3C.Name = "Bull3C";
            FormulaData Bear3C = IF((P < Stop3A), 1, 0); Bear3C.Name = "Bear3C";
            FormulaData BullRGN3 = FILLRGN(Bull3 == 3, 3, 2); BullRGN3.SetAttrs("ExtendLR,Brush#650000FF");
            FormulaData BearRGN3 = FILLRGN(Bear3 == 3, 3, 2); BearRGN3.SetAttrs("ExtendLR,Brush#65FF0000");

            /////// 4A /////////
            FormulaData Stop4A = MA(L, N4) + ATR(N4) * 0.5; Stop4A.Name = "A4"; //######### 4A
            // Same pattern with offset 3: the series sit between 3 and 4, and the fill covers that
            // band.
            FormulaData Bull4 = IF((P > Stop4A), 4, 3); Bull4.Name = "Bull4"; Bull4.SetAttrs("Width2,ColorGray");
            FormulaData Bear4 = IF((P < Stop4A), 4, 3); Bear4.Name = "Bear4"; Bear4.SetAttrs("Width2,ColorGray");
            FormulaData Bull4C = IF((P > Stop4A), 1, 0); Bull4C.Name = "Bull4C";
            FormulaData Bear4C = IF((P < Stop4A), 1, 0); Bear4C.Name = "Bear4C";
            FormulaData BullRGN4 = FILLRGN(Bull4 == 4, 4, 3); BullRGN4.SetAttrs("ExtendLR,Brush#650000FF");
            FormulaData BearRGN4 = FILLRGN(Bear4 == 4, 4, 3); BearRGN4.SetAttrs("ExtendLR,Brush#65FF0000");

            /////// 5A /////////
            FormulaData Stop5A = MA(L, N5) + ATR(N5) * 0.5; Stop5A.Name = "A5"; //######### 5A
            // Level 5 uses band 4 to 5 with period N5. Its 0/1 flags feed the counts the same way
            // as the other levels.
            FormulaData Bull5 = IF((P > Stop5A), 5, 4); Bull5.Name = "Bull5"; Bull5.SetAttrs("Width2,ColorGray");
            FormulaData Bear5 = IF((P < Stop5A), 5, 4); Bear5.Name = "Bear5"; Bear5.SetAttrs("Width2,ColorGray");
            FormulaData Bull5C = IF((P > Stop5A), 1, 0); Bull5C.Name = "Bull5C";
            FormulaData Bear5C = IF((P < Stop5A), 1, 0); Bear5C.Name = "Bear5C";
            FormulaData BullRGN5 = FILLRGN(Bull5 == 5, 5, 4); BullRGN5.SetAttrs("ExtendLR,Brush#650000FF");
            FormulaData BearRGN5 = FILLRGN(Bear5 == 5, 5, 4); BearRGN5.SetAttrs("ExtendLR,Brush#65FF0000");

            /////// 6A /////////
            FormulaData Stop6A = MA(L, N6) + ATR(N6) * 0.5; Stop6A.Name = "A6"; //######### 6A
            FormulaData Bull6 = IF((P > Stop6A), 6, 5); Bull6.Name = "Bull6"; Bull6.SetAttrs("Width2,ColorGray");
            FormulaData Bear6 = IF((P < Stop6A), 6, 5); Bear6.Name = "Bear6"; Bear6.SetAttrs("Width2,ColorGray");
            FormulaData Bull6C = IF((P > Stop6A), 1, 0); Bull6C.Name = "Bull6C";
            FormulaData Bear6C = IF((P < Stop6A), 1, 0); Bear6C.Name = "Bear6C";
            FormulaData BullRGN6 = FILLRGN(Bull6 == 6, 6, 5); BullRGN6.SetAttrs("ExtendLR,Brush#650000FF");
            FormulaData BearRGN6 = FILLRGN(Bear6 == 6, 6, 5); BearRGN6.SetAttrs("ExtendLR,Brush#65FF0000");

            /////// 7A /////////
            FormulaData Stop7A = MA(L, N7) + ATR(N7) * 0.5; Stop7A.Name = "A7"; //######### 7A
            FormulaData Bull7 = IF((P > Stop7A), 7, 6); Bull7.Name = "Bull7"; Bull7.SetAttrs("Width2,ColorGray");
            FormulaData Bear7 = IF((P < Stop7A), 7, 6); Bear7.Name = "Bear7"; Bear7.SetAttrs("Width2,ColorGray");
            FormulaData Bull7C = IF((P > Stop7A), 1, 0); Bull7C.Name = "Bull7C";
            FormulaData Bear7C = IF((P < Stop7A), 1, 0); Bear7C.Name = "Bear7C";
            FormulaData BullRGN7 = FILLRGN(Bull7 == 7, 7, 6); BullRGN7.SetAttrs("ExtendLR,Brush#650000FF");
            FormulaData BearRGN7 = FILLRGN(Bear7 == 7, 7, 6); BearRGN7.SetAttrs("ExtendLR,Brush#65FF0000");

            /////// 8A /////////
            FormulaData Stop8A = MA(L, N8) + ATR(N8) * 0.5; Stop8A.Name = "A8"; //######### 8A
            // Level 8 sits between 7 and 8. Any new level would need the next offset, its own
            // flags, and a place in the counts and the returned array.
            FormulaData Bull8 = IF((P > Stop8A), 8, 7); Bull8.Name = "Bull8"; Bull8.SetAttrs("Width2,ColorGray");
            FormulaData Bear8 = IF((P < Stop8A), 8, 7); Bear8.Name = "Bear8"; Bear8.SetAttrs("Width2,ColorGray");
            FormulaData Bull8C = IF((P > Stop8A), 1, 0); Bull8C.Name = "Bull8C";
            FormulaData Bear8C = IF((P < Stop8A), 1, 0); Bear8C.Name = "Bear8C";
            FormulaData BullRGN8 = FILLRGN(Bull8 == 8, 8, 7); BullRGN8.SetAttrs("ExtendLR,Brush#650000FF");
            FormulaData BearRGN8 = FILLRGN(Bear8 == 8, 8, 7); BearRGN8.SetAttrs("ExtendLR,Brush#65FF0000");

            /////// 9A /////////
            FormulaData Stop9A = MA(L, N9) + ATR(N9) * 0.5; Stop9A.Name = "A9"; //######### 9A
            FormulaData Bull9 = IF((P > Stop9A), 9, 8); Bull9.Name = "Bull9"; Bull9.SetAttrs("Width2,ColorGray");
            FormulaData Bear9 = IF((P < Stop9A), 9, 8); Bear9.Name = "Bear9"; Bear9.SetAttrs("Width2,ColorGray");
            FormulaData Bull9C = IF((P > Stop9A), 1, 0); Bull9C.Name = "Bull9C";
            FormulaData Bear9C = IF((P < Stop9A), 1, 0); Bear9C.Name = "Bear9C";
            FormulaData BullRGN9 = FILLRGN(Bull9 == 9, 9, 8); BullRGN9.SetAttrs("ExtendLR,Brush#650000FF");
            FormulaData BearRGN9 = FILLRGN(Bear9 == 9, 9, 8); BearRGN9.SetAttrs("ExtendLR,Brush#65FF0000");

            /////// 10A /////////
            FormulaData Stop10A = MA(L, N10) + ATR(N10) * 0.5; Stop10A.Name = "A10"; //######### 10A
            // The top level uses the longest default period, N10, and the band from 9 to 10.
            FormulaData Bull10 = IF((P > Stop10A), 10, 9); Bull10.Name = "Bull10"; Bull10.SetAttrs("Width2,ColorGray");
            FormulaData Bear10 = IF((P < Stop10A), 10, 9); Bear10.Name = "Bear10"; Bear10.SetAttrs("Width2,ColorGray");
            FormulaData Bull10C = IF((P > Stop10A), 1, 0); Bull10C.Name = "Bull10C";
            FormulaData Bear10C = IF((P < Stop10A), 1, 0); Bear10C.Name = "Bear10C";
            FormulaData BullRGN10 = FILLRGN(Bull10 == 10, 10, 9); BullRGN10.SetAttrs("ExtendLR,Brush#650000FF");
            FormulaData BearRGN10 = FILLRGN(Bear10 == 10, 10, 9); BearRGN10.SetAttrs("ExtendLR,Brush#65FF0000");

            // BullCT counts how many of the ten levels have P strictly above their stop, from 0 to
            // 10. For example, if P is above A1 to A6 only, BullCT is 6. BearCT works the same
            // way, and the two add to at most 10, less by one for each level where P equals its
            // stop.
            FormulaData BullCT = Bull1 + Bull2C + Bull3C + Bull4C + Bull5C + Bull6C + Bull7C + Bull8C + Bull9C + Bull10C; BullCT.Name = "BullCT"; BullCT.SetAttrs("Width2,ColorBlue");
            FormulaData BearCT = Bear1 + Bear2C + Bear3C + Bear4C + Bear5C + Bear6C + Bear7C + Bear8C + Bear9C + Bear10C; BearCT.Name = "BearCT"; BearCT.SetAttrs("Width2,ColorRed");

            // Hides the value text for the counts and for each level's step series. The fill
            // series are not passed here.
            SETTEXTVISIBLE(BullCT, false);
            SETTEXTVISIBLE(BearCT, false);

            SETTEXTVISIBLE(Bull1, false);
            SETTEXTVISIBLE(Bear1, false);

            SETTEXTVISIBLE(Bull2, false);
            SETTEXTVISIBLE(Bear2, false);

            SETTEXTVISIBLE(Bull3, false);
            SETTEXTVISIBLE(Bear3, false);

            SETTEXTVISIBLE(Bull4, false);
            SETTEXTVISIBLE(Bear4, false);

            SETTEXTVISIBLE(Bull5, false);
            SETTEXTVISIBLE(Bear5, false);

            SETTEXTVISIBLE(Bull6, false);
            SETTEXTVISIBLE(Bear6, false);

            SETTEXTVISIBLE(Bull7, false);
            SETTEXTVISIBLE(Bear7, false);

            SETTEXTVISIBLE(Bull8, false);
            SETTEXTVISIBLE(Bear8, false);

            SETTEXTVISIBLE(Bull9, false);
            SETTEXTVISIBLE(Bear9, false);

            SETTEXTVISIBLE(Bull10, false);
            SETTEXTVISIBLE(Bear10, false);

            // Return the result
            return new FormulaPackage(new FormulaData[] { Bull1, Bear1, BullRGN1, BearRGN1, Bull2, Bear2, BullRGN2, BearRGN2, Bull3, Bear3, BullRGN3, BearRGN3, Bull4, Bear4, BullRGN4, BearRGN4, Bull5, Bear5, BullRGN5, BearRGN5, Bull6, Bear6, BullRGN6, BearRGN6, Bull7, Bear7, BullRGN7, BearRGN7, Bull8, Bear8, BullRGN8, BearRGN8, Bull9, Bear9, BullRGN9, BearRGN9, Bull10, Bear10, BullRGN10, BearRGN10, BullCT, BearCT }, "");
        }

        /// <summary>
        /// Display name reported to the host.
        /// </summary>
        public override string LongName
        {
            get { return "Binary"; }
        }

        /// <summary>
        /// The description is an empty string.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }

    }
}
