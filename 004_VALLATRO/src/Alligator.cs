/// <summary>
/// Alligator
/// </summary>
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    /// <summary>
    /// Draws three lines over the price pane. Each line starts from the same HL2 series, is
    /// smoothed with SMMA over its own length, and is then shifted with REF by its own offset. Run
    /// returns only the three shifted series.
    /// </summary>
    [PanePlacement(Overlay = true)]
    [UserCategory("Trend Indicators")]
    public class Alligator : FormulaBase
    {
        /// <summary>
        /// None of the period and offset fields is assigned here. Run reads them as bar counts for
        /// SMMA and REF, and the constructor gives their defaults and bounds.
        /// </summary>
        public double JAWPERIOD;
        public double TEETHPERIOD;
        public double LIPSPERIOD;
        public double JAWOFFSET;
        public double TEETHOFFSET;
        public double LIPSOFFSET;

        public Alligator()
        {
            // Each AddParam passes the name, default, minimum and maximum as strings. For example,
            // the jaw length defaults to 13 within 1 to 10000.
            AddParam("JAWPERIOD", "13", "1", "10000", "");
            AddParam("TEETHPERIOD", "8", "1", "10000", "");
            AddParam("LIPSPERIOD", "5", "1", "10000", "");
            AddParam("JAWOFFSET", "8", "1", "10000", "");
            AddParam("TEETHOFFSET", "5", "1", "10000", "");
            AddParam("LIPSOFFSET", "3", "1", "10000", "");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            PANE("MAIN");

            // Average of H and L; for example, 10 and 8 give 9. All three averages start from this
            // one series.
            FormulaData HL2 = (H + L) / 2;
            HL2.Name = "HL2";

            FormulaData JawData = SMMA(HL2, JAWPERIOD);
            JawData.Name = "JawData";

            FormulaData TeethData = SMMA(HL2, TEETHPERIOD);
            TeethData.Name = "TeethData";

            FormulaData LipsData = SMMA(HL2, LIPSPERIOD);
            LipsData.Name = "LipsData";

            // Shifting comes after smoothing, so an offset moves a finished average and does not
            // change what is averaged.
            FormulaData Jaw = REF(JawData, JAWOFFSET);
            Jaw.Name = "Jaw";
            Jaw.SetAttrs("colorblue");

            FormulaData Teeth = REF(TeethData, TEETHOFFSET);
            Teeth.Name = "Teeth";
            Teeth.SetAttrs("colorred");

            FormulaData Lips = REF(LipsData, LIPSOFFSET);
            Lips.Name = "Lips";
            Lips.SetAttrs("colorgreen");

            // Only Jaw, Teeth and Lips are plotted; HL2 and the unshifted series are intermediate.
            return new FormulaPackage(new FormulaData[] { Jaw, Teeth, Lips }, "");
        }

        /// <summary>
        /// LongName and Description both return an empty string.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }

        }
    }
}
