/*
 * Plots the closing series of the symbol named by the Sym1 parameter together with its N-bar SMA.
 * The gap between the two is shaded with one brush where the series is above its average and
 * another where it is below. A flat line at 50 is added as a reference, and all series are
 * returned in one package.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Drawing;

namespace VALLATRO.HK
{
    #region Class Declaration
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Percent_Above_100_SMA_Last_Month : FormulaBase
    {
        #region Properties
        /// <summary>
        /// N is the SMA length in bars; the constructor sets it from 3 to 100, with a default of
        /// 10.
        /// </summary>
        public double N;
        public string SYM1 = "";
        #endregion

        #region Constructor
        public HK_Percent_Above_100_SMA_Last_Month()
        {
            AddParam("Sym1", "$MPOH", "", "", "", FormulaParamType.String);
            AddParam("N", "10", "3", "100", "", FormulaParamType.Integer);
        }
        #endregion

        #region Run Method 
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored before FML and SMA so that both read this chart's data.
            DataProvider = DP;
            //----------------------------------------------

            FormulaData AA = FML(SYM1, "C");
            AA.Name = "AA";
            AA.SetAttrs("Width2,ColorBlue");

            FormulaData AAAvg = SMA(AA, N);
            AAAvg.Name = "AAAvg";
            AAAvg.SetAttrs("Width2,ColorRed");

            // The two fills have strict conditions, so bars where AA exactly equals its average
            // are left unshaded.
            FormulaData Result1 = FILLRGN((AA > AAAvg), AA, AAAvg);
            Result1.SetAttrs("Brush#300000FF");

            FormulaData Result2 = FILLRGN((AA < AAAvg), AA, AAAvg);
            Result2.SetAttrs("Brush#30FF0000");

            SETTEXTVISIBLE(AA, false);
            SETTEXTVISIBLE(AAAvg, false);

            // F is a constant series that draws a horizontal reference line at 50 across the whole
            // chart.
            FormulaData F = 50;
            F.Name = "F";
            F.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(F, false);

            //--------------------------------------------
            return new FormulaPackage(new FormulaData[] { AA, AAAvg, Result1, Result2, F }, "");
        }
        #endregion 

        #region Long Name
        public override string LongName { get { return "Osc"; } }
        #endregion
        #region Description
        public override string Description { get { return ""; } }
        #endregion

    }
    #endregion //Class Declaration    
}
