/*
 * Plots two sets of bands around moving averages of the close: an inner set of period N and an
 * outer set of period N2, each P population standard deviations wide. The inner bands are split by
 * Fibonacci ratios into three shaded zones, one at each band edge and one in the middle. The
 * fields N, N2 and P share names with the parameters registered in the constructor and are read in
 * Run.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategoryAttribute("HK")]
	public class HK_Dual_Bollinger_Bands_w_Fib_Zones : FormulaBase
    {

        public double N;
        public double N2;
        public double P;

  

        public HK_Dual_Bollinger_Bands_w_Fib_Zones()
        {
            AddParam("N", "20", "5", "300", "", FormulaParamType.NORMAL);
            AddParam("N2", "60", "20", "500", "", FormulaParamType.NORMAL);
            AddParam("P", "2", ".1", "10", "", FormulaParamType.NORMAL);


      
        }


        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData MID = MA(CLOSE, N);
            MID.Name = "MID";
            MID.SetAttrs("ColorBlack");
            // HL and LL sit P deviations on either side of MID; with MID = 100, P = 2 and STDP =
            // 5, they are 110 and 90.
            FormulaData HL = MID + P * STDP(CLOSE, N);
            HL.Name = "HL";
  
            HL.SetAttrs("width2,colorBlack");
            FormulaData LL = MID - P * STDP(CLOSE, N);
            LL.Name = "LL";
        
            LL.SetAttrs("width2,colorBlack");
            FormulaData MID2 = MA(CLOSE, N2);
            MID2.Name = "MID2";
            MID2.SetAttrs("ColorBlue");
            FormulaData HL2 = MID2 + P * STDP(CLOSE, N2);
            HL2.Name = "HL2";
         
            HL2.SetAttrs("width3,colorRed");
            FormulaData LL2 = MID2 - P * STDP(CLOSE, N2);
            LL2.Name = "LL2";
            
            LL2.SetAttrs("width3,colorRed");

            // The levels are measured down from HL as fractions of the band width. With HL = 110
            // and LL = 90, dist = 20 gives hf = 105.28, cfh = 102.36, cfl = 97.64 and lf = 94.72.
            // Since .236 + .764 and .382 + .618 both equal 1, the levels mirror each other around
            // MID.
            FormulaData dist = HL - LL;
            dist.Name = "dist";
            FormulaData hf = HL - dist * .236;
            hf.Name = "hf";
            FormulaData cfh = HL - dist * .382;
            cfh.Name = "cfh";

            FormulaData cfl = HL - dist * .618;
            cfl.Name = "cfl";
            FormulaData lf = HL - dist * .764;
            lf.Name = "lf";
            // A condition of 1 shades every bar: the top zone spans HL to hf, the middle zone cfh
            // to cfl and the bottom zone LL to lf.
            FormulaData high1 = FILLRGN(1, HL, hf);
            high1.SetAttrs("ExtendLR,Brush#20FFA500");
            FormulaData mid = FILLRGN(1, cfh, cfl);
            mid.SetAttrs("ExtendLR,Brush#60B0C4DE");
            FormulaData low = FILLRGN(1, LL, lf);
            low.SetAttrs("ExtendLR,Brush#20FFA500");

            // Text is hidden for the inner lines and the zone edges; hf, cfh, cfl and lf are not
            // in the package and appear only as fill boundaries.
            base.SETTEXTVISIBLE(HL, false);
            base.SETTEXTVISIBLE(MID, false);
            base.SETTEXTVISIBLE(LL, false);
            base.SETTEXTVISIBLE(hf, false);
            base.SETTEXTVISIBLE(cfh, false);
            base.SETTEXTVISIBLE(cfl, false);
            base.SETTEXTVISIBLE(lf, false);

            return new JalveVel.Edge.Scripting.FormulaPackage(new FormulaData[] { MID, 
                                                                                   HL, 
                                                                                   LL, 
                                                                                   MID2, 
                                                                                   HL2, 
                                                                                   LL2, 
                                                                                   high1, 
                                                                                   mid, 
                                                                                   low});
        }
        public override string LongName
        {
            get { return "Plot on Price"; }
        }
        public override string Description
        {
            get { return string.Empty; }
        }
    }
}
