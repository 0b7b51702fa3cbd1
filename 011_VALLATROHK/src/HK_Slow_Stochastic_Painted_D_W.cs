/*
 * Builds a stochastic oscillator over the same price series at two lookback lengths and returns
 * its smoothed lines with shaded regions for a chart. Run first binds the data provider. It then
 * derives a raw %K from the window's lowest low and highest high and smooths it twice with moving
 * averages. It repeats this with the longer WLB window, and both passes share the N1 and N2
 * smoothing lengths. The fills compare each line with its slower copy and mark stretches where the
 * slower line is above 80 or below 20, next to fixed reference lines at 80, 50 and 20.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
/*
   Local variable            Formula Variable
   ---------------------      ------------------
   open                       Open
   high                       High
   low                        Low
   close                      Close
*/
namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_Slow_Stochastic_Painted_D_W : FormulaBase
    {
        /// <summary>
        /// LB is the window length in bars for the short stochastic and WLB plays the same role for
        /// the longer pass. N1 and N2 are the first and second moving-average lengths, and both
        /// passes use them.
        /// </summary>
        public double LB;
        public double N1;
        public double N2;
        public double WLB;
        public HK_Slow_Stochastic_Painted_D_W()
        {
            //Slow Stochastic Painted D W
            AddParam("LB", "10", "0", "100");
            AddParam("N1", "3", "0", "100");
            AddParam("N2", "3", "0", "100");
            AddParam("WLB", "50", "0", "500");
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            //Daier components
            var K = (CLOSE - LLV(LOW, LB)) / (HHV(H, LB) - LLV(LOW, LB)) * 100; K.Name = "K"; K.SetAttrs("Width2,ColorBlue");
            var D = MA(K, N1); D.Name = "D"; D.SetAttrs("Width2,ColorGreen");
            var DS = MA(D, N2); DS.Name = "DS"; DS.SetAttrs("Width2,ColorBlack");
            //Weekly components
            var WK = (CLOSE - LLV(LOW, WLB)) / (HHV(H, WLB) - LLV(LOW, WLB)) * 100; WK.Name = "WK"; WK.SetAttrs("Width2,ColorBlue");
            var WD = MA(WK, N1); WD.Name = "WD"; WD.SetAttrs("Width2,ColorBlue");
            var WDS = MA(WD, N2); WDS.Name = "WDS"; WDS.SetAttrs("Width2,ColorRed");
            SETTEXTVISIBLE(D, false); SETTEXTVISIBLE(DS, false); SETTEXTVISIBLE(WD, false); SETTEXTVISIBLE(WDS, false);//Hide values on top
            //Shared components
            FormulaData EightyLine = 80; EightyLine.Name = "EightyLine"; EightyLine.SetAttrs("Width2,ColorRed");
            FormulaData FiftyLine = 50; FiftyLine.Name = "FiftyLine"; FiftyLine.SetAttrs("ColorBlack");
            FormulaData twentyLine = 20; twentyLine.Name = "twentyLine"; twentyLine.SetAttrs("Width2,ColorGreen");
            SETTEXTVISIBLE(EightyLine, false); SETTEXTVISIBLE(FiftyLine, false); SETTEXTVISIBLE(twentyLine, false);//Hide values on top
            var DMx = MAX(new FormulaData[] { D, DS }); DMx.Name = "DMx";
            var DMn = MIN(new FormulaData[] { D, DS }); DMn.Name = "DMn";
            var WMx = MAX(new FormulaData[] { WD, WDS }); WMx.Name = "WMx";
            var WMn = MIN(new FormulaData[] { WD, WDS }); WMn.Name = "WMn";
            //Daier painting
            var fr = FILLRGN(D > DS, D, DS); fr.SetAttrs("Brush#300000FF");
            var fr2 = FILLRGN(D < DS, DS, D); fr2.SetAttrs("Brush#30FF0000");
            // Shades from the lower of D and DS up to 80, only on bars where DS is above 80. fr4
            // mirrors this below 20 using the higher of the two lines.
            var fr3 = FILLRGN(DS > 80, DMn, 80); fr3.SetAttrs("Brush#50FFA500");
            var fr4 = FILLRGN(DS < 20, 20, DMx); fr4.SetAttrs("Brush#7000FF00");
            //Weekly painting
            var fr5 = FILLRGN(WD > WDS, WD, WDS); fr5.SetAttrs("Brush#800000FF");
            var fr6 = FILLRGN(WD < WDS, WDS, WD); fr6.SetAttrs("Brush#80FF0000");
            var fr7 = FILLRGN(WDS > 80, WMn, 80); fr7.SetAttrs("Brush#50FFA500");
            var fr8 = FILLRGN(WDS < 20, 20, WMx); fr8.SetAttrs("Brush#7000FF00");
            return new FormulaPackage(new FormulaData[] { D, DS, WD, WDS, EightyLine, FiftyLine, twentyLine, fr, fr2, fr3, fr4, fr5, fr6, fr7, fr8 }, "");
        }


        public override string LongName
        {
            get
            {
                return "Osc";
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
