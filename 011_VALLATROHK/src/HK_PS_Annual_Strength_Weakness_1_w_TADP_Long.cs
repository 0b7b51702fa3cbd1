/*
 * Flags long entries using a six-phase trend score built by comparing the close with its 50- and
 * 200-bar averages. Run sums the phases into TD, pairs TD with the sign of a four-quarter return
 * to form Long and Short, shades both states and returns only the bar where Long switches on.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    using VALLATRO.HK;
    [UserCategory("HK")]
    public class HK_PS_Annual_Strength_Weakness_1_w_TADP_Long : FormulaBase {
        public HK_PS_Annual_Strength_Weakness_1_w_TADP_Long() {}
        public override FormulaPackage Run (IDataProvider DP) {
            DataProvider = DP;
            var ML1 = MA(CLOSE,50);
            ML1.Name = "ML1";
            var ML2 = MA(CLOSE,200);
            ML2.Name = "ML2";
            // The phases exclude each other: with ML1 below ML2 the close position yields BearP,
            // RecP or AcumP, and with ML1 above ML2 it yields DispP, WarnP or BullP; ties leave
            // all six at 0.
            var RecP = IF(((ML1<ML2)&(CLOSE<ML2))&(CLOSE>ML1),1,0);
            RecP.Name = "RecP";
            RecP.SetAttrs("ColorLightGreen");
            var WarnP = IF(((ML1>ML2)&(CLOSE>ML2))&(CLOSE<ML1),(-1),0);
            WarnP.Name = "WarnP";
            WarnP.SetAttrs("ColorOrange");
            var AcumP = IF(((ML1<ML2)&(CLOSE>ML2))&(CLOSE>ML1),2,0);
            AcumP.Name = "AcumP";
            AcumP.SetAttrs("ColorGreen");
            var DispP = IF(((ML1>ML2)&(CLOSE<ML2))&(CLOSE<ML1),(-2),0);
            DispP.Name = "DispP";
            DispP.SetAttrs("ColorRed");
            var BullP = IF(((ML1>ML2)&(CLOSE>ML2))&(CLOSE>ML1),3,0);
            BullP.Name = "BullP";
            BullP.SetAttrs("ColorDarkGreen");
            var BearP = IF(((ML1<ML2)&(CLOSE<ML2))&(CLOSE<ML1),(-3),0);
            BearP.Name = "BearP";
            BearP.SetAttrs("ColorDarkRed");
            var TD = (((((RecP+WarnP)+AcumP)+DispP)+BullP)+BearP);
            TD.Name = "TD";
            var annualRor = RORPCT(C,63)+ RORPCT(REF(C,63),63)+ RORPCT(REF(C,126),63)+ RORPCT(REF(C,189),63);
            annualRor.Name = "var1";
            var annualUp = annualRor>0;
            annualUp.Name = "a";
            var annualDown = annualRor<0;
            annualDown.Name = "b";
            // A smaller BARSSINCE for annualUp than for annualDown means the latest nonzero return
            // was up; for example, up 3 bars ago and down 10 bars ago gives Long when TD is 1, 2
            // or 3. A return of exactly 0 sets neither flag.
            var Long = ((BARSSINCE(annualUp)<(BARSSINCE(annualDown))))&(TD>0);
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            var Short = ((BARSSINCE(annualUp)>(BARSSINCE(annualDown))))&(TD<0);
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");
            var BKGLong = FILLRGN((Long>0),0,Long);
            BKGLong.SetAttrs("Brush#50008000");
            var BKGShort = FILLRGN((Short>0),0,Short);
            BKGShort.SetAttrs("Brush#50800000");
            // Only the rising edge of Long is kept.
            var Event = CROSS(Long,0.5);
            Event.Name = "Event";
            return new FormulaPackage (new FormulaData[] {BKGLong, BKGShort, Event});
        }

        /// <summary>
        /// Metric Decription and name
        /// </summary>
        public override string LongName => "Event";
        public override string Description => "";
    }
}
