/*
 * Builds a chart overlay of seven price bands and colored price bars from the data provider, with
 * every period and threshold fixed in code. A Long/Short state taken from PercentB and PercentBChg
 * formulas decides, per bar, whether the bands sit below recent highs or above recent lows, and
 * six fills shade the gaps between neighbouring bands. The same state, together with whether the
 * close rose, splits the bars into four colored series, and all of it is returned in one
 * FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class Color_HK_Tsunami_20_w_Dev_Stop: FormulaBase
    {
        public Color_HK_Tsunami_20_w_Dev_Stop()
        {
         
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is assigned before any series is built, since FML, H, L and CLOSE below
            // are computed from it.
            base.DataProvider = DP;

            var cond1 = FML("PercentBChg(20,2)") >= 0.4; cond1.Name="Cond1";
            var cond2 = FML("PercentB(20,2)") >= 0.4; cond2.Name="Cond2";
            // Long holds whenever either the %B change or %B itself is at least 0.4.
            var longCond = cond1 | cond2; longCond.Name="Long";
            longCond.SetAttrs("Width2,ColorBlack");
            var cond3 = FML("PercentBChg(20,2)") <= -0.4; cond3.Name="Cond3";
            var cond4 = FML("PercentB(20,2)") >= 0.4; cond4.Name="Cond4";
            var cond5 = FML("PercentB(20,2)") <= 0.4; cond5.Name="Cond5";
            // C# & binds tighter than |, so Short is (Cond3 and Cond4) or Cond5. Cond4 repeats
            // Cond2, and at %B of exactly 0.4 both Cond2 and Cond5 hold, so Long and Short are on
            // together.
            var shortCond = cond3 & cond4 | cond5; shortCond.Name="Short";
            shortCond.SetAttrs("Width2,ColorBlack");
            // AVTR and SD are the 20-bar average and standard deviation of the two-bar range,
            // meaning the highest high minus the lowest low over two bars.
            var avtr0 = MA(HHV(H, 2)-LLV(L, 2), 20); avtr0.Name="AVTR";
            var sdtr0 = STD(HHV(H, 2)-LLV(L, 2), 20); sdtr0.Name="SD";
            // Trace with AVTR 4 and SD 1: BLV7 is the 20-bar high of H-7, BLV4 of H-4 and BLV1 of
            // H-1, while BrV7 is the 20-bar low of L+7, BrV4 of L+4 and BrV1 of L+1. Band 7
            // therefore sits farthest from price on either side.
            var blv7 = HHV(H-(avtr0)-3*((sdtr0)),20); blv7.Name="BLV7";
            var brv7 = LLV(L+(avtr0)+3*((sdtr0)),20); brv7.Name="BrV7";
            var blv6 = HHV(H-(avtr0)-(2)*((sdtr0)),20); blv6.Name="BLV6";
            var brv6 = LLV(L+(avtr0)+2*((sdtr0)),20); brv6.Name="BrV6";
            var blv5 = HHV(H-(avtr0)-((sdtr0)),20); blv5.Name="BLV5";
            var brv5 = LLV(L+(avtr0)+((sdtr0)),20); brv5.Name="BrV5";
            var blv4 = HHV(H-(avtr0),20); blv4.Name="BLV4";
            var brv4 = LLV(L+(avtr0),20); brv4.Name="BrV4";
            var blv3 = HHV(H-(avtr0)+((sdtr0)),20); blv3.Name="BLV3";
            var brv3 = LLV(L+(avtr0)-((sdtr0)),20); brv3.Name="BrV3";
            var blv2 = HHV(H-(avtr0)+2*((sdtr0)),20); blv2.Name="BLV2";
            var brv2 = LLV(L+(avtr0)-2*((sdtr0)),20); brv2.Name="BrV2";
            var blv1 = HHV(H-(avtr0)+3*((sdtr0)),20); blv1.Name="BLV1";
            var brv1 = LLV(L+(avtr0)-3*((sdtr0)),20); brv1.Name="BrV1";
            // Band Indicator
            var val7 = IF(longCond==1,blv7,brv7); val7.Name="Val7";
            val7.SetAttrs("ColorBlack");
            var val6 = IF(longCond==1,blv6,brv6); val6.Name="Val6";
            val6.SetAttrs("ColorBlue");
            var val5 = IF(longCond==1,blv5,brv5); val5.Name="Val5";
            val5.SetAttrs("ColorCyan");
            var val4 = IF(longCond==1,blv4,brv4); val4.Name="Val4";
            val4.SetAttrs("ColorRed");
            var val3 = IF(longCond==1,blv3,brv3); val3.Name="Val3";
            val3.SetAttrs("ColorGreen");
            var val2 = IF(longCond==1,blv2,brv2); val2.Name="Val2";
            val2.SetAttrs("ColorLime");
            var val1 = IF(longCond==1,blv1,brv1); val1.Name="Val1";
            val1.SetAttrs("ColorGold");
            // Each fill spans two neighbouring bands, giving six fills for seven bands, and it
            // flips along with them.
            var fill1 = FILLRGN(1,val1,val2);
            fill1.SetAttrs("Brush#45FFD700");
            var fill2 = FILLRGN(1,val2,val3);
            fill2.SetAttrs("Brush#55ADFF2F");
            var fill3 = FILLRGN(1,val3,val4);
            fill3.SetAttrs("Brush#35008000");
            var fill4 = FILLRGN(1,val4,val5);
            fill4.SetAttrs("Brush#30FF0000");
            var fill5 = FILLRGN(1,val5,val6);
            fill5.SetAttrs("Brush#2000FFFF");
            var fill6 = FILLRGN(1,val6,val7);
            fill6.SetAttrs("Brush#30D3D3D3");
            // Colorboard
            var closeUp = CLOSE>=REF(CLOSE,1); closeUp.Name="Closeup";
            var closeDn = CLOSE<REF(CLOSE,1); closeDn.Name="CloseDn";
            // Long and Short act as 0/1 here, so Long < Short holds only when Short is on and Long
            // is off. AA1 and AA2 give red bars in that state, and AA3 and AA4 give blue bars
            // otherwise, including when both are on. Non-matching bars become NaN, so at most one
            // of the four draws a given bar.
            var aa1 = IF(longCond < shortCond & closeUp,STOCK,double.NaN); aa1.Name="AA1";
            aa1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var aa2 = IF(longCond < shortCond & closeDn,STOCK,double.NaN); aa2.Name="AA2";
            aa2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var aa3 = IF(longCond >= shortCond & closeUp,STOCK,double.NaN ); aa3.Name="AA3";
            aa3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var aa4 = IF(longCond >= shortCond & closeDn,STOCK,double.NaN ); aa4.Name="AA4";
            aa4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

            // Text is switched off for the bar and band series but not for the fills.
            SETTEXTVISIBLE(aa1 , false);
            SETTEXTVISIBLE(aa2 , false);
            SETTEXTVISIBLE(aa3 , false);
            SETTEXTVISIBLE(aa4 , false);
            SETTEXTVISIBLE(val7 , false);
            SETTEXTVISIBLE(val6 , false);
            SETTEXTVISIBLE(val5 , false);
            SETTEXTVISIBLE(val4 , false);
            SETTEXTVISIBLE(val3 , false);
            SETTEXTVISIBLE(val2 , false);
            SETTEXTVISIBLE(val1 , false);
            // The package lists the bands first, then the fills, then the four bar series.
            return new FormulaPackage(
                new FormulaData[]
                {
                val7 , val6 , val5 , val4 , val3 , val2 , val1 ,  fill1 , fill2 , fill3 , fill4 , fill5 , fill6 , aa1 , aa2 , aa3 , aa4
                },
                "");
        }

        public override string LongName { get { return "Bands"; } }
        public override string Description { get { return "";}} }
}
