/*
 * Computes a two-speed percentage price oscillator on the midpoint of open and close, and returns
 * only a crossover Event series. The constructor registers four integer periods with defaults and
 * ranges, and Run reads the N1–N4 fields as EMA lengths. Run builds WM and DM as percentage gaps
 * between EMA pairs, sums them into Comb, and signals where Comb crosses below WM.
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
    public class HK_W_D_Percentage_Price_Osc_OC_Short : FormulaBase
    {
        public double N1;
        public double N2;
        public double N3;
        public double N4;

        public HK_W_D_Percentage_Price_Osc_OC_Short()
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
            // HK_W_D_Percentage_Price_Osc_OC_Short
            //
            // HK_W_D_Percentage_Price_Osc_OC_Short: Event
            // Variables N1 = 60, N2 = 130, N3 = 12, N4 = 26
            // A = (O + C) / 2
            // WM = (EMA(A, N1) - EMA(A, N2)) / EMA(A, N2) * 100; Width2, ColorRed
            // DM = (EMA(A, N3) - EMA(A, N4)) / EMA(A, N2) * 100
            // Comb = WM + DM; Width2, ColorBlue
            // Event = CROSSBELOW(Comb, WM); Width2, ColorRED
            FormulaData A_ = ((O + C) / 2);
            A_.Name = "A";
            // WM and DM both divide by the slow N2 EMA, so they share one percent base; for
            // example, EMA60 at 102 and EMA130 at 100 give WM = 2, and EMA12 at 101 and EMA26 at
            // 100.5 give DM = 0.5.
            FormulaData WM_ = (((EMA(A_, N1) - EMA(A_, N2)) / EMA(A_, N2)) * 100);
            WM_.Name = "WM";
            WM_.SetAttrs("Width2,ColorRed");
            FormulaData DM_ = (((EMA(A_, N3) - EMA(A_, N4)) / EMA(A_, N2)) * 100);
            DM_.Name = "DM";
            FormulaData Comb_ = (WM_ + DM_);
            Comb_.Name = "Comb";
            Comb_.SetAttrs("Width2,ColorBlue");
            // Comb minus WM is exactly DM, so Comb sits below WM only while DM is negative, and
            // the cross tracks DM turning from positive to negative; WM and Comb carry plot
            // attributes, but only Event is returned.
            FormulaData Event_ = CROSSBELOW(Comb_, WM_);
            Event_.Name = "Event";            
            Event_.SetAttrs("Width2,ColorRED");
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
