/*
 * Computes a 0–100 score that counts how many of ten up/down pressure ratios lean upward, and
 * returns one series marking the bars where that score drops under its own 3-bar average. Run
 * chains the steps in order: bar-to-bar high and low moves, then ten ratios over windows of 6 to
 * 60 bars, then a 0/1 flag per ratio, then the summed and scaled score. Only the Event series is
 * returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_DeMarker_1_6_Thru_60_XBS : FormulaBase
    {
        public HK_Oracle_Bands_DeMarker_1_6_Thru_60_XBS() {}

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The data provider is assigned first, so that H and L below read this call's bars.
            DataProvider = DP;
            // Upward push per bar: the rise of the high over the previous bar's high, else 0. For
            // example, a previous high of 102 and a high of 105 give 3.
            FormulaData A = IF((H>REF(H,1)),H-REF(H,1),0);
            A.Name = "A";

            // Downward push per bar: the drop of the low under the previous bar's low, else 0. For
            // example, a previous low of 100 and a low of 98 give 2.
            FormulaData B = IF((L>REF(L,1)),0,REF(L,1)-L);
            B.Name = "B";

            // The ratio is average push up over average total push, scaled to 0–100. For example,
            // MA(A)=3 and MA(B)=1 give 75. Window lengths grow by 6 up to 60, and they differ from
            // the numbers in the D names.
            FormulaData D5 = 100 * (MA(A,6)/(MA(A,6)+MA(B,6)));
            D5.Name = "D5";
            D5.SetAttrs("ColorGreen");

            FormulaData D10 = 100 * (MA(A,12)/(MA(A,12)+MA(B,12)));
            D10.Name = "D10";
            D10.SetAttrs("ColorGreen");

            FormulaData D15 = 100 * (MA(A,18)/(MA(A,18)+MA(B,18)));
            D15.Name = "D15";
            D15.SetAttrs("ColorGreen");

            FormulaData D20 = 100 * (MA(A,24)/(MA(A,24)+MA(B,24)));
            D20.Name = "D20";
            D20.SetAttrs("ColorGreen");

            FormulaData D25 = 100 * (MA(A,30)/(MA(A,30)+MA(B,30)));
            D25.Name = "D25";
            D25.SetAttrs("ColorGreen");

            FormulaData D30 = 100 * (MA(A,36)/(MA(A,36)+MA(B,36)));
            D30.Name = "D30";
            D30.SetAttrs("ColorGreen");

            FormulaData D35 = 100 * (MA(A,42)/(MA(A,42)+MA(B,42)));
            D35.Name = "D35";
            D35.SetAttrs("ColorGreen");

            FormulaData D40 = 100 * (MA(A,48)/(MA(A,48)+MA(B,48)));
            D40.Name = "D40";
            D40.SetAttrs("ColorGreen");

            FormulaData D45 = 100 * (MA(A,54)/(MA(A,54)+MA(B,54)));
            D45.Name = "D45";
            D45.SetAttrs("ColorGreen");

            FormulaData D50 = 100 * (MA(A,60)/(MA(A,60)+MA(B,60)));
            D50.Name = "D50";
            D50.SetAttrs("ColorGreen");

            // A ratio of exactly 50 also counts as bullish.
            FormulaData A5 = IF((D5>=50),1,0);
            A5.Name = "A5";
            FormulaData A10 = IF((D10>=50),1,0);
            A10.Name = "A10";
            FormulaData A15 = IF((D15>=50),1,0);
            A15.Name = "A15";
            FormulaData A20 = IF((D20>=50),1,0);
            A20.Name = "A20";
            FormulaData A25 = IF((D25>=50),1,0);
            A25.Name = "A25";
            FormulaData A30 = IF((D30>=50),1,0);
            A30.Name = "A30";
            FormulaData A35 = IF((D35>=50),1,0);
            A35.Name = "A35";
            FormulaData A40 = IF((D40>=50),1,0);
            A40.Name = "A40";
            FormulaData A45 = IF((D45>=50),1,0);
            A45.Name = "A45";
            FormulaData A50 = IF((D50>=50),1,0);
            A50.Name = "A50";

            // The flag count times 10 gives a score from 0 to 100 in steps of 10. For example, 7
            // flags give 70.
            FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // This is a 3-bar mean of the score. For example, scores of 70, 80 and 90 give 80.
            FormulaData TotalA = MA(Total,3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            FormulaData Event = CROSSBELOW(Total,TotalA);
            Event.Name = "Event";
            Event.SetAttrs("ColorRed");

            return new FormulaPackage(
                new FormulaData[] { Event },
                "");
        }
        
        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
