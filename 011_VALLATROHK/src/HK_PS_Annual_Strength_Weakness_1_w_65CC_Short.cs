/*
 * Mirrors the long event formula but reports short entries: the same trend test against the 65-bar
 * average, the same yearly return and the same shaded Long and Short regions, with the signal
 * marking where Short switches on.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    using VALLATRO.HK;
    [UserCategory("HK")]
    public class HK_PS_Annual_Strength_Weakness_1_w_65CC_Short : FormulaBase {
        public HK_PS_Annual_Strength_Weakness_1_w_65CC_Short() {}
        public override FormulaPackage Run (IDataProvider DP) {
            DataProvider = DP;
            var TD = IF(((SUM((C<MA(C,65)),5))>(4)),(-1),IF(((SUM((C>MA(C,65)),5))>(4)),1,0));
            TD.Name = "TD";
            TD.SetAttrs("colorstick");
            // Four back-to-back 63-bar percent returns at offsets 0, 63, 126 and 189 span 252
            // bars; for example +10, -5, +3 and -2 sum to 6, so annualUp is set.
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
            // Fires on the bar where Short rises from 0 to 1, not on bars where it stays set.
            var Event = CROSS(Short,0.5);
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
