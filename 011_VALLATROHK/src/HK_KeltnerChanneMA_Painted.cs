/*
 * Draws a channel around MA(C, LENGTH) with bands offset by FACTOR times ATR(LENGTH) and a FILLRGN
 * shading between them. Run stores the provider first, then builds Shift and Avg, then Upper and
 * Lower, then the fill. It returns only Upper, Lower and the fill, so Shift and Avg are
 * intermediates.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_KeltnerChanneMA_Painted : FormulaBase
    {
        public double FACTOR;
        /// <summary>
        /// LENGTH is the period of both ATR and MA, so one setting moves the width window and the
        /// centre window together.
        /// </summary>
        public double LENGTH;

        public HK_KeltnerChanneMA_Painted()
        {
            AddParam("Factor", "1.5", "0", "100", "");
            AddParam("Length", "20", "1", "100", "");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Example: with FACTOR 1.5 and an ATR(LENGTH) value of 2, Shift is 3. If Avg is 100
            // there, Upper is 103 and Lower is 97. A FACTOR of 0 makes Shift 0, so both bands
            // equal Avg.
            FormulaData Shift = (FormulaData)(FACTOR) * ATR(LENGTH);
            Shift.Name = "Shift";

            FormulaData Avg = MA(C, LENGTH);
            Avg.Name = "Avg";
            FormulaData Upper = Avg + Shift;
            Upper.Name = "Upper";
            FormulaData Lower = Avg - Shift;
            Lower.Name = "Lower";

            // The first argument is the constant 1 rather than a per-bar comparison like those
            // passed in the Kirkpatrick file.
            FormulaData colorFill = FILLRGN(1, Upper, Lower) ;
            colorFill.SetAttrs("ExtendLR,Brush#308A2BE2"); 

            return new FormulaPackage(new FormulaData[] 
            {
                Upper, Lower, colorFill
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
