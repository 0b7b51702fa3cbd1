/*
 * Combines a moving-average regime score with the dual smoothed Aroon direction, so a long or
 * short state appears only when both agree. TD is computed first from 50- and 200-bar MAs of
 * CLOSE. The Aroon states are then gated by the sign of TD, and these gated states drive the
 * returned shaded regions.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Dual_Aroon_Osc_System_w_TADP : FormulaBase
    {
        public HK_Dual_Aroon_Osc_System_w_TADP()
            : base()
        { }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData ML1 = MA(CLOSE,50); ML1.Name= "ML1" ;
            FormulaData ML2 = MA(CLOSE,200); ML2.Name= "ML2" ;
            // The six conditions use strict comparisons and split each MA ordering into three
            // close positions. At most one fires per bar, so TD equals that code, or 0 on any tie.
            // For example, ML1=100, ML2=110 and CLOSE=105 trigger only RecP, giving TD=1.
            FormulaData RecP = IF(((ML1<ML2)&(CLOSE<ML2))&(CLOSE>ML1),1,0); RecP.Name= "RecP" ; RecP.SetAttrs("ColorLightGreen");
            FormulaData WarnP = IF(((ML1>ML2)&(CLOSE>ML2))&(CLOSE<ML1),-1,0); WarnP.Name= "WarnP" ; WarnP.SetAttrs("ColorOrange");
            FormulaData AcumP = IF(((ML1<ML2)&(CLOSE>ML2))&(CLOSE>ML1),2,0); AcumP.Name= "AcumP" ; AcumP.SetAttrs("ColorGreen");
            FormulaData DispP = IF(((ML1>ML2)&(CLOSE<ML2))&(CLOSE<ML1),-2,0); DispP.Name= "DispP" ; DispP.SetAttrs("ColorRed");
            FormulaData BullP = IF(((ML1>ML2)&(CLOSE>ML2))&(CLOSE>ML1),3,0); BullP.Name= "BullP" ; BullP.SetAttrs("ColorDarkGreen");
            FormulaData BearP = IF(((ML1<ML2)&(CLOSE<ML2))&(CLOSE<ML1),-3,0); BearP.Name= "BearP" ; BearP.SetAttrs("ColorDarkRed");
            FormulaData TD = RecP+WarnP+AcumP+DispP+BullP+BearP; TD.Name= "TD" ;
            // A1 and A2 are the 10- and 20-period oscillators after three nested 2-bar averages.
            FormulaData A1 = MA(MA(MA(FML(DP, "AroonOsc(10)[Oscillator]"),2),2),2); A1.Name= "A1" ;
            FormulaData A2 = MA(MA(MA(FML(DP, "AroonOsc(20)[Oscillator]"),2),2),2); A2.Name= "A2" ;
            FormulaData Up = (A1>A2)&(A1>0); Up.Name= "Up" ;
            FormulaData Down = (A1<A2)&(A1<0); Down.Name= "Down" ;
            // LE needs the latest Up to be more recent than the latest Down, and TD of 1, 2 or 3.
            // SE mirrors this with TD of -1, -2 or -3.
            FormulaData LE = (BARSSINCE(Up)<BARSSINCE(Down))&(TD>0); LE.Name= "LE" ; LE.SetAttrs("ColorGreen");
            FormulaData SE = (BARSSINCE(Down)<BARSSINCE(Up))&(TD<0); SE.Name= "SE" ; SE.SetAttrs("ColorRed");
            // The fills read LE and SE directly. NormalFill shades bars where neither gated state
            // holds, including bars where TD is 0.
            FormulaData LongFill = FILLRGN((LE>0),0,LE); LongFill.SetAttrs("Brush#50008000");
            FormulaData ShortFill = FILLRGN((SE>0),0,SE); ShortFill.SetAttrs("Brush#50800000");
            FormulaData NormalFill = FILLRGN((LE==0)&(SE==0),0,1); NormalFill.SetAttrs("Brush#501E90FF");
           return new FormulaPackage (new FormulaData[] { LE, SE, LongFill, ShortFill, NormalFill }  , "");
        }

        public override string LongName { get { return "System"; } }
        public override string Description { get { return ""; } }
    }
}
