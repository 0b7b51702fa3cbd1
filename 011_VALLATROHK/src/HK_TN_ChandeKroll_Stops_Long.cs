/*
 * Scores how four short and four longer EMAs of the open–close midpoint are ordered, and adds the
 * two scores into a trend rank. The short-term score then picks one of two ATR-based stop lines,
 * and a signal is emitted where the close crosses above that line. Run builds every series in one
 * pass over the data provider it is handed. The eight public fields supply the EMA periods and are
 * registered as integer parameters in the constructor. Only the crossing series goes back to the
 * host; the rest are intermediate.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_TN_ChandeKroll_Stops_Long : FormulaBase
    {
        /// <summary>
        /// N1 to N4 are the periods of D1 to D4, and N5 to N8 are the periods of W1 to W4; Run
        /// passes each one to EMA.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public double N5;
        public double N6;
        public double N7;
        public double N8;
        
        public HK_TN_ChandeKroll_Stops_Long()
        {

            // Each parameter is registered under the same name as its field, typed as an integer,
            // with three numeric strings.
            AddParam("N1", "3", "2", "100", "", FormulaParamType.Integer);

            AddParam("N2", "6", "4", "125", "", FormulaParamType.Integer);

            AddParam("N3", "9", "6", "150", "", FormulaParamType.Integer);

            AddParam("N4", "12", "8", "175", "", FormulaParamType.Integer);

            AddParam("N5", "15", "10", "225", "", FormulaParamType.Integer);

            AddParam("N6", "30", "12", "275", "", FormulaParamType.Integer);

            AddParam("N7", "45", "14", "325", "", FormulaParamType.Integer);

            AddParam("N8", "60", "16", "375", "", FormulaParamType.Integer);

        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored before any series such as O, C, HIGH, LOW or ATR is read
            // below.
            DataProvider = DP;

            // This is the midpoint of each bar's open and close; for example, O = 10 and C = 12
            // give 11.
            FormulaData Price = (O + C) / 2;
            Price.Name = "Price";

            // D1 to D4 are the short EMAs of Price. W1 to W4, further down, use the longer periods
            // N5 to N8.
            FormulaData D1 = EMA(Price, N1);
            D1.Name = "D1";
            FormulaData D2 = EMA(Price, N2);
            D2.Name = "D2";
            FormulaData D3 = EMA(Price, N3);
            D3.Name = "D3";
            FormulaData D4 = EMA(Price, N4);
            D4.Name = "D4";
            FormulaData W1 = EMA(Price, N5);
            W1.Name = "W1";
            FormulaData W2 = EMA(Price, N6);
            W2.Name = "W2";
            FormulaData W3 = EMA(Price, N7);
            W3.Name = "W3";
            FormulaData W4 = EMA(Price, N8);
            W4.Name = "W4";

            // Each IF tests one strict ordering of D1 to D4, from highest to lowest. The orderings
            // differ, so at most one is true on a bar, and any tie makes them all false. Scores
            // fall from 5 for D1>D2>D3>D4 to -5 for the reverse. Every negative case is the
            // reversed order of a positive one. D2>D4>D1>D3 and D3>D1>D4>D2 have no test and score
            // 0.
            FormulaData DP5 = IF(D1 > D2 & D2 > D3 & D3 > D4, 5, 0);
            DP5.Name = "DP5";
            FormulaData DP4C1 = IF(D1 > D2 & D2 > D4 & D4 > D3, 4, 0);
            DP4C1.Name = "DP4C1";
            FormulaData DP4C2 = IF(D1 > D3 & D3 > D2 & D2 > D4, 4, 0);
            DP4C2.Name = "DP4C2";
            FormulaData DP4C3 = IF(D2 > D1 & D1 > D3 & D3 > D4, 4, 0);
            DP4C3.Name = "DP4C3";
            // Adding the parts gives 4 or 0, because only one ordering can hold on a bar; DP2 and
            // DP1 below work the same way.
            FormulaData DP4 = DP4C1 + DP4C2 + DP4C3;
            DP4.Name = "DP4";
            FormulaData DP3 = IF(D2 > D1 & D1 > D4 & D4 > D3, 3, 0);
            DP3.Name = "DP3";
            FormulaData DP2C1 = IF(D1 > D3 & D3 > D4 & D4 > D2, 2, 0);
            DP2C1.Name = "DP2C1";
            FormulaData DP2C2 = IF(D1 > D4 & D4 > D2 & D2 > D3, 2, 0);
            DP2C2.Name = "DP2C2";
            FormulaData DP2C3 = IF(D2 > D3 & D3 > D1 & D1 > D4, 2, 0);
            DP2C3.Name = "DP2C3";
            FormulaData DP2C4 = IF(D3 > D1 & D1 > D2 & D2 > D4, 2, 0);
            DP2C4.Name = "DP2C4";
            FormulaData DP2 = DP2C1 + DP2C2 + DP2C3 + DP2C4;
            DP2.Name = "DP2";
            FormulaData DP1C1 = IF(D1 > D4 & D4 > D3 & D3 > D2, 1, 0);
            DP1C1.Name = "DP1C1";
            FormulaData DP1C2 = IF(D3 > D2 & D2 > D1 & D1 > D4, 1, 0);
            DP1C2.Name = "DP1C2";
            FormulaData DP1 = DP1C1 + DP1C2;
            DP1.Name = "DP1";
            // These mirror the positive cases. For example, D3>D4>D1>D2 is the reverse of DP3's
            // D2>D1>D4>D3 and scores -3.
            FormulaData DM5 = IF(D4 > D3 & D3 > D2 & D2 > D1, -5, 0);
            DM5.Name = "DM5";
            FormulaData DM4C1 = IF(D3 > D4 & D4 > D2 & D2 > D1, -4, 0);
            DM4C1.Name = "DM4C1";
            FormulaData DM4C2 = IF(D4 > D2 & D2 > D3 & D3 > D1, -4, 0);
            DM4C2.Name = "DM4C2";
            FormulaData DM4C3 = IF(D4 > D3 & D3 > D1 & D1 > D2, -4, 0);
            DM4C3.Name = "DM4C3";
            FormulaData DM4 = DM4C1 + DM4C2 + DM4C3;
            DM4.Name = "DM4";
            FormulaData DM3 = IF(D3 > D4 & D4 > D1 & D1 > D2, -3, 0);
            DM3.Name = "DM3";
            FormulaData DM2C1 = IF(D2 > D4 & D4 > D3 & D3 > D1, -2, 0);
            DM2C1.Name = "DM2C1";
            FormulaData DM2C2 = IF(D3 > D2 & D2 > D4 & D4 > D1, -2, 0);
            DM2C2.Name = "DM2C2";
            FormulaData DM2C3 = IF(D4 > D1 & D1 > D3 & D3 > D2, -2, 0);
            DM2C3.Name = "DM2C3";
            FormulaData DM2C4 = IF(D4 > D2 & D2 > D1 & D1 > D3, -2, 0);
            DM2C4.Name = "DM2C4";
            FormulaData DM2 = DM2C1 + DM2C2 + DM2C3 + DM2C4;
            DM2.Name = "DM2";
            FormulaData DM1C1 = IF(D2 > D3 & D3 > D4 & D4 > D1, -1, 0);
            DM1C1.Name = "DM1C1";
            FormulaData DM1C2 = IF(D4 > D1 & D1 > D2 & D2 > D3, -1, 0);
            DM1C2.Name = "DM1C2";
            FormulaData DM1 = DM1C1 + DM1C2;
            DM1.Name = "DM1";
            // At most one term is nonzero, so DRank lies between -5 and 5.
            FormulaData DRank = DP5 + DP4 + DP3 + DP2 + DP1 + DM5 + DM4 + DM3 + DM2 + DM1;
            DRank.Name = "DRank";

            // This is the same ordering table applied to W1 to W4, with every score multiplied by
            // ten. WRank therefore lies between -50 and 50.
            FormulaData WP5 = IF(W1 > W2 & W2 > W3 & W3 > W4, 50, 0);
            WP5.Name = "WP5";
            FormulaData WP4C1 = IF(W1 > W2 & W2 > W4 & W4 > W3, 40, 0);
            WP4C1.Name = "WP4C1";
            FormulaData WP4C2 = IF(W1 > W3 & W3 > W2 & W2 > W4, 40, 0);
            WP4C2.Name = "WP4C2";
            FormulaData WP4C3 = IF(W2 > W1 & W1 > W3 & W3 > W4, 40, 0);
            WP4C3.Name = "WP4C3";
            FormulaData WP4 = WP4C1 + WP4C2 + WP4C3;
            WP4.Name = "WP4";
            FormulaData WP3 = IF(W2 > W1 & W1 > W4 & W4 > W3, 30, 0);
            WP3.Name = "WP3";
            FormulaData WP2C1 = IF(W1 > W3 & W3 > W4 & W4 > W2, 20, 0);
            WP2C1.Name = "WP2C1";
            FormulaData WP2C2 = IF(W1 > W4 & W4 > W2 & W2 > W3, 20, 0);
            WP2C2.Name = "WP2C2";
            FormulaData WP2C3 = IF(W2 > W3 & W3 > W1 & W1 > W4, 20, 0);
            WP2C3.Name = "WP2C3";
            FormulaData WP2C4 = IF(W3 > W1 & W1 > W2 & W2 > W4, 20, 0);
            WP2C4.Name = "WP2C4";
            FormulaData WP2 = WP2C1 + WP2C2 + WP2C3 + WP2C4;
            WP2.Name = "WP2";
            FormulaData WP1C1 = IF(W1 > W4 & W4 > W3 & W3 > W2, 10, 0);
            WP1C1.Name = "WP1C1";
            FormulaData WP1C2 = IF(W3 > W2 & W2 > W1 & W1 > W4, 10, 0);
            WP1C2.Name = "WP1C2";
            FormulaData WP1 = WP1C1 + WP1C2;
            WP1.Name = "WP1";
            FormulaData WM5 = IF(W4 > W3 & W3 > W2 & W2 > W1, -50, 0);
            WM5.Name = "WM5";
            FormulaData WM4C1 = IF(W3 > W4 & W4 > W2 & W2 > W1, -40, 0);
            WM4C1.Name = "WM4C1";
            FormulaData WM4C2 = IF(W4 > W2 & W2 > W3 & W3 > W1, -40, 0);
            WM4C2.Name = "WM4C2";
            FormulaData WM4C3 = IF(W4 > W3 & W3 > W1 & W1 > W2, -40, 0);
            WM4C3.Name = "WM4C3";
            FormulaData WM4 = WM4C1 + WM4C2 + WM4C3;
            WM4.Name = "WM4";
            FormulaData WM3 = IF(W3 > W4 & W4 > W1 & W1 > W2, -30, 0);
            WM3.Name = "WM3";
            FormulaData WM2C1 = IF(W2 > W4 & W4 > W3 & W3 > W1, -20, 0);
            WM2C1.Name = "WM2C1";
            FormulaData WM2C2 = IF(W3 > W2 & W2 > W4 & W4 > W1, -20, 0);
            WM2C2.Name = "WM2C2";
            FormulaData WM2C3 = IF(W4 > W1 & W1 > W3 & W3 > W2, -20, 0);
            WM2C3.Name = "WM2C3";
            FormulaData WM2C4 = IF(W4 > W2 & W2 > W1 & W1 > W3, -20, 0);
            WM2C4.Name = "WM2C4";
            FormulaData WM2 = WM2C1 + WM2C2 + WM2C3 + WM2C4;
            WM2.Name = "WM2";
            FormulaData WM1C1 = IF(W2 > W3 & W3 > W4 & W4 > W1, -10, 0);
            WM1C1.Name = "WM1C1";
            FormulaData WM1C2 = IF(W4 > W1 & W1 > W2 & W2 > W3, -10, 0);
            WM1C2.Name = "WM1C2";
            FormulaData WM1 = WM1C1 + WM1C2;
            WM1.Name = "WM1";
            FormulaData WRank = WP5 + WP4 + WP3 + WP2 + WP1 + WM5 + WM4 + WM3 + WM2 + WM1;
            WRank.Name = "WRank";

            // Because |DRank| is at most 5, both parts can be read back from TRank. For example,
            // DRank 3 and WRank -40 give -37.
            FormulaData TRank = DRank + WRank;
            TRank.Name = "TRank";
            TRank.SetAttrs("width2,ColorBlack");

            // LS1 is the lowest high of the last 10 bars plus one 10-bar ATR. CKL then takes the
            // lowest LS1 over 9 bars.
            FormulaData LS1 = LLV(HIGH, 10) + 1 * ATR(10);
            LS1.Name = "LS1";
            FormulaData CKL = LLV(LS1, 9);
            CKL.Name = "CKL";
            CKL.SetAttrs("Width2,ColorGreen");

            // SS1 is the highest low of the last 10 bars minus one 10-bar ATR. CKS then takes the
            // highest SS1 over 9 bars.
            FormulaData SS1 = HHV(LOW, 10) - 1 * ATR(10);
            SS1.Name = "SS1";
            FormulaData CKS = HHV(SS1, 9);
            CKS.Name = "CKS";
            CKS.SetAttrs("Width2,ColorRed");

            // These hold the larger and the smaller of CKL and CKS on each bar.
            FormulaData MXS = MAX(new FormulaData[] { CKL, CKS });
            MXS.Name = "MXS";
            FormulaData MNS = MIN(new FormulaData[] { CKL, CKS });
            MNS.Name = "MNS";

            // TRank > WRank holds exactly when DRank > 0. So STP1 follows CKL while the short-term
            // rank is positive and follows CKS otherwise.
            FormulaData STP1 = IF((TRank > WRank), CKL, CKS);
            STP1.Name = "STP1";
            STP1.SetAttrs("Width2,ColorRed");
            // STP2 follows CKL only when DRank < 0. For example, DRank -2 with WRank 50 gives
            // TRank 48, which is below 50, so CKL is chosen. When DRank is 0, both STP1 and STP2
            // follow CKS.
            FormulaData STP2 = IF((TRank < WRank), CKL, CKS);
            STP2.Name = "STP2";
            STP2.SetAttrs("Width2,ColorGreen");

            // This marks the bars where CLOSE crosses above STP2, the stop line chosen by the sign
            // of DRank.
            FormulaData Event = CROSSABOVE(CLOSE, STP2);
            Event.Name = "Event";
            Event.SetAttrs("width2,ColorGreen");

            // Event is the only series packaged; every series above feeds into it but none is
            // returned on its own.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
        /// <summary>
        /// The display name matches the single returned series.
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
