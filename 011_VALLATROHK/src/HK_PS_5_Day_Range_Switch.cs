/*
 * Plots a long/short switch driven only by the close crossing rolling five-bar high/low levels,
 * with no moving-average filter. D1 and D2 are trailing levels, and a and b are the up and down
 * crosses through them. Whichever cross happened more recently sets Long or Short. Run returns
 * both flags and their shaded regions.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
    public class HK_PS_5_Day_Range_Switch : FormulaBase
    {
		public HK_PS_5_Day_Range_Switch() : base()
        {} // end HK_PS_5_Day_Range_Switch()

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
			// Define the moving highs and lows
			FormulaData D1 = IF(C>REF(MAX(H,MAX(REF(H,1),MAX(REF(H,2),MAX(REF(H,3),REF(H,4))))),1),MIN(L,MIN(REF(L,1),MIN(REF(L,2),MIN(REF(L,3),REF(L,4))))),MAX(H,MAX(REF(H,1),MAX(REF(H,2),MAX(REF(H,3),REF(H,4)))))); D1.Name = "D1";
            // Mirror of D1 for the downside: a close below the prior bar's five-bar lowest low
            // puts D2 at the five-bar highest high; otherwise D2 is the five-bar lowest low.
            FormulaData D2 = IF(C<REF(MIN(L,MIN(REF(L,1),MIN(REF(L,2),MIN(REF(L,3),REF(L,4))))),1),MAX(H,MAX(REF(H,1),MAX(REF(H,2),MAX(REF(H,3),REF(H,4))))),MIN(L,MIN(REF(L,1),MIN(REF(L,2),MIN(REF(L,3),REF(L,4)))))); D2.Name = "D2";
            FormulaData a = CROSS(C,D1); a.Name = "a";
            FormulaData b = CROSS(D2,C); b.Name = "b";
            // Define whether to have long or short postion
            FormulaData Long = BARSSINCE(a) < BARSSINCE(b) ; Long.Name = "Long"; Long.SetAttrs("ColorGreen"); 
            FormulaData Short = BARSSINCE(a) > BARSSINCE(b) ; Short.Name = "Short"; Short.SetAttrs("ColorRed");  
            FormulaData LongFillRGN = FILLRGN((Long > 0), 0, Long); LongFillRGN.SetAttrs("Brush#50008000");  
            FormulaData ShortFillRGN = FILLRGN((Short > 0), 0, Short); ShortFillRGN.SetAttrs("Brush#50800000");  
			return new FormulaPackage(new FormulaData[]{Long, Short, LongFillRGN, ShortFillRGN}); 
        } // End HK_PS_5_Day_Range_Switch

		public override string LongName
        {
                get { return  "System"; }
        }

        public override string Description
        {
            get { return ""; }
        }
   } // End class HK_PS_5_Day_Range_Switch
}
