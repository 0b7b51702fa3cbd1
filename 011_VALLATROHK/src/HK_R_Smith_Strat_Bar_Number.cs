/*
 * Labels each bar with a numeric code and marks selected multi-bar reversals with triangles. The
 * code depends on how the bar's high and low sit against the prior bar's range, and on whether the
 * bar closed above, at or below its open. Run derives four range categories (inside, outside, two
 * up, two down) and splits each by open versus close. A chain of IF calls folds these into
 * BarType, while multi-bar patterns are ranked separately into MultiBarType. Only drawing outputs
 * are returned: ten text labels keyed on BarType and two shapes keyed on MultiBarType.
 */
using System;

using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_R_Smith_Strat_Bar_Number : FormulaBase
    {
        public HK_R_Smith_Strat_Bar_Number()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;

            // Taken together, the four OR terms mean a high at or below the prior high and a low
            // at or above the prior low. Because & binds tighter than |, each high/low pair is
            // tested as a unit.
            FormulaData Inside_Bar_up=(H<REF(H,1) & L>REF(L,1) | H==REF(H,1) & L>REF(L,1) | H<REF(H,1) & L==REF(L,1) | H==REF(H,1) & L==REF(L,1));
            Inside_Bar_up.Name = "insidebar";

            // Requires a strictly higher high and a strictly lower low. A bar with an equal
            // extreme falls into another range category.
            FormulaData outside_bar=(H>REF(H,1) & L<REF(L,1));
            outside_bar.Name = "outsidebar";
            
            

            // Open below close counts as up, equal as flat, and open above close as down. The same
            // three-way split is applied to every range category.
            FormulaData inside_bar_up=(Inside_Bar_up & O<C);
            inside_bar_up.Name = "insidebarup";
            FormulaData inside_bar_flat=(Inside_Bar_up & O==C);
            inside_bar_flat.Name = "insidebarFlat";

            FormulaData two_up=(H>REF(H,1) & L>=REF(L,1));
            two_up.Name = "twoup";

            FormulaData two_up_Flat=(two_up & O==C);
            two_up_Flat.Name = "twoupFlat";
            FormulaData two_up_CL_up=(two_up & O<C);
            two_up_CL_up.Name = "twoupCLUp";

            FormulaData two_up_cl_dn=(two_up & O>C);
            two_up_cl_dn.Name = "twoupCLDn";
            
            
            
            FormulaData outside_Bar_Flat=(outside_bar & O==C);
            outside_Bar_Flat.Name = "outsidebarFlat";
            
            FormulaData outside_bar_up=(outside_bar &  O<C);
            outside_bar_up.Name = "outsidebarup";

            FormulaData Insidebar_down=(Inside_Bar_up & O>C);
            Insidebar_down.Name = "insidebardown";

            // Together with two_up (higher high, low not lower), this case means the high is not
            // higher and the low is lower. The four range categories then cover every combination
            // of the high and low comparisons, so at most one of them holds on any bar.
            FormulaData two_down=(H<=REF(H,1) & L<REF(L,1));
            two_down.Name = "twodown";

            FormulaData two_down_flat=(two_down & O==C);
            two_down_flat.Name = "twodownFlat";
            FormulaData two_down_cl_up=(two_down & O<C);
            two_down_cl_up.Name = "TwodownClUp";
            FormulaData two_down_cl_dn=(two_down & O>C);
            two_down_cl_dn.Name = "TwodownClDn";

            FormulaData Outsidebar_down=(outside_bar & O>C);
            Outsidebar_down.Name = "outsidebardown";

            FormulaData pivot_high=(H>= HHV(REF(H,1),6) & H> HHV(REF(H,-2),2));
            pivot_high.Name = "pivot_high";
            
            FormulaData pivot_low=(L<=LLV(REF(L,1),6) & L< LLV(REF(L,-2),2));
            pivot_low.Name = "pivot_low";
             
            FormulaData Double_insidebar=(REF(Inside_Bar_up,1) & Inside_Bar_up);
            Double_insidebar.Name = "Double_Insidebar";
            FormulaData Double_TwoUp=(REF(two_up,1) & two_up);
            Double_TwoUp.Name = "Double_TwoUp";
            FormulaData Double_TwoDown=(REF(two_down,1) & two_down);
            Double_TwoDown.Name = "Double_TwoDown";

            FormulaData two_up_oneInside=(two_up & REF(Inside_Bar_up,1) & REF(two_down,2));
            two_up_oneInside.Name = "TwoOneTwoBull";
            FormulaData two_up_twoDown=(two_up &  REF(two_down,1));
            two_up_twoDown.Name = "TwoTwoBull";
            FormulaData three_up=(outside_bar_up &  (REF(two_down,1) | REF(Inside_Bar_up,1) | REF(Outsidebar_down,1) ));
            three_up.Name = "ThreeBull";
            FormulaData threeUp_oneTwoUp=(two_up & REF(Inside_Bar_up,1) & REF(Outsidebar_down,2) & REF(pivot_low,2));
            threeUp_oneTwoUp.Name = "ThreeOneTwoBull";
            // Reads as a two up after a two down that followed an inside bar, or else an outside
            // up bar right after an inside bar.
            FormulaData Rev_Strat_Bull=(two_up & REF(two_down,1) & REF(Inside_Bar_up,2 ) | outside_bar_up & REF(Inside_Bar_up,1) );
            Rev_Strat_Bull.Name = "RevStratBull";
            FormulaData Bull_Rev=(two_up_oneInside | two_up_twoDown | three_up | threeUp_oneTwoUp | Rev_Strat_Bull);
            Bull_Rev.Name = "BullRev";

            FormulaData two_down_oneInside=(two_down & REF(Inside_Bar_up,1) & REF(two_up,2) );
            two_down_oneInside.Name = "TwoOneTwoBear";
            FormulaData two_down_twoUp=(two_down &   REF(two_up,1) );
            two_down_twoUp.Name = "TwoTwoBear";
            FormulaData three_down=(Outsidebar_down &  (REF(two_up,1) | REF(Inside_Bar_up,1)| REF(outside_bar_up,1)));
            three_down.Name = "ThreeBear";
            FormulaData threeDown_oneDown=(two_down & REF(Inside_Bar_up,1) & REF(outside_bar_up,2) & REF(pivot_high,2));
            threeDown_oneDown.Name = "ThreeOneTwoBear";
            FormulaData Rev_Strat_Bear=(two_down & REF(two_up,1) & REF(Inside_Bar_up,2) | Outsidebar_down &  REF(Inside_Bar_up,1) );
            Rev_Strat_Bear.Name = "RevStratBear";
            FormulaData Bear_Rev=(two_down_oneInside | two_down_twoUp | three_down | threeDown_oneDown | Rev_Strat_Bear);
            Bear_Rev.Name = "BearRev";
                                                                         

            // Inside bars are coded 1.1 up, 1 flat and -1 down; outside bars 3.1 up, 3 flat and -3
            // down. Two up bars are 2.2 close up, 2.1 flat and 2 close down; two down bars are -2
            // close up, -2.1 flat and -2.2 close down. Since the range categories exclude one
            // another, the test order never changes the code. NaN is left where no condition
            // holds.
            FormulaData BarType= IF(inside_bar_up,1.1,IF(Insidebar_down,-1, IF(inside_bar_flat,1,IF(outside_bar_up,3.1,IF(outside_Bar_Flat,3,
                IF(Outsidebar_down,-3,IF(two_up_cl_dn,2,IF(two_up_Flat,2.1,IF(two_up_CL_up,2.2,IF(two_down_cl_up,-2,IF(two_down_flat,-2.1,IF(two_down_cl_dn,-2.2
            ,double.NaN))))))))))));
            BarType.Name = "BarType";
            
            REF(BarType,1).Name = "BarTypeR1";
            REF(BarType,2).Name = "BarTypeR2";
            REF(BarType,3).Name = "BarTypeR3";
            REF(BarType,4).Name = "BarTypeR4";

            // The first match wins, and here the order matters. A two up after a two down that
            // followed an inside bar satisfies both Rev_Strat_Bull and two_up_twoDown, so it gets
            // 3 rather than 2. Bull and bear cases never both hold, because they need opposite
            // range categories.
            FormulaData MultiBarType= IF(Rev_Strat_Bull,3,IF(Rev_Strat_Bear,-3,
                IF(two_up_twoDown,2,IF(two_down_twoUp,-2,IF(Double_insidebar,1,0)))));
            MultiBarType.Name = "MultiBarType";
            

            // One label is drawn per code at the bar's high. Codes 2.1 and -2.1 have no label, so
            // flat two up and flat two down bars stay unmarked.
            FormulaData n1 = base.DRAWTEXT(BarType==1,H, "1");
            FormulaData n2 = base.DRAWTEXT(BarType==1.1,H, "1.1");
            FormulaData n3 = base.DRAWTEXT(BarType==3.1,H, "3.1");
            FormulaData n4 = base.DRAWTEXT(BarType==-1,H, "-1");
            FormulaData n5 = base.DRAWTEXT(BarType==2,H, "2");
            FormulaData n6 = base.DRAWTEXT(BarType==-2,H, "-2");
            FormulaData n7 = base.DRAWTEXT(BarType==2.2,H, "2.2");
            FormulaData n8 = base.DRAWTEXT(BarType==-2.2,H, "-2.2");
            FormulaData n9 = base.DRAWTEXT(BarType==3,H, "3");
            FormulaData n10 = base.DRAWTEXT(BarType==-3,H, "-3");
            
            // Both reversal markers use the same up triangle at the bar's low. Only the fill
            // colour separates code 3 (cyan) from code -3 (magenta).
            FormulaData n11 = base.DRAWSHAPE(MultiBarType==3,L,Offset:+1,BelowBar:false,Size:+10,Shape:"TRIANGLEUP", Thickness:1, BorderColor:"BLACK", FillColor:"Cyan");
            FormulaData n12 = base.DRAWSHAPE(MultiBarType==-3,L,Offset:+1,BelowBar:false,Size:+10,Shape:"TRIANGLEUP", Thickness:1, BorderColor:"BLACK", FillColor:"Magenta");

            return new FormulaPackage(new FormulaData[]{n1,n2,n3,n4,n5,n6,n7,n8,n9,n10,n11,n12}, "");
        }

     



        public override String LongName
        {
            get { return ""; }
        }

        public override String Description
        {
            get { return ""; }
        }

    }
}
