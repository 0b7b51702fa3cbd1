using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.Options
{
    //
    // This calculates and plots the EM implied volatility bands based on a specified DTE, number of trading and the implied
    // volatility option.
    // It shows the percent of days the close is inside the expected volatility bands.
    //
    /// <summary>
    /// This calculates and plots the EM implied volatility bands based on a specified DTE, number of trading days, and the implied volatility option <br />
    /// It shows the percent of days the close is inside the expected volatility bands.
    /// </summary>
    [UserCategory("Options")]
    [PremiumScript]
    [Timeframes(Expression = ">=D")]
    
    public class EM_VS_ACTUAL_PCT : FormulaBase
    {
        public double DTE;
        public double PERIOD;

        public EM_VS_ACTUAL_PCT()
            : base()
        {
            AddParam("DTE", "30", "0", "10000");
            AddParam("PERIOD", "252", "0", "10000");
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Initialize and validate inputs
            DataProvider = DP;
            PREMIUM();
            TIMEFRAMES(">=D");

            // The key is "IV" plus DTE's text, and the value is scaled from a percentage to a
            // fraction. A non-integer DTE produces a key that may not exist.
            FormulaData iv = ER_EXTRA_DATA(("IV" + DTE.ToString())) / 100;
            iv.Name = "IV";
            FormulaData FDdaysInYear = 365;
            FDdaysInYear.Name = "DAYSINYEAR";
            // This is the calendar-day time factor sqrt(DTE/365).
            FormulaData FDtf = SQRT(DTE / FDdaysInYear);
            FDtf.Name = "TF";
            FormulaData FDemUp = C + C * (EXP(iv * FDtf) - 1);
            FDemUp.Name = "EM_UP";
            FDemUp.SetAttrs("colorblue,width2");
            FormulaData FDemDn = C + C * (EXP(-iv * FDtf) - 1);
            FDemDn.Name = "EM_DN";
            FDemDn.SetAttrs("colorblue,width2");
            // The band from DTE calendar days ago is set against today's close, so the test is
            // whether price ended inside the move that had been forecast.
            FormulaData FDemUpPlot = REFCDAYS(FDemUp, DTE);
            FDemUpPlot.Name = "REF_EM_UP";
            FDemUpPlot.SetAttrs("colorblue,width2");
            FormulaData FDemDnPlot = REFCDAYS(FDemDn, DTE);
            FDemDnPlot.Name = "REF_EM_DN";
            FDemDnPlot.SetAttrs("colorblue,width2");
            // This is 1 when the close lies within the earlier band, bounds included, and 0
            // otherwise.
            FormulaData FDcond = (C <= FDemUpPlot & C >= FDemDnPlot);
            FDcond.Name = "COND";
            FormulaData FDinEM = COUNT(FDcond, PERIOD);
            FDinEM.Name = "NUM";
            // The denominator is PERIOD, not the number of bars available, so early bars
            // understate the percentage. With PERIOD at 0, the division has no meaningful result.
            // For example, 200 days inside out of 252 gives about 79.4.
            FormulaData FDpctInEM = IF(ISDEF(C), (100 * FDinEM / PERIOD), double.NaN);
            FDpctInEM.Name = "PCT_INSIDE";
            // This scales the current inside flag to 0 or 100 so it shares the axis with the
            // percentage and can be filled down to zero.
            FormulaData FDinEMPlot = FDcond * 100;
            FDinEMPlot.Name = "INSIDE_NOW";
            FormulaData FDrgn = FILLRGN(FDinEMPlot, FDinEMPlot, 0);
            FDrgn.SetAttrs("Brush#20808000");
            return new FormulaPackage(FDpctInEM, FDinEMPlot, FDrgn);
        }

        public override string LongName
        {
            get { return ("Expected Move (Actual Move % Inside Expected Move over defined period)");  }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
}
