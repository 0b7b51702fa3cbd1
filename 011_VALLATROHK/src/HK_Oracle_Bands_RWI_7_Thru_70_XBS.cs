/*
 * Builds the same ten RWI_H and RWI_L rungs as the 7-to-70 set, with the larger argument climbing
 * by 7 up to 70, and turns each rung into a mark from the test H >= L. The marks are summed and
 * scaled by 10 into Total, and TotalA is derived from Total. The package carries only the
 * CROSSBELOW result of Total against TotalA. Each series reads the ones built before it, so the
 * order of the blocks in Run cannot be rearranged.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Places the formula under the category string HK.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_RWI_7_Thru_70_XBS : FormulaBase
    {
        public HK_Oracle_Bands_RWI_7_Thru_70_XBS()
            : base() { }

        override public FormulaPackage Run(IDataProvider DP)
        {
            // The provider is assigned before any helper call below, and a later Run replaces it.
            this.DataProvider = DP;

            // The rung arguments are a multiple of 7 paired with half of it rounded down (7 and 3,
            // 49 and 24, 70 and 35). The name suffix 5 to 50 counts rungs by fives, not either
            // argument.
            FormulaData rwiH5 = RWI_H(3, 7);
            rwiH5.Name = "RWIH5";
            rwiH5.SetAttrs("colorblue");

            FormulaData rwiL5 = RWI_L(3, 7);
            rwiL5.Name = "RWIL5";
            rwiL5.SetAttrs("colorred");

            FormulaData rwiH10 = RWI_H(7, 14);
            rwiH10.Name = "RWIH10";
            rwiH10.SetAttrs("colorblue");

            FormulaData rwiL10 = RWI_L(7, 14);
            rwiL10.Name = "RWIL10";
            rwiL10.SetAttrs("colorred");

            FormulaData rwiH15 = RWI_H(10, 21);
            rwiH15.Name = "RWIH15";
            rwiH15.SetAttrs("colorblue");

            FormulaData rwiL15 = RWI_L(10, 21);
            rwiL15.Name = "RWIL15";
            rwiL15.SetAttrs("colorred");

            FormulaData rwiH20 = RWI_H(14, 28);
            rwiH20.Name = "RWIH20";
            rwiH20.SetAttrs("colorblue");

            FormulaData rwiL20 = RWI_L(14, 28);
            rwiL20.Name = "RWIL20";
            rwiL20.SetAttrs("colorred");

            FormulaData rwiH25 = RWI_H(17, 35);
            rwiH25.Name = "RWIH25";
            rwiH25.SetAttrs("colorblue");

            FormulaData rwiL25 = RWI_L(17, 35);
            rwiL25.Name = "RWIL25";
            rwiL25.SetAttrs("colorred");

            FormulaData rwiH30 = RWI_H(21, 42);
            rwiH30.Name = "RWIH30";
            rwiH30.SetAttrs("colorblue");

            FormulaData rwiL30 = RWI_L(21, 42);
            rwiL30.Name = "RWIL30";
            rwiL30.SetAttrs("colorred");

            FormulaData rwiH35 = RWI_H(24, 49);
            rwiH35.Name = "RWIH35";
            rwiH35.SetAttrs("colorblue");

            FormulaData rwiL35 = RWI_L(24, 49);
            rwiL35.Name = "RWIL35";
            rwiL35.SetAttrs("colorred");

            FormulaData rwiH40 = RWI_H(28, 56);
            rwiH40.Name = "RWIH40";
            rwiH40.SetAttrs("colorblue");

            FormulaData rwiL40 = RWI_L(28, 56);
            rwiL40.Name = "RWIL40";
            rwiL40.SetAttrs("colorred");

            FormulaData rwiH45 = RWI_H(31, 63);
            rwiH45.Name = "RWIH45";
            rwiH45.SetAttrs("colorblue");

            FormulaData rwiL45 = RWI_L(31, 63);
            rwiL45.Name = "RWIL45";
            rwiL45.SetAttrs("colorred");

            // Last rung, 70 and 35. Each L call mirrors the H call just above it with identical
            // arguments.
            FormulaData rwiH50 = RWI_H(35, 70);
            rwiH50.Name = "RWIH50";
            rwiH50.SetAttrs("colorblue");

            FormulaData rwiL50 = RWI_L(35, 70);
            rwiL50.Name = "RWIL50";
            rwiL50.SetAttrs("colorred");

            // Every mark passes the test H >= L and the values 1 and 0 to IF. A tie between H and
            // L satisfies the test.
            FormulaData a5 = IF(rwiH5 >= rwiL5, 1, 0);
            a5.Name = "A5";

            FormulaData a10 = IF(rwiH10 >= rwiL10, 1, 0);
            a10.Name = "A10";

            FormulaData a15 = IF(rwiH15 >= rwiL15, 1, 0);
            a15.Name = "A15";

            FormulaData a20 = IF(rwiH20 >= rwiL20, 1, 0);
            a20.Name = "A20";

            FormulaData a25 = IF(rwiH25 >= rwiL25, 1, 0);
            a25.Name = "A25";

            FormulaData a30 = IF(rwiH30 >= rwiL30, 1, 0);
            a30.Name = "A30";

            FormulaData a35 = IF(rwiH35 >= rwiL35, 1, 0);
            a35.Name = "A35";

            FormulaData a40 = IF(rwiH40 >= rwiL40, 1, 0);
            a40.Name = "A40";

            FormulaData a45 = IF(rwiH45 >= rwiL45, 1, 0);
            a45.Name = "A45";

            FormulaData a50 = IF(rwiH50 >= rwiL50, 1, 0);
            a50.Name = "A50";

            // This is the sum of ten marks times 10. With each mark 1 or 0 the result lies in
            // 0..100; eight rungs passing and two failing give 8 * 10 = 80.
            FormulaData total = (a5 + a10 + a15 + a20 + a25 + a30 + a35 + a40 + a45 + a50) * 10;
            total.Name = "Total";
            total.SetAttrs("Width2,ColorBlack");

            // TotalA is built from Total with the argument 3 and becomes the second operand of the
            // crossing test below, so Total is measured against a line derived from itself.
            FormulaData totalA = MA(total, 3);
            totalA.Name = "TotalA";
            totalA.SetAttrs("Width2,ColorRed");

            // The comparison line is TotalA rather than a constant, so the level Total has to drop
            // through shifts whenever TotalA changes.
            FormulaData event_xBS = CROSSBELOW(total, totalA);
            event_xBS.Name = "Event";
            event_xBS.SetAttrs("ColorRed");

            // The package returns only the event series; Total and TotalA are not placed in it.
            return new FormulaPackage(new FormulaData[] { event_xBS }, "");
        }

        public override string LongName
        {
            // This is the same string as the Name set on the event series.
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
