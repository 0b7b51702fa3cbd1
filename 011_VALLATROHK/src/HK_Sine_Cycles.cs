/*
 * Builds a weighted cycle oscillator from five lookbacks. For each length N1 to N5, Run first
 * finds where close sits in its N-bar high-low range (P). It then finds where that P sits in its
 * own N-bar range (A), and takes the sine of A times 100. The five sines are blended into OST with
 * weights 1 through 5, and Sig is OST one bar earlier. Four filled regions shade OST against Sig
 * and against the 50 level. Only the sines, OST, Sig and the fills go into the returned package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK{
    [UserCategory("HK")]
    public class HK_Sine_Cycles : FormulaBase
    {
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public double N5;

        public HK_Sine_Cycles()
        {

            AddParam("N1", "13", "0", "100", "");
            AddParam("N2", "21", "0", "200", "");
            AddParam("N3", "34", "0", "300", "");
            AddParam("N4", "55", "0", "400", "");
            AddParam("N5", "89", "0", "500", "");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Must stay first, so the provider is attached before any price series below is read.
            base.DataProvider = DP;
            // Each P value is close's position within its N-bar high-low range, 0 at the low and 1
            // at the high, smoothed by a 3-bar EMA; a flat range divides by 1 instead.
            p0 = EMA((C - LLV(L, N1)) / IF(HHV(H, N1) > LLV(L, N1), HHV(H, N1) - LLV(L, N1), (FormulaData)1), 3); p0.Name = "P0";
            p1 = EMA((C - LLV(L, N2)) / IF(HHV(H, N2) > LLV(L, N2), HHV(H, N2) - LLV(L, N2), (FormulaData)1), 3); p1.Name = "P1";
            p2 = EMA((C - LLV(L, N3)) / IF(HHV(H, N3) > LLV(L, N3), HHV(H, N3) - LLV(L, N3), (FormulaData)1), 3); p2.Name = "P2";
            p3 = EMA((C - LLV(L, N4)) / IF(HHV(H, N4) > LLV(L, N4), HHV(H, N4) - LLV(L, N4), (FormulaData)1), 3); p3.Name = "P3";
            p4 = EMA((C - LLV(L, N5)) / IF(HHV(H, N5) > LLV(L, N5), HHV(H, N5) - LLV(L, N5), (FormulaData)1), 3); p4.Name = "P4";

            // A repeats the range step on P itself: 0 when P is at its lowest of the last N bars
            // and 1 at its highest. A 3-bar EMA then smooths it, and each A line gets its own
            // colour.
            a0 = EMA((p0 - LLV(p0, N1)) / (HHV(p0, N1) - LLV(p0, N1)), 3); a0.Name = "A0"; a0.SetAttrs("ColorGold");
            a1 = EMA((p1 - LLV(p1, N2)) / (HHV(p1, N2) - LLV(p1, N2)), 3); a1.Name = "A1"; a1.SetAttrs("ColorGreen");
            a2 = EMA((p2 - LLV(p2, N3)) / (HHV(p2, N3) - LLV(p2, N3)), 3); a2.Name = "A2"; a2.SetAttrs("ColorRed");
            a3 = EMA((p3 - LLV(p3, N4)) / (HHV(p3, N4) - LLV(p3, N4)), 3); a3.Name = "A3"; a3.SetAttrs("ColorBlue");
            a4 = EMA((p4 - LLV(p4, N5)) / (HHV(p4, N5) - LLV(p4, N5)), 3); a4.Name = "A4"; a4.SetAttrs("ColorBlack");

            // Each sine keeps the colour of the A line it comes from, so the five cycles stay
            // matched on the chart.
            sa0 = SIN(a0) * 100; sa0.Name = "SA0"; sa0.SetAttrs("ColorGold");
            sa1 = SIN(a1) * 100; sa1.Name = "SA1"; sa1.SetAttrs("ColorGreen");
            sa2 = SIN(a2) * 100; sa2.Name = "SA2"; sa2.SetAttrs("ColorRed");
            sa3 = SIN(a3) * 100; sa3.Name = "SA3"; sa3.SetAttrs("ColorBlue");
            sa4 = SIN(a4) * 100; sa4.Name = "SA4"; sa4.SetAttrs("ColorBlack");

            // The weights 1 to 5 sum to 15, so OST is a weighted mean of the five sines that leans
            // toward the longest lookback. For example, all five at 40 gives
            // (40+80+120+160+200)/15 = 40. Two 2-bar MAs then smooth the result.
            OST = MA(MA((sa0 + sa1 * 2 + sa2 * 3 + sa3 * 4 + sa4 * 5) / 15, 2), 2); OST.Name = "OST"; OST.SetAttrs("Width2,ColorBlue");
            // Sig is OST shifted back one bar, so OST > Sig simply means OST rose on this bar. f9
            // and f10 shade those rising and falling bars.
            Sig = REF(OST, 1); Sig.Name = "Sig"; Sig.SetAttrs("Width2,ColorRed");

            f9 = FILLRGN(OST > Sig, OST, Sig); f9.SetAttrs("Brush#FF0000FF");
            f10 = FILLRGN(OST < Sig, OST, Sig); f10.SetAttrs("Brush#FFFF0000");

            // When OST is at or above 50, the fill runs from the lower of OST and Sig to 50. f12
            // mirrors this below 50, using the higher of the two.
            f11 = FILLRGN(OST >= 50, MIN(OST, Sig), 50); f11.SetAttrs("ExtendLR,Brush#33008000");
            f12 = FILLRGN(OST < 50, MAX(OST, Sig), 50); f12.SetAttrs("ExtendLR,Brush#33800000");

            return new FormulaPackage(new FormulaData[] { sa0, sa1, sa2, sa3, sa4, OST, Sig, f9, f10, f11, f12 }, "");
        }

        public override string LongName
        {
            get { return "Osc"; }
        }

        public override string Description
        {
            get { return ""; }
        }

        FormulaData	p0;
        FormulaData	p1;
        FormulaData	p2;
        FormulaData	p3;
        FormulaData p4;
        FormulaData	a0;
        FormulaData	a1;
        FormulaData	a2;
        FormulaData	a3;
        FormulaData	a4;
        FormulaData	sa0;
        FormulaData	sa1;
        FormulaData	sa2;
        FormulaData	sa3;
        FormulaData	sa4;
        FormulaData	OST;
        FormulaData	Sig;
        FormulaData	f9;
        FormulaData	f10;
        FormulaData	f11;
        FormulaData	f12;
    }
}
