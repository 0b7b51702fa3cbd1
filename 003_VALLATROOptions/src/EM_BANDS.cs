/*
 * Plots expected-move bands from stored implied volatility: the close is scaled by e to plus or
 * minus IV times the square root of DTE over 365, both bands are referenced back DTE days with
 * REFCDAYS, and their midpoint and a shaded region between them are drawn.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.Options
{
    //
    // Script to plot implied volatility bands for a specified DTE
    //
    /// <summary>
    /// Script to plot implied volatility bands for a specified DTE
    /// </summary>
    [UserCategory("Options")]
    [PremiumScript]
    [Timeframes(Expression = ">=D")]
    
public class EM_BANDS : FormulaBase
    {
        public double DTE;
        
        public EM_BANDS()
            : base()
        {
            AddParam("DTE", "30", "0", "10000");
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {

            // Initialize and validate inputs
            DataProvider = DP;
            PREMIUM();
            TIMEFRAMES(">=D");

            // The key is "IV" plus DTE as text, so 30 reads "IV30"; dividing by 100 turns a stored
            // 20 into 0.20.
            FormulaData iv = ER_EXTRA_DATA(("IV" + DTE.ToString())) / 100;
            iv.Name = "IV";
            FormulaData FDdaysInYear = 365;
            FDdaysInYear.Name = "DAYSINYEAR";
            FormulaData FDtf = SQRT(DTE / FDdaysInYear);
            FDtf.Name = "TF";
            // C + C*(e^x - 1) is just C*e^x: with C 100, IV 0.20 and DTE 30, TF is about 0.2867,
            // EM_UP about 105.90 and EM_DN about 94.43.
            FormulaData FDemUp = C + C * (EXP(iv * FDtf) - 1);
            FDemUp.Name = "EM_UP";
            FormulaData FDemDn = C + C * (EXP(-iv * FDtf) - 1);
            FDemDn.Name = "EM_DN";
            FormulaData FDemUpPlot = REFCDAYS(FDemUp, DTE);
            FDemUpPlot.Name = "REF_EM_UP";
            FDemUpPlot.SetAttrs("Color#8080c0");
            FormulaData FDemDnPlot = REFCDAYS(FDemDn, DTE);
            FDemDnPlot.Name = "REF_EM_DN";
            FDemDnPlot.SetAttrs("Color#8080c0");
            FormulaData FDmid = (FDemUpPlot + FDemDnPlot) / 2;
            FDmid.Name = "MID";
            FDmid.SetAttrs("Color#608080c0");
            // Shading runs between the two referenced bands, the same pair that FDmid averages.
            FormulaData FDrgn = FILLRGN(1, FDemDnPlot, FDemUpPlot);
            FDrgn.SetAttrs("Brush#200000C0");
            return new FormulaPackage(FDemUpPlot, FDemDnPlot, FDmid, FDrgn);
        }

        public override string LongName
        {
            get { return ("Expected Move Bands For Specified DTE, Overlayed over Actual Move");  }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
}
