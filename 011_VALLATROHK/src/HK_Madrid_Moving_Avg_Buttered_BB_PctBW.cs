/*
 * Measures how wide a Butterworth-smoothed band is compared with its own recent range. The midline
 * is a 2-pole Butterworth filter of the open/close midpoint passed through REF with LB. The bands
 * lie P times STDP of CLOSE away, and both use a period of BL + 19 * INC bars. BW, the band spread
 * divided by the midline, is rescaled to 0..1 between its 125-bar low and high. It is then
 * compared with its own value RN bars back and shaded by zone.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")] 
    public class HK_Madrid_Moving_Avg_Buttered_BB_PctBW : FormulaBase
    {
        public double BL;
        public double INC;
        public double LB;
        public double P;
        public double RN;

        public HK_Madrid_Moving_Avg_Buttered_BB_PctBW()
        {
            this.AddParam("BL","3","2","100","",FormulaParamType.FPT_Int);
            this.AddParam("Inc", "3", "2", "100", "", FormulaParamType.FPT_Int);
            this.AddParam("LB", "0", "0", "100", "", FormulaParamType.FPT_Int);
            this.AddParam("P", "2", "0", "100", "", FormulaParamType.FPT_Int);
            this.AddParam("RN", "1", "0", "100", "", FormulaParamType.FPT_Int);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;
            // The period is BL + 19 * INC; the defaults of 3 and 3 give 3 + 57 = 60 bars, and the
            // next two lines use the same period for STDP.
            FormulaData B20 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, BL + 19.0 * INC), LB); B20.Name = "B20";
            FormulaData HH = B20 + P * STDP(CLOSE, BL + 19.0 * INC); HH.Name = "HH"; HH.SetAttrs("width2,colorBlack");
            FormulaData LL = B20 - P * STDP(CLOSE, BL + 19.0 * INC); LL.Name = "LL"; LL.SetAttrs("width2,colorBlack");
            // BW works out to 2 * P * STDP / B20: P = 2, STDP 1.5 and B20 100 give 6 / 100 = 0.06.
            FormulaData BW = (HH - LL)/B20;BW.Name="BW";
            FormulaData LLBW = LLV(BW, 125);LLBW.Name="LLBW";
            FormulaData HHBW = HHV(BW, 125); HHBW.Name = "HHBW";
            // PCTBW is 0 at the 125-bar low of BW and 1 at its high: BW 0.06 between 0.02 and 0.10
            // gives 0.04 / 0.08 = 0.5.
            FormulaData PCTBW = (BW - LLBW) / (HHBW - LLBW);PCTBW.Name="PCTBW";PCTBW.SetAttrs("Width2,ColorBlue");
            FormulaData RPCTBW = REF(PCTBW, RN);RPCTBW.Name="RPCTBW";RPCTBW.SetAttrs("Width2,ColorRed");
            SETTEXTVISIBLE(RPCTBW, false);
            // R1 shades where PCTBW is above its value RN bars back and R2 where it is below;
            // equal values fill neither.
            FormulaData R1 = FILLRGN(PCTBW > RPCTBW, PCTBW, RPCTBW); R1.SetAttrs("Brush#FF0000FF");
            FormulaData R2 = FILLRGN(RPCTBW > PCTBW, RPCTBW, PCTBW); R2.SetAttrs("Brush#FFFF0000");        

            // The zone edges here are 0.9, 0.7, 0.4 and 0.1 rather than the 0.3 used by the %B
            // classes. Any real PCTBW meets exactly one condition.
            FormulaData Con1 = (PCTBW >= 0.9); Con1.Name = "Con1";
            FormulaData RA = FILLRGN(Con1 == 1, 0, 1); RA.SetAttrs("ExtendLR,Brush#60006400");
            FormulaData Con2 = (PCTBW < 0.9) & (PCTBW >= 0.7); Con2.Name = "Con2";
            FormulaData RB = FILLRGN(Con2 == 1, 0, 1); RB.SetAttrs("ExtendLR,Brush#6000FF00");
            FormulaData Con3 = (PCTBW < 0.7) & (PCTBW >= 0.4); Con3.Name = "Con3";
            FormulaData RC = FILLRGN(Con3 == 1, 0, 1); RC.SetAttrs("ExtendLR,Brush#60FFFF00");
            FormulaData Con4 = (PCTBW < 0.4) & (PCTBW >= 0.1); Con4.Name = "Con4";
            FormulaData RD = FILLRGN(Con4 == 1, 0, 1); RD.SetAttrs("ExtendLR,Brush#60E9967A");
            FormulaData Con5 = (PCTBW < 0.1); Con5.Name = "Con5";
            FormulaData RE = FILLRGN(Con5 == 1, 0, 1); RE.SetAttrs("ExtendLR,Brush#60FF0000");

            FormulaData Half = 0.5; Half.Name = "Half"; Half.SetAttrs("width1,ColorBlack");
            SETTEXTVISIBLE(Half, false);
            // Only PCTBW, its shifted copy, the fills and the 0.5 line are drawn; B20, HH, LL, BW
            // and the 125-bar extremes feed the math.
            return new FormulaPackage(new FormulaData[] { PCTBW, RPCTBW, R1, R2, RA, RB, RC, RD, RE,Half }, "");
        }

        public override string LongName
        {
            get { return "Osc"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
