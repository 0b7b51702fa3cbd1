/*
 * Scores, on every bar, the order in which eight Butterworth-filtered series stand, and emits a
 * single event series from the combined score. Run builds four short-period filters (D1–D4) and
 * four longer-period ones (W1–W4) from the integer parameters N1–N8. It then tests each group
 * against a fixed table of strict orderings, scoring -5 to 5 for the D group and ten times that
 * for the W group. The two totals are added into CombT, and Event marks where CombT crosses below
 * WTotal.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;
    
    [UserCategory("HK")]
    public class HK_4_Butterworth_2_Pole_Rank_Short : FormulaBase
    {
        /// <summary>
        /// The fields N1–N8 carry the same names that the constructor registers and that the FML
        /// expression strings refer to; N1–N4 feed the D series and N5–N8 the W series.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public double N5;
        public double N6;
        public double N7;
        public double N8;
        
        public HK_4_Butterworth_2_Pole_Rank_Short()
        {
            // Each parameter is registered as an integer, and the second argument is its default,
            // so the D periods start at 4, 6, 8 and 10 and the W periods at 12, 18, 24 and 30; the
            // next two strings, 0 and 100, are passed as its limits.
            base.AddParam("N1", "4", "0", "100", "", FormulaParamType.Integer);
            base.AddParam("N2", "6", "0", "100", "", FormulaParamType.Integer);
            base.AddParam("N3", "8", "0", "100", "", FormulaParamType.Integer);
            base.AddParam("N4", "10", "0", "100", "", FormulaParamType.Integer);
            base.AddParam("N5", "12", "0", "100", "", FormulaParamType.Integer);
            base.AddParam("N6", "18", "0", "100", "", FormulaParamType.Integer);
            base.AddParam("N7", "24", "0", "100", "", FormulaParamType.Integer);
            base.AddParam("N8", "30", "0", "100", "", FormulaParamType.Integer);
        }
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored before any series is built, so that everything below works on
            // the provider passed to this run.
            this.DataProvider = DP;
            // Each FML call evaluates a script expression that names one of the period parameters,
            // and the Name assignments label the resulting series.
            FormulaData D1 = this.FML(DP, "Butterworth_Filter_2Pole(N1)[0]");
            D1.Name = "D1";
            FormulaData D2 = this.FML(DP, "Butterworth_Filter_2Pole(N2)[0]");
            D2.Name = "D2";
            FormulaData D3 = this.FML(DP, "Butterworth_Filter_2Pole(N3)[0]");
            D3.Name = "D3";
            FormulaData D4 = this.FML(DP, "Butterworth_Filter_2Pole(N4)[0]");
            D4.Name = "D4";
            FormulaData W1 = this.FML(DP, "Butterworth_Filter_2Pole(N5)[0]");
            W1.Name = "W1";
            FormulaData W2 = this.FML(DP, "Butterworth_Filter_2Pole(N6)[0]");
            W2.Name = "W2";
            FormulaData W3 = this.FML(DP, "Butterworth_Filter_2Pole(N7)[0]");
            W3.Name = "W3";
            FormulaData W4 = this.FML(DP, "Butterworth_Filter_2Pole(N8)[0]");
            W4.Name = "W4";
            // The D block turns the order of D1–D4 on each bar into a score: D1>D2>D3>D4 scores 5,
            // and the exact reverse of every scored ordering gets the negated score, so
            // D4>D3>D2>D1 scores -5. Every condition is a strict chain of three comparisons, so at
            // most one IF term is non-zero on a bar, and the sums below pass that single value
            // through.
            FormulaData DP5 = FormulaBase.IF((D1 > D2) & (D2 > D3) & (D3 > D4), 5, 0);
            DP5.Name = "DP5";
            DP5.SetAttrs("Width2,PointDot,ColorGreen");
            // Each of the three 4-point orderings differs from the fully descending one by one
            // adjacent swap (D3/D4, D2/D3 or D1/D2), so DP4 is either 4 or 0.
            FormulaData DCon4a = FormulaBase.IF((D1 > D2) & (D2 > D4) & (D4 > D3), 4, 0);
            DCon4a.Name = "DCon4A";
            FormulaData DCon4b = FormulaBase.IF((D1 > D3) & (D3 > D2) & (D2 > D4), 4, 0);
            DCon4b.Name = "DCon4B";
            FormulaData DCon4c = FormulaBase.IF((D2 > D1) & (D1 > D3) & (D3 > D4), 4, 0);
            DCon4c.Name = "DCon4C";
            FormulaData DP4 = DCon4a + DCon4b + DCon4c;
            DP4.Name = "DP4";
            DP4.SetAttrs("Width2,PointDot,ColorGreen");
            // D2>D1>D4>D3 swaps both outer pairs and is the only ordering that earns 3.
            FormulaData DP3 = FormulaBase.IF((D2 > D1) & (D1 > D4) & (D4 > D3), 3, 0);
            DP3.Name = "DP3";
            DP3.SetAttrs("Width2,PointDot,ColorGreen");
            // Four orderings score 2. In D1>D3>D4>D2, for example, D1 still leads, but D2 has
            // fallen to last.
            FormulaData DCon2a = FormulaBase.IF((D1 > D3) & (D3 > D4) & (D4 > D2), 2, 0);
            DCon2a.Name = "DCon2A";
            FormulaData DCon2b = FormulaBase.IF((D1 > D4) & (D4 > D2) & (D2 > D3), 2, 0);
            DCon2b.Name = "DCon2B";
            FormulaData DCon2c = FormulaBase.IF((D2 > D3) & (D3 > D1) & (D1 > D4), 2, 0);
            DCon2c.Name = "DCon2C";
            FormulaData DCon2d = FormulaBase.IF((D3 > D1) & (D1 > D2) & (D2 > D4), 2, 0);
            DCon2d.Name = "DCon2D";
            FormulaData DP2 = DCon2a + DCon2b + DCon2c + DCon2d;
            DP2.Name = "DP2";
            DP2.SetAttrs("Width2,PointDot,ColorGreen");
            // Two orderings score 1; together with the 5, 4, 3 and 2 cases they cover 11 of the 24
            // strict orderings of D1–D4.
            FormulaData DCon1a = FormulaBase.IF((D1 > D4) & (D4 > D3) & (D3 > D2), 1, 0);
            DCon1a.Name = "DCon1A";
            FormulaData DCon1b = FormulaBase.IF((D3 > D2) & (D2 > D1) & (D1 > D4), 1, 0);
            DCon1b.Name = "DCon1B";
            FormulaData DP1 = DCon1a + DCon1b;
            DP1.Name = "DP1";
            DP1.SetAttrs("Width2,PointDot,ColorGreen");
            // The negative half mirrors the positive one. For example, D3>D4>D2>D1 is the reverse
            // of D1>D2>D4>D3 and scores -4 instead of 4.
            FormulaData DM5 = FormulaBase.IF((D4 > D3) & (D3 > D2) & (D2 > D1), -5, 0);
            DM5.Name = "DM5";
            DM5.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData DConM4a = FormulaBase.IF((D3 > D4) & (D4 > D2) & (D2 > D1), -4, 0);
            DConM4a.Name = "DConM4A";
            FormulaData DConM4b = FormulaBase.IF((D4 > D2) & (D2 > D3) & (D3 > D1), -4, 0);
            DConM4b.Name = "DConM4B";
            FormulaData DConM4c = FormulaBase.IF((D4 > D3) & (D3 > D1) & (D1 > D2), -4, 0);
            DConM4c.Name = "DConM4C";
            FormulaData DM4 = DConM4a + DConM4b + DConM4c;
            DM4.Name = "DM4";
            DM4.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData DM3 = FormulaBase.IF((D3 > D4) & (D4 > D1) & (D1 > D2), -3, 0);
            DM3.Name = "DM3";
            DM3.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData DConM2a = FormulaBase.IF((D2 > D4) & (D4 > D3) & (D3 > D1), -2, 0);
            DConM2a.Name = "DConM2A";
            FormulaData DConM2b = FormulaBase.IF((D3 > D2) & (D2 > D4) & (D4 > D1), -2, 0);
            DConM2b.Name = "DConM2B";
            FormulaData DConM2c = FormulaBase.IF((D4 > D1) & (D1 > D3) & (D3 > D2), -2, 0);
            DConM2c.Name = "DConM2C";
            FormulaData DConM2d = FormulaBase.IF((D4 > D2) & (D2 > D1) & (D1 > D3), -2, 0);
            DConM2d.Name = "DConM2D";
            FormulaData DM2 = DConM2a + DConM2b + DConM2c + DConM2d;
            DM2.Name = "DM2";
            DM2.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData DConM1a = FormulaBase.IF((D2 > D3) & (D3 > D4) & (D4 > D1), -1, 0);
            DConM1a.Name = "DConM1A";
            FormulaData DConM1b = FormulaBase.IF((D4 > D1) & (D1 > D2) & (D2 > D3), -1, 0);
            DConM1b.Name = "DConM1B";
            FormulaData DM1 = DConM1a + DConM1b;
            DM1.Name = "DM1";
            DM1.SetAttrs("Width2,PointDot,ColorRed");
            // Two strict orderings, D2>D4>D1>D3 and D3>D1>D4>D2, match no condition. A bar on
            // which two D values are equal fails every strict chain. In both cases DTotal is 0;
            // otherwise it is the single matched score in -5..5.
            FormulaData DTotal = DP5 + DP4 + DP3 + DP2 + DP1 + DM5 + DM4 + DM3 + DM2 + DM1;
            DTotal.Name = "DTotal";
            DTotal.SetAttrs("ColorBlack");
            // The W block repeats the D scoring table on W1–W4 with every score multiplied by 10,
            // so WTotal moves in steps of 10 between -50 and 50.
            FormulaData WP5 = FormulaBase.IF((W1 > W2) & (W2 > W3) & (W3 > W4), 50, 0);
            WP5.Name = "WP5";
            WP5.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData WCon4a = FormulaBase.IF((W1 > W2) & (W2 > W4) & (W4 > W3), 40, 0);
            WCon4a.Name = "WCon4A";
            FormulaData WCon4b = FormulaBase.IF((W1 > W3) & (W3 > W2) & (W2 > W4), 40, 0);
            WCon4b.Name = "WCon4B";
            FormulaData WCon4c = FormulaBase.IF((W2 > W1) & (W1 > W3) & (W3 > W4), 40, 0);
            WCon4c.Name = "WCon4C";
            FormulaData WP4 = WCon4a + WCon4b + WCon4c;
            WP4.Name = "WP4";
            WP4.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData WP3 = FormulaBase.IF((W2 > W1) & (W1 > W4) & (W4 > W3), 30, 0);
            WP3.Name = "WP3";
            WP3.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData WCon2a = FormulaBase.IF((W1 > W3) & (W3 > W4) & (W4 > W2), 20, 0);
            WCon2a.Name = "WCon2A";
            FormulaData WCon2b = FormulaBase.IF((W1 > W4) & (W4 > W2) & (W2 > W3), 20, 0);
            WCon2b.Name = "WCon2B";
            FormulaData WCon2c = FormulaBase.IF((W2 > W3) & (W3 > W1) & (W1 > W4), 20, 0);
            WCon2c.Name = "WCon2C";
            FormulaData WCon2d = FormulaBase.IF((W3 > W1) & (W1 > W2) & (W2 > W4), 20, 0);
            WCon2d.Name = "WCon2D";
            FormulaData WP2 = WCon2a + WCon2b + WCon2c + WCon2d;
            WP2.Name = "WP2";
            WP2.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData WCon1a = FormulaBase.IF((W1 > W4) & (W4 > W3) & (W3 > W2), 10, 0);
            WCon1a.Name = "WCon1A";
            FormulaData WCon1b = FormulaBase.IF((W3 > W2) & (W2 > W1) & (W1 > W4), 10, 0);
            WCon1b.Name = "WCon1B";
            FormulaData WP1 = WCon1a + WCon1b;
            WP1.Name = "WP1";
            WP1.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData WM5 = FormulaBase.IF((W4 > W3) & (W3 > W2) & (W2 > W1), -50, 0);
            WM5.Name = "WM5";
            WM5.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData WConM4a = FormulaBase.IF((W3 > W4) & (W4 > W2) & (W2 > W1), -40, 0);
            WConM4a.Name = "WConM4A";
            FormulaData WConM4b = FormulaBase.IF((W4 > W2) & (W2 > W3) & (W3 > W1), -40, 0);
            WConM4b.Name = "WConM4B";
            FormulaData WConM4c = FormulaBase.IF((W4 > W3) & (W3 > W1) & (W1 > W2), -40, 0);
            WConM4c.Name = "WConM4C";
            FormulaData WM4 = WConM4a + WConM4b + WConM4c;
            WM4.Name = "WM4";
            WM4.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData WM3 = FormulaBase.IF((W3 > W4) & (W4 > W1) & (W1 > W2), -30, 0);
            WM3.Name = "WM3";
            WM3.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData WConM2a = FormulaBase.IF((W2 > W4) & (W4 > W3) & (W3 > W1), -20, 0);
            WConM2a.Name = "WConM2A";
            FormulaData WConM2b = FormulaBase.IF((W3 > W2) & (W2 > W4) & (W4 > W1), -20, 0);
            WConM2b.Name = "WConM2B";
            FormulaData WConM2c = FormulaBase.IF((W4 > W1) & (W1 > W3) & (W3 > W2), -20, 0);
            WConM2c.Name = "WConM2C";
            FormulaData WConM2d = FormulaBase.IF((W4 > W2) & (W2 > W1) & (W1 > W3), -20, 0);
            WConM2d.Name = "WConM2D";
            FormulaData WM2 = WConM2a + WConM2b + WConM2c + WConM2d;
            WM2.Name = "WM2";
            WM2.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData WConM1a = FormulaBase.IF((W2 > W3) & (W3 > W4) & (W4 > W1), -10, 0);
            WConM1a.Name = "WConM1A";
            FormulaData WConM1b = FormulaBase.IF((W4 > W1) & (W1 > W2) & (W2 > W3), -10, 0);
            WConM1b.Name = "WConM1B";
            FormulaData WM1 = WConM1a + WConM1b;
            WM1.Name = "WM1";
            WM1.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData WTotal = WP5 + WP4 + WP3 + WP2 + WP1 + WM5 + WM4 + WM3 + WM2 + WM1;
            WTotal.Name = "WTotal";
            WTotal.SetAttrs("ColorBlack");
            ///// Combine /////
            FormulaData CombT = DTotal + WTotal;
            CombT.Name = "CombT";
            CombT.SetAttrs("width2,ColorBlue");
            // CombT minus WTotal always equals DTotal, so CombT is below WTotal exactly when
            // DTotal is negative, and the crossing depends on the D ranking alone. For example,
            // with WTotal at 30 on two bars and DTotal going from 2 to -1, CombT goes from 32 to
            // 29 and drops under 30.
            FormulaData Event = FormulaBase.CROSSBELOW(CombT, WTotal);
            Event.Name = "Event";
            Event.SetAttrs("ColorMagenta");
            // Only Event goes into the returned package; the other series stay local to this run.
            return new FormulaPackage(new FormulaData[] {
                        Event}, "");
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
}
