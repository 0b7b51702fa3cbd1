/*
 * Computes K, the RSI of (O+C)/2 over RSN bars rescaled between its LLV and HHV over PER1 bars. K
 * is then compared with LowerZone, a moving lower line at MA(K, 34) minus 1.3185 times STD(K, 34).
 * Run returns a package holding only Event, the CROSSABOVE of K against that line. Signal and the
 * fixed lines are built and styled but do not feed Event, so SIG does not change the output.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_StochRSI_K_XALZ:FormulaBase 
    {
        public double PER1;
        public double RSN;
        public double SIG;
        public HK_StochRSI_K_XALZ()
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
            // For example, A = 50 with LLV 30 and HHV 70 gives 20/40*100 = 50.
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
            FormulaData UpperZone = MA(K, 34)+ (double)1.3185 * STD(K, 34);
            UpperZone.Name="UpperZone";
            UpperZone.SetAttrs("Width2,ColorViolet");
            // For example, MA(K, 34) of 50 and STD(K, 34) of 10 give 50 - 13.185 = 36.815, so the
            // level Event tests moves with K's recent mean and spread.
            FormulaData LowerZone = MA(K, 34)- (double)1.3185 * STD(K, 34);
            LowerZone.Name="LowerZone";
            LowerZone.SetAttrs("Width2,ColorViolet");
            // Unlike the fixed-level events, the line compared here is itself derived from K over
            // 34 bars.
            FormulaData Event = CROSSABOVE(K, LowerZone);
            Event.Name="Event";
            Event.SetAttrs("Width2,ColorGreen");
            return new FormulaPackage(new FormulaData[]{Event}, "");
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
