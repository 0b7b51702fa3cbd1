/*
 * Builds a percentage price oscillator from closing prices and returns a single Event series. The
 * constructor registers four integer periods, and Run reads the N1–N4 fields as EMA lengths. Run
 * turns two EMA gaps into percentages of the slow N2 EMA, adds them, and flags where the sum
 * crosses below the slower gap.
 */
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Timers;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_W_D_Percentage_Price_Osc_Short : FormulaBase
    {
        public double N1;
        public double N2;
        public double N3;
        public double N4;

        public HK_W_D_Percentage_Price_Osc_Short()
            : base()
        {
            AddParam("N1", "60", "0", "500", "", FormulaParamType.INT);
            AddParam("N2", "130", "0", "700", "", FormulaParamType.INT);
            AddParam("N3", "12", "0", "100", "", FormulaParamType.INT);
            AddParam("N4", "26", "0", "200", "", FormulaParamType.INT);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // HK_W_D_Percentage_Price_Osc_Short
            //
            // HK_W_D_Percentage_Price_Osc_Short: Event
            // Variables N1 = 60, N2 = 130, N3 = 12, N4 = 26
            // WM = (EMA(C, N1) - EMA(C, N2)) / EMA(C, N2) * 100; Width2, ColorRed
            // DM = (EMA(C, N3) - EMA(C, N4)) / EMA(C, N2) * 100
            // Comb = WM + DM; Width2, ColorBlue
            // Event = CROSSBELOW(Comb, WM); Width2, ColorRed
            FormulaData WM_ = (((EMA(C, N1) - EMA(C, N2)) / EMA(C, N2)) * 100);
            WM_.Name = "WM";
            WM_.SetAttrs("Width2,ColorRed");
            // DM is also divided by the N2 EMA, so both terms share one percent base and can be
            // added directly into Comb.
            FormulaData DM_ = (((EMA(C, N3) - EMA(C, N4)) / EMA(C, N2)) * 100);
            DM_.Name = "DM";
            FormulaData Comb_ = (WM_ + DM_);
            Comb_.Name = "Comb";
            Comb_.SetAttrs("Width2,ColorBlue");
            // Because Comb minus WM equals DM, the cross below WM follows DM turning negative;
            // only Event is returned, although WM and Comb carry plot attributes.
            FormulaData Event_ = CROSSBELOW(Comb_, WM_);
            Event_.Name = "Event";            
            Event_.SetAttrs("Width2,ColorRed");
            return new FormulaPackage(new [] { Event_}, "");
        }

        public override string LongName
        {
            get
            {
                return "Event";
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
