using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK {
   
    // Updated to .Net 8 for JalveVel 26.1.
    //  use the FormulaData class in place of the float type (and all var declartions made var).
    //  use FormulaBase class for many functions and enums (see FormulaBase, FormulaData and other FM_ files in Edge).
    //  for more info on changed FML format and functor structure see JalveVel Help file.
    
    
     [UserCategory("HK")]
     public class HK_Oracle_Bands_DeMarker_1_7_Thru_70_XBS : FormulaBase
    {
      
      // NOTE: WHAT IS BEING RATED IS THE RESULTING SUB-FORMULA EVENT.
      //       IT IS NOT NECESSARILY ASSIGNABLE TO A SIGNAL W/O USING Long/Close xx Even Filters
      //       BUT ITS SUB-FORMULAS (CAN BE) ASSIGNABLE TO SIGNALS W/O RESTRICTIONS.
      //       These can be auto-paid in signal assignments or used to control signal generation via AND/OR ops.


        public HK_Oracle_Bands_DeMarker_1_7_Thru_70_XBS()
        { 
        }
    

        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        { 
            
            DataProvider = DP; // must do this for all DataProvider access.


            // A is the rise in high over the previous bar, or 0 when the high did not rise. It is
            // never negative.
            var A = IF(H > REF(H, 1), H - REF(H, 1), 0);
            A.Name = "A";

            // B is the drop in low, or 0 when the low rose. An unchanged low gives 0, so B is
            // never negative.
            var B = IF(L > REF(L, 1), 0, REF(L, 1) - L);
            B.Name = "B";

            // This is the up share of average movement, from 0 to 100. For example, MA(A)=0.2 and
            // MA(B)=0.2 give 50. The denominator is zero when nothing moved over the window.
            var D5 = 100 * (MA(A, 7) / (MA(A, 7) + MA(B, 7)));
            D5.Name = "D5";
            D5.SetAttrs("ColorGreen");

            // The lookbacks step by 7 from 7 to 70. Keep all ten in the same pattern, since Total
            // scales the count by 10.
            var D10 = 100 * (MA(A, 14) / (MA(A, 14) + MA(B, 14)));
            D10.Name = "D10";
            D10.SetAttrs("ColorGreen");

            var D15 = 100 * (MA(A, 21) / (MA(A, 21) + MA(B, 21)));
            D15.Name = "D15";
            D15.SetAttrs("ColorGreen");

            var D20 = 100 * (MA(A, 28) / (MA(A, 28) + MA(B, 28)));
            D20.Name = "D20";
            D20.SetAttrs("ColorGreen");

            var D25 = 100 * (MA(A, 35) / (MA(A, 35) + MA(B, 35)));
            D25.Name = "D25";
            D25.SetAttrs("ColorGreen");

            var D30 = 100 * (MA(A, 42) / (MA(A, 42) + MA(B, 42)));
            D30.Name = "D30";
            D30.SetAttrs("ColorGreen");

            var D35 = 100 * (MA(A, 49) / (MA(A, 49) + MA(B, 49)));
            D35.Name = "D35";
            D35.SetAttrs("ColorGreen");

            var D40 = 100 * (MA(A, 56) / (MA(A, 56) + MA(B, 56)));
            D40.Name = "D40";
            D40.SetAttrs("ColorGreen");

            var D45 = 100 * (MA(A, 63) / (MA(A, 63) + MA(B, 63)));
            D45.Name = "D45";
            D45.SetAttrs("ColorGreen");

            var D50 = 100 * (MA(A, 70) / (MA(A, 70) + MA(B, 70)));
            D50.Name = "D50";
            D50.SetAttrs("ColorGreen");

            // A reading of exactly 50 counts as bullish because of >=.
            var A5 = IF(D5 >= 50, 1, 0);
            A5.Name = "A5";

            var A10 = IF(D10 >= 50, 1, 0);
            A10.Name = "A10";

            var A15 = IF(D15 >= 50, 1, 0);
            A15.Name = "A15";

            var A20 = IF(D20 >= 50, 1, 0);
            A20.Name = "A20";

            var A25 = IF(D25 >= 50, 1, 0);
            A25.Name = "A25";

            var A30 = IF(D30 >= 50, 1, 0);
            A30.Name = "A30";

            var A35 = IF(D35 >= 50, 1, 0);
            A35.Name = "A35";

            var A40 = IF(D40 >= 50, 1, 0);
            A40.Name = "A40";

            var A45 = IF(D45 >= 50, 1, 0);
            A45.Name = "A45";

            var A50 = IF(D50 >= 50, 1, 0);
            A50.Name = "A50";

            // Total runs from 0 to 100 in steps of 10. For example, 3 of 10 bullish gives 30.
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // This is a 3-bar average of Total. For example, Totals of 70, 60 and 50 average to
            // 60.
            var TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Unlike the midpoint version, this event fires when Total drops below its own 3-bar
            // average. For example, a Total of 50 against an average of 60 is below it. Changing
            // the 3 in TotalA changes when this event fires.
            var Event = CROSSBELOW(Total, TotalA);
            Event.Name = "Event";            
            Event.SetAttrs("ColorRed");

            // NOTE: this IS THE FORMULA EVENT being rated. It is NOT an assignable event for signal generation
            //       unless combined with OP_AND / OP_OR SIGNAL filters using RATIO / TRADES Longs / Shorts Even FILTERS.
            //       Its sub-formula has buy/sell RATIOS of 1/1 so these can be assigned (auto-paid) to Long / Short signals w/o restriction.
            //       Only root formula name, Event in this example, is designated as "Auto-Valuated" its sub-formulas aren't.
            //       JalveVel only evaluates these root formula events during EoR runs. Sub-formulas are ignored
            //       unless combined in OP_AND / OP_OR SIGNALS. 
            return new FormulaPackage(new[] { Event }, "");

        }

        public override string LongName
        {
            // This name must stay non-empty for the event to be Auto-Valuated.
            get { return "Event"; }
            //Add a long name for your formula. This is REQUIRED for Auto-Valuated formulae.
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
