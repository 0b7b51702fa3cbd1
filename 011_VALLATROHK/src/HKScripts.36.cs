/*
 * Builds four chart formulas in the HK category that mark long and short regimes from one shared
 * test. Each Run stores the data provider it receives and sums four RORPCT momentum terms. It
 * turns that sum into a Strength ratio placed inside a 252-bar LLV/HHV band, then gates the result
 * with a trend filter. The first three classes filter with TD, built from C against its 105-bar
 * MA. The fourth replaces TD with a -5 to 5 score for the ordering of four MA series over an
 * O/H/L/C average. The Long and Short variants return only the filled regions plus a CROSS series
 * named Event, and no state is shared between classes.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Drawing;

namespace VALLATRO.HK
{
    /// <summary>
    /// Plain version: Long, Short and their two filled regions are all returned, and there is no
    /// Event series.
    /// </summary>
    [UserCategory("HK")]
    public class HK_PS_Annual_Strength_Weakness_2_w_105CC : FormulaBase
    {
        public HK_PS_Annual_Strength_Weakness_2_w_105CC()
            : base()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // TD is only -1, 1 or 0. The below-MA test is checked first, so if both SUM tests
            // passed on one bar TD would be -1. When neither passes, TD is 0, which keeps both
            // Long and Short off.
            var TD = IF(SUM(C < MA(C, 105), 5) > 4, -1, IF(SUM(C > MA(C, 105), 5) > 4, 1, 0));
            TD.Name = "TD";
            TD.SetAttrs("colorstick");
            // The REF offsets 0, 63, 126 and 189 step by the same 63 used inside each RORPCT, so
            // the four terms together reach back 4 × 63 = 252 bars, the same length used for LLV
            // and HHV below.
            var Momentum = RORPCT(C, 63) + RORPCT(REF(C, 63), 63) + RORPCT(REF(C, 126), 63) + RORPCT(REF(C, 189), 63);
            Momentum.Name = "var1";
            // Strength divides one five-bar SUM by another: Momentum's distance above its 252-bar
            // LLV, against the width of the HHV–LLV band. For example, a numerator sum of 15 over
            // a denominator sum of 20 gives 0.75, which sets StrongBar.
            var Strength = SUM(Momentum - LLV(Momentum, 252), 5) / SUM(HHV(Momentum, 252) - LLV(Momentum, 252), 5);
            Strength.Name = "var2";
            // Both comparisons are strict, so a Strength of exactly 0.5 sets neither StrongBar nor
            // WeakBar.
            var StrongBar = Strength > 0.5;
            StrongBar.Name = "a";
            var WeakBar = Strength < 0.5;
            WeakBar.Name = "b";
            // Long needs a smaller BARSSINCE count for StrongBar than for WeakBar, and a positive
            // TD. Short mirrors both tests with strict opposite comparisons, so Long and Short are
            // never set on the same bar, and equal counts leave both off.
            var Long = BARSSINCE(StrongBar) < BARSSINCE(WeakBar) & TD > 0;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            var Short = BARSSINCE(StrongBar) > BARSSINCE(WeakBar) & TD < 0;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");
            var LongRegion = FILLRGN(Long > 0, 0, Long);
            LongRegion.SetAttrs("Brush#50008000");
            var ShortRegion = FILLRGN(Short > 0, 0, Short);
            ShortRegion.SetAttrs("Brush#50800000");

            // TD, Momentum and Strength are named but only feed these four outputs; they are not
            // returned themselves.
            return new FormulaPackage(new FormulaData[] {
										    Long,Short,LongRegion,ShortRegion
									    }, "");
        }
        #region Comments
        /// <summary>
        /// LongName is System for the plain versions and Event for the Long and Short variants.
        /// </summary>
        public override string LongName { get { return "System"; } }
        public override string Description { get { return ""; } }
        #endregion
    }

    /// <summary>
    /// Same computation as the plain version, with an added Event series built from Long. The
    /// returned set drops the Long and Short series themselves and keeps only the regions and
    /// Event.
    /// </summary>
    [UserCategory("HK")]
    public class HK_PS_Annual_Strength_Weakness_2_w_105CC_Long : FormulaBase
    {
        public HK_PS_Annual_Strength_Weakness_2_w_105CC_Long()
            : base()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            var TD = IF(SUM(C < MA(C, 105), 5) > 4, -1, IF(SUM(C > MA(C, 105), 5) > 4, 1, 0));
            TD.Name = "TD";
            TD.SetAttrs("colorstick");
            var Momentum = RORPCT(C, 63) + RORPCT(REF(C, 63), 63) + RORPCT(REF(C, 126), 63) + RORPCT(REF(C, 189), 63);
            Momentum.Name = "var1";
            var Strength = SUM(Momentum - LLV(Momentum, 252), 5) / SUM(HHV(Momentum, 252) - LLV(Momentum, 252), 5);
            Strength.Name = "var2";
            var StrongBar = Strength > 0.5;
            StrongBar.Name = "a";
            var WeakBar = Strength < 0.5;
            WeakBar.Name = "b";
            var Long = BARSSINCE(StrongBar) < BARSSINCE(WeakBar) & TD > 0;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            var Short = BARSSINCE(StrongBar) > BARSSINCE(WeakBar) & TD < 0;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");
            var LongRegion = FILLRGN(Long > 0, 0, Long);
            LongRegion.SetAttrs("Brush#50008000");
            var ShortRegion = FILLRGN(Short > 0, 0, Short);
            ShortRegion.SetAttrs("Brush#50800000");
            // The fixed level 0.5 lies between 0 and 1, so CROSS here reacts to Long switching,
            // not to the size of its value.
            var Event = CROSS(Long, 0.5);
            Event.Name = "Event";

            return new FormulaPackage(new FormulaData[] {
										    LongRegion,ShortRegion,Event
									    }, "");
        }
        #region Comments
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
        #endregion
    }

    /// <summary>
    /// Mirror of the Long variant: every series is identical, but Event is built from Short
    /// instead.
    /// </summary>
    [UserCategory("HK")]
    public class HK_PS_Annual_Strength_Weakness_2_w_105CC_Short : FormulaBase
    {
        public HK_PS_Annual_Strength_Weakness_2_w_105CC_Short()
            : base()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            var TD = IF(SUM(C < MA(C, 105), 5) > 4, -1, IF(SUM(C > MA(C, 105), 5) > 4, 1, 0));
            TD.Name = "TD";
            TD.SetAttrs("colorstick");
            var Momentum = RORPCT(C, 63) + RORPCT(REF(C, 63), 63) + RORPCT(REF(C, 126), 63) + RORPCT(REF(C, 189), 63);
            Momentum.Name = "var1";
            var Strength = SUM(Momentum - LLV(Momentum, 252), 5) / SUM(HHV(Momentum, 252) - LLV(Momentum, 252), 5);
            Strength.Name = "var2";
            var StrongBar = Strength > 0.5;
            StrongBar.Name = "a";
            var WeakBar = Strength < 0.5;
            WeakBar.Name = "b";
            var Long = BARSSINCE(StrongBar) < BARSSINCE(WeakBar) & TD > 0;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            var Short = BARSSINCE(StrongBar) > BARSSINCE(WeakBar) & TD < 0;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");
            var LongRegion = FILLRGN(Long > 0, 0, Long);
            LongRegion.SetAttrs("Brush#50008000");
            var ShortRegion = FILLRGN(Short > 0, 0, Short);
            ShortRegion.SetAttrs("Brush#50800000");
            // Same 0.5 level as in the Long variant, applied to Short.
            var Event = CROSS(Short, 0.5);
            Event.Name = "Event";

            return new FormulaPackage(new FormulaData[] {
										    LongRegion,ShortRegion,Event
									    }, "");
        }
        #region Comments
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
        #endregion
    }

    /// <summary>
    /// Keeps the Strength-based StrongBar/WeakBar test but replaces TD with Total, a score for the
    /// ordering of four MA series.
    /// </summary>
    [UserCategory("HK")]
    public class HK_PS_Annual_Strength_Weakness_2_w_4MA_Rank : FormulaBase
    {
        /// <summary>
        /// N1 to N4 are the MA lengths read in Run. The constructor registers INT parameters under
        /// the same four names.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public HK_PS_Annual_Strength_Weakness_2_w_4MA_Rank()
            : base()
        {
            AddParam("N1", "5", "2", "200", string.Empty, FormulaParamType.INT);
            AddParam("N2", "20", "4", "250", string.Empty, FormulaParamType.INT);
            AddParam("N3", "60", "8", "300", string.Empty, FormulaParamType.INT);
            AddParam("N4", "120", "16", "350", string.Empty, FormulaParamType.INT);

        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Price is the mean of the O, H, L and C series, and each SMA applies MA to it with
            // its own N length.
            var Price = (O + H + L + C) / 4; Price.Name = "Price";
            var SMA1 = MA(Price, N1); SMA1.Name = "SMA1";
            var SMA2 = MA(Price, N2); SMA2.Name = "SMA2";
            var SMA3 = MA(Price, N3); SMA3.Name = "SMA3";
            var SMA4 = MA(Price, N4); SMA4.Name = "SMA4";
            // Each IF tests one strict ordering of the four SMAs, from SMA1 > SMA2 > SMA3 > SMA4
            // scoring 5 down to its reverse scoring -5. Every negative ordering is a positive one
            // reversed with the sign flipped: for example, 1-2-4-3 scores 4 and 3-4-2-1 scores -4.
            var P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0); P5.Name = "P5"; P5.SetAttrs("Width2,PointDot,ColorGreen");
            var Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0); Con4A.Name = "Con4A";
            var Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0); Con4B.Name = "Con4B";
            var Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0); Con4C.Name = "Con4C";
            var P4 = Con4A + Con4B + Con4C; P4.Name = "P4"; P4.SetAttrs("Width2,PointDot,ColorGreen");
            var P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0); P3.Name = "P3"; P3.SetAttrs("Width2,PointDot,ColorGreen");
            var Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0); Con2A.Name = "Con2A";
            var Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0); Con2B.Name = "Con2B";
            var Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0); Con2C.Name = "Con2C";
            var Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0); Con2D.Name = "Con2D";
            var P2 = Con2A + Con2B + Con2C + Con2D; P2.Name = "P2"; P2.SetAttrs("Width2,PointDot,ColorGreen");
            var Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0); Con1A.Name = "Con1A";
            var Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0); Con1B.Name = "Con1B";
            var P1 = Con1A + Con1B; P1.Name = "P1"; P1.SetAttrs("Width2,PointDot,ColorGreen");
            var M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0); M5.Name = "M5"; M5.SetAttrs("Width2,PointDot,ColorRed");
            var ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0); ConM4A.Name = "ConM4A";
            var ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0); ConM4B.Name = "ConM4B";
            var ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0); ConM4C.Name = "ConM4C";
            var M4 = ConM4A + ConM4B + ConM4C; M4.Name = "M4"; M4.SetAttrs("Width2,PointDot,ColorRed");
            var M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0); M3.Name = "M3"; M3.SetAttrs("Width2,PointDot,ColorRed");
            var ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0); ConM2A.Name = "ConM2A";
            var ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0); ConM2B.Name = "ConM2B";
            var ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0); ConM2C.Name = "ConM2C";
            var ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0); ConM2D.Name = "ConM2D";
            var M2 = ConM2A + ConM2B + ConM2C + ConM2D; M2.Name = "M2"; M2.SetAttrs("Width2,PointDot,ColorRed");
            var ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0); ConM1A.Name = "ConM1A";
            var ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0); ConM1B.Name = "ConM1B";
            var M1 = ConM1A + ConM1B; M1.Name = "M1"; M1.SetAttrs("Width2,PointDot,ColorRed");
            // The 22 ordering tests are mutually exclusive, so at most one holds on a bar and
            // Total equals that score, from -5 to 5. The orderings 2-4-1-3 and 3-1-4-2 match no
            // test and give Total 0, as does any bar where two SMAs are equal; a Total of 0 blocks
            // both Long and Short.
            var Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1; Total.Name = "Total"; Total.SetAttrs("ColorBlack");
            var Momentum = RORPCT(C, 63) + RORPCT(REF(C, 63), 63) + RORPCT(REF(C, 126), 63) + RORPCT(REF(C, 189), 63);
            Momentum.Name = "var1";
            var Strength = SUM(Momentum - LLV(Momentum, 252), 5) / SUM(HHV(Momentum, 252) - LLV(Momentum, 252), 5);
            Strength.Name = "var2";
            var StrongBar = Strength > 0.5;
            StrongBar.Name = "a";
            var WeakBar = Strength < 0.5;
            WeakBar.Name = "b";
            // Same BARSSINCE test as in the other classes, now gated by the sign of Total instead
            // of TD.
            var Long = BARSSINCE(StrongBar) < BARSSINCE(WeakBar) & Total > 0;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            var Short = BARSSINCE(StrongBar) > BARSSINCE(WeakBar) & Total < 0;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");
            var LongRegion = FILLRGN(Long > 0, 0, Long);
            LongRegion.SetAttrs("Brush#50008000");
            var ShortRegion = FILLRGN(Short > 0, 0, Short);
            ShortRegion.SetAttrs("Brush#50800000");

            // Returns the same four series in the same order as the first class, so both System
            // formulas give the same output layout.
            return new FormulaPackage(new FormulaData[] {
										    Long,Short,LongRegion,ShortRegion
									    }, "");
			
        }
        #region Comments
        public override string LongName { get { return "System"; } }
        public override string Description { get { return ""; } }
        #endregion
    }
}
