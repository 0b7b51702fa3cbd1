/*
 * Computes an efficiency ratio, the net close change divided by the summed bar-to-bar changes over
 * N bars, together with an AN-period SMA of it. The ratio and its SMA then drive the seven-band
 * overlay and the colored bars. The sign of the ratio chooses bands below highs or above lows, and
 * the ratio against its SMA chooses red or blue bars. Both ratio lines, the bands, the fills and
 * the bar series are returned in one FormulaPackage.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class Color_Kaufman_Efficiency_Ratio_w_Dev_Stop : FormulaBase
    {
        /// <summary>
        /// These fields share their names with the integer parameters registered in the
        /// constructor. Run reads AN as the smoothing period and N as the ratio lookback.
        /// </summary>
        public System.Double AN;
        public System.Double N;

        public Color_Kaufman_Efficiency_Ratio_w_Dev_Stop()
        {
            AddParam("AN", "5", "1", "100", "", FormulaParamType.Integer);
            AddParam("N", "50", "0", "200", "", FormulaParamType.Integer);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;

            // Example with N = 3 and closes 10, 11, 10, 12: Netchg = 12 - 10 = 2 and SumChg = 1 +
            // 1 + 2 = 4, so Data1 = 0.5. The net move can't exceed the summed moves, so Data1
            // stays between -1 and 1 and is rounded to two places.
            var netchg0 = CLOSE - REF(CLOSE,N); netchg0.Name="Netchg";
            var sumchg0 = SUM(ABS(CLOSE-REF(CLOSE,(1))),N); sumchg0.Name="SumChg";
            var kerdata1 = ROUND((netchg0)/(sumchg0),2); kerdata1.Name="Data1";
            kerdata1.SetAttrs("width2,Colorblue");
            // Data2 smooths Data1 over AN bars, and the colored bars below compare the two.
            var kerdata2 = SMA((kerdata1),AN); kerdata2.Name="Data2";
            kerdata2.SetAttrs("width2,ColorRed");
            // AVTR, SD and the fourteen BLV/BrV bands are built as in the Tsunami formula. With
            // AVTR 4 and SD 1, BLV7 is the 20-bar high of H-7 and BrV1 is the 20-bar low of L+1.
            var avtr0 = MA(HHV(H, 2)-LLV(L, 2), 20); avtr0.Name="AVTR";
            var sdtr0 = STD(HHV(H, 2)-LLV(L, 2), 20); sdtr0.Name="SD";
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
            var val7 = IF((kerdata1>=0),blv7,brv7); val7.Name="Val7";
            val7.SetAttrs("ColorBlack");
            var val6 = IF((kerdata1>=0),blv6,brv6); val6.Name="Val6";
            val6.SetAttrs("ColorBlue");
            var val5 = IF((kerdata1>=0),blv5,brv5); val5.Name="Val5";
            val5.SetAttrs("ColorCyan");
            var val4 = IF((kerdata1>=0),blv4,brv4); val4.Name="Val4";
            val4.SetAttrs("ColorRed");
            var val3 = IF((kerdata1>=0),blv3,brv3); val3.Name="Val3";
            val3.SetAttrs("ColorGreen");
            var val2 = IF((kerdata1>=0),blv2,brv2); val2.Name="Val2";
            val2.SetAttrs("ColorLime");
            var val1 = IF((kerdata1>=0),blv1,brv1); val1.Name="Val1";
            val1.SetAttrs("ColorGold");
            // Six fills shade the gaps between neighbouring bands and follow the same flip.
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
            // Data1 below Data2 gives red bars, and at or above gives blue. Within each color,
            // CloseUp takes the white brush and CloseDn the colored one. Non-matching bars become
            // NaN, so at most one of the four draws a given bar.
            var aa1 = IF(kerdata1<kerdata2 & closeUp,STOCK,double.NaN ); aa1.Name="AA1";
            aa1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var aa2 = IF(kerdata1<kerdata2 & closeDn,STOCK,double.NaN ); aa2.Name="AA2";
            aa2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var aa3 = IF(kerdata1>=kerdata2 & closeUp,STOCK,double.NaN ); aa3.Name="AA3";
            aa3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var aa4 = IF(kerdata1>=kerdata2 & closeDn,STOCK,double.NaN ); aa4.Name="AA4";
            aa4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

            // Only the bar and band series lose their text, while Data1 and Data2 keep theirs.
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
            // The two ratio lines come first in the package, ahead of the bands, the fills and the
            // bars.
            return new FormulaPackage(
                new FormulaData[]
                {
                kerdata1 , kerdata2 , val7 , val6 , val5 , val4 , val3 , val2 , val1 ,  fill1 , fill2 , fill3 , fill4 , fill5 , fill6 , aa1 , aa2 , aa3 , aa4
                },
                "");
        }

        public override string LongName { get { return "bands"; } }
        public override string Description { get { return "";}} }
}
