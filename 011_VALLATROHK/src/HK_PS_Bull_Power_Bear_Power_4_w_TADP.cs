/*
 * Computes 0/1 Long and Short series for a chart and returns both lines with shaded regions
 * beneath them. Run ranks the close against its 50-bar and 200-bar averages into a regime score
 * from -3 to 3. It finds troughs and peaks in low and high measured against a 13-bar EMA of the
 * close. Long needs rising troughs plus a positive score, and Short needs falling peaks plus a
 * negative score.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;


namespace VALLATRO.HK
{
    [UserCategory("HK")]

    public class HK_PS_Bull_Power_Bear_Power_4_w_TADP : FormulaBase
    {
        public double N;

        public HK_PS_Bull_Power_Bear_Power_4_w_TADP()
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

            // The six regime tests below split on whether ML1 is above or below ML2 and where the
            // close sits against both. With strict comparisons at most one of them is non-zero on
            // any bar. A tie between any two of the three values leaves all six at 0.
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

            // Since at most one term is non-zero, TD equals that regime's value. For example, with
            // ML1=100, ML2=110 and a close of 105, only RecP fires and TD is 1.
            FormulaData TD = ((RecP + WarnP) + AcumP) + DispP + BullP + BearP;
            TD.Name = "TD";

            // This is true when low minus EMA rose on this bar after falling on the bar before,
            // marking a trough one bar back. Val1 holds that trough value.
            FormulaData bear1 = ((((L - EMA(C, 13)) > REF((L - EMA(C, 13)), 1))) & ((REF((L - EMA(C, 13)), 1) < REF((L - EMA(C, 13)), 2))));
            bear1.Name = "bear1";

            FormulaData bull1 = ((((H - EMA(C, 13)) < REF((H - EMA(C, 13)), 1))) & ((REF((H - EMA(C, 13)), 1) > REF((H - EMA(C, 13)), 2))));
            bull1.Name = "bull1";

            FormulaData Val1 = REF((L - EMA(C, 13)), 1);
            Val1.Name = "Val1";

            FormulaData Val2 = REF((H - EMA(C, 13)), 1);
            Val2.Name = "Val2";

            // A compares the two most recent trough values and requires the latest trough to be
            // newer than the latest peak. B compares peaks and requires the reverse order.
            FormulaData A = (((VALUEWHEN(Val1, bear1, 1) > VALUEWHEN(Val1, bear1, 2))) & ((BARSSINCE(bear1) < BARSSINCE(bull1))));
            A.Name = "A";

            FormulaData B = (((VALUEWHEN(Val2, bull1, 1) < VALUEWHEN(Val2, bull1, 2))) & ((BARSSINCE(bear1) > BARSSINCE(bull1))));
            B.Name = "B";

            // Long is true when A fired more recently than B and the regime score is positive.
            // Short is true when B fired more recently and the score is negative.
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

            // Unlike the Event variants, this package outputs the raw Long and Short lines as well
            // as the filled regions.
            FormulaPackage pkg = new FormulaPackage(new FormulaData[] { Long, Short, LongFilled, ShortFilled }, "");

            return pkg;

        }

        public override string LongName
        {
            get { return "System"; }
        }

        public override string Description
        {
            get { return ""; }
        }

    }

}
