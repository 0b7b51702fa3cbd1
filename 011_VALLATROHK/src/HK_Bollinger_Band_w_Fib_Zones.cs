/*
 * Plots a moving-average midline of closes with upper and lower bands set P standard deviations
 * away over N bars, then shades three Fibonacci-ratio zones between the bands. Run builds each
 * series from the previous ones in one pass: the bands, then their width, then four levels
 * measured down from the upper band, then the fills. Only the midline, both bands and the three
 * fills are returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Bollinger_Band_w_Fib_Zones : FormulaBase
    {
        public double N;
        public double P;

        public HK_Bollinger_Band_w_Fib_Zones()
        {
            AddParam("N", "20", "5", "300");
            AddParam("P", "2", ".1", "10");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            var Mid = MA(CLOSE, N);
            Mid.Name = "MID";
            Mid.SetAttrs("ColorBlack");
            // HL and LL sit the same distance either side of Mid, so Mid is exactly halfway
            // between them and the levels below mirror around it.
            var HL = Mid + P * STDP(CLOSE, N);
            HL.Name = "HL";
            HL.SetAttrs("width2,colorBlack");
            var LL = Mid - P * STDP(CLOSE, N);
            LL.Name = "LL";
            LL.SetAttrs("width2,colorBlack");
            var Dist = HL - LL;
            Dist.Name = "dist";
            // Each level is HL minus a fraction of the width, and 0.236 pairs with 0.764 as 0.382
            // does with 0.618, so Lf equals LL plus 0.236 of Dist. With HL 110 and LL 90, Dist is
            // 20 and the levels are 105.28, 102.36, 97.64 and 94.72.
            var Hf = HL - Dist * 0.236;
            Hf.Name = "hf";
            var Cfh = HL - Dist * 0.382;
            Cfh.Name = "cfh";
            var Cfl = HL - Dist * 0.618;
            Cfl.Name = "cfl";
            var Lf = HL - Dist * 0.764;
            Lf.Name = "lf";
            // The condition 1 fills every bar, and the outer two zones share one brush.
            var FillR1 = FILLRGN(1, HL, Hf);
            FillR1.SetAttrs("ExtendLR,Brush#20FFA500");
            var FillR2 = FILLRGN(1, Cfh, Cfl);
            FillR2.SetAttrs("ExtendLR,Brush#60B0C4DE");
            var FillR3 = FILLRGN(1, LL, Lf);
            FillR3.SetAttrs("ExtendLR,Brush#20FFA500");
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(Mid, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(Hf, false);
            SETTEXTVISIBLE(Cfh, false);
            SETTEXTVISIBLE(Cfl, false);
            SETTEXTVISIBLE(Lf, false);
            return new FormulaPackage(new FormulaData[] { Mid, HL, LL, FillR1, FillR2, FillR3 }, "");
        }

        public override string LongName
        {
            get { return "Plot on Price"; }
        }

        public override string Description
        {
            get { return ""; }
        }

    }
}
