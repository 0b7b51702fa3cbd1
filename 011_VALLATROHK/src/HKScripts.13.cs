/*
 * Builds chart formulas in the "HK" category from bar prices (C, H, L) read through the given data
 * provider. Nine stochastic-style positions over Fibonacci lengths from 3 to 144 are normalised a
 * second time and blended into one 0–100 gauge. That gauge picks whether six lines trail below
 * recent highs or sit above recent lows. The lines are offset by a 20-bar average two-bar range
 * plus multiples of its standard deviation. Shaded regions between neighbouring lines are
 * returned, all five bands in the first class and only the innermost band in the second.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;



namespace VALLATRO.HK
{
    /// <summary>
    /// Returns all five bands for both gauge states, ten fill regions in total. It shares its
    /// LongName with the class below, so the two can only be told apart by class name.
    /// </summary>
    [UserCategory("HK")]
    public class HK_DevStop_w_Fib_Cycles : FormulaBase
    {
        public override string LongName { get { return "DevStop"; } }

        public override string Description { get { return ""; } }
        
        public HK_DevStop_w_Fib_Cycles() : base() { }

        /// <summary>
        /// Builds every series in a single pass. Each statement uses series defined above it, so
        /// the P series must precede the A series, the A series precede AOST, and the Val lines
        /// precede the regions.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // The price series C, H and L used below are only read after this assignment.
            DataProvider = DP;


            // Each P is a stochastic-style position of C within the high-low range over a
            // Fibonacci length, smoothed by a 3-bar EMA, so it normally lies in 0..1. A flat
            // range, where HHV equals LLV, makes the divisor zero, so 1 is used instead.
            var P0 = EMA((C - LLV(L, 3.0)) / IF(HHV(H, 3.0) > LLV(L, 3.0), HHV(H, 3.0) - LLV(L, 3.0), (FormulaData)1), 3.0);
            P0.Name = "P0";
		    var P1 = EMA((C - LLV(L, 5.0)) / IF(HHV(H, 5.0) > LLV(L, 5.0), HHV(H, 5.0) - LLV(L, 5.0), (FormulaData)1), 3.0);
            P1.Name = "P1";
		    var P2 = EMA((C - LLV(L, 8.0)) / IF(HHV(H, 8.0) > LLV(L, 8.0), HHV(H, 8.0) - LLV(L, 8.0), (FormulaData)1), 3.0);
            P2.Name = "P2";
		    var P3 = EMA((C - LLV(L, 13.0)) / IF(HHV(H, 13.0) > LLV(L, 13.0), HHV(H, 13.0) - LLV(L, 13.0), (FormulaData)1), 3.0);
            P3.Name = "P3";
		    var P4 = EMA((C - LLV(L, 21.0)) / IF(HHV(H, 21.0) > LLV(L, 21.0), HHV(H, 21.0) - LLV(L, 21.0), (FormulaData)1), 3.0);
            P4.Name = "P4";
		    var P5 = EMA((C - LLV(L, 34.0)) / IF(HHV(H, 34.0) > LLV(L, 34.0), HHV(H, 34.0) - LLV(L, 34.0), (FormulaData)1), 3.0);
            P5.Name = "P5";
		    var P6 = EMA((C - LLV(L, 55.0)) / IF(HHV(H, 55.0) > LLV(L, 55.0), HHV(H, 55.0) - LLV(L, 55.0), (FormulaData)1), 3.0);
            P6.Name = "P6";
		    var P7 = EMA((C - LLV(L, 89.0)) / IF(HHV(H, 89.0) > LLV(L, 89.0), HHV(H, 89.0) - LLV(L, 89.0), (FormulaData)1), 3.0);
            P7.Name = "P7";
		    var P8 = EMA((C - LLV(L, 144.0)) / IF(HHV(H, 144.0) > LLV(L, 144.0), HHV(H, 144.0) - LLV(L, 144.0), (FormulaData)1), 3.0);
            P8.Name = "P8";
	
            // Each A repeats the position-in-range step on its own P, over the same Fibonacci
            // length, and then smooths the result with a 3-bar EMA. The A series therefore also
            // normally lies in 0..1.
            var A0 = EMA((P0 - LLV(P0, 3.0)) / (HHV(P0, 3.0) - LLV(P0, 3.0)), 3.0);
            A0.Name = "A0";
		    var A1 = EMA((P1 - LLV(P1, 5.0)) / (HHV(P1, 5.0) - LLV(P1, 5.0)), 3.0);
            A1.Name = "A1";
		    var A2 = EMA((P2 - LLV(P2, 8.0)) / (HHV(P2, 8.0) - LLV(P2, 8.0)), 3.0);
            A2.Name = "A2";
		    var A3 = EMA((P3 - LLV(P3, 13.0)) / (HHV(P3, 13.0) - LLV(P3, 13.0)), 3.0);
            A3.Name = "A3";
		    var A4 = EMA((P4 - LLV(P4, 21.0)) / (HHV(P4, 21.0) - LLV(P4, 21.0)), 3.0);
            A4.Name = "A4";
		    var A5 = EMA((P5 - LLV(P5, 34.0)) / (HHV(P5, 34.0) - LLV(P5, 34.0)), 3.0);
            A5.Name = "A5";
		    var A6 = EMA((P6 - LLV(P6, 55.0)) / (HHV(P6, 55.0) - LLV(P6, 55.0)), 3.0);
            A6.Name = "A6";
		    var A7 = EMA((P7 - LLV(P7, 89.0)) / (HHV(P7, 89.0) - LLV(P7, 89.0)), 3.0);
            A7.Name = "A7";
		    var A8 = EMA((P8 - LLV(P8, 144.0)) / (HHV(P8, 144.0) - LLV(P8, 144.0)), 3.0);
            A8.Name = "A8";
		
            // The weights 1 through 9 sum to 45, so the division gives a weighted average that
            // leans on the longest lengths. For example, if every A is 0.6, the sum is 27, 27/45
            // is 0.6, and after two 2-bar MAs of a steady 0.6 the result ×100 is 60. That is at
            // least 50, so the lines below take their upper-trend form.
            var AOST = MA(MA((A0 + (A1 * 2.0) + (A2 * 3.0) + (A3 * 4.0) + (A4 * 5.0) + (A5 * 6.0) + (A6 * 7.0) + (A7 * 8.0) + (A8 * 9.0)) / 45.0, 2.0), 2.0) * 100.0;
            AOST.Name = "OST";
		    // AVTR is the 20-bar MA of the two-bar high-low range. SD is the standard deviation of
		    // that same range over the same 20 bars, and it sets the spacing between the Val
		    // lines.
		    var AVTR = MA(HHV(H, 2) - LLV(L, 2), 20.0);
            AVTR.Name = "AVTR";
		    var SD = STD(HHV(H, 2) - LLV(L, 2), 20.0);
            SD.Name = "SD";
		    // When AOST is 50 or more, each line is the highest value over 20 bars of the high
		    // minus an offset. Otherwise it is the lowest value of the low plus the offset. For
		    // example, with H=100, AVTR=2 and SD=0.5, today's candidate for Val6 is 100−2−2 = 96.
		    var Val6 = IF(AOST >= 50.0, HHV(H - AVTR - (4.0 * SD), 20.0), LLV(L + AVTR + (4.0 * SD), 20.0));
            Val6.Name = "Val6"; Val6.SetAttrs("crossdot");
		    var Val5 = IF(AOST >= 50.0, HHV(H - AVTR - (3.0 * SD), 20.0), LLV(L + AVTR + (3.0 * SD), 20.0));
            Val5.Name = "Val5"; Val5.SetAttrs("crossdot");
		    var Val4 = IF(AOST >= 50.0, HHV(H - AVTR - (2.0 * SD), 20.0), LLV(L + AVTR + (2.0 * SD), 20.0));
            Val4.Name = "Val4"; Val4.SetAttrs("crossdot");
		    var Val3 = IF(AOST >= 50.0, HHV(H - AVTR - SD, 20.0), LLV(L + AVTR + SD, 20.0));
            Val3.Name = "Val3"; Val3.SetAttrs("crossdot");
		    var Val2 = IF(AOST >= 50.0, HHV(H - AVTR, 20.0), LLV(L + AVTR, 20.0));
    		Val2.Name = "Val2"; Val2.SetAttrs("crossdot");
            // Val1 adds SD instead of subtracting it. It therefore lies closest to price, and from
            // Val1 out to Val6 each line is one SD further away. With the numbers above, Val1's
            // candidate is 98.5 and Val2's is 98.
            var Val1 = IF(AOST >= 50.0, HHV(H - AVTR + SD, 20.0), LLV(L + AVTR - SD, 20.0));
            Val1.Name = "Val1"; Val1.SetAttrs("crossdot");

		    // Each region fills between two adjacent lines. The paired conditions AOST >= 50 and
		    // AOST < 50 are complementary, so on any bar only one set of five can apply. Each pair
		    // of brush strings shares its last six hex digits and differs only in the leading two.
		    var rgn1 = FILLRGN(AOST >= 50.0, Val1, Val2); rgn1.SetAttrs("ExtendLR,Brush#3000FFFF");
            var rgn2 = FILLRGN(AOST >= 50.0, Val2, Val3); rgn2.SetAttrs("ExtendLR,Brush#40C0C0C0");
            var rgn3 = FILLRGN(AOST >= 50.0, Val3, Val4); rgn3.SetAttrs("ExtendLR,Brush#30FFFF00");
            var rgn4 = FILLRGN(AOST >= 50.0, Val4, Val5); rgn4.SetAttrs("ExtendLR,Brush#40ADFF2F");
            var rgn5 = FILLRGN(AOST >= 50.0, Val5, Val6); rgn5.SetAttrs("ExtendLR,Brush#25FF0000");
            var rgn11 = FILLRGN(AOST < 50.0, Val1, Val2); rgn11.SetAttrs("ExtendLR,Brush#4500FFFF");
            var rgn31 = FILLRGN(AOST < 50.0, Val2, Val3); rgn31.SetAttrs("ExtendLR,Brush#60C0C0C0");
            var rgn41 = FILLRGN(AOST < 50.0, Val3, Val4); rgn41.SetAttrs("ExtendLR,Brush#50FFFF00");
            var rgn51 = FILLRGN(AOST < 50.0, Val4, Val5); rgn51.SetAttrs("ExtendLR,Brush#60ADFF2F");
            var rgn61 = FILLRGN(AOST < 50.0, Val5, Val6); rgn61.SetAttrs("ExtendLR,Brush#45FF0000");


            // The package holds only the ten fill regions, in the order listed.
            return new FormulaPackage(new FormulaData[] { rgn1, rgn2, rgn3, rgn4, rgn5, rgn11, rgn31, rgn41, rgn51, rgn61 });
        }
        
    }

    /// <summary>
    /// Runs the same calculation as the class above but keeps only the innermost band, between Val1
    /// and Val2.
    /// </summary>
    [UserCategory("HK")]
    public class HK_DevStop_w_Fib_Cycles_1_2 : FormulaBase
    {
        public override string LongName { get { return "DevStop"; } }

        public override string Description { get { return ""; } }
        
        public HK_DevStop_w_Fib_Cycles_1_2() : base() { }

        /// <summary>
        /// The P, A, AOST, AVTR, SD and Val steps match the class above line for line. Any change
        /// to the calculation has to be made in both classes for the two to stay consistent.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;


            var P0 = EMA((C - LLV(L, 3.0)) / IF(HHV(H, 3.0) > LLV(L, 3.0), HHV(H, 3.0) - LLV(L, 3.0), (FormulaData)1), 3.0);
            P0.Name = "P0";
		    var P1 = EMA((C - LLV(L, 5.0)) / IF(HHV(H, 5.0) > LLV(L, 5.0), HHV(H, 5.0) - LLV(L, 5.0), (FormulaData)1), 3.0);
            P1.Name = "P1";
		    var P2 = EMA((C - LLV(L, 8.0)) / IF(HHV(H, 8.0) > LLV(L, 8.0), HHV(H, 8.0) - LLV(L, 8.0), (FormulaData)1), 3.0);
            P2.Name = "P2";
		    var P3 = EMA((C - LLV(L, 13.0)) / IF(HHV(H, 13.0) > LLV(L, 13.0), HHV(H, 13.0) - LLV(L, 13.0), (FormulaData)1), 3.0);
            P3.Name = "P3";
		    var P4 = EMA((C - LLV(L, 21.0)) / IF(HHV(H, 21.0) > LLV(L, 21.0), HHV(H, 21.0) - LLV(L, 21.0), (FormulaData)1), 3.0);
            P4.Name = "P4";
		    var P5 = EMA((C - LLV(L, 34.0)) / IF(HHV(H, 34.0) > LLV(L, 34.0), HHV(H, 34.0) - LLV(L, 34.0), (FormulaData)1), 3.0);
            P5.Name = "P5";
		    var P6 = EMA((C - LLV(L, 55.0)) / IF(HHV(H, 55.0) > LLV(L, 55.0), HHV(H, 55.0) - LLV(L, 55.0), (FormulaData)1), 3.0);
            P6.Name = "P6";
		    var P7 = EMA((C - LLV(L, 89.0)) / IF(HHV(H, 89.0) > LLV(L, 89.0), HHV(H, 89.0) - LLV(L, 89.0), (FormulaData)1), 3.0);
            P7.Name = "P7";
		    var P8 = EMA((C - LLV(L, 144.0)) / IF(HHV(H, 144.0) > LLV(L, 144.0), HHV(H, 144.0) - LLV(L, 144.0), (FormulaData)1), 3.0);
            P8.Name = "P8";
	
            var A0 = EMA((P0 - LLV(P0, 3.0)) / (HHV(P0, 3.0) - LLV(P0, 3.0)), 3.0);
            A0.Name = "A0";
		    var A1 = EMA((P1 - LLV(P1, 5.0)) / (HHV(P1, 5.0) - LLV(P1, 5.0)), 3.0);
            A1.Name = "A1";
		    var A2 = EMA((P2 - LLV(P2, 8.0)) / (HHV(P2, 8.0) - LLV(P2, 8.0)), 3.0);
            A2.Name = "A2";
		    var A3 = EMA((P3 - LLV(P3, 13.0)) / (HHV(P3, 13.0) - LLV(P3, 13.0)), 3.0);
            A3.Name = "A3";
		    var A4 = EMA((P4 - LLV(P4, 21.0)) / (HHV(P4, 21.0) - LLV(P4, 21.0)), 3.0);
            A4.Name = "A4";
		    var A5 = EMA((P5 - LLV(P5, 34.0)) / (HHV(P5, 34.0) - LLV(P5, 34.0)), 3.0);
            A5.Name = "A5";
		    var A6 = EMA((P6 - LLV(P6, 55.0)) / (HHV(P6, 55.0) - LLV(P6, 55.0)), 3.0);
            A6.Name = "A6";
		    var A7 = EMA((P7 - LLV(P7, 89.0)) / (HHV(P7, 89.0) - LLV(P7, 89.0)), 3.0);
            A7.Name = "A7";
		    var A8 = EMA((P8 - LLV(P8, 144.0)) / (HHV(P8, 144.0) - LLV(P8, 144.0)), 3.0);
            A8.Name = "A8";
		
            var AOST = MA(MA((A0 + (A1 * 2.0) + (A2 * 3.0) + (A3 * 4.0) + (A4 * 5.0) + (A5 * 6.0) + (A6 * 7.0) + (A7 * 8.0) + (A8 * 9.0)) / 45.0, 2.0), 2.0) * 100.0;
            AOST.Name = "OST";
		    var AVTR = MA(HHV(H, 2) - LLV(L, 2), 20.0);
            AVTR.Name = "AVTR";
		    var SD = STD(HHV(H, 2) - LLV(L, 2), 20.0);
            SD.Name = "SD";
		    var Val6 = IF(AOST >= 50.0, HHV(H - AVTR - (4.0 * SD), 20.0), LLV(L + AVTR + (4.0 * SD), 20.0));
            Val6.Name = "Val6"; Val6.SetAttrs("crossdot");
		    var Val5 = IF(AOST >= 50.0, HHV(H - AVTR - (3.0 * SD), 20.0), LLV(L + AVTR + (3.0 * SD), 20.0));
            Val5.Name = "Val5"; Val5.SetAttrs("crossdot");
		    var Val4 = IF(AOST >= 50.0, HHV(H - AVTR - (2.0 * SD), 20.0), LLV(L + AVTR + (2.0 * SD), 20.0));
            Val4.Name = "Val4"; Val4.SetAttrs("crossdot");
		    var Val3 = IF(AOST >= 50.0, HHV(H - AVTR - SD, 20.0), LLV(L + AVTR + SD, 20.0));
            Val3.Name = "Val3"; Val3.SetAttrs("crossdot");
		    // Val2 through Val6 are still built here, but only Val1 and Val2 feed the regions
		    // below.
		    var Val2 = IF(AOST >= 50.0, HHV(H - AVTR, 20.0), LLV(L + AVTR, 20.0));
    		Val2.Name = "Val2"; Val2.SetAttrs("crossdot");
            var Val1 = IF(AOST >= 50.0, HHV(H - AVTR + SD, 20.0), LLV(L + AVTR - SD, 20.0));
            Val1.Name = "Val1"; Val1.SetAttrs("crossdot");

		    // This pair is the same as rgn1 and rgn11 in the class above, with the same conditions
		    // and brush strings.
		    var rgn1 = FILLRGN(AOST >= 50.0, Val1, Val2); rgn1.SetAttrs("ExtendLR,Brush#3000FFFF");
            var rgn11 = FILLRGN(AOST < 50.0, Val1, Val2); rgn11.SetAttrs("ExtendLR,Brush#4500FFFF");

            // Only these two regions are returned, the upper-state one first.
            return new FormulaPackage(new FormulaData[] { rgn1, rgn11 });
        }
        
    }
    
    
}
