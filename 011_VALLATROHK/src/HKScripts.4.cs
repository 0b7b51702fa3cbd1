/*
 * Defines six chart formulas in the HK category, each taking four integer periods and deriving its
 * series from the mean of the bar's open, high, low and close. Each Run first hands the data
 * provider to the base class, then builds FormulaData series by arithmetic and library calls, and
 * returns only the series placed in its FormulaPackage; every other series is an intermediate.
 * Three formulas work on four Hull averages: one scores the order of the averages and returns a
 * single series derived from that score, and two combine their gaps into a spread oscillator with
 * 30-bar bands. The other three work on four MA lines, drawing them as plain lines, as shaded
 * ribbons or as stacked oscillator fills.
 */
namespace VALLATRO.HK
{
    using System;
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;

    /// <summary>
    /// Converts the relative order of four Hull averages into a per-bar score, then returns one
    /// series built from how that score changes between bars.
    /// </summary>
    [UserCategory("HK")]
    public class HK_4_HullMA_Rank_Short : FormulaBase
    {
        /// <summary>
        /// Periods for the four Hull averages, read in Run; they carry the same names as the
        /// parameters registered in the constructor.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;

        public HK_4_HullMA_Rank_Short()
        {
            // The defaults run 5, 20, 60 and 120, so N1 is the shortest period and N4 the longest,
            // and the +5 order below has the shortest average on top.
            base.AddParam("N1", "5", "2", "200", "", FormulaParamType.Int32);
            base.AddParam("N2", "20", "4", "250", "", FormulaParamType.Int32);
            base.AddParam("N3", "60", "8", "300", "", FormulaParamType.Int32);
            base.AddParam("N4", "120", "10", "350", "", FormulaParamType.Int32);
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Assigned before O, H, L and C are read on the next line.
            base.DataProvider = DP;

            // Mean of the four prices per bar; for O=10, H=12, L=8 and C=10 it is 40/4 = 10.
            FormulaData Price = (O + H + L + C) / 4; Price.Name = "Price";
            // Despite the SMA names, all four series come from HULLMA over the same Price, one per
            // period.
            FormulaData SMA1 = HULLMA(Price, this.N1); SMA1.Name = "SMA1";
            FormulaData SMA2 = HULLMA(Price, this.N2); SMA2.Name = "SMA2";
            FormulaData SMA3 = HULLMA(Price, this.N3); SMA3.Name = "SMA3";
            FormulaData SMA4 = HULLMA(Price, this.N4); SMA4.Name = "SMA4";

            // Each condition is a strict chain that fixes one full order of the four averages, so
            // at most one holds on a bar, and a tie between any two averages makes them all 0.
            // Counting the pairs out of the order SMA1 > SMA2 > SMA3 > SMA4, zero pairs score +5,
            // one pair +4, two pairs +3 or +2, and three pairs +1, 0 or -1; the orders 2>4>1>3 and
            // 3>1>4>2 score 0, and the negative side mirrors this from the reversed order.
            FormulaData P5 = IF((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4), +5, 0); P5.Name = "P5"; P5.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con4A = IF((SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3), +4, 0); Con4A.Name = "Con4A";
            FormulaData Con4B = IF((SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4), +4, 0); Con4B.Name = "Con4B";
            FormulaData Con4C = IF((SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4), +4, 0); Con4C.Name = "Con4C";
            // Sub-conditions of one score are added rather than OR-ed; because they exclude each
            // other, the sum is still 0 or the single score, e.g. Con4B alone gives P4 = 4.
            FormulaData P4 = Con4A + Con4B + Con4C; P4.Name = "P4"; P4.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData P3 = IF((SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3), +3, 0); P3.Name = "P3"; P3.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con2A = IF((SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2), +2, 0); Con2A.Name = "Con2A";
            FormulaData Con2B = IF((SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3), +2, 0); Con2B.Name = "Con2B";
            FormulaData Con2C = IF((SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4), +2, 0); Con2C.Name = "Con2C";
            FormulaData Con2D = IF((SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4), +2, 0); Con2D.Name = "Con2D";
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D; P2.Name = "P2"; P2.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con1A = IF((SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2), +1, 0); Con1A.Name = "Con1A";
            FormulaData Con1B = IF((SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4), +1, 0); Con1B.Name = "Con1B";
            FormulaData P1 = Con1A + Con1B; P1.Name = "P1"; P1.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData M5 = IF((SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1), -5, 0); M5.Name = "M5"; M5.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM4A = IF((SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1), -4, 0); ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF((SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1), -4, 0); ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF((SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2), -4, 0); ConM4C.Name = "ConM4C";
            FormulaData M4 = ConM4A + ConM4B + ConM4C; M4.Name = "M4"; M4.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData M3 = IF((SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2), -3, 0); M3.Name = "M3"; M3.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM2A = IF((SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1), -2, 0); ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF((SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1), -2, 0); ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF((SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2), -2, 0); ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF((SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3), -2, 0); ConM2D.Name = "ConM2D";
            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D; M2.Name = "M2"; M2.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM1A = IF((SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1), -1, 0); ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF((SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3), -1, 0); ConM1B.Name = "ConM1B";
            FormulaData M1 = ConM1A + ConM1B; M1.Name = "M1"; M1.SetAttrs("Width2,PointDot,ColorRed");
            // Total is the one nonzero score or 0, so it lies in -5..+5. For example, SMA1=110,
            // SMA2=105, SMA3=108 and SMA4=100 match only Con4B (1>3>2>4), giving Total = 4.
            FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1; Total.Name = "Total"; Total.SetAttrs("ColorBlack");

            // Compares the BARSSINCE counts for Total holding or rising against the previous bar
            // and for Total falling against it. This boolean is the only series returned, so P5
            // through Total and their attributes stay intermediates.
            FormulaData Output1 = (BARSSINCE(Total >= REF(Total, 1)) > BARSSINCE(Total < REF(Total, 1))); Output1.Name = "Event"; Output1.SetAttrs("ColorRed");
            return new FormulaPackage(new FormulaData[] { Output1 }, "");
        }

        /// <summary>
        /// Display name of the formula; the returned series is also named Event.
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

    /// <summary>
    /// Adds up the gaps between neighbouring Hull averages into one oscillator, with 30-bar bands
    /// around it and fills between it and zero.
    /// </summary>
    [UserCategory("HK")]
    public class HK_4_HullMA_Spread : FormulaBase
    {
        /// <summary>
        /// Periods for the four Hull averages, read in Run; the constructor registers them with
        /// defaults 5, 10, 20 and 30.
        /// </summary>
        public double P1;
        public double P2;
        public double P3;
        public double P4;

        public HK_4_HullMA_Spread()
        {
            base.AddParam("P1", "5", "0", "300", "", FormulaParamType.Int32);
            base.AddParam("P2", "10", "0", "300", "", FormulaParamType.Int32);
            base.AddParam("P3", "20", "0", "300", "", FormulaParamType.Int32);
            base.AddParam("P4", "30", "0", "300", "", FormulaParamType.Int32);
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            base.DataProvider = DP;

            FormulaData Price = (O + H + L + C) / 4; Price.Name = "Price";
            FormulaData SMA1 = HULLMA(Price, this.P1); SMA1.Name = "SMA1";
            FormulaData SMA2 = HULLMA(Price, this.P2); SMA2.Name = "SMA2";
            FormulaData SMA3 = HULLMA(Price, this.P3); SMA3.Name = "SMA3";
            FormulaData SMA4 = HULLMA(Price, this.P4); SMA4.Name = "SMA4";
            // The three gaps telescope to SMA1 - SMA4: with Hull values 105, 103, 100 and 96 the
            // sum is 2 + 3 + 4 = 9 = 105 - 96, so the P2 and P3 averages do not change the result.
            FormulaData Spread = ((SMA1 - SMA2) + (SMA2 - SMA3) + (SMA3 - SMA4)); Spread.Name = "Spread"; Spread.SetAttrs("Width2,ColorBlack");
            // The band is the 30-bar MA of Spread plus 1.3185 times its 30-bar STD, and LZ mirrors
            // it below; the 30-bar window is fixed in code, not a parameter.
            FormulaData UZ = MA(Spread, 30) + 1.3185 * STD(Spread, 30); UZ.Name = "UZ"; UZ.SetAttrs("Width2,ColorViolet");
            FormulaData LZ = MA(Spread, 30) - 1.3185 * STD(Spread, 30); LZ.Name = "LZ"; LZ.SetAttrs("Width2,ColorViolet");
            // Up shades between zero and Spread on bars where Spread is positive, and Dn where it
            // is negative; a bar with Spread exactly 0 gets neither fill.
            FormulaData Up = FILLRGN((Spread > 0), 0, Spread); Up.SetAttrs("Brush#50008000");
            FormulaData Dn = FILLRGN((Spread < 0), 0, Spread); Dn.SetAttrs("Brush#50800000");

            return new FormulaPackage(new FormulaData[] { Spread, UZ, LZ, Up, Dn }, "");
        }

      
        public override string LongName
        {
            get
            {
                return "Osc Spread";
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
    /// Same layout as the unweighted spread oscillator, but the longer gaps weigh more; both
    /// classes return the same LongName, so only the class name tells them apart.
    /// </summary>
    [UserCategory("HK")]
    public class HK_4_HullMA_Spread_Weighted : FormulaBase
    {
        public double P1;
        public double P2;
        public double P3;
        public double P4;

        public HK_4_HullMA_Spread_Weighted()
        {
            base.AddParam("P1", "5", "0", "300", "", FormulaParamType.Int32);
            base.AddParam("P2", "10", "0", "300", "", FormulaParamType.Int32);
            base.AddParam("P3", "20", "0", "300", "", FormulaParamType.Int32);
            base.AddParam("P4", "30", "0", "300", "", FormulaParamType.Int32);
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            base.DataProvider = DP;

            FormulaData Price = (O + H + L + C) / 4; Price.Name = "Price";
            FormulaData SMA1 = HULLMA(Price, this.P1); SMA1.Name = "SMA1";
            FormulaData SMA2 = HULLMA(Price, this.P2); SMA2.Name = "SMA2";
            FormulaData SMA3 = HULLMA(Price, this.P3); SMA3.Name = "SMA3";
            FormulaData SMA4 = HULLMA(Price, this.P4); SMA4.Name = "SMA4";
            // The division by 6 applies to the whole weighted sum. For example,
            // gaps of 2, 3 and 4 give (2 + 6 + 12)/6 = 20/6.
            FormulaData Spread = ((SMA1 - SMA2) + 2 * (SMA2 - SMA3) + 3 * (SMA3 - SMA4)) / 6; Spread.Name = "Spread"; Spread.SetAttrs("Width2,ColorBlack");
            // Expanded, Spread is (SMA1 + SMA2 + SMA3 - 3*SMA4)/6, so the longest average weighs
            // three times as much as each of the others, and these bands follow that scaled
            // series.
            FormulaData UZ = MA(Spread, 30) + 1.3185 * STD(Spread, 30); UZ.Name = "UZ"; UZ.SetAttrs("Width2,ColorViolet");
            FormulaData LZ = MA(Spread, 30) - 1.3185 * STD(Spread, 30); LZ.Name = "LZ"; LZ.SetAttrs("Width2,ColorViolet");
            FormulaData Up = FILLRGN((Spread > 0), 0, Spread); Up.SetAttrs("Brush#50008000");
            FormulaData Dn = FILLRGN((Spread < 0), 0, Spread); Dn.SetAttrs("Brush#50800000");

            return new FormulaPackage(new FormulaData[] { Spread, UZ, LZ, Up, Dn }, "");
        }


        public override string LongName
        {
            get
            {
                return "Osc Spread";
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
    /// Draws four MA lines of the bar's mean price, with a shaded ribbon between each neighbouring
    /// pair and one fill for each direction of the gap.
    /// </summary>
    [UserCategory("HK")]
    public class HK_4_MA_Lines_OHLC : FormulaBase
    {

        public double P1;
        public double P2;
        public double P3;
        public double P4;

        public HK_4_MA_Lines_OHLC()
        {
            base.AddParam("P1", "5", "0", "300", "", FormulaParamType.Int32);
            base.AddParam("P2", "10", "0", "300", "", FormulaParamType.Int32);
            base.AddParam("P3", "20", "0", "300", "", FormulaParamType.Int32);
            base.AddParam("P4", "30", "0", "300", "", FormulaParamType.Int32);
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            base.DataProvider = DP;

            // Same mean price as the Hull formulas; every MA below reads it with the period from
            // P1 to P4.
            FormulaData Price = (O + H + L + C) / 4; Price.Name = "Price";
            FormulaData MA1 = MA(Price, P1); MA1.Name = "MA1"; MA1.SetAttrs("width2,ColorGreen");
            FormulaData MA2 = MA(Price, P2); MA2.Name = "MA2"; MA2.SetAttrs("width2,ColorRed");
            FormulaData MA3 = MA(Price, P3); MA3.Name = "MA3"; MA3.SetAttrs("width2,ColorBlue");
            FormulaData MA4 = MA(Price, P4); MA4.Name = "MA4"; MA4.SetAttrs("width2,ColorBlack");
            // In every fill pair the higher line is passed first: RibUp1 covers bars with MA1
            // above MA2 and RibDn1 bars with MA2 above MA1, so a bar where the two are equal gets
            // neither fill.
            FormulaData RibUp1 = FILLRGN((MA1 > MA2), MA1, MA2); RibUp1.Name = "RibUp1"; RibUp1.SetAttrs("ExtendLR,Brush#3000FF00");
            FormulaData RibDn1 = FILLRGN((MA2 > MA1), MA2, MA1); RibDn1.Name = "RibDn1"; RibDn1.SetAttrs("ExtendLR,Brush#50008000");
            FormulaData RibUp2 = FILLRGN((MA2 > MA3), MA2, MA3); RibUp2.Name = "RibUp2"; RibUp2.SetAttrs("ExtendLR,Brush#30FA8072");
            FormulaData RibDn2 = FILLRGN((MA2 < MA3), MA3, MA2); RibDn2.Name = "RibDn2"; RibDn2.SetAttrs("ExtendLR,Brush#50FF0000");
            FormulaData RibUp3 = FILLRGN((MA3 > MA4), MA3, MA4); RibUp3.Name = "RibUp3"; RibUp3.SetAttrs("ExtendLR,Brush#3000FFFF");
            FormulaData RibDn3 = FILLRGN((MA3 < MA4), MA4, MA3); RibDn3.Name = "RibDn3"; RibDn3.SetAttrs("ExtendLR,Brush#504169E1");


            // All ten series are returned, the lines first and the fills after them.
            return new FormulaPackage(new FormulaData[] { MA1, MA2, MA3, MA4, RibUp1, RibDn1, RibUp2, RibDn2, RibUp3, RibDn3 }, "");
        }

        public override string LongName
        {
            get
            {
                return "Moving Averages";
            }
        }

        public override string Description
        {
            get
            {
                return "A ribbon of 4 moving averages";
            }
        }
    }

    /// <summary>
    /// Turns the gaps between neighbouring MA lines into oscillators and stacks their fills outward
    /// from a zero line.
    /// </summary>
    [UserCategory("HK")]
    public class HK_4_MA_Lines_OHLC_HighJump : FormulaBase
    {

        public double P1;
        public double P2;
        public double P3;
        public double P4;

        public HK_4_MA_Lines_OHLC_HighJump()
        {
            base.AddParam("P1", "5", "0", "300", "", FormulaParamType.Int32);
            base.AddParam("P2", "10", "0", "300", "", FormulaParamType.Int32);
            base.AddParam("P3", "20", "0", "300", "", FormulaParamType.Int32);
            base.AddParam("P4", "30", "0", "300", "", FormulaParamType.Int32);
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            base.DataProvider = DP;

            FormulaData Price = (O + H + L + C) / 4; Price.Name = "Price";
            FormulaData MA1 = MA(Price, P1); MA1.Name = "MA1"; MA1.SetAttrs("width2,ColorGreen");
            FormulaData MA2 = MA(Price, P2); MA2.Name = "MA2"; MA2.SetAttrs("width2,ColorRed");
            FormulaData MA3 = MA(Price, P3); MA3.Name = "MA3"; MA3.SetAttrs("width2,ColorBlue");
            FormulaData MA4 = MA(Price, P4); MA4.Name = "MA4"; MA4.SetAttrs("width2,ColorBlack");

            // OSC1 to OSC3 are the gaps between neighbouring lines, and OSC4 is their sum, which
            // telescopes to MA1 - MA4.
            FormulaData OSC1 = MA1 - MA2; OSC1.Name = "OSC1"; OSC1.SetAttrs("Width2,ColorGreen");
            FormulaData OSC2 = MA2 - MA3; OSC2.Name = "OSC2"; OSC2.SetAttrs("Width2,ColorRed");
            FormulaData OSC3 = MA3 - MA4; OSC3.Name = "OSC3"; OSC3.SetAttrs("Width2,ColorBlue");
            FormulaData OSC4 = OSC1 + OSC2 + OSC3; OSC4.Name = "OSC4"; OSC4.SetAttrs("Width2,ColorBlack");
            // The integer 0 becomes a constant series, returned under the name ZeroLine.
            FormulaData CSpot1 = 0; CSpot1.Name = "ZeroLine";
            CSpot1.SetAttrs("ColorBlack");


            FormulaData Up1 = FILLRGN((OSC1 > 0), OSC1, 0); Up1.Name = "Up1"; Up1.SetAttrs("Brush#30FFFF00");
            FormulaData Dn1 = FILLRGN((OSC1 < 0), OSC1, 0); Dn1.Name = "Dn1"; Dn1.SetAttrs("Brush#50FFD700");
            // Each later fill starts from the outermost of zero and the earlier oscillators on its
            // side. With OSC1=2, OSC2=3, OSC3=1 and OSC4=6, Up1 spans 0 to 2, Up2 2 to 3, Up3 1 to
            // 3 and Up4 3 to 6, so a smaller oscillator such as OSC3 here overlaps the earlier
            // fills.
            FormulaData Up2 = FILLRGN((OSC2 > 0), OSC2, MAX(0, OSC1)); Up2.Name = "Up2"; Up2.SetAttrs("Brush#3000FF00");
            FormulaData Dn2 = FILLRGN((OSC2 < 0), OSC2, MIN(0, OSC1)); Dn2.Name = "Dn2"; Dn2.SetAttrs("Brush#50008000");
            FormulaData Up3 = FILLRGN((OSC3 > 0), OSC3, MAX(0, MAX(OSC1, OSC2))); Up3.Name = "Up3"; Up3.SetAttrs("Brush#30FA8072");
            FormulaData Dn3 = FILLRGN((OSC3 < 0), OSC3, MIN(0, MIN(OSC1, OSC2))); Dn3.Name = "Dn3"; Dn3.SetAttrs("Brush#50FF0000");
            FormulaData Up4 = FILLRGN((OSC4 > 0), OSC4, MAX(0, MAX(OSC1, MAX(OSC2, OSC3)))); Up4.Name = "Up4"; Up4.SetAttrs("Brush#3000FFFF");
            FormulaData Dn4 = FILLRGN((OSC4 < 0), OSC4, MIN(0, MIN(OSC1, MIN(OSC2, OSC3)))); Dn4.Name = "Dn4"; Dn4.SetAttrs("Brush#504169E1");

            // The four MA lines are left out; only the oscillators, the zero line and the eight
            // fills are returned.
            return new FormulaPackage(new FormulaData[] { OSC1, OSC2, OSC3, OSC4, CSpot1, Up1, Dn1, Up2, Dn2, Up3, Dn3, Up4, Dn4 }, "");
        }

        public override string LongName
        {
            get
            {
                return "Moving Averages_Osc";
            }
        }

        public override string Description
        {
            get
            {
                return "A ribbon of 4 moving averages";
            }
        }
    }

    /// <summary>
    /// Returns only the four MA lines of the bar's mean price, with no fills or oscillators.
    /// </summary>
    [UserCategory("HK")]
    public class HK_4_MA_Lines_OHLC_Plain : FormulaBase
    {

        public double P1;
        public double P2;
        public double P3;
        public double P4;

        public HK_4_MA_Lines_OHLC_Plain()
        {
            base.AddParam("P1", "5", "0", "300", "", FormulaParamType.Int32);
            base.AddParam("P2", "10", "0", "300", "", FormulaParamType.Int32);
            base.AddParam("P3", "20", "0", "300", "", FormulaParamType.Int32);
            base.AddParam("P4", "30", "0", "300", "", FormulaParamType.Int32);
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            base.DataProvider = DP;

            FormulaData Price = (O + H + L + C) / 4; Price.Name = "Price";
            FormulaData MA1 = MA(Price, P1); MA1.Name = "MA1"; MA1.SetAttrs("width2,ColorGreen");
            FormulaData MA2 = MA(Price, P2); MA2.Name = "MA2"; MA2.SetAttrs("width2,ColorRed");
            FormulaData MA3 = MA(Price, P3); MA3.Name = "MA3"; MA3.SetAttrs("width2,ColorBlue");
            FormulaData MA4 = MA(Price, P4); MA4.Name = "MA4"; MA4.SetAttrs("width2,ColorBlack");


            return new FormulaPackage(new FormulaData[] { MA1, MA2, MA3, MA4 }, "");
        }

        public override string LongName
        {
            get
            {
                return "Plain Moving Averages";
            }
        }

        public override string Description
        {
            get
            {
                return "A ribbon of 4 moving averages";
            }
        }
    }
}
