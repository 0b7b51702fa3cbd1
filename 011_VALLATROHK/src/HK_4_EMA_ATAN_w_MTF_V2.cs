/*
 * Builds a two-line oscillator in which each line averages the slope angles of four EMAs of a
 * chosen price. DT measures the change of its EMAs over RB bars. WT uses RB2 bars for its EMAs and
 * scales each slope by that EMA's own period. Fills show which line is on top and when both share
 * a side of zero. A 34-bar band is drawn around DT. Run assigns DataProvider first and then
 * derives every series from Price.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_4_EMA_ATAN_w_MTF_V2 : FormulaBase
    {
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public double N5;
        public double N6;
        public double N7;
        public double N8;
        /// <summary>
        /// RB sets the lookback for the D slopes and RB2 sets it for the W slopes.
        /// </summary>
        public double RB;
        public double RB2;
        public double TYPE1;

        public HK_4_EMA_ATAN_w_MTF_V2()
        {
            AddParam("N1", "3", "2", "100");
            AddParam("N2", "6", "4", "200");
            AddParam("N3", "9", "6", "300");
            AddParam("N4", "12", "8", "400");
            AddParam("N5", "15", "10", "500");
            AddParam("N6", "30", "12", "600");
            AddParam("N7", "45", "14", "700");
            AddParam("N8", "60", "16", "800");
            AddParam("RB", "1", "1", "20");
            AddParam("RB2", "5", "1", "20");
            AddParam("Type1", "5", "1", "8");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData Price;

            // TYPE1 values 1 to 7 select open, high, low, close, (O+C)/2, (H+L)/2 or (H+L+C)/3,
            // and any other value gives (O+H+L+C)/4.
            Price = IF(TYPE1 == 1, OPEN, IF(TYPE1 == 2, HIGH, IF(TYPE1 == 3, LOW, IF(TYPE1 == 4, CLOSE, IF(TYPE1 == 5, (OPEN + CLOSE) / 2, IF(TYPE1 == 6, (HIGH + LOW) / 2, IF(TYPE1 == 7, (HIGH + LOW + CLOSE) / 3, (OPEN + HIGH + LOW + CLOSE) / 4)))))));
            Price.Name = "Price";


            // D is the change of an EMA over RB bars, so the default RB of 1 gives the bar-to-bar
            // move.
            FormulaData D1 = EMA(Price, N1) - REF(EMA(Price, N1), RB); D1.Name = "D1";
            FormulaData D2 = EMA(Price, N2) - REF(EMA(Price, N2), RB); D2.Name = "D2";
            FormulaData D3 = EMA(Price, N3) - REF(EMA(Price, N3), RB); D3.Name = "D3";
            FormulaData D4 = EMA(Price, N4) - REF(EMA(Price, N4), RB); D4.Name = "D4";

            // With the defaults, WT's EMAs are measured over 5 bars while DT's are measured over
            // 1.
            FormulaData W1 = EMA(Price, N5) - REF(EMA(Price, N5), RB2); W1.Name = "W1";
            FormulaData W2 = EMA(Price, N6) - REF(EMA(Price, N6), RB2); W2.Name = "W2";
            FormulaData W3 = EMA(Price, N7) - REF(EMA(Price, N7), RB2); W3.Name = "W3";
            FormulaData W4 = EMA(Price, N8) - REF(EMA(Price, N8), RB2); W4.Name = "W4";

            // An angle is ATAN(slope / period) × 180 / 6.283185307, so a D2 of 6 with N2 = 6 gives
            // ATAN(1), about 22.5.
            FormulaData D1A = ATAN(D1 / N1) * 180 / 6.283185307; D1A.Name = "D1A";
            FormulaData D2A = ATAN(D2 / N2) * 180 / 6.283185307; D2A.Name = "D2A";
            FormulaData D3A = ATAN(D3 / N3) * 180 / 6.283185307; D3A.Name = "D3A";
            FormulaData D4A = ATAN(D4 / N4) * 180 / 6.283185307; D4A.Name = "D4A";

            // Each W slope is divided by its own period: W1 = 15 with N5 = 15 also gives about
            // 22.5.
            FormulaData W1A = ATAN(W1 / N5) * 180 / 6.283185307; W1A.Name = "W1A";
            FormulaData W2A = ATAN(W2 / N6) * 180 / 6.283185307; W2A.Name = "W2A";
            FormulaData W3A = ATAN(W3 / N7) * 180 / 6.283185307; W3A.Name = "W3A";
            FormulaData W4A = ATAN(W4 / N8) * 180 / 6.283185307; W4A.Name = "W4A";

            // Weights 1 to 4 over a divisor of 10 lean each line toward its longest EMA; four
            // equal angles of 20 give 20.
            FormulaData DT = (D1A + 2 * D2A + 3 * D3A + 4 * D4A) / 10; DT.Name = "DT"; DT.SetAttrs("Width2,ColorBlue");
            FormulaData WT = (W1A + 2 * W2A + 3 * W3A + 4 * W4A) / 10; WT.Name = "WT"; WT.SetAttrs("Width2,ColorRed");

            // The two fills are mutually exclusive, and on bars where DT equals WT neither is
            // drawn.
            FormulaData F1 = FILLRGN(DT > WT, DT, WT); F1.SetAttrs("Brush#550000FF");
            FormulaData F2 = FILLRGN(DT < WT, DT, WT); F2.SetAttrs("Brush#55FF0000");

            FormulaData MX = MAX(DT, WT); MX.Name = "MX";
            FormulaData MN = MIN(DT, WT); MN.Name = "MN";

            // MN > 0 means both lines are above zero and MX < 0 means both are below; mixed signs
            // leave no ribbon.
            FormulaData Ribb1 = FILLRGN(MN > 0, MN, 0); Ribb1.SetAttrs("Brush#3000FF00");
            FormulaData Ribb2 = FILLRGN(MX < 0, MX, 0); Ribb2.SetAttrs("Brush#308B008B");

            // The bands are DT's 34-bar simple mean plus or minus 1.3185 of its 34-bar standard
            // deviation.
            FormulaData UZ = MA(DT, 34) + 1.3185 * STD(DT, 34); UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorBlack");
            FormulaData LZ = MA(DT, 34) - 1.3185 * STD(DT, 34); LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorBlack");

            // Output order is the lines, the crossover fills, the zero ribbons and then the bands.
            return new FormulaPackage(
                new FormulaData[] { DT, WT, F1, F2, Ribb1, Ribb2, UZ, LZ }, ""
            );
        }

        public override string LongName => "Osc";
        public override string Description => "";
    }
}
