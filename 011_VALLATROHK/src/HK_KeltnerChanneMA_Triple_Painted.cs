/*
 * Draws three nested channels around MA(C, LENGTH), one pair of bands at Avg plus and minus
 * FACTOR1, FACTOR2 and FACTOR3 times ATR(LENGTH). Three fills shade the inner pair and the two
 * outer gaps, and the band labels are hidden. Run returns the centre line, the six bands and the
 * three fills in that order.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_KeltnerChanneMA_Triple_Painted : FormulaBase
    {
        /// <summary>
        /// The defaults rise 1.5, 2.5, 3.5, so band 1 is innermost and band 3 outermost. The fills
        /// pair bands by that ordering, and other settings can put the bands in a different order.
        /// </summary>
        public double FACTOR1;
        public double FACTOR2;
        public double FACTOR3;
        public double LENGTH;

        public HK_KeltnerChanneMA_Triple_Painted()
        {
            AddParam("Factor1", "1.5", "0", "100", "");
            AddParam("Factor2", "2.5", "0", "100", "");
            AddParam("Factor3", "3.5", "0", "100", "");
            AddParam("Length", "20", "1", "100", "");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // ATR(LENGTH) is evaluated separately for each shift. With an ATR value of 2, the
            // defaults give shifts of 3, 5 and 7.
            FormulaData Shift1 = (FormulaData)(FACTOR1) * ATR(LENGTH);
            Shift1.Name = "Shift1";

            FormulaData Shift2 = (FormulaData)(FACTOR2) * ATR(LENGTH);
            Shift2.Name = "Shift2";

            FormulaData Shift3 = (FormulaData)(FACTOR3) * ATR(LENGTH);
            Shift3.Name = "Shift3";

            FormulaData Avg = MA(C, LENGTH);
            Avg.Name = "Avg";
            // Unlike the single-channel file, Avg is styled here and returned as a plotted line.
            Avg.SetAttrs("width2,ColorBlack");

            FormulaData Upper1 = Avg + Shift1;
            Upper1.Name = "Upper1";
            Upper1.SetAttrs("width2,ColorViolet");

            FormulaData Lower1 = Avg - Shift1;
            Lower1.Name = "Lower1";
            Lower1.SetAttrs("Width2,ColorViolet"); 

            FormulaData Upper2 = Avg + Shift2;
            Upper2.Name = "Upper2";
            Upper2.SetAttrs("Width2,ColorViolet"); 


            FormulaData Lower2 = Avg - Shift2;
            Lower2.Name = "Lower2";
            Lower2.SetAttrs("Width2,ColorViolet"); 

            FormulaData Upper3 = Avg + Shift3;
            Upper3.Name = "Upper3";
            Upper3.SetAttrs("Width2,ColorViolet"); 

            FormulaData Lower3 = Avg - Shift3;
            Lower3.Name = "Lower3";
            Lower3.SetAttrs("Width2,ColorViolet"); 

            // Example: with Avg 100 and ATR 2, the bands are 93, 95, 97, 103, 105 and 107, and
            // this fill covers 97 to 103.
            FormulaData colorFill1 = FILLRGN(1, Upper1, Lower1);
            colorFill1.SetAttrs("ExtendLR,Brush#308A2BE2");

            // In the same example this covers 105 to 107 and leaves 103 to 105 unshaded.
            // colorFill3 mirrors it below, covering 93 to 95 and leaving 95 to 97 open.
            FormulaData colorFill2 = FILLRGN(1, Upper3, Upper2);
            colorFill2.SetAttrs("ExtendLR,Brush#308A2BE2"); 

            FormulaData colorFill3 = FILLRGN(1, Lower2, Lower3);
            colorFill3.SetAttrs("ExtendLR,Brush#308A2BE2"); 

            // Only the six bands lose their text; Avg keeps its label.
            SETTEXTVISIBLE(Upper3, false);
            SETTEXTVISIBLE(Upper2, false);
            SETTEXTVISIBLE(Upper1, false);
            SETTEXTVISIBLE(Lower1, false);
            SETTEXTVISIBLE(Lower2, false);
            SETTEXTVISIBLE(Lower3, false);

            return new FormulaPackage(new FormulaData[] 
            {
                Avg, Upper1, Lower1,Upper2, Lower2,Upper3, Lower3,colorFill1, colorFill2,   colorFill3
            });
        }

        public override string LongName
        {
            get
            {
                return "Keltner channel";
            }
        }

        public override string Description
        {
            get
            {
                return "The Keltner channel indicator shows a central moving average line plus channel lines at a distance avove and below. The indicator is named afer Chester W.  Keltner who described it in his 1960 book \"How To Make Money in Commodities\". Keltner called this indicator the Ten-Day moving average trading rule. His intention was to regard a close above the upper line as a strong bullish signal, and below the lower line as a strong bearish signal.";
            }
        }
    }
}
