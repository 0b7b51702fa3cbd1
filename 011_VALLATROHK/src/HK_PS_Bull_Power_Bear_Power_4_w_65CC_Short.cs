/*
 * Marks the bar on which a short signal switches on. Run first builds a trend gauge from how the
 * last five closes sit against their 65-bar average. It then finds troughs and peaks in low and
 * high measured against a 13-bar EMA of the close, and combines both into 0/1 Long and Short
 * series. It returns shaded Long and Short regions together with that switch-on event.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]

    public class HK_PS_Bull_Power_Bear_Power_4_w_65CC_Short : FormulaBase
    {
        public double N;

        public HK_PS_Bull_Power_Bear_Power_4_w_65CC_Short()
        {
            AddParam("N", "5", "2", "100", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {

            this.DataProvider = DP;

            // All five recent closes must agree to set the gauge. With 5 closes below the 65-bar
            // average the sum is 5 and TD is -1. With 4 below and 1 above, neither sum exceeds 4,
            // so TD is 0.
            FormulaData TD = IF(SUM((C < MA(C, 65)), 5) > 4, -1, IF(SUM((C > MA(C, 65)), 5) > 4, 1, 0));
            TD.Name = "TD";

            TD.SetAttrs("colorstick");

            // This is true when low minus EMA rose on this bar after falling on the bar before, so
            // the prior bar was a trough. bull1 mirrors this for a peak in high minus EMA.
            FormulaData bear1 = ((((L - EMA(C, 13)) > REF((L - EMA(C, 13)), 1))) & ((REF((L - EMA(C, 13)), 1) < REF((L - EMA(C, 13)), 2))));
            bear1.Name = "bear1";

            FormulaData bull1 = ((((H - EMA(C, 13)) < REF((H - EMA(C, 13)), 1))) & ((REF((H - EMA(C, 13)), 1) > REF((H - EMA(C, 13)), 2))));
            bull1.Name = "bull1";

            FormulaData Val1 = REF((L - EMA(C, 13)), 1);
            Val1.Name = "Val1";

            FormulaData Val2 = REF((H - EMA(C, 13)), 1);
            Val2.Name = "Val2";

            // A needs the latest trough to be higher than the one before it, and the latest trough
            // to be newer than the latest peak. B needs a lower peak that is newer than the latest
            // trough.
            FormulaData A = (((VALUEWHEN(Val1, bear1, 1) > VALUEWHEN(Val1, bear1, 2))) & ((BARSSINCE(bear1) < BARSSINCE(bull1))));
            A.Name = "A";

            FormulaData B = (((VALUEWHEN(Val2, bull1, 1) < VALUEWHEN(Val2, bull1, 2))) & ((BARSSINCE(bear1) > BARSSINCE(bull1))));
            B.Name = "B";

            FormulaData Long = ((((BARSSINCE(A) < BARSSINCE(B))) & ((TD > (0)))));
            Long.Name = "Long";

            Long.SetAttrs("ColorGreen");

            // Short holds while B is more recent than A and the five-bar gauge is negative.
            FormulaData Short = ((((BARSSINCE(A) > BARSSINCE(B))) & ((TD < (0)))));
            Short.Name = "Short";

            Short.SetAttrs("ColorRed");

            FormulaData LongFilled = FILLRGN((Long > (0)), 0, Long);

            LongFilled.SetAttrs("Brush#50008000");

            FormulaData ShortFilled = FILLRGN((Short > (0)), 0, Short);

            ShortFilled.SetAttrs("Brush#50800000");

            // Short is 0 or 1, so crossing 0.5 picks out only the bar where Short turns from 0 to
            // 1.
            FormulaData Event = CROSS(Short, 0.5);
            Event.Name = "Event";

            FormulaPackage pkg = new FormulaPackage(new FormulaData[] { LongFilled, ShortFilled, Event }, "");

            return pkg;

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
