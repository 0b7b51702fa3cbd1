/*
 * Scores each close against three sets of smoothed price bands and plots the result as a weighted
 * oscillator. For each length L1, L2 and L3, a two-pole Butterworth filter smooths H, CLOSE and
 * LOW separately. Each length casts a vote of +1, -1 or 0, and the votes are weighted 3, 2 and 1
 * into a total. That total is drawn against its own value one bar earlier, with shaded regions
 * between the two lines and around zero.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Raghee_Horner_GRaB_Candles_Buttered_Triple_Binary : FormulaBase
    {
        public double L1;
        public double L2;
        public double L3;

        public HK_Raghee_Horner_GRaB_Candles_Buttered_Triple_Binary()
        {
            AddParam("L1", "8", "0", "200", "", FormulaParamType.GENERAL);
            AddParam("L2", "32", "0", "200", "", FormulaParamType.GENERAL);
            AddParam("L3", "64", "0", "200", "", FormulaParamType.GENERAL);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            var HB = this.BUTTERWORTHFILTER_2POLE(H, L1);
                HB.Name = "HB";
                HB.SetAttrs("width2,ColorGreen");
            var CB = this.BUTTERWORTHFILTER_2POLE(CLOSE, L1);
                CB.Name = "CB";
                CB.SetAttrs("width2,ColorBlue");
            var LB = this.BUTTERWORTHFILTER_2POLE(LOW, L1);
                LB.Name = "LB";
                LB.SetAttrs("width2,ColorRed");  
        
            var HBb = this.BUTTERWORTHFILTER_2POLE(H, L2);
                HBb.Name = "HBb";
                HBb.SetAttrs("width3,ColorGreen");
            var CBb = this.BUTTERWORTHFILTER_2POLE(CLOSE, L2);
                CBb.Name = "CBb";
                CBb.SetAttrs("width3,ColorBlue");
            var LBb = this.BUTTERWORTHFILTER_2POLE(LOW, L2);
                LBb.Name = "LBb";
                LBb.SetAttrs("width3,ColorRed");    

            var HBc = this.BUTTERWORTHFILTER_2POLE(H, L3);
                HBc.Name = "HBc";
                HBc.SetAttrs("width3,ColorGreen");
            var CBc = this.BUTTERWORTHFILTER_2POLE(CLOSE, L3);
                CBc.Name = "CBc";
                CBc.SetAttrs("width3,ColorBlue");
            var LBc = this.BUTTERWORTHFILTER_2POLE(LOW, L3);
                LBc.Name = "LBc";
                LBc.SetAttrs("width3,ColorRed");

            // A close above the filtered H scores 1 and a close below the filtered LOW scores -1.
            // Anything between them, including a close exactly on either band, scores 0.
            var Sys1 = IF(CLOSE > HB, 1, IF(CLOSE < LB, -1, 0));
                Sys1.Name = "Sys1";
            var Sys2 = IF(CLOSE > HBb, 1, IF(CLOSE < LBb, -1, 0));
                Sys2.Name = "Sys2";
            var Sys3 = IF(CLOSE > HBc, 1, IF(CLOSE < LBc, -1, 0));
                Sys3.Name = "Sys3";

            // The shortest length carries the most weight, so the total spans -6 to 6. For
            // example, Sys1 = 1, Sys2 = -1 and Sys3 = 0 give 3 - 2 + 0 = 1.
            var Total = 3 * Sys1 + 2 * Sys2 + Sys3;
                Total.Name = "TotalSys";
                Total.SetAttrs("Width2,ColorBlue");

            // A crossing between this line and the total marks a bar where the weighted vote
            // changed.
            var Trigger = REF(Total, 1);
                Trigger.Name = "TSR";
                Trigger.SetAttrs("Width2,ColorRed");

            var Trigger_Up = FILLRGN(Total > Trigger, Total, Trigger);
                Trigger_Up.SetAttrs("Brush#700000FF");
            var Trigger_Down = FILLRGN(Total < Trigger, Total, Trigger);
                Trigger_Down.SetAttrs("Brush#70800000");

            FormulaData Zero = 0d;
                Zero.Name = "Z";
                Zero.SetAttrs("Width2,ColorBlack");

            // Mn above zero means both lines are positive, and Mx below zero means both are
            // negative.
            var Mx = MAX(Total, Trigger);
                Mx.Name = "Mx";
            var Mn = MIN(Total, Trigger);
                Mn.Name = "Mn";

            SETTEXTVISIBLE(Total, false);
            SETTEXTVISIBLE(Trigger, false);
            SETTEXTVISIBLE(Zero, false);

            // This fill runs from the lower line down to zero. The mirror fill runs from zero down
            // to the higher line.
            var MxMn_Up = FILLRGN(Mn > Zero, Mn, Zero);
                MxMn_Up.SetAttrs("Brush#200000FF");
            var MxMn_Down = FILLRGN(Mx < Zero, Zero, Mx);
                MxMn_Down.SetAttrs("Brush#20800000");

            return new FormulaPackage(new FormulaData[] { Total, Trigger, Trigger_Up, Trigger_Down, Zero, MxMn_Up, MxMn_Down }, "");
        }

        //Long name
        public override string LongName
        {
            get {
                return "Osc";
            }
        }

        //Description
        public override string Description
        {
            get {
                return ""; 
            }
        }
    }
}
