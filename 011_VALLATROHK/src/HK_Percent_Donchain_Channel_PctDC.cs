/*
 * Expresses where the close sits inside the prior PER-bar channel as a ratio, with 0 at the lowest
 * low and 1 at the highest high. It then shades that oscillator against fixed levels. Closes
 * beyond the channel give values above 1 or below 0.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]

    public class HK_Percent_Donchain_Channel_PctDC : FormulaBase
    {
        public double PER;

        public HK_Percent_Donchain_Channel_PctDC()
        {
            AddParam("Per", "60", "10", "100");
        }
        
        /// <summary>
        /// Example: prior hh 110, ll 90 and close 105 give PctDC (105-90)/20 = 0.75. When hh equals
        /// ll, the divisor is zero.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            //hh
            FormulaData aa1 = HHV(REF(HIGH,1), PER); aa1.Name = "hh"; aa1.SetAttrs("Width2,ColorBlack");
        
            //ll
            FormulaData ll = LLV(REF(LOW,1), PER); ll.Name = "ll"; ll.SetAttrs("Width2,ColorBlack"); 

            //PctDC
            FormulaData PctDC = (CLOSE-ll)/(aa1-ll); PctDC.Name = "PctDC"; PctDC.SetAttrs("width2,ColorBlue");
            
            // Each fill shades between PctDC and a level only on bars where its condition holds;
            // these two mark breakouts above 1 and below 0.
            FormulaData aa4 = FILLRGN(PctDC>1,PctDC,1); aa4.SetAttrs("Brush#80008000");
            FormulaData aa5 = FILLRGN(PctDC<0,PctDC,0); aa5.SetAttrs("Brush#80800000");
            // Every bar falls into exactly one of the 0.5 fills. The 0.7 and 0.3 fills overlap
            // them, so at 0.75 both aa6 and aa8 shade.
            FormulaData aa6 = FILLRGN(PctDC>0.5,PctDC,0.5); aa6.SetAttrs("Brush#300000FF");
            FormulaData aa7 = FILLRGN(PctDC<=0.5,PctDC,0.5); aa7.SetAttrs("Brush#30FF7F50");
            FormulaData aa8 = FILLRGN(PctDC>0.7,PctDC,0.7); aa8.SetAttrs("Brush#550000FF");
            FormulaData aa9 = FILLRGN(PctDC<=0.3,PctDC,0.3); aa9.SetAttrs("Brush#55FF7F50");

            SETTEXTVISIBLE(PctDC,false);
            return new FormulaPackage(new FormulaData[] { PctDC, aa4, aa5, aa6, aa7, aa8, aa9 });
        }

        public override string LongName { get { return "osc"; } }
        public override string Description { get { return ""; } }
    }
}
