/*
 * Plots an oscillator K: RSI((O+C)/2, RSN) rescaled between LLV and HHV over PER1 bars. Signal is
 * MA of K over SIG bars. Run also builds fixed lines at 80, 50 and 20, and a band at MA(K, 34)
 * plus or minus 1.3185 times STD(K, 34). Four filled regions shade K against 50 and against
 * Signal. Run returns all eleven of these series in one package under the LongName Osc.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_StochRSI_K:FormulaBase 
    {
        public double PER1;
        public double RSN;
        public double SIG;
        public HK_StochRSI_K()
        {
            AddParam("Per1", "14", "0", "100", "", FormulaParamType.Double);
            AddParam("RSN", "14", "0", "100", "", FormulaParamType.Double);
            AddParam("Sig", "3", "0", "100", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            FormulaData A =RSI((O+C)/2, RSN);
            A.Name="A";
            // For example, A = 55 in a PER1 window whose LLV is 35 and HHV is 75 gives 20/40*100 =
            // 50.
            FormulaData K = (A- LLV(A, PER1))/(HHV(A, PER1)- LLV(A, PER1))*100;
            K.Name="K";
            K.SetAttrs("Width2,ColorBlack");
            FormulaData Signal = MA(K, SIG);
            Signal.Name="Signal";
            Signal.SetAttrs("Width2,ColorBlue");
            FormulaData EightyLine = 80;
            EightyLine.Name="EightyLine";
            EightyLine.SetAttrs("ColorRed");
            FormulaData FiftyLine = 50;
            FiftyLine.Name="FiftyLine";
            FiftyLine.SetAttrs("ColorBlack");
            FormulaData twentyLine = 20;
            twentyLine.Name="twentyLine";
            twentyLine.SetAttrs("ColorGreen");
            // For example, with MA 50 and STD 10, UpperZone is 63.185 and LowerZone is 36.815.
            FormulaData UpperZone = MA(K, 34)+ (double)1.3185 * STD(K, 34);
            UpperZone.Name="UpperZone";
            UpperZone.SetAttrs("Width2,ColorViolet");
            FormulaData LowerZone = MA(K, 34)- (double)1.3185 * STD(K, 34);
            LowerZone.Name="LowerZone";
            LowerZone.SetAttrs("Width2,ColorViolet");
            // With K at or above 50, the region runs from MIN(K, Signal) to 50. For example, K 70
            // and Signal 65 give 65 to 50, so the region stops at whichever line is nearer 50. K
            // exactly 50 falls in this case, not the next.
            FormulaData FourthZoneAbove = FILLRGN(K>=50, MIN(K, Signal), 50);
            FourthZoneAbove.SetAttrs("ExtendLR,Brush#33008000");
            // Mirror of the region above for K under 50, using MAX instead. For example, K 30 and
            // Signal 35 give 35 to 50.
            FormulaData FourthZoneBelow = FILLRGN(K<50, MAX(K, Signal), 50);
            FourthZoneBelow.SetAttrs("ExtendLR,Brush#33800000");
            // These two regions span the gap between K and Signal, split by which line is higher.
            // On bars where K equals Signal, neither condition holds.
            FormulaData FifthZoneAbove = FILLRGN(K>Signal, K, Signal);
            FifthZoneAbove.SetAttrs("Brush#66008000");
            FormulaData FifthZoneBelow = FILLRGN(K<Signal, K, Signal);
            FifthZoneBelow.SetAttrs("Brush#66800000");
            return new FormulaPackage(new FormulaData[]{K, Signal, EightyLine, FiftyLine, twentyLine, UpperZone, LowerZone, FourthZoneAbove, FourthZoneBelow, FifthZoneAbove, FifthZoneBelow}, "");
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
