/*
 * Divides the close by a two-pole Butterworth filter of the open-close midpoint, giving a ratio
 * oscillator B around 1. It adds an EMA signal line of B and a band of B's 30-bar mean plus and
 * minus 1.3185 standard deviations. Fills then mark B against 1 and against its signal.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Close_Divided_Butterworth_Filter : FormulaBase
    {
        public double N;
        public double SIG;
        public HK_Close_Divided_Butterworth_Filter()
        {
            // Defaults are 10 for the filter length and 3 for the signal EMA. The ranges are 0 to
            // 1000 and 0 to 100.
            this.AddParam("N", "10", "0", "1000");
            this.AddParam("Sig", "3", "0", "100");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            
            this.DataProvider = DP;

            // B is above 1 when the close is higher than the filtered midpoint and below 1 when it
            // is lower.
            FormulaData B = C/BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), N);
            
            B.SetAttrs("width2,ColorCyan");
            B.Name = "B";
            FormulaData Signal = EMA(B,SIG);
            
            Signal.SetAttrs("width2,ColorBlue");
            Signal.Name = "Signal";
            // UZ and LZ use the same 30-bar mean and deviation of B, so the band is symmetric
            // around that mean.
            FormulaData UZ = MA(B,30)+1.3185*STD(B,30);
            
            UZ.SetAttrs("Width2,ColorViolet");
            UZ.Name = "UZ";
            FormulaData LZ = MA(B,30)-1.3185*STD(B,30);
            
            LZ.SetAttrs("Width2,ColorViolet");
            LZ.Name = "LZ";
            FormulaData OneLine = (1);
            
            OneLine.SetAttrs("ColorBlack");
            OneLine.Name = "OneLine";
            // Shade1 and Shade2 fill between the 1 line and B, on the bars where B is above 1 and
            // below 1 respectively.
            FormulaData Shade1 = FILLRGN(1 < B, 1 , B );
            
            Shade1.SetAttrs("Brush#33008000");
            FormulaData Shade2 = FILLRGN(1 > B, 1 , B );
                                                
            Shade2.SetAttrs("Brush#33800000");
            
            // Shade3 and Shade4 fill between B and Signal, depending on which of the two is higher
            // on each bar.
            FormulaData Shade3 = FILLRGN(B>Signal,B,Signal);
            Shade3.SetAttrs("Brush#66008000");

            FormulaData Shade4 = FILLRGN(B<Signal,B,Signal);
            
            Shade4.SetAttrs("Brush#66800000");

            // The series are returned in drawing order: lines first, then the four fills.
            return new FormulaPackage(new FormulaData[] { B,Signal,UZ,LZ,OneLine,Shade1,Shade2,Shade3,Shade4});
        }

        public override string LongName
        {
            get { return "Osc"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
