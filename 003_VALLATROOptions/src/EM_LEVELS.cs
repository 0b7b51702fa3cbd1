using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.Options
{
    //
    // This script calculates and plots the EM implied volatility bands levels based on a specified DTE.
    //
    /// <summary>
    /// This script calculates and plots the EM implied volatility bands levels based on a specified DTE.
    /// </summary>
    [UserCategory("Options")]
    [PremiumScript]
    [Timeframes(Expression = ">=D")]
    
public class EM_LEVELS : FormulaBase
    {
        public double DTE;
        
        public EM_LEVELS()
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

            FormulaData iv = ER_EXTRA_DATA(("IV" + DTE.ToString())) / 100;
            iv.Name = "IV";
            // This is the calendar-day year, so the time factor is sqrt(DTE/365).
            FormulaData days = 365;
            days.Name = "DAYSINYEAR";
            FormulaData FDtf = SQRT(DTE / days);
            FDtf.Name = "TF";
            // Unlike EM_BANDS, these are dollar offsets from the close, not price levels. With
            // close 100, iv 0.20 and DTE 30, the upper offset is about +5.9 and the lower about
            // -5.6.
            FormulaData emUp = C * (EXP(iv * FDtf) - 1);
            emUp.Name = "EM_UP";
            emUp.SetAttrs("colorblue");
            FormulaData emDn = C * (EXP(-iv * FDtf) - 1);
            emDn.Name = "EM_DN";
            emDn.SetAttrs("colorblue");
            // The offset from the last bar is held as a constant line across the whole chart.
            FormulaData plotEmUp = (FormulaData)emUp.LASTVALUE;
            plotEmUp.Name = "EMU_LV";
            plotEmUp.SetAttrs("colorgreen");
            FormulaData plotEmDn = (FormulaData)emDn.LASTVALUE;
            plotEmDn.Name = "EMD_LV";
            plotEmDn.SetAttrs("colorred");
            // A zero line gives the up and down offsets a reference.
            SETHLINE(0);
            return new FormulaPackage(emUp, emDn, plotEmUp, plotEmDn);
        }

        public override string LongName
        {
            get { return ("Expected Move Upper and Lower Levels For Specified DTE");  }
        }
        public override string Description
        {
            get { return ""; }
        }

    }
}
