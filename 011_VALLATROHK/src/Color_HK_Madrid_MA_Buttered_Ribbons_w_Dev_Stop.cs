/*
 * Builds a chart study from bar prices: twenty filtered copies of the open/close midpoint, each
 * longer than the last, are compared bar to bar, and their direction decides whether seven
 * volatility levels are drawn under recent highs or over recent lows. Run works in one pass: the
 * ribbons B1..B20, then per-ribbon direction codes, a count of rising ribbons with its turn
 * signals, a 20-bar range mean and deviation, the seven level lines, the six fills between
 * neighbouring lines and four colored price-bar series. The LINE parameter chooses what drives the
 * long/short switch: a single ribbon (1..20) or the count-based signal (0). Run assigns
 * DataProvider before any price series is read, so every later series comes from the provider
 * passed to that call.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// The attribute groups the study under the HK category; the class adds no state beyond the
    /// four parameter fields and keeps no values between Run calls.
    /// </summary>
    [UserCategory("HK")]
    public class Color_HK_Madrid_MA_Buttered_Ribbons_w_Dev_Stop : JalveVel.Edge.Scripting.FormulaBase
    {
        /// <summary>
        /// Selects the driver of the long/short switch in Run: 0 uses the BSLLong/BSLShort signals
        /// from the rising-ribbon count, and 1 to 20 use the direction code C1..C20 of that ribbon.
        /// Any other value, including a fraction such as 2.5 since it is compared with ==, matches
        /// no branch and leaves every level line and price-bar series NaN.
        /// </summary>
        public double LINE;
        /// <summary>
        /// Filter length of the first ribbon B1; ribbon k gets BL + (k-1)*INC, so BL sets the
        /// shortest filter in the set.
        /// </summary>
        public double BL;
        /// <summary>
        /// Bar offset applied to every ribbon through REF; with 0 the ribbons are current, with 2
        /// each ribbon value is the filter output from two bars earlier.
        /// </summary>
        public double LB;
        /// <summary>
        /// Step added to the filter length from one ribbon to the next. With BL=3 and INC=3 the
        /// lengths run 3, 6, 9, up to 3+19*3 = 60 for B20.
        /// </summary>
        public double INC;

        /// <summary>
        /// Registers the four user parameters with the host, one AddParam per field that Run reads.
        /// </summary>
        public Color_HK_Madrid_MA_Buttered_Ribbons_w_Dev_Stop()
        { 
            // The upper value 20 given here matches the highest ribbon index Run can select
            // through LINE.
            this.AddParam("Line", "0", "0", "20", "", FormulaParamType.GENERAL);
            // The strings passed here (3, 2, 100) cover filter lengths; Run adds multiples of INC
            // to BL, so the longest filter grows with both.
            this.AddParam("BL", "3", "2", "100", "", FormulaParamType.GENERAL);
            // The range given for the ribbon shift starts at 0, which leaves the ribbons
            // unshifted.
            this.AddParam("LB", "0", "0", "100", "", FormulaParamType.GENERAL);
            // The step uses the same strings as BL, so with both at their first value the twenty
            // lengths are 3 through 60.
            this.AddParam("Inc", "3", "2", "100", "", FormulaParamType.GENERAL);
        }
        /// <summary>
        /// Produces the study's output series for the bars in DP. Each FormulaData is a whole
        /// series, and operators and IF work bar by bar, so the nested IFs below choose a value
        /// separately on every bar. The result packs 17 series; Total, the C and A codes and the
        /// BLV/BrV levels are only inputs to them.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {  
        	// Must come first: OPEN, CLOSE, H, L and STOCK below read from this provider.
        	this.DataProvider = DP;
			// Filters the bar midpoint (OPEN+CLOSE)/2 with length BL, then shifts the result back
			// LB bars. Every ribbon uses the same input and shift, and only the length differs.
			JalveVel.Edge.Scripting.FormulaData B1 		= REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, BL),LB);
			B1.Name = "B1";
			// B2 through B20 repeat the pattern with the length raised by one more INC per ribbon,
			// so B20 is the slowest ribbon and B1 the fastest.
			JalveVel.Edge.Scripting.FormulaData B2 		= REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, BL+1*INC),LB);
			B2.Name = "B2";
			JalveVel.Edge.Scripting.FormulaData B3 		= REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, BL+2*INC),LB);
			B3.Name = "B3";
			JalveVel.Edge.Scripting.FormulaData B4 		= REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, BL+3*INC),LB);
			B4.Name = "B4";
			JalveVel.Edge.Scripting.FormulaData B5 		= REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, BL+4*INC),LB);
			B5.Name = "B5";
			JalveVel.Edge.Scripting.FormulaData B6 		= REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, BL+5*INC),LB);
			B6.Name = "B6";
			JalveVel.Edge.Scripting.FormulaData B7 		= REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, BL+6*INC),LB);
			B7.Name = "B7";
			JalveVel.Edge.Scripting.FormulaData B8 		= REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, BL+7*INC),LB);
			B8.Name = "B8";
			JalveVel.Edge.Scripting.FormulaData B9 		= REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, BL+8*INC),LB);
			B9.Name = "B9";
			JalveVel.Edge.Scripting.FormulaData B10 		= REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, BL+9*INC),LB);
			B10.Name = "B10";
			JalveVel.Edge.Scripting.FormulaData B11 		= REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, BL+10*INC),LB);
			B11.Name = "B11";
			JalveVel.Edge.Scripting.FormulaData B12 		= REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, BL+11*INC),LB);
			B12.Name = "B12";
			JalveVel.Edge.Scripting.FormulaData B13 		= REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, BL+12*INC),LB);
			B13.Name = "B13";
			JalveVel.Edge.Scripting.FormulaData B14 		= REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, BL+13*INC),LB);
			B14.Name = "B14";
			JalveVel.Edge.Scripting.FormulaData B15 		= REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, BL+14*INC),LB);
			B15.Name = "B15";
			JalveVel.Edge.Scripting.FormulaData B16 		= REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, BL+15*INC),LB);
			B16.Name = "B16";
			JalveVel.Edge.Scripting.FormulaData B17 		= REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, BL+16*INC),LB);
			B17.Name = "B17";
			JalveVel.Edge.Scripting.FormulaData B18 		= REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, BL+17*INC),LB);
			B18.Name = "B18";
			JalveVel.Edge.Scripting.FormulaData B19 		= REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, BL+18*INC),LB);
			B19.Name = "B19";
			JalveVel.Edge.Scripting.FormulaData B20 		= REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, BL+19*INC),LB);
			B20.Name = "B20";
	
			// A1 is 1 when B1 is at or above its previous bar's value and 0 otherwise. A flat
			// ribbon counts as rising, and a bar with no previous value compares false and gives
			// 0.
			JalveVel.Edge.Scripting.FormulaData A1 		= IF(B1>=REF(B1, 1), 1, 0);
			A1.Name = "A1";
			// Direction code for ribbon 1: the sign shows whether B1 rose or stayed flat
			// (positive) or fell (negative), and the size is 2 or 1 depending on whether the
			// fastest ribbon B1 is at or above the slowest ribbon B20. Example: B1 rising with
			// B1=101, B20=100 gives 2; B1 falling with B1=99, B20=100 gives -2. When a comparison
			// has no value every test fails and the code is 0.
			JalveVel.Edge.Scripting.FormulaData C1 		= IF(B1>=REF(B1, 1) &  B1>=B20, 2,  IF(B1>=REF(B1, 1) &  B1<B20, 1,  IF(B1<REF(B1, 1) &  B1>=B20, -1,  IF(B1<REF(B1, 1) &  B1<B20, -2, 0))));
			C1.Name = "C1";
			JalveVel.Edge.Scripting.FormulaData A2 	    = IF(B2>=REF(B2, 1), 1, 0);
			A2.Name = "A2";
			// C2 to C20 keep the same B1-against-B20 test for the size and take only their own
			// ribbon for the sign. Run uses just the sign downstream (C>0 or C<0), so for LINE=k
			// only the direction of Bk matters.
			JalveVel.Edge.Scripting.FormulaData C2 		= IF(B2>=REF(B2, 1) &  B1>=B20, 2,  IF(B2>=REF(B2, 1) &  B1<B20, 1,  IF(B2<REF(B2, 1) &  B1>=B20, -1,  IF(B2<REF(B2, 1) &  B1<B20, -2, 0))));
			C2.Name = "C2";
			JalveVel.Edge.Scripting.FormulaData A3 		= IF(B3>=REF(B3, 1), 1, 0);
			A3.Name = "A3";
			JalveVel.Edge.Scripting.FormulaData C3 		= IF(B3>=REF(B3, 1) &  B1>=B20, 2,  IF(B3>=REF(B3, 1) &  B1<B20, 1,  IF(B3<REF(B3, 1) &  B1>=B20, -1,  IF(B3<REF(B3, 1) &  B1<B20, -2, 0))));
			C3.Name = "C3";
			JalveVel.Edge.Scripting.FormulaData A4 		= IF(B4>=REF(B4, 1), 1, 0);
			A4.Name = "A4";
			JalveVel.Edge.Scripting.FormulaData C4 		= IF(B4>=REF(B4, 1) &  B1>=B20, 2,  IF(B4>=REF(B4, 1) &  B1<B20, 1,  IF(B4<REF(B4, 1) &  B1>=B20, -1,  IF(B4<REF(B4, 1) &  B1<B20, -2, 0))));
			C4.Name = "C4";
			JalveVel.Edge.Scripting.FormulaData A5 		= IF(B5>=REF(B5, 1), 1, 0);
			A5.Name = "A5";
			JalveVel.Edge.Scripting.FormulaData C5 		= IF(B5>=REF(B5, 1) &  B1>=B20, 2,  IF(B5>=REF(B5, 1) &  B1<B20, 1,  IF(B5<REF(B5, 1) &  B1>=B20, -1,  IF(B5<REF(B5, 1) &  B1<B20, -2, 0))));
			C5.Name = "C5";
			JalveVel.Edge.Scripting.FormulaData A6 		= IF(B6>=REF(B6, 1), 1, 0);
			A6.Name = "A6";
			JalveVel.Edge.Scripting.FormulaData C6 		= IF(B6>=REF(B6, 1) &  B1>=B20, 2,  IF(B6>=REF(B6, 1) &  B1<B20, 1,  IF(B6<REF(B6, 1) &  B1>=B20, -1,  IF(B6<REF(B6, 1) &  B1<B20, -2, 0))));
			C6.Name = "C6";
			JalveVel.Edge.Scripting.FormulaData A7 		= IF(B7>=REF(B7, 1), 1, 0);
			A7.Name = "A7";
			JalveVel.Edge.Scripting.FormulaData C7 		= IF(B7>=REF(B7, 1) &  B1>=B20, 2,  IF(B7>=REF(B7, 1) &  B1<B20, 1,  IF(B7<REF(B7, 1) &  B1>=B20, -1,  IF(B7<REF(B7, 1) &  B1<B20, -2, 0))));
			C7.Name = "C7";
			JalveVel.Edge.Scripting.FormulaData A8 		= IF(B8>=REF(B8, 1), 1, 0);
			A8.Name = "A8";
			JalveVel.Edge.Scripting.FormulaData C8 		= IF(B8>=REF(B8, 1) &  B1>=B20, 2,  IF(B8>=REF(B8, 1) &  B1<B20, 1,  IF(B8<REF(B8, 1) &  B1>=B20, -1,  IF(B8<REF(B8, 1) &  B1<B20, -2, 0))));
			C8.Name = "C8";
			JalveVel.Edge.Scripting.FormulaData A9 		= IF(B9>=REF(B9, 1), 1, 0);
			A9.Name = "A9";
			JalveVel.Edge.Scripting.FormulaData C9 		= IF(B9>=REF(B9, 1) &  B1>=B20, 2,  IF(B9>=REF(B9, 1) &  B1<B20, 1,  IF(B9<REF(B9, 1) &  B1>=B20, -1,  IF(B9<REF(B9, 1) &  B1<B20, -2, 0))));
			C9.Name = "C9";
			JalveVel.Edge.Scripting.FormulaData A10 		= IF(B10>=REF(B10, 1), 1, 0);
			A10.Name = "A10";
			JalveVel.Edge.Scripting.FormulaData C10 		= IF(B10>=REF(B10, 1) &  B1>=B20, 2,  IF(B10>=REF(B10, 1) &  B1<B20, 1,  IF(B10<REF(B10, 1) &  B1>=B20, -1,  IF(B10<REF(B10, 1) &  B1<B20, -2, 0))));
			C10.Name = "C10";
			JalveVel.Edge.Scripting.FormulaData A11 		= IF(B11>=REF(B11, 1), 1, 0);
			A11.Name = "A11";
			JalveVel.Edge.Scripting.FormulaData C11 		= IF(B11>=REF(B11, 1) &  B1>=B20, 2,  IF(B11>=REF(B11, 1) &  B1<B20, 1,  IF(B11<REF(B11, 1) &  B1>=B20, -1,  IF(B11<REF(B11, 1) &  B1<B20, -2, 0))));
			C11.Name = "C11";
			JalveVel.Edge.Scripting.FormulaData A12 		= IF(B12>=REF(B12, 1), 1, 0);
			A12.Name = "A12";
			JalveVel.Edge.Scripting.FormulaData C12 		= IF(B12>=REF(B12, 1) &  B1>=B20, 2,  IF(B12>=REF(B12, 1) &  B1<B20, 1,  IF(B12<REF(B12, 1) &  B1>=B20, -1,  IF(B12<REF(B12, 1) &  B1<B20, -2, 0))));
			C12.Name = "C12";
			JalveVel.Edge.Scripting.FormulaData A13 		= IF(B13>=REF(B13, 1), 1, 0);
			A13.Name = "A13";
			JalveVel.Edge.Scripting.FormulaData C13 		= IF(B13>=REF(B13, 1) &  B1>=B20, 2,  IF(B13>=REF(B13, 1) &  B1<B20, 1,  IF(B13<REF(B13, 1) &  B1>=B20, -1,  IF(B13<REF(B13, 1) &  B1<B20, -2, 0))));
			C13.Name = "C13";
			JalveVel.Edge.Scripting.FormulaData A14 		= IF(B14>=REF(B14, 1), 1, 0);
			A14.Name = "A14";
			JalveVel.Edge.Scripting.FormulaData C14 		= IF(B14>=REF(B14, 1) &  B1>=B20, 2,  IF(B14>=REF(B14, 1) &  B1<B20, 1,  IF(B14<REF(B14, 1) &  B1>=B20, -1,  IF(B14<REF(B14, 1) &  B1<B20, -2, 0))));
			C14.Name = "C14";
			JalveVel.Edge.Scripting.FormulaData A15 		= IF(B15>=REF(B15, 1), 1, 0);
			A15.Name = "A15";
			JalveVel.Edge.Scripting.FormulaData C15 		= IF(B15>=REF(B15, 1) &  B1>=B20, 2,  IF(B15>=REF(B15, 1) &  B1<B20, 1,  IF(B15<REF(B15, 1) &  B1>=B20, -1,  IF(B15<REF(B15, 1) &  B1<B20, -2, 0))));
			C15.Name = "C15";
			JalveVel.Edge.Scripting.FormulaData A16 		= IF(B16>=REF(B16, 1), 1, 0);
			A16.Name = "A16";
			JalveVel.Edge.Scripting.FormulaData C16 		= IF(B16>=REF(B16, 1) &  B1>=B20, 2,  IF(B16>=REF(B16, 1) &  B1<B20, 1,  IF(B16<REF(B16, 1) &  B1>=B20, -1,  IF(B16<REF(B16, 1) &  B1<B20, -2, 0))));
			C16.Name = "C16";
			JalveVel.Edge.Scripting.FormulaData A17 		= IF(B17>=REF(B17, 1), 1, 0);
			A17.Name = "A17";
			JalveVel.Edge.Scripting.FormulaData C17 		= IF(B17>=REF(B17, 1) &  B1>=B20, 2,  IF(B17>=REF(B17, 1) &  B1<B20, 1,  IF(B17<REF(B17, 1) &  B1>=B20, -1,  IF(B17<REF(B17, 1) &  B1<B20, -2, 0))));
			C17.Name = "C17";
			JalveVel.Edge.Scripting.FormulaData A18 		= IF(B18>=REF(B18, 1), 1, 0);
			A18.Name = "A18";
			JalveVel.Edge.Scripting.FormulaData C18 		= IF(B18>=REF(B18, 1) &  B1>=B20, 2,  IF(B18>=REF(B18, 1) &  B1<B20, 1,  IF(B18<REF(B18, 1) &  B1>=B20, -1,  IF(B18<REF(B18, 1) &  B1<B20, -2, 0))));
			C18.Name = "C18";
			JalveVel.Edge.Scripting.FormulaData A19 		= IF(B19>=REF(B19, 1), 1, 0);
			A19.Name = "A19";
			JalveVel.Edge.Scripting.FormulaData C19 		= IF(B19>=REF(B19, 1) &  B1>=B20, 2,  IF(B19>=REF(B19, 1) &  B1<B20, 1,  IF(B19<REF(B19, 1) &  B1>=B20, -1,  IF(B19<REF(B19, 1) &  B1<B20, -2, 0))));
			C19.Name = "C19";
			JalveVel.Edge.Scripting.FormulaData A20 		= IF(B20>=REF(B20, 1), 1, 0);
			A20.Name = "A20";
			// For C20 the sign comes from B20 itself, while the size still compares B1 with B20.
			JalveVel.Edge.Scripting.FormulaData C20 		= IF(B20>=REF(B20, 1) &  B1>=B20, 2,  IF(B20>=REF(B20, 1) &  B1<B20, 1,  IF(B20<REF(B20, 1) &  B1>=B20, -1,  IF(B20<REF(B20, 1) &  B1<B20, -2, 0))));
			C20.Name = "C20";
			// Number of ribbons at or above their previous value on this bar, from 0 to 20; with
			// all twenty rising Total is 20.
			JalveVel.Edge.Scripting.FormulaData Total 		= A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;
			Total.Name = "Total";
			// Sets width and color on Total, although Total is not among the series Run returns;
			// it is used only through BSL.
			Total.SetAttrs("Width3,ColorBlack");
			
			// Direction of the rising count: 1 if more ribbons rise than on the previous bar, -1
			// if fewer, 0 if the count is unchanged. Example: Total going 12, 15, 15 gives BSL of
			// 1 then 0 on the last two bars.
			JalveVel.Edge.Scripting.FormulaData BSL 		= IF(Total>REF(Total, 1), 1, IF(Total<REF(Total, 1), -1, 0));
			BSL.Name = "BSL";
			// The first condition is true only on the bar where BSL becomes 1 after not being 1;
			// the second only where BSL becomes -1. BSLLong is later used as a truth value in the
			// LINE==0 branches.
			JalveVel.Edge.Scripting.FormulaData BSLLong 	= BARSSINCEWITHRESET(BSL==1 & REF(BSL,1)!=1, BSL==-1 & REF(BSL,1)!=-1);
			BSLLong.Name = "BSLLong";
			// Same call with the two transition conditions swapped, so the short signal starts on
			// a turn to -1 and the turn to 1 resets it.
			JalveVel.Edge.Scripting.FormulaData BSLShort 	= BARSSINCEWITHRESET(BSL==-1 & REF(BSL,1)!=-1, BSL==1 & REF(BSL,1)!=1);
			BSLShort.Name = "BSLShort";
			
			// Two-bar range, the highest high of this and the previous bar minus the lowest low of
			// the two, averaged over 20 bars. Example: highs 105 and 107, lows 101 and 103 give a
			// range of 107-101 = 6 for that bar.
			JalveVel.Edge.Scripting.FormulaData AVTR 		= MA(HHV(H,2)-LLV(L,2), 20);
			AVTR.Name = "AVTR";
			// Standard deviation over 20 bars of the same two-bar range; the level lines use it in
			// steps of one.
			JalveVel.Edge.Scripting.FormulaData SD 		= STD(HHV(H,2)-LLV(L,2), 20);
			SD.Name = "SD";
			
			// Long-side level 7: the 20-bar highest of the high minus the mean range minus three
			// deviations. It is the lowest of the long levels, which fall from BLV1 (high - AVTR +
			// 3*SD) to BLV7 (high - AVTR - 3*SD). Example with H=110, AVTR=4, SD=1 on one bar:
			// BLV1 term 109, BLV4 term 106, BLV7 term 103.
			JalveVel.Edge.Scripting.FormulaData BLV7 		= HHV(H-AVTR-3*SD, 20);
			BLV7.Name = "BLV7";
			// Short-side mirror: the 20-bar lowest of the low plus the mean range plus three
			// deviations, so BrV7 is the highest short level and BrV1 (low + AVTR - 3*SD) the
			// lowest. With L=100, AVTR=4, SD=1 the terms run 101 for BrV1 to 107 for BrV7.
			JalveVel.Edge.Scripting.FormulaData BrV7 		= LLV(L+AVTR+3*SD, 20);
			BrV7.Name = "BrV7";
			JalveVel.Edge.Scripting.FormulaData BLV6 		= HHV(H-AVTR-2*SD, 20);
			BLV6.Name = "BLV6";
			JalveVel.Edge.Scripting.FormulaData BrV6 		= LLV(L+AVTR+2*SD, 20);
			BrV6.Name = "BrV6";
			JalveVel.Edge.Scripting.FormulaData BLV5 		= HHV(H-AVTR-1*SD, 20);
			BLV5.Name = "BLV5";
			JalveVel.Edge.Scripting.FormulaData BrV5 		= LLV(L+AVTR+1*SD, 20);
			BrV5.Name = "BrV5";
			// Level 4 has no deviation term, so it sits exactly one mean range from the extreme
			// and forms the midpoint of the seven steps.
			JalveVel.Edge.Scripting.FormulaData BLV4 		= HHV(H-AVTR, 20);
			BLV4.Name = "BLV4";
			JalveVel.Edge.Scripting.FormulaData BrV4 		= LLV(L+AVTR, 20);
			BrV4.Name = "BrV4";
			// From level 3 up to level 1 the deviation is added back on the long side and
			// subtracted on the short side, moving those levels toward price.
			JalveVel.Edge.Scripting.FormulaData BLV3 		= HHV(H-AVTR+1*SD, 20);
			BLV3.Name = "BLV3";
			JalveVel.Edge.Scripting.FormulaData BrV3 		= LLV(L+AVTR-1*SD, 20);
			BrV3.Name = "BrV3";
			JalveVel.Edge.Scripting.FormulaData BLV2 		= HHV(H-AVTR+2*SD, 20);
			BLV2.Name = "BLV2";
			JalveVel.Edge.Scripting.FormulaData BrV2 		= LLV(L+AVTR-2*SD, 20);
			BrV2.Name = "BrV2";
			JalveVel.Edge.Scripting.FormulaData BLV1 		= HHV(H-AVTR+3*SD, 20);
			BLV1.Name = "BLV1";
			JalveVel.Edge.Scripting.FormulaData BrV1 		= LLV(L+AVTR-3*SD, 20);
			BrV1.Name = "BrV1";
			
			// Picks the level-7 value for each bar: the long level BLV7 when the selected driver
			// is long, the short level BrV7 when it is short, otherwise NaN. With LINE==0 the long
			// test comes first, so a bar where BSLLong and BSLShort are both nonzero takes BLV7.
			// With LINE=k the branch follows the sign of Ck, and a Ck of 0 gives NaN.
			JalveVel.Edge.Scripting.FormulaData Val7 = IF(LINE==0 & BSLLong, BLV7,
                                                    IF(LINE==0 & BSLShort, BrV7,
                                                    IF(LINE==1 & C1>0, BLV7,
                                                    IF(LINE==1 & C1<0, BrV7,
                                                    IF(LINE==2 & C2>0, BLV7,
                                                    IF(LINE==2 & C2<0, BrV7,
                                                    IF(LINE==3 & C3>0, BLV7,
                                                    IF(LINE==3 & C3<0, BrV7,
                                                    IF(LINE==4 & C4>0, BLV7,
                                                    IF(LINE==4 & C4<0, BrV7,
                                                    IF(LINE==5 & C5>0, BLV7,
                                                    IF(LINE==5 & C5<0, BrV7,
                                                    IF(LINE==6 & C6>0, BLV7,
                                                    IF(LINE==6 & C6<0, BrV7,
                                                    IF(LINE==7 & C7>0, BLV7,
                                                    IF(LINE==7 & C7<0, BrV7,
                                                    IF(LINE==8 & C8>0, BLV7,
                                                    IF(LINE==8 & C8<0, BrV7,
                                                    IF(LINE==9 & C9>0, BLV7,
                                                    IF(LINE==9 & C9<0, BrV7,
                                                    IF(LINE==10 & C10>0, BLV7,
                                                    IF(LINE==10 & C10<0, BrV7,
                                                    IF(LINE==11 & C11>0, BLV7,
                                                    IF(LINE==11 & C11<0, BrV7,
                                                    IF(LINE==12 & C12>0, BLV7,
                                                    IF(LINE==12 & C12<0, BrV7,
                                                    IF(LINE==13 & C13>0, BLV7,
                                                    IF(LINE==13 & C13<0, BrV7,
                                                    IF(LINE==14 & C14>0, BLV7,
                                                    IF(LINE==14 & C14<0, BrV7,
                                                    IF(LINE==15 & C15>0, BLV7,
                                                    IF(LINE==15 & C15<0, BrV7,
                                                    IF(LINE==16 & C16>0, BLV7,
                                                    IF(LINE==16 & C16<0, BrV7,
                                                    IF(LINE==17 & C17>0, BLV7,
                                                    IF(LINE==17 & C17<0, BrV7,
                                                    IF(LINE==18 & C18>0, BLV7,
                                                    IF(LINE==18 & C18<0, BrV7,
                                                    IF(LINE==19 & C19>0, BLV7,
                                                    IF(LINE==19 & C19<0, BrV7,
                                                    IF(LINE==20 & C20>0, BLV7,
                                                    IF(LINE==20 & C20<0, BrV7, double.NaN))))))))))))))))))))))))))))))))))))))))));
			// Val7 is returned first in the package and colored black.
			Val7.Name = "Val7";
			Val7.SetAttrs("ColorBlack");
			
			// Same selection as Val7 on the level-6 pair; the seven Val chains differ only in
			// which BLV/BrV pair they return, so a change to the LINE or C logic must be made in
			// all of them and in the four price-bar chains.
			JalveVel.Edge.Scripting.FormulaData Val6 = IF(LINE==0 & BSLLong, BLV6,
                                                    IF(LINE==0 & BSLShort, BrV6,
                                                    IF(LINE==1 & C1>0, BLV6,
                                                    IF(LINE==1 & C1<0, BrV6,
                                                    IF(LINE==2 & C2>0, BLV6,
                                                    IF(LINE==2 & C2<0, BrV6,
                                                    IF(LINE==3 & C3>0, BLV6,
                                                    IF(LINE==3 & C3<0, BrV6,
                                                    IF(LINE==4 & C4>0, BLV6,
                                                    IF(LINE==4 & C4<0, BrV6,
                                                    IF(LINE==5 & C5>0, BLV6,
                                                    IF(LINE==5 & C5<0, BrV6,
                                                    IF(LINE==6 & C6>0, BLV6,
                                                    IF(LINE==6 & C6<0, BrV6,
                                                    IF(LINE==7 & C7>0, BLV6,
                                                    IF(LINE==7 & C7<0, BrV6,
                                                    IF(LINE==8 & C8>0, BLV6,
                                                    IF(LINE==8 & C8<0, BrV6,
                                                    IF(LINE==9 & C9>0, BLV6,
                                                    IF(LINE==9 & C9<0, BrV6,
                                                    IF(LINE==10 & C10>0, BLV6,
                                                    IF(LINE==10 & C10<0, BrV6,
                                                    IF(LINE==11 & C11>0, BLV6,
                                                    IF(LINE==11 & C11<0, BrV6,
                                                    IF(LINE==12 & C12>0, BLV6,
                                                    IF(LINE==12 & C12<0, BrV6,
                                                    IF(LINE==13 & C13>0, BLV6,
                                                    IF(LINE==13 & C13<0, BrV6,
                                                    IF(LINE==14 & C14>0, BLV6,
                                                    IF(LINE==14 & C14<0, BrV6,
                                                    IF(LINE==15 & C15>0, BLV6,
                                                    IF(LINE==15 & C15<0, BrV6,
                                                    IF(LINE==16 & C16>0, BLV6,
                                                    IF(LINE==16 & C16<0, BrV6,
                                                    IF(LINE==17 & C17>0, BLV6,
                                                    IF(LINE==17 & C17<0, BrV6,
                                                    IF(LINE==18 & C18>0, BLV6,
                                                    IF(LINE==18 & C18<0, BrV6,
                                                    IF(LINE==19 & C19>0, BLV6,
                                                    IF(LINE==19 & C19<0, BrV6,
                                                    IF(LINE==20 & C20>0, BLV6,
                                                    IF(LINE==20 & C20<0, BrV6, double.NaN))))))))))))))))))))))))))))))))))))))))));
			Val6.Name = "Val6";
			Val6.SetAttrs("ColorBlue");
			
			// Level-5 selection; the extra space before & in the first test does not change it.
			JalveVel.Edge.Scripting.FormulaData Val5 = IF(LINE==0  & BSLLong, BLV5,
                                                    IF(LINE==0 & BSLShort, BrV5,
                                                    IF(LINE==1 & C1>0, BLV5,
                                                    IF(LINE==1 & C1<0, BrV5,
                                                    IF(LINE==2 & C2>0, BLV5,
                                                    IF(LINE==2 & C2<0, BrV5,
                                                    IF(LINE==3 & C3>0, BLV5,
                                                    IF(LINE==3 & C3<0, BrV5,
                                                    IF(LINE==4 & C4>0, BLV5,
                                                    IF(LINE==4 & C4<0, BrV5,
                                                    IF(LINE==5 & C5>0, BLV5,
                                                    IF(LINE==5 & C5<0, BrV5,
                                                    IF(LINE==6 & C6>0, BLV5,
                                                    IF(LINE==6 & C6<0, BrV5,
                                                    IF(LINE==7 & C7>0, BLV5,
                                                    IF(LINE==7 & C7<0, BrV5,
                                                    IF(LINE==8 & C8>0, BLV5,
                                                    IF(LINE==8 & C8<0, BrV5,
                                                    IF(LINE==9 & C9>0, BLV5,
                                                    IF(LINE==9 & C9<0, BrV5,
                                                    IF(LINE==10 & C10>0, BLV5,
                                                    IF(LINE==10 & C10<0, BrV5,
                                                    IF(LINE==11 & C11>0, BLV5,
                                                    IF(LINE==11 & C11<0, BrV5,
                                                    IF(LINE==12 & C12>0, BLV5,
                                                    IF(LINE==12 & C12<0, BrV5,
                                                    IF(LINE==13 & C13>0, BLV5,
                                                    IF(LINE==13 & C13<0, BrV5,
                                                    IF(LINE==14 & C14>0, BLV5,
                                                    IF(LINE==14 & C14<0, BrV5,
                                                    IF(LINE==15 & C15>0, BLV5,
                                                    IF(LINE==15 & C15<0, BrV5,
                                                    IF(LINE==16 & C16>0, BLV5,
                                                    IF(LINE==16 & C16<0, BrV5,
                                                    IF(LINE==17 & C17>0, BLV5,
                                                    IF(LINE==17 & C17<0, BrV5,
                                                    IF(LINE==18 & C18>0, BLV5,
                                                    IF(LINE==18 & C18<0, BrV5,
                                                    IF(LINE==19 & C19>0, BLV5,
                                                    IF(LINE==19 & C19<0, BrV5,
                                                    IF(LINE==20 & C20>0, BLV5,
                                                    IF(LINE==20 & C20<0, BrV5, double.NaN))))))))))))))))))))))))))))))))))))))))));
			Val5.Name = "Val5";
			Val5.SetAttrs("ColorCyan");
			
			// Level 4 is the no-deviation midpoint, so Val4 tracks one mean range from the 20-bar
			// extreme.
			JalveVel.Edge.Scripting.FormulaData Val4 =  IF(LINE==0 & BSLLong, BLV4,
                                                    IF(LINE==0 & BSLShort, BrV4,
                                                    IF(LINE==1 & C1>0, BLV4,
                                                    IF(LINE==1 & C1<0, BrV4,
                                                    IF(LINE==2 & C2>0, BLV4,
                                                    IF(LINE==2 & C2<0, BrV4,
                                                    IF(LINE==3 & C3>0, BLV4,
                                                    IF(LINE==3 & C3<0, BrV4,
                                                    IF(LINE==4 & C4>0, BLV4,
                                                    IF(LINE==4 & C4<0, BrV4,
                                                    IF(LINE==5 & C5>0, BLV4,
                                                    IF(LINE==5 & C5<0, BrV4,
                                                    IF(LINE==6 & C6>0, BLV4,
                                                    IF(LINE==6 & C6<0, BrV4,
                                                    IF(LINE==7 & C7>0, BLV4,
                                                    IF(LINE==7 & C7<0, BrV4,
                                                    IF(LINE==8 & C8>0, BLV4,
                                                    IF(LINE==8 & C8<0, BrV4,
                                                    IF(LINE==9 & C9>0, BLV4,
                                                    IF(LINE==9 & C9<0, BrV4,
                                                    IF(LINE==10 & C10>0, BLV4,
                                                    IF(LINE==10 & C10<0, BrV4,
                                                    IF(LINE==11 & C11>0, BLV4,
                                                    IF(LINE==11 & C11<0, BrV4,
                                                    IF(LINE==12 & C12>0, BLV4,
                                                    IF(LINE==12 & C12<0, BrV4,
                                                    IF(LINE==13 & C13>0, BLV4,
                                                    IF(LINE==13 & C13<0, BrV4,
                                                    IF(LINE==14 & C14>0, BLV4,
                                                    IF(LINE==14 & C14<0, BrV4,
                                                    IF(LINE==15 & C15>0, BLV4,
                                                    IF(LINE==15 & C15<0, BrV4,
                                                    IF(LINE==16 & C16>0, BLV4,
                                                    IF(LINE==16 & C16<0, BrV4,
                                                    IF(LINE==17 & C17>0, BLV4,
                                                    IF(LINE==17 & C17<0, BrV4,
                                                    IF(LINE==18 & C18>0, BLV4,
                                                    IF(LINE==18 & C18<0, BrV4,
                                                    IF(LINE==19 & C19>0, BLV4,
                                                    IF(LINE==19 & C19<0, BrV4,
                                                    IF(LINE==20 & C20>0, BLV4,
                                                    IF(LINE==20 & C20<0, BrV4, double.NaN))))))))))))))))))))))))))))))))))))))))));
			Val4.Name = "Val4";
			Val4.SetAttrs("ColorRed");
			
			// Level-3 selection; from here to Val1 the chosen levels lie closer to price than
			// Val4.
			JalveVel.Edge.Scripting.FormulaData Val3 = IF(LINE==0 & BSLLong, BLV3,
                                                    IF(LINE==0 & BSLShort, BrV3, 
                                                    IF(LINE==1 & C1>0, BLV3,
                                                    IF(LINE==1 & C1<0, BrV3,
                                                    IF(LINE==2 & C2>0, BLV3,
                                                    IF(LINE==2 & C2<0, BrV3,
                                                    IF(LINE==3 & C3>0, BLV3,
                                                    IF(LINE==3 & C3<0, BrV3,
                                                    IF(LINE==4 & C4>0, BLV3,
                                                    IF(LINE==4 & C4<0, BrV3,
                                                    IF(LINE==5 & C5>0, BLV3,
                                                    IF(LINE==5 & C5<0, BrV3,
                                                    IF(LINE==6 & C6>0, BLV3,
                                                    IF(LINE==6 & C6<0, BrV3,
                                                    IF(LINE==7 & C7>0, BLV3,
                                                    IF(LINE==7 & C7<0, BrV3,
                                                    IF(LINE==8 & C8>0, BLV3,
                                                    IF(LINE==8 & C8<0, BrV3,
                                                    IF(LINE==9 & C9>0, BLV3,
                                                    IF(LINE==9 & C9<0, BrV3,
                                                    IF(LINE==10 & C10>0, BLV3,
                                                    IF(LINE==10 & C10<0, BrV3,
                                                    IF(LINE==11 & C11>0, BLV3,
                                                    IF(LINE==11 & C11<0, BrV3,
                                                    IF(LINE==12 & C12>0, BLV3,
                                                    IF(LINE==12 & C12<0, BrV3,
                                                    IF(LINE==13 & C13>0, BLV3,
                                                    IF(LINE==13 & C13<0, BrV3,
                                                    IF(LINE==14 & C14>0, BLV3,
                                                    IF(LINE==14 & C14<0, BrV3,
                                                    IF(LINE==15 & C15>0, BLV3,
                                                    IF(LINE==15 & C15<0, BrV3,
                                                    IF(LINE==16 & C16>0, BLV3,
                                                    IF(LINE==16 & C16<0, BrV3,
                                                    IF(LINE==17 & C17>0, BLV3,
                                                    IF(LINE==17 & C17<0, BrV3,
                                                    IF(LINE==18 & C18>0, BLV3,
                                                    IF(LINE==18 & C18<0, BrV3,
                                                    IF(LINE==19 & C19>0, BLV3,
                                                    IF(LINE==19 & C19<0, BrV3,
                                                    IF(LINE==20 & C20>0, BLV3,
                                                    IF(LINE==20 & C20<0, BrV3, double.NaN))))))))))))))))))))))))))))))))))))))))));
			Val3.Name = "Val3";
			Val3.SetAttrs("ColorGreen");
			
			JalveVel.Edge.Scripting.FormulaData Val2 = IF(LINE==0 & BSLLong, BLV2,
                                                    IF(LINE==0 & BSLShort, BrV2, 
                                                    IF(LINE==1 & C1>0, BLV2,
                                                    IF(LINE==1 & C1<0, BrV2,
                                                    IF(LINE==2 & C2>0, BLV2,
                                                    IF(LINE==2 & C2<0, BrV2,
                                                    IF(LINE==3 & C3>0, BLV2,
                                                    IF(LINE==3 & C3<0, BrV2,
                                                    IF(LINE==4 & C4>0, BLV2,
                                                    IF(LINE==4 & C4<0, BrV2,
                                                    IF(LINE==5 & C5>0, BLV2,
                                                    IF(LINE==5 & C5<0, BrV2,
                                                    IF(LINE==6 & C6>0, BLV2,
                                                    IF(LINE==6 & C6<0, BrV2,
                                                    IF(LINE==7 & C7>0, BLV2,
                                                    IF(LINE==7 & C7<0, BrV2,
                                                    IF(LINE==8 & C8>0, BLV2,
                                                    IF(LINE==8 & C8<0, BrV2,
                                                    IF(LINE==9 & C9>0, BLV2,
                                                    IF(LINE==9 & C9<0, BrV2,
                                                    IF(LINE==10 & C10>0, BLV2,
                                                    IF(LINE==10 & C10<0, BrV2,
                                                    IF(LINE==11 & C11>0, BLV2,
                                                    IF(LINE==11 & C11<0, BrV2,
                                                    IF(LINE==12 & C12>0, BLV2,
                                                    IF(LINE==12 & C12<0, BrV2,
                                                    IF(LINE==13 & C13>0, BLV2,
                                                    IF(LINE==13 & C13<0, BrV2,
                                                    IF(LINE==14 & C14>0, BLV2,
                                                    IF(LINE==14 & C14<0, BrV2,
                                                    IF(LINE==15 & C15>0, BLV2,
                                                    IF(LINE==15 & C15<0, BrV2,
                                                    IF(LINE==16 & C16>0, BLV2,
                                                    IF(LINE==16 & C16<0, BrV2,
                                                    IF(LINE==17 & C17>0, BLV2,
                                                    IF(LINE==17 & C17<0, BrV2,
                                                    IF(LINE==18 & C18>0, BLV2,
                                                    IF(LINE==18 & C18<0, BrV2,
                                                    IF(LINE==19 & C19>0, BLV2,
                                                    IF(LINE==19 & C19<0, BrV2,
                                                    IF(LINE==20 & C20>0, BLV2,
                                                    IF(LINE==20 & C20<0, BrV2, double.NaN))))))))))))))))))))))))))))))))))))))))));
			Val2.Name = "Val2";
			Val2.SetAttrs("ColorLime");
			
			// Level 1 is the one nearest price: on a long bar BLV1 is the highest long level and
			// on a short bar BrV1 is the lowest short level.
			JalveVel.Edge.Scripting.FormulaData Val1 = IF(LINE==0 & BSLLong, BLV1,
                                                    IF(LINE==0 & BSLShort, BrV1,
                                                    IF(LINE==1 & C1>0, BLV1,
                                                    IF(LINE==1 & C1<0, BrV1,
                                                    IF(LINE==2 & C2>0, BLV1,
                                                    IF(LINE==2 & C2<0, BrV1,
                                                    IF(LINE==3 & C3>0, BLV1,
                                                    IF(LINE==3 & C3<0, BrV1,
                                                    IF(LINE==4 & C4>0, BLV1,
                                                    IF(LINE==4 & C4<0, BrV1,
                                                    IF(LINE==5 & C5>0, BLV1,
                                                    IF(LINE==5 & C5<0, BrV1,
                                                    IF(LINE==6 & C6>0, BLV1,
                                                    IF(LINE==6 & C6<0, BrV1,
                                                    IF(LINE==7 & C7>0, BLV1,
                                                    IF(LINE==7 & C7<0, BrV1,
                                                    IF(LINE==8 & C8>0, BLV1,
                                                    IF(LINE==8 & C8<0, BrV1,
                                                    IF(LINE==9 & C9>0, BLV1,
                                                    IF(LINE==9 & C9<0, BrV1,
                                                    IF(LINE==10 & C10>0, BLV1,
                                                    IF(LINE==10 & C10<0, BrV1,
                                                    IF(LINE==11 & C11>0, BLV1,
                                                    IF(LINE==11 & C11<0, BrV1,
                                                    IF(LINE==12 & C12>0, BLV1,
                                                    IF(LINE==12 & C12<0, BrV1,
                                                    IF(LINE==13 & C13>0, BLV1,
                                                    IF(LINE==13 & C13<0, BrV1,
                                                    IF(LINE==14 & C14>0, BLV1,
                                                    IF(LINE==14 & C14<0, BrV1,
                                                    IF(LINE==15 & C15>0, BLV1,
                                                    IF(LINE==15 & C15<0, BrV1,
                                                    IF(LINE==16 & C16>0, BLV1,
                                                    IF(LINE==16 & C16<0, BrV1,
                                                    IF(LINE==17 & C17>0, BLV1,
                                                    IF(LINE==17 & C17<0, BrV1,
                                                    IF(LINE==18 & C18>0, BLV1,
                                                    IF(LINE==18 & C18<0, BrV1,
                                                    IF(LINE==19 & C19>0, BLV1,
                                                    IF(LINE==19 & C19<0, BrV1,
                                                    IF(LINE==20 & C20>0, BLV1,
                                                    IF(LINE==20 & C20<0, BrV1, double.NaN))))))))))))))))))))))))))))))))))))))))));
			Val1.Name = "Val1";
			Val1.SetAttrs("ColorGold");
			
			// Shades the band between each pair of neighbouring level lines, Val1 to Val2 here and
			// on to Val6 to Val7, giving six bands for seven lines.
			JalveVel.Edge.Scripting.FormulaData RB1 = FILLRGN(1, Val1, Val2);
			// Each fill takes its brush from the attribute string; the six fills use different
			// brush strings.
			RB1.SetAttrs("Brush#45FFD700");
			JalveVel.Edge.Scripting.FormulaData RB2 = FILLRGN(1, Val2, Val3);
			RB2.SetAttrs("Brush#55ADFF2F");
			JalveVel.Edge.Scripting.FormulaData RB3 = FILLRGN(1, Val3, Val4);
			RB3.SetAttrs("Brush#35008000");
			JalveVel.Edge.Scripting.FormulaData RB4 = FILLRGN(1, Val4, Val5);
			RB4.SetAttrs("Brush#30FF0000");
			JalveVel.Edge.Scripting.FormulaData RB5 = FILLRGN(1, Val5, Val6);
			RB5.SetAttrs("Brush#2000FFFF");
			// RB6 covers the outermost band, between levels 6 and 7, farthest from price.
			JalveVel.Edge.Scripting.FormulaData RB6 = FILLRGN(1, Val6, Val7);
			RB6.SetAttrs("Brush#30D3D3D3");
			
			// Closeup and CloseDn are opposite tests of the close against the previous close, so
			// on a bar with both closes present exactly one is true; an unchanged close counts as
			// up.
			JalveVel.Edge.Scripting.FormulaData Closeup = CLOSE>=REF(CLOSE,1);
			Closeup.Name = "Closeup";
			JalveVel.Edge.Scripting.FormulaData CloseDn = CLOSE<REF(CLOSE,1);
			CloseDn.Name = "CloseDn";
	
			// AA1 keeps the price bar (STOCK) on bars where the selected driver is short and the
			// close fell, and is NaN elsewhere. AA1 and AA2 test BSLShort alone, while the Val
			// chains check BSLLong before BSLShort.
			JalveVel.Edge.Scripting.FormulaData AA1 = IF(LINE==0 & BSLShort & CloseDn, STOCK,
                        						    IF(LINE==1 & C1<0 & CloseDn, STOCK, 
                        						    IF(LINE==2 & C2<0 & CloseDn, STOCK, 
                        						    IF(LINE==3 & C3<0 & CloseDn, STOCK, 
                        						    IF(LINE==4 & C4<0 & CloseDn, STOCK, 
                        						    IF(LINE==5 & C5<0 & CloseDn, STOCK, 
                        						    IF(LINE==6 & C6<0 & CloseDn, STOCK, 
                        						    IF(LINE==7 & C7<0 & CloseDn, STOCK, 
                        						    IF(LINE==8 & C8<0 & CloseDn, STOCK, 
                        						    IF(LINE==9 & C9<0 & CloseDn, STOCK, 
                        						    IF(LINE==10 & C10<0 & CloseDn, STOCK, 
                        						    IF(LINE==11 & C11<0 & CloseDn, STOCK, 
                        						    IF(LINE==12 & C12<0 & CloseDn, STOCK, 
                        						    IF(LINE==13 & C13<0 & CloseDn, STOCK, 
                        						    IF(LINE==14 & C14<0 & CloseDn, STOCK, 
                        						    IF(LINE==15 & C15<0 & CloseDn, STOCK, 
                        						    IF(LINE==16 & C16<0 & CloseDn, STOCK, 
                        						    IF(LINE==17 & C17<0 & CloseDn, STOCK, 
                        						    IF(LINE==18 & C18<0 & CloseDn, STOCK, 
                        						    IF(LINE==19 & C19<0 & CloseDn, STOCK, 
                        						    IF(LINE==20 & C20<0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
			AA1.Name = "AA1";
			AA1.SetAttrs("MONOSTOCK,BRUSHRed,COLORRed");
			// AA2 takes short-state bars whose close rose or stayed level. Together with AA1 it
			// splits every short bar by close direction.
			JalveVel.Edge.Scripting.FormulaData AA2 = IF(LINE==0 & BSLShort & Closeup, STOCK,   
                        						   IF(LINE==1 & C1<0 & Closeup, STOCK,
                        						   IF(LINE==2 & C2<0 & Closeup, STOCK,
                        						   IF(LINE==3 & C3<0 & Closeup, STOCK,
                        						   IF(LINE==4 & C4<0 & Closeup, STOCK,
                        						   IF(LINE==5 & C5<0 & Closeup, STOCK,
                        						   IF(LINE==6 & C6<0 & Closeup, STOCK,
                        						   IF(LINE==7 & C7<0 & Closeup, STOCK,
                        						   IF(LINE==8 & C8<0 & Closeup, STOCK,
                        						   IF(LINE==9 & C9<0 & Closeup, STOCK,
                        						   IF(LINE==10 & C10<0 & Closeup, STOCK,
                        						   IF(LINE==11 & C11<0 & Closeup, STOCK,
                        						   IF(LINE==12 & C12<0 & Closeup, STOCK,
                        						   IF(LINE==13 & C13<0 & Closeup, STOCK,
                        						   IF(LINE==14 & C14<0 & Closeup, STOCK,
                        						   IF(LINE==15 & C15<0 & Closeup, STOCK,
                        						   IF(LINE==16 & C16<0 & Closeup, STOCK,
                        						   IF(LINE==17 & C17<0 & Closeup, STOCK,
                        						   IF(LINE==18 & C18<0 & Closeup, STOCK,
                        						   IF(LINE==19 & C19<0 & Closeup, STOCK,
                        						   IF(LINE==20 & C20<0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
			AA2.Name = "AA2";
			AA2.SetAttrs("MONOSTOCK,BRUSHWhite,COLORRed");
			// AA3 takes long-state bars whose close rose or stayed level, using the same C>0 and
			// BSLLong tests as the long branches of the Val chains.
			JalveVel.Edge.Scripting.FormulaData AA3 = IF(LINE==0 & BSLLong & Closeup, STOCK,   
                						       IF(LINE==1 & C1>0 & Closeup, STOCK,
                						       IF(LINE==2 & C2>0 & Closeup, STOCK,
                						       IF(LINE==3 & C3>0 & Closeup, STOCK,
                						       IF(LINE==4 & C4>0 & Closeup, STOCK,
                						       IF(LINE==5 & C5>0 & Closeup, STOCK,
                						       IF(LINE==6 & C6>0 & Closeup, STOCK,
                						       IF(LINE==7 & C7>0 & Closeup, STOCK,
                						       IF(LINE==8 & C8>0 & Closeup, STOCK,
                						       IF(LINE==9 & C9>0 & Closeup, STOCK,
                						       IF(LINE==10 & C10>0 & Closeup, STOCK,
                						       IF(LINE==11 & C11>0 & Closeup, STOCK,
                						       IF(LINE==12 & C12>0 & Closeup, STOCK,
                						       IF(LINE==13 & C13>0 & Closeup, STOCK,
                						       IF(LINE==14 & C14>0 & Closeup, STOCK,
                						       IF(LINE==15 & C15>0 & Closeup, STOCK,
                						       IF(LINE==16 & C16>0 & Closeup, STOCK,
                						       IF(LINE==17 & C17>0 & Closeup, STOCK,
                						       IF(LINE==18 & C18>0 & Closeup, STOCK,
                						       IF(LINE==19 & C19>0 & Closeup, STOCK,
                						       IF(LINE==20 & C20>0 & Closeup, STOCK,  double.NaN)))))))))))))))))))));
			AA3.Name = "AA3";
			AA3.SetAttrs("MONOSTOCK,BRUSHWhite,COLORBlue");
			// AA4 takes long-state bars with a falling close. With LINE set to 1..20, each bar
			// whose Ck is nonzero and whose close comparison has a value falls into exactly one of
			// AA1 to AA4.
			JalveVel.Edge.Scripting.FormulaData AA4 = IF(LINE==0 & BSLLong & CloseDn, STOCK,   
                        						    IF(LINE==1 & C1>0 & CloseDn, STOCK,
                        						    IF(LINE==2 & C2>0 & CloseDn, STOCK,
                        						    IF(LINE==3 & C3>0 & CloseDn, STOCK,
                        						    IF(LINE==4 & C4>0 & CloseDn, STOCK,
                        						    IF(LINE==5 & C5>0 & CloseDn, STOCK,
                        						    IF(LINE==6 & C6>0 & CloseDn, STOCK,
                        						    IF(LINE==7 & C7>0 & CloseDn, STOCK,
                        						    IF(LINE==8 & C8>0 & CloseDn, STOCK,
                        						    IF(LINE==9 & C9>0 & CloseDn, STOCK,
                        						    IF(LINE==10 & C10>0 & CloseDn, STOCK,
                        						    IF(LINE==11 & C11>0 & CloseDn, STOCK,
                        						    IF(LINE==12 & C12>0 & CloseDn, STOCK,
                        						    IF(LINE==13 & C13>0 & CloseDn, STOCK,
                        						    IF(LINE==14 & C14>0 & CloseDn, STOCK,
                        						    IF(LINE==15 & C15>0 & CloseDn, STOCK,
                        						    IF(LINE==16 & C16>0 & CloseDn, STOCK,
                        						    IF(LINE==17 & C17>0 & CloseDn, STOCK,
                        						    IF(LINE==18 & C18>0 & CloseDn, STOCK,
                        						    IF(LINE==19 & C19>0 & CloseDn, STOCK,
                        						    IF(LINE==20 & C20>0 & CloseDn, STOCK,  double.NaN)))))))))))))))))))));
			AA4.Name = "AA4";
			AA4.SetAttrs("MONOSTOCK,BRUSHBlue,COLORBlue");
			
			// Passes false to SETTEXTVISIBLE for the four price-bar series and the seven level
			// lines; the six fills are not passed.
			this.SETTEXTVISIBLE(AA1, false);
			this.SETTEXTVISIBLE(AA2, false);
			this.SETTEXTVISIBLE(AA3, false);
			this.SETTEXTVISIBLE(AA4, false);
			this.SETTEXTVISIBLE(Val1, false);
			this.SETTEXTVISIBLE(Val2, false);
			this.SETTEXTVISIBLE(Val3, false);
			this.SETTEXTVISIBLE(Val4, false);
			this.SETTEXTVISIBLE(Val5, false);
			this.SETTEXTVISIBLE(Val6, false);
			this.SETTEXTVISIBLE(Val7, false);
			
			// Packs 17 series: the seven level lines from Val7 down to Val1, the six fills, then
			// the four price-bar series. The intermediate series (ribbons, codes, Total, signals,
			// range statistics) are not included.
			return new FormulaPackage(new FormulaData[] { Val7, Val6, Val5, Val4, Val3, Val2, Val1, RB1, RB2, RB3, RB4, RB5, RB6, AA1, AA2, AA3, AA4 }, "");
            
        }

        /// <summary>
        /// The display name returned to the host is the fixed text Bands, not the class name.
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }

        /// <summary>
        /// The description is always the empty string literal.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
    }


}
