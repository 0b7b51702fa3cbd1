/*
 * Computes a short-entry event from breakout-anchored price levels. VL1 to VL3 and VH1 to VH3 are
 * lows and highs sampled by VALUEWHEN on bars where a 10-bar breakout coincides with Event1. Each
 * level feeds the scan of the next. Buy and Sell compare the close with VH3 and VL3. X switches
 * between those levels by whichever signal is more recent, and the only output, Event, marks the
 * close first dropping below X.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_3_Bar_Net_Binary_Short : FormulaBase
    {
        public HK_3_Bar_Net_Binary_Short()
            : base()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
			
			FormulaData Event1 = (CDL_THREE_OUTSIDE()<1);
			Event1.Name = @"Event1";
			
			// VL1 is the low of the latest bar whose high tops the prior bar's 10-bar highest high
			// while Event1 is 1, and it holds until the next such bar.
			FormulaData VL1 = VALUEWHEN(L,(H>REF(HHV(H,10),1)) & Event1 == 1);
			VL1.Name = @"VL1";
			
			FormulaData VH1 = VALUEWHEN(H,(L<REF(LLV(L,10),1)) & Event1 == 1);
			VH1.Name = @"VH1";
			
			// The nested IF scans lows 1 to 9 bars back and takes the first one below VL1, falling
			// back to the low 10 bars back; for example, if only the low two bars back is below
			// VL1, VL2 takes that low.
			FormulaData VL2 = VALUEWHEN(IF(REF(L,1)<VL1, REF(L,1),IF(REF(L,2)<VL1, REF(L,2),IF(REF(L,3)<VL1, REF(L,3),IF(REF(L,4)<VL1, REF(L,4),IF(REF(L,5)<VL1, REF(L,5),IF(REF(L,6)<VL1, REF(L,6),IF(REF(L,7)<VL1, REF(L,7),IF(REF(L,8)<VL1, REF(L,8),IF(REF(L,9)<VL1, REF(L,9),REF(L,10)))))))))),(H>REF(HHV(H,10),1)) & Event1 == 1);
			VL2.Name = @"VL2";
			
			FormulaData VH2 = VALUEWHEN(IF(REF(H,1)>VH1, REF(H,1),IF(REF(H,2)>VH1, REF(H,2),IF(REF(H,3)>VH1, REF(H,3),IF(REF(H,4)>VH1, REF(H,4),IF(REF(H,5)>VH1, REF(H,5),IF(REF(H,6)>VH1, REF(H,6),IF(REF(H,7)>VH1, REF(H,7),IF(REF(H,8)>VH1, REF(H,8),IF(REF(H,9)>VH1, REF(H,9),REF(H,10)))))))))),(L<REF(LLV(L,10),1)) & Event1 == 1);
			VH2.Name = @"VH2";
			
			// This is the same scan shifted back one bar, checking lows 2 to 10 bars back against
			// VL2 and falling back to the low 11 bars back.
			FormulaData VL3 = VALUEWHEN(IF(REF(L,2)<VL2, REF(L,2),IF(REF(L,3)<VL2, REF(L,3),IF(REF(L,4)<VL2, REF(L,4),IF(REF(L,5)<VL2, REF(L,5),IF(REF(L,6)<VL2, REF(L,6),IF(REF(L,7)<VL2, REF(L,7),IF(REF(L,8)<VL2, REF(L,8),IF(REF(L,9)<VL2, REF(L,9),IF(REF(L,10)<VL2, REF(L,10),REF(L,11)))))))))),(H>REF(HHV(H,10),1)) & Event1 == 1);
			VL3.Name = @"VL3";
			
			FormulaData VH3 = VALUEWHEN(IF(REF(H,2)>VH2, REF(H,2),IF(REF(H,3)>VH2, REF(H,3),IF(REF(H,4)>VH2, REF(H,4),IF(REF(H,5)>VH2, REF(H,5),IF(REF(H,6)>VH2, REF(H,6),IF(REF(H,7)>VH2, REF(H,7),IF(REF(H,8)>VH2, REF(H,8),IF(REF(H,9)>VH2, REF(H,9),IF(REF(H,10)>VH2, REF(H,10),REF(H,11)))))))))),(L<REF(LLV(L,10),1)) & Event1 == 1);
			VH3.Name = @"VH3";
			
			FormulaData Buy = C > VH3;
			Buy.Name = @"Buy";
			
			FormulaData Sell = C < VL3;
			Sell.Name = @"Sell";
			
			// On the first bar X is 0. If Buy is more recent (for example 2 bars since Buy and 5
			// since Sell), X is VL3; if Sell is more recent it is VH3, and ties give VL3.
			FormulaData X = IF(BARSCOUNT(C)==1,0,IF(BARSSINCE(Buy)<BARSSINCE(Sell),VL3,IF(BARSSINCE(Buy)>BARSSINCE(Sell),VH3,VL3)));
			X.Name = @"X";X.SetAttrs(@"CrossDot,ColorBlack");
			
			FormulaData BinL = IF(C>=X,1,0);
			BinL.Name = @"BinL";
			BinL.SetAttrs(@"Width2,ColorBlack");
			
			FormulaData BinS = IF(C<X,1,0);
			BinS.Name = @"BinS";
			BinS.SetAttrs(@"Width2,ColorBlack");
			
			// This is true on the bar where BinS changes from 0 to 1, which is when the close
			// first falls below X.
			FormulaData Event = CROSSABOVE(BinS,0.5);
			Event.Name = @"Event";Event.SetAttrs(@"ColorRed");
			
			// All the other series are intermediates and are not returned, even those given
			// attributes.
			return new FormulaPackage(new[] { Event }, "");
        }
		
		public override string LongName {
            get { return "Event"; }
        }

        public override string Description {
            get { return ""; }
        }
    }
}
