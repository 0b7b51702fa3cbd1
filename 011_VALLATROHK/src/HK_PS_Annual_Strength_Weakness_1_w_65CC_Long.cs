/*
 * Flags long entries where the yearly return last turned positive while price held above its
 * 65-bar average. Run derives a trend series and a four-quarter return, combines them into Long
 * and Short states, shades each, and returns only the bar where Long switches on.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    using VALLATRO.HK;
    [UserCategory("HK")]
    public class HK_PS_Annual_Strength_Weakness_1_w_65CC_Long : FormulaBase {
        public HK_PS_Annual_Strength_Weakness_1_w_65CC_Long() {}
        public override FormulaPackage Run (IDataProvider DP) {
            DataProvider = DP;
            // SUM over 5 bars above 4 means all five closes sit on one side: four of five below
            // gives 0, five of five below gives -1.
            var TD = IF(((SUM((C<MA(C,65)),5))>(4)),(-1),IF(((SUM((C>MA(C,65)),5))>(4)),1,0));
            TD.Name = "TD";
            TD.SetAttrs("colorstick");
            var annualRor = RORPCT(C,63)+ RORPCT(REF(C,63),63)+ RORPCT(REF(C,126),63)+ RORPCT(REF(C,189),63);
            annualRor.Name = "var1";
            var annualUp = annualRor>0;
            annualUp.Name = "a";
            var annualDown = annualRor<0;
            annualDown.Name = "b";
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
            // Crossing 0.5 fires only where Long goes from 0 to 1.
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
