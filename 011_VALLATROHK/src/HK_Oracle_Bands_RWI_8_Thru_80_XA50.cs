/*
 * Scores ten RWI_H and RWI_L rungs, with the larger argument rising in steps of 8 up to 80, by the
 * test H >= L. It sums the ten scores and scales them by 10 into Total. Only the result of
 * CROSSABOVE on Total against the constant 50 is placed in the package. Each step reads series
 * built before it, with the provider assigned ahead of all of them, so the order in Run matters.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Registers the category string HK on the class.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_RWI_8_Thru_80_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_RWI_8_Thru_80_XA50()
            : base() { }

        override public FormulaPackage Run(IDataProvider DP)
        {
            // Set before the helper calls below; every call to Run overwrites the provider left by
            // the previous one.
            this.DataProvider = DP;

            // The first argument is always half the second, which is a multiple of 8: 8 and 4, 24
            // and 12, 80 and 40. The suffix 5 to 50 in the names counts rungs, not arguments.
            FormulaData rwiH5 = RWI_H(4, 8);
            rwiH5.Name = "RWIH5";
            rwiH5.SetAttrs("colorblue");

            FormulaData rwiL5 = RWI_L(4, 8);
            rwiL5.Name = "RWIL5";
            rwiL5.SetAttrs("colorred");

            FormulaData rwiH10 = RWI_H(8, 16);
            rwiH10.Name = "RWIH10";
            rwiH10.SetAttrs("colorblue");

            FormulaData rwiL10 = RWI_L(8, 16);
            rwiL10.Name = "RWIL10";
            rwiL10.SetAttrs("colorred");

            FormulaData rwiH15 = RWI_H(12, 24);
            rwiH15.Name = "RWIH15";
            rwiH15.SetAttrs("colorblue");

            FormulaData rwiL15 = RWI_L(12, 24);
            rwiL15.Name = "RWIL15";
            rwiL15.SetAttrs("colorred");

            FormulaData rwiH20 = RWI_H(16, 32);
            rwiH20.Name = "RWIH20";
            rwiH20.SetAttrs("colorblue");

            FormulaData rwiL20 = RWI_L(16, 32);
            rwiL20.Name = "RWIL20";
            rwiL20.SetAttrs("colorred");

            FormulaData rwiH25 = RWI_H(20, 40);
            rwiH25.Name = "RWIH25";
            rwiH25.SetAttrs("colorblue");

            FormulaData rwiL25 = RWI_L(20, 40);
            rwiL25.Name = "RWIL25";
            rwiL25.SetAttrs("colorred");

            FormulaData rwiH30 = RWI_H(24, 48);
            rwiH30.Name = "RWIH30";
            rwiH30.SetAttrs("colorblue");

            FormulaData rwiL30 = RWI_L(24, 48);
            rwiL30.Name = "RWIL30";
            rwiL30.SetAttrs("colorred");

            FormulaData rwiH35 = RWI_H(28, 56);
            rwiH35.Name = "RWIH35";
            rwiH35.SetAttrs("colorblue");

            FormulaData rwiL35 = RWI_L(28, 56);
            rwiL35.Name = "RWIL35";
            rwiL35.SetAttrs("colorred");

            FormulaData rwiH40 = RWI_H(32, 64);
            rwiH40.Name = "RWIH40";
            rwiH40.SetAttrs("colorblue");

            FormulaData rwiL40 = RWI_L(32, 64);
            rwiL40.Name = "RWIL40";
            rwiL40.SetAttrs("colorred");

            FormulaData rwiH45 = RWI_H(36, 72);
            rwiH45.Name = "RWIH45";
            rwiH45.SetAttrs("colorblue");

            FormulaData rwiL45 = RWI_L(36, 72);
            rwiL45.Name = "RWIL45";
            rwiL45.SetAttrs("colorred");

            // Widest rung, 80 and 40. H and L receive identical arguments in every rung.
            FormulaData rwiH50 = RWI_H(40, 80);
            rwiH50.Name = "RWIH50";
            rwiH50.SetAttrs("colorblue");

            FormulaData rwiL50 = RWI_L(40, 80);
            rwiL50.Name = "RWIL50";
            rwiL50.SetAttrs("colorred");

            // IF receives H >= L and the values 1 and 0, so a bar with H equal to L passes just as
            // one with H above L.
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

            // Adds the ten marks and multiplies by 10. If every mark is 1 or 0, Total moves in
            // tens between 0 and 100; four passing rungs yield 40, and six yield 60.
            FormulaData total = (a5 + a10 + a15 + a20 + a25 + a30 + a35 + a40 + a45 + a50) * 10;
            total.Name = "Total";
            total.SetAttrs("Width2,ColorBlack");

            FormulaData totalA = MA(total, 3);
            totalA.Name = "TotalA";
            totalA.SetAttrs("Width2,ColorRed");

            // The reference is the fixed value 50, which Total reaches with exactly five passing
            // rungs. Since Total moves in tens, a rise from 40 to 60 carries it past 50 in one
            // bar.
            FormulaData event_xA50 = CROSSABOVE(total, 50);
            event_xA50.Name = "Event";
            event_xA50.SetAttrs("ColorGreen");

            // The package holds just the event series; Total and the rung series are built only to
            // feed it.
            return new FormulaPackage(new FormulaData[] { event_xA50 }, "");
        }

        public override string LongName
        {
            // Event here matches the Name given to the returned series.
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
