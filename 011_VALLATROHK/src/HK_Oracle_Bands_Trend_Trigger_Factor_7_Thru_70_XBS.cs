/*
 * Builds a 0-to-100 score from H and L and returns a single series, Event, taken from CROSSBELOW
 * of that score against its own 3-period MA. The score comes from ten trigger-factor series over
 * windows of 7, 14, up to 70 bars. Each ttf is turned into a 0/1 flag for being nonnegative, and
 * Total is the flag count times ten. Each series is built from ones defined above it: bp and sp
 * feed ttf, ttf feeds its A flag, and the flags feed Total.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK 
{
    # region Formula
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Trend_Trigger_Factor_7_Thru_70_XBS : FormulaBase
    {
        
        public HK_Oracle_Bands_Trend_Trigger_Factor_7_Thru_70_XBS():base()
        {
        }


        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

// data source = "H"
// data source = "L"


FormulaData bp5 = HHV(H,7) - REF(LLV(L,7),7);
bp5.Name = "bp5";

// sp mirrors bp with the shift moved: REF now wraps HHV(H,7) and LLV(L,7) is unshifted. Both
// therefore use the same 7-bar window and 7-bar shift.
FormulaData sp5 = REF(HHV(H,7),7) - LLV(L,7);
sp5.Name = "sp5";

// ttf is the gap between bp and sp relative to their mean, times 100. For example, bp = 6 and sp =
// 4 gives (2 / 5) * 100 = 40, and swapping them gives -40. When bp + sp is positive, ttf >= 0
// exactly when bp >= sp.
FormulaData ttf5 = ( (bp5 - sp5) / (0.5 *(bp5 + sp5)) )*100;
ttf5.Name = "ttf5";


// The same three steps repeat for windows 14 through 70 in steps of 7. The suffix is 5/7 of the
// window, not the window itself, so bp50 uses 70. Changing a window means changing all four of its
// HHV, LLV and REF arguments.
FormulaData bp10 = HHV(H,14) - REF(LLV(L,14),14);
bp10.Name = "bp10";

FormulaData sp10 = REF(HHV(H,14),14) - LLV(L,14);
sp10.Name = "sp10";

FormulaData ttf10 = ( (bp10 - sp10) / (0.5 *(bp10 + sp10)) )*100;
ttf10.Name = "ttf10";

 
FormulaData bp15 = HHV(H,21) - REF(LLV(L,21),21);
bp15.Name = "bp15";

FormulaData sp15 = REF(HHV(H,21),21) - LLV(L,21);
sp15.Name = "sp15";

FormulaData ttf15 = ( (bp15 - sp15) / (0.5 *(bp15 + sp15)) )*100;
ttf15.Name = "ttf15";


FormulaData bp20 = HHV(H,28) - REF(LLV(L,28),28);
bp20.Name = "bp20";

FormulaData sp20 = REF(HHV(H,28),28) - LLV(L,28);
sp20.Name = "sp20";

FormulaData ttf20 = ( (bp20 - sp20) / (0.5 *(bp20 + sp20)) )*100;
ttf20.Name = "ttf20";


FormulaData bp25 = HHV(H,35) - REF(LLV(L,35),35);
bp25.Name = "bp25";

FormulaData sp25 = REF(HHV(H,35),35) - LLV(L,35);
sp25.Name = "sp25";

FormulaData ttf25 = ( (bp25 - sp25) / (0.5 *(bp25 + sp25)) )*100;
ttf25.Name = "ttf25";


FormulaData bp30 = HHV(H,42) - REF(LLV(L,42),42);
bp30.Name = "bp30";

FormulaData sp30 = REF(HHV(H,42),42) - LLV(L,42);
sp30.Name = "sp30";

FormulaData ttf30 = ( (bp30 - sp30) / (0.5 *(bp30 + sp30)) )*100;
ttf30.Name = "ttf30";


FormulaData bp35 = HHV(H,49) - REF(LLV(L,49),49);
bp35.Name = "bp35";

FormulaData sp35 = REF(HHV(H,49),49) - LLV(L,49);
sp35.Name = "sp35";

FormulaData ttf35 = ( (bp35 - sp35) / (0.5 *(bp35 + sp35)) )*100;
ttf35.Name = "ttf35";


FormulaData bp40 = HHV(H,56) - REF(LLV(L,56),56);
bp40.Name = "bp40";

FormulaData sp40 = REF(HHV(H,56),56) - LLV(L,56);
sp40.Name = "sp40";

FormulaData ttf40 = ( (bp40 - sp40) / (0.5 *(bp40 + sp40)) )*100;
ttf40.Name = "ttf40";


FormulaData bp45 = HHV(H,63) - REF(LLV(L,63),63);
bp45.Name = "bp45";

FormulaData sp45 = REF(HHV(H,63),63) - LLV(L,63);
sp45.Name = "sp45";

FormulaData ttf45 = ( (bp45 - sp45) / (0.5 *(bp45 + sp45)) )*100;
ttf45.Name = "ttf45";


FormulaData bp50 = HHV(H,70) - REF(LLV(L,70),70);
bp50.Name = "bp50";

FormulaData sp50 = REF(HHV(H,70),70) - LLV(L,70);
sp50.Name = "sp50";

FormulaData ttf50 = ( (bp50 - sp50) / (0.5 *(bp50 + sp50)) )*100;
ttf50.Name = "ttf50";


// Each A flag is 1 when its ttf is zero or above and 0 otherwise, so bp equal to sp counts on the
// positive side.
FormulaData A5 = IF(ttf5 >= 0.0,1.0,0.0);
A5.Name = "A5";
FormulaData A10 = IF(ttf10 >= 0.0,1.0,0.0);
A10.Name = "A10";
FormulaData A15 = IF(ttf15 >= 0.0,1.0,0.0);
A15.Name = "A15";
FormulaData A20 = IF(ttf20 >= 0.0,1.0,0.0);
A20.Name = "A20";
FormulaData A25 = IF(ttf25 >= 0.0,1.0,0.0);
A25.Name = "A25";
FormulaData A30 = IF(ttf30 >= 0.0,1.0,0.0);
A30.Name = "A30";
FormulaData A35 = IF(ttf35 >= 0.0,1.0,0.0);
A35.Name = "A35";
FormulaData A40 = IF(ttf40 >= 0.0,1.0,0.0);
A40.Name = "A40";
FormulaData A45 = IF(ttf45 >= 0.0,1.0,0.0);
A45.Name = "A45";
FormulaData A50 = IF(ttf50 >= 0.0,1.0,0.0);
A50.Name = "A50";

// Total counts the nonnegative flags and scales by 10, giving values from 0 to 100 in steps of 10;
// seven nonnegative ttf values give 70.
FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50)*10;
Total.Name = "Total";
Total.SetAttrs("Width2,ColorBlack");

FormulaData TotalA = MA(Total,3);
TotalA.Name = "TotalA";
TotalA.SetAttrs("Width2,ColorRed");

// Event needs both the raw score and its 3-period MA, so Total and TotalA must both be built
// before this line.
FormulaData Event = CROSSBELOW(Total,TotalA);
Event.Name = "Event";
Event.SetAttrs("ColorRed");

            // Event is the only series in the package, so the SetAttrs styling on Total and TotalA
            // does not appear in the returned array.
            return new FormulaPackage(new FormulaData[] {Event}, "");
        }

        #region Formula Properties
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
        #endregion
    }
    #endregion
}
