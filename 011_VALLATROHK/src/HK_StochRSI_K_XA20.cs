/*
 * Computes K, the RSI of (O+C)/2 over RSN bars rescaled between its LLV and HHV over PER1 bars.
 * Run returns a package holding only Event, the CROSSABOVE of K against the constant 20. Signal,
 * the three fixed lines and the 34-bar band are built and styled but are not inputs to Event.
 * Changing SIG therefore leaves the output as it is.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_StochRSI_K_XA20:FormulaBase 
    {
        /// <summary>
        /// Window length for LLV and HHV; together with RSN it is all that Event depends on.
        /// </summary>
        public double PER1;
        public double RSN;
        public double SIG;
        public HK_StochRSI_K_XA20()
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
            // For example, A = 48 with LLV 40 and HHV 80 over PER1 bars gives 8/40*100 = 20,
            // exactly the level Event tests.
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
            FormulaData LowerZone = MA(K, 34)- (double)1.3185 * STD(K, 34);
            LowerZone.Name="LowerZone";
            LowerZone.SetAttrs("Width2,ColorViolet");
            // The level is the literal 20, not twentyLine, so changing twentyLine would not move
            // this test.
            FormulaData Event = CROSSABOVE(K, 20);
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
