/*
 * Builds an oscillator from RSI((O+C)/2, RSN), rescales it against LLV and HHV over PER1 bars into
 * k, and averages the same rescaled series over PER2 bars into d. From d it builds Signal, three
 * fixed lines and a band made of UpperZone and LowerZone. Run returns a package holding only
 * Event, the CROSSBELOW of d against UpperZone. The other series are named and styled in Run but
 * are not placed in the package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_StochRSI_D_XBUZ:FormulaBase 
    {
        /// <summary>
        /// Window length for LLV and HHV, used by both k and d.
        /// </summary>
        public double PER1;
        /// <summary>
        /// Averaging length that turns the rescaled series into d.
        /// </summary>
        public double PER2;
        public double RSN;
        public double SIG;
        public HK_StochRSI_D_XBUZ()
        {
            AddParam("Per1", "14", "0", "100", "", FormulaParamType.Double);
            AddParam("Per2", "3", "0", "100", "", FormulaParamType.Double);
            AddParam("RSN", "14", "0", "100", "", FormulaParamType.Double);
            AddParam("Sig", "3", "0", "100", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            FormulaData a =RSI((O+C)/2, RSN);
            a.Name="A";
            // Places a inside its PER1-bar range. For example, a = 60, LLV 40 and HHV 80 give
            // (60-40)/(80-40)*100 = 50, so when HHV is above LLV the result stays between 0 and
            // 100.
            FormulaData k = (a- LLV(a, PER1))/(HHV(a, PER1)- LLV(a, PER1))*100;
            k.Name="K";
            // Repeats the expression used for k rather than reading k, so d is MA of that series
            // over PER2.
            FormulaData d = MA((a- LLV(a, PER1))/(HHV(a, PER1)- LLV(a, PER1))*100, PER2);
            d.Name="D";
            d.SetAttrs("Width2,ColorBlack");
            FormulaData Signal = MA(d, SIG);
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
            // The band is symmetric about MA(d, 34). For example, MA 50 and STD 10 give 63.185
            // here and 36.815 for LowerZone.
            FormulaData UpperZone = MA(d, 34)+ (double)1.3185 * STD(d, 34);
            UpperZone.Name="UpperZone";
            UpperZone.SetAttrs("Width2,ColorViolet");
            FormulaData LowerZone = MA(d, 34)- (double)1.3185 * STD(d, 34);
            LowerZone.Name="LowerZone";
            LowerZone.SetAttrs("Width2,ColorViolet");
            FormulaData Event = CROSSBELOW(d, UpperZone);
            Event.Name="Event";
            Event.SetAttrs("Width2, ColorRed");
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
