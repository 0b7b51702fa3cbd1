/*
 * Derives fixed price zones for each bar from that same bar's high, low and close. Around a
 * central price it sets levels at half and one full bar range above and below. It also sets levels
 * at 0.618 and 1.382 ranges on each side. Four shaded bands pair each 0.618 or 1.382 level with
 * the neighbouring half-range or full-range level. The weekly, monthly and yearly zone formulas
 * fetch these outputs by their Name strings, so the names BP, Range, EV, DV, BV, AV, RB2, RB1, SB2
 * and SB1 must not change.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Jackson_Zones : FormulaBase
    {
        /// <summary>
        /// No parameters are registered; every level depends only on the bar's own prices.
        /// </summary>
        public HK_Jackson_Zones()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            var cBP = ((H + L + C) / 3);  //Behavioural Price!
            cBP.Name = "BP";
            cBP.SetAttrs("Width2,ColorBlack");
            var cRange = (H - L); //Range 1 day.
            cRange.Name = "Range";

            // Worked bar: a high of 110, low of 100 and close of 105 give BP = 105 and a range of
            // 10, so EV is 115, DV 110, BV 100 and AV 95.
            var cEV = (cBP + cRange);  //Extreme Value!
            cEV.Name = "EV";
            cEV.SetAttrs("Width2,ColorRed");
            var cDV = (cBP + .5 * cRange);  //Definite Value!
            cDV.Name = "DV";
            cDV.SetAttrs("Width2,ColorRed");
            var cBV = (cBP - .5 * cRange);  //Base  Value!
            cBV.Name = "BV";
            cBV.SetAttrs("Width2,ColorGreen");
            var cAV = (cBP - cRange); //Absolute  Value!
            cAV.Name = "AV";
            cAV.SetAttrs("Width2,ColorGreen");

            // On the same bar, RB2 is 118.82, RB1 111.18, SB1 98.82 and SB2 91.18.
            var cRB2 = (cBP + cRange * 1.382); //Reversal Buy around 1.382 of the range!
            cRB2.Name = "RB2";
            cRB2.SetAttrs("Width2,ColorOrange");
            var cRB1 = (cBP + cRange * .618); //Reversal Buy around .618 of the range!
            cRB1.Name = "RB1";
            cRB1.SetAttrs("Width2,ColorOrange");
            var cSB2 = (cBP - cRange * 1.382); //Sell around (-)1.382 of the range!
            cSB2.Name = "SB2";
            cSB2.SetAttrs("Width2,ColorLime");
            var cSB1 = (cBP - cRange * .618); //Sell around (-).618 of the range!
            cSB1.Name = "SB1";
            cSB1.SetAttrs("Width2,ColorLime");

            // Above BP, the fills span 1.0 to 1.382 ranges and 0.5 to 0.618 ranges; the other two
            // fills mirror these gaps below BP.
            var f1r = FILLRGN(1, cRB2, cEV);
            f1r.SetAttrs("Brush#33C71585");
            var f2r = FILLRGN(1, cRB1, cDV);
            f2r.SetAttrs("Brush#33EE82EE");
            var f3g = FILLRGN(1, cSB1, cBV);
            f3g.SetAttrs("Brush#338FBC8F");
            var f4g = FILLRGN(1, cSB2, cAV);
            f4g.SetAttrs("Brush#332E8857");

            SETTEXTVISIBLE(cBP, false);
            SETTEXTVISIBLE(cEV, false);
            SETTEXTVISIBLE(cDV, false);
            SETTEXTVISIBLE(cBV, false);
            SETTEXTVISIBLE(cBP, false);
            SETTEXTVISIBLE(cAV, false);
            SETTEXTVISIBLE(cRB2, false);
            SETTEXTVISIBLE(cRB1, false);
            SETTEXTVISIBLE(cSB2, false);
            SETTEXTVISIBLE(cSB1, false);


            // Range is computed and named, but only the levels and the four fills are drawn.
            return new FormulaPackage(new FormulaData[] { cBP, cEV, cDV, cBV, cAV, cRB2, cRB1, cSB2, cSB1, f1r, f2r, f3g, f4g }, "");
        }

        public override string LongName => "Daily Zones";
        public override string Description => "";
    }
}
