/*
 * Produces a long entry event from the banded rate of change. The P1-bar percentage rate of the
 * close is smoothed by a P2-bar EMA. The lower band is the negative root mean square of the rate
 * over P3 bars. CROSSABOVE marks bars where the smoothed line climbs back up through that band,
 * and only the event series is returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.ComponentModel;
using JalveVel.Edge;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_ROC_w_Bands_Long_Entry : FormulaBase
    {
        public double P1;
        public double P2;
        public double P3;
        
        public HK_ROC_w_Bands_Long_Entry()
            : base()
        {
            this.AddParam("P1", "12", "0", "200", "");
            this.AddParam("P2", "3", "0", "100", "");
            this.AddParam("P3", "12", "0", "100", "");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            FormulaData ROC = (CLOSE - REF(CLOSE, P1)) / REF(CLOSE, P1) * 100; ROC.Name = "ROC";
            FormulaData AoSq = SUM(ROC * ROC, P3) / P3; AoSq.Name = "AoSq";

            FormulaData MROC = EMA(ROC, P2); MROC.Name = "MROC"; MROC.SetAttrs("width2,ColorBlack");
            FormulaData UB = SQRT(AoSq); UB.Name = "UB"; UB.SetAttrs("Width2,ColorRed");
            // For a positive P3 the band is minus a square root, so it sits at or below zero; a
            // mean square of 9 puts it at -3.
            FormulaData LB = -SQRT(AoSq); LB.Name = "LB"; LB.SetAttrs("Width2,ColorRed");


            FormulaData MaxM = MAX(new FormulaData[]{MROC,LB}); MaxM.Name = "MaxM";
            FormulaData MinM = MIN(new FormulaData[]{MROC,UB}); MinM.Name = "MinM";

            FormulaData Event = CROSSABOVE(MROC, LB); Event.Name = "Event";

            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
