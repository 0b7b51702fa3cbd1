/*
 * Computes a long and a short Commodity Channel Index from the typical price and derives signals
 * from them. These are zoom states while the long CCI is beyond ±100, the bars each zoom has
 * lasted, the spread between the two CCIs, snapback signals, and the close at which the current
 * zoom began. Each signal is a series built from the ones above it, so the order of steps matters.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

using JalveVel.Edge;

namespace VALLATRO
{
    [UserCategory("Template Vals")]
    public class TMPL_GLCCI_Vals : FormulaBase
    {
        public double LONG_PERIOD = 0;
        public double SHORT_PERIOD = 0;

        public TMPL_GLCCI_Vals() : base() {
            AddParam("LONG_PERIOD", "50", "1", "10000", "");
            AddParam("SHORT_PERIOD", "5", "1", "10000", "");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData TYP = (HIGH + LOW + CLOSE) / 3;
            TYP.Name = "TYP";

            // With the 0.015 factor, a typical price one mean deviation above its average reads
            // about 66.7.
            FormulaData CCI_LONG = (TYP - MA(TYP, LONG_PERIOD)) / (0.015 * AVEDEV(TYP, LONG_PERIOD));
            CCI_LONG.Name = "CCI_LONG";

            FormulaData CCI_SHORT = (TYP - MA(TYP, SHORT_PERIOD)) / (0.015 * AVEDEV(TYP, SHORT_PERIOD));
            CCI_SHORT.Name = "CCI_SHORT";

            FormulaData ZOOM_UP = CCI_LONG > 100;
            ZOOM_UP.Name = "ZOOM_UP";

            FormulaData ZOOM_DN = CCI_LONG < -100;
            ZOOM_DN.Name = "ZOOM_DN";

            // ZOOM_UP is 0 or 1, so crossing 0.5 fires only on the bar it turns on, and the
            // reversed CROSS fires only on the bar it turns off.
            FormulaData ZOOM_UP_ENTER = CROSS(ZOOM_UP, 0.5);
            ZOOM_UP_ENTER.Name = "ZOOM_UP_ENTER";

            FormulaData ZOOM_UP_EXIT = CROSS(0.5, ZOOM_UP);
            ZOOM_UP_EXIT.Name = "ZOOM_UP_EXIT";


            FormulaData ZOOM_DN_ENTER = CROSS(ZOOM_DN, 0.5);
            ZOOM_DN_ENTER.Name = "ZOOM_DN_ENTER";

            FormulaData ZOOM_DN_EXIT = CROSS(0.5, ZOOM_DN);
            ZOOM_DN_EXIT.Name = "ZOOM_DN_EXIT";

            FormulaData BS_ZOOMUP = BARSSINCEWITHRESET(ZOOM_UP_ENTER, ZOOM_UP_EXIT);
            BS_ZOOMUP.Name = "BS_ZOOMUP";

            FormulaData BS_ZOOMDN = BARSSINCEWITHRESET(ZOOM_DN_ENTER, ZOOM_DN_EXIT);
            BS_ZOOMDN.Name = "BS_ZOOMDN";

            // CCI_LONG cannot be above 100 and below -100 at once, so at most one zoom is active
            // on any bar.
            FormulaData BS_ZOOMANY = BS_ZOOMUP + BS_ZOOMDN;
            BS_ZOOMANY.Name = "BS_ZOOMANY";

            FormulaData CCI_DIFF = (CCI_SHORT - CCI_LONG);
            CCI_DIFF.Name = "CCI_DIFF";

            // Example: CCI_SHORT at -40 against CCI_LONG at 120 gives CCI_DIFF -160, which sets
            // CHERRY_UP.
            FormulaData CHERRY_UP = CCI_DIFF <= -150;
            CHERRY_UP.Name = "CHERRY_UP";

            FormulaData CHERRY_DN = CCI_DIFF >= 150;
            CHERRY_DN.Name = "CHERRY_DN";

            // SNAPBACK_DIR marks the bar on which a cherry condition ends: 1 when CHERRY_UP drops
            // off, -1 when CHERRY_DN drops off, otherwise 0.
            FormulaData SNAPBACK_DIR = IF(CROSS(0.5, CHERRY_UP), 1, IF(CROSS(0.5, CHERRY_DN), -1, 0));
            SNAPBACK_DIR.Name = "SNAPBACK_DIR";

            FormulaData ZOOM_ENTRY_PRICE = IF(ZOOM_UP, VALUEWHEN(C, ZOOM_UP_ENTER), IF(ZOOM_DN, VALUEWHEN(C, ZOOM_DN_ENTER), double.NaN));
            ZOOM_ENTRY_PRICE.Name = "ZOOM_ENTRY_PRICE";

            return new FormulaPackage(
                new FormulaData[]{
			        CCI_LONG,
			        CCI_SHORT,
			        ZOOM_UP,
			        ZOOM_DN,
			        ZOOM_UP_ENTER,
			        ZOOM_UP_EXIT,
			        ZOOM_DN_ENTER,
			        ZOOM_DN_EXIT,
			        BS_ZOOMUP,
			        BS_ZOOMDN,
			        BS_ZOOMANY,
			        CCI_DIFF,
			        CHERRY_UP,
			        CHERRY_DN,
			        SNAPBACK_DIR,
			        ZOOM_ENTRY_PRICE
		        }, ""
            );
        }
        public override string LongName { get { return ""; } }
        public override string Description { get { return ""; } }
    }
}
