/*
 * Loads the closes of the Sym1 symbol, plots them with their N-bar SMA, and shades the space
 * between them with different brushes depending on which line is higher. The reference line here
 * sits at 1 rather than 50. All five series are returned in one package.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Drawing;

namespace VALLATRO.HK
{
    #region Class Declaration
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Total_Call_Put_Ratio : FormulaBase
    {
        #region Properties
        /// <summary>
        /// N is the SMA length in bars, from 3 to 100 and 10 by default.
        /// </summary>
        public double N;
        public string SYM1 = "";
        #endregion

        #region Constructor
        public HK_Total_Call_Put_Ratio()
        {
            AddParam("Sym1", "$CPC", "", "", "", FormulaParamType.String);
            AddParam("N", "10", "3", "100", "", FormulaParamType.Integer);
        }
        #endregion

        #region Run Method 
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored first, since FML reads the Sym1 closes through it.
            DataProvider = DP;
            //----------------------------------------------

            FormulaData AA = FML(SYM1, "C");
            AA.Name = "AA";
            AA.SetAttrs("Width2,ColorBlue");

            FormulaData AAAvg = SMA(AA, N);
            AAAvg.Name = "AAAvg";
            AAAvg.SetAttrs("Width2,ColorRed");

            // With strict comparisons, bars where AA equals its average receive no fill.
            FormulaData Result1 = FILLRGN((AA > AAAvg), AA, AAAvg);
            Result1.SetAttrs("Brush#300000FF");

            FormulaData Result2 = FILLRGN((AA < AAAvg), AA, AAAvg);
            Result2.SetAttrs("Brush#30FF0000");

            SETTEXTVISIBLE(AA, false);
            SETTEXTVISIBLE(AAAvg, false);

            // F is the constant 1, drawn as a horizontal reference line that AA can be read
            // against.
            FormulaData F = 1;
            F.Name = "F";
            F.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(F, false);

            //--------------------------------------------
            return new FormulaPackage(new FormulaData[] { AA, AAAvg, Result1, Result2, F }, "");
        }
        #endregion 

        #region Long Name
        public override string LongName { get { return "Osc For Weekly Charts"; } }
        #endregion
        #region Description
        public override string Description { get { return ""; } }
        #endregion

    }
    #endregion //Class Declaration    
}
