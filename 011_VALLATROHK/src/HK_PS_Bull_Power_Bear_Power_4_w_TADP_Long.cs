/*
 * Marks the bar on which a long signal switches on. Run ranks the close against its 50-bar and
 * 200-bar averages into a regime score from -3 to 3. It finds troughs and peaks in low and high
 * measured against a 13-bar EMA of the close. These combine into 0/1 Long and Short series, and
 * Run returns their shaded regions plus the long switch-on event.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]

    public class HK_PS_Bull_Power_Bear_Power_4_w_TADP_Long : FormulaBase
    {
        public double N;

        public HK_PS_Bull_Power_Bear_Power_4_w_TADP_Long()
        {
            AddParam("N", "5", "2", "100", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {

            // Assigned first so that the price series and functions below are built from this
            // provider.
            this.DataProvider = DP;

            FormulaData ML1 = MA(CLOSE, 50);
            ML1.Name = "ML1";

            FormulaData ML2 = MA(CLOSE, 200);
            ML2.Name = "ML2";

            // The six regime tests split on whether ML1 is above or below ML2 and where the close
            // sits against both. With strict comparisons at most one of them is non-zero per bar.
            // Equal values leave all six at 0.
            FormulaData RecP = IF(((ML1 < ML2) & ((CLOSE < ML2) & ((CLOSE > ML1)))), 1, 0);
            RecP.Name = "RecP";

            RecP.SetAttrs("ColorLightGreen");

            FormulaData WarnP = IF(((ML1 > ML2) & ((CLOSE > ML2) & ((CLOSE < ML1)))), -1, 0);
            WarnP.Name = "WarnP";

            WarnP.SetAttrs("ColorOrange");

            FormulaData AcumP = IF(((ML1 < ML2) & ((CLOSE > ML2) & ((CLOSE > ML1)))), 2, 0);
            AcumP.Name = "AcumP";

            AcumP.SetAttrs("ColorGreen");

            FormulaData DispP = IF(((ML1 > ML2) & ((CLOSE < ML2) & ((CLOSE < ML1)))), -2, 0);
            DispP.Name = "DispP";

            DispP.SetAttrs("ColorRed");

            FormulaData BullP = IF(((ML1 > ML2) & ((CLOSE > ML2) & ((CLOSE > ML1)))), 3, 0);
            BullP.Name = "BullP";

            BullP.SetAttrs("ColorDarkGreen");

            FormulaData BearP = IF(((ML1 < ML2) & ((CLOSE < ML2) & ((CLOSE < ML1)))), -3, 0);
            BearP.Name = "BearP";

            BearP.SetAttrs("ColorDarkRed");

            // TD takes the single firing regime's value. For example, with ML1=120, ML2=110 and a
            // close of 125, only BullP fires and TD is 3. With a close of 105 instead, only DispP
            // fires and TD is -2.
            FormulaData TD = ((RecP + WarnP) + AcumP) + DispP + BullP + BearP;
            TD.Name = "TD";

            // This is true when low minus EMA turned up on this bar after falling on the previous
            // bar, so Val1 holds the trough from one bar back.
            FormulaData bear1 = ((((L - EMA(C, 13)) > REF((L - EMA(C, 13)), 1))) & ((REF((L - EMA(C, 13)), 1) < REF((L - EMA(C, 13)), 2))));
            bear1.Name = "bear1";

            FormulaData bull1 = ((((H - EMA(C, 13)) < REF((H - EMA(C, 13)), 1))) & ((REF((H - EMA(C, 13)), 1) > REF((H - EMA(C, 13)), 2))));
            bull1.Name = "bull1";

            FormulaData Val1 = REF((L - EMA(C, 13)), 1);
            Val1.Name = "Val1";

            FormulaData Val2 = REF((H - EMA(C, 13)), 1);
            Val2.Name = "Val2";

            // A requires the newest trough to be higher than the one before it and newer than the
            // latest peak. B requires a lower peak that is newer than the latest trough.
            FormulaData A = (((VALUEWHEN(Val1, bear1, 1) > VALUEWHEN(Val1, bear1, 2))) & ((BARSSINCE(bear1) < BARSSINCE(bull1))));
            A.Name = "A";

            FormulaData B = (((VALUEWHEN(Val2, bull1, 1) < VALUEWHEN(Val2, bull1, 2))) & ((BARSSINCE(bear1) > BARSSINCE(bull1))));
            B.Name = "B";

            // Long holds while A is more recent than B and the regime score is positive.
            FormulaData Long = ((((BARSSINCE(A) < BARSSINCE(B))) & ((TD > (0)))));
            Long.Name = "Long";

            Long.SetAttrs("ColorGreen");

            FormulaData Short = ((((BARSSINCE(A) > BARSSINCE(B))) & ((TD < (0)))));
            Short.Name = "Short";

            Short.SetAttrs("ColorRed");

            FormulaData LongFilled = FILLRGN((Long > (0)), 0, Long);

            LongFilled.SetAttrs("Brush#50008000");

            FormulaData ShortFilled = FILLRGN((Short > (0)), 0, Short);

            ShortFilled.SetAttrs("Brush#50800000");

            // Long is 0 or 1, so crossing 0.5 flags only the bar where Long turns from 0 to 1.
            FormulaData Event = CROSS(Long, 0.5);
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
