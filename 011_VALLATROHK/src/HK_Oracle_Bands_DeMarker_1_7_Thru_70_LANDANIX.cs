/*
 * Builds the same ten-ratio bullish score as its siblings, with windows of 7 to 70 bars in steps
 * of 7. It returns one series marking the bars where the score rises above its 3-bar average. Run
 * takes H and L from the assigned data provider and derives each series from the ones before it,
 * so the order of steps is fixed.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_DeMarker_1_7_Thru_70_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_DeMarker_1_7_Thru_70_LANDANIX() {}

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Upward push is the high's gain over the previous bar's high, with 0 when the high
            // did not rise.
            FormulaData A = IF((H>REF(H,1)),H-REF(H,1),0);
            A.Name = "A";

            // Downward push is the low's drop below the previous bar's low. When the low rose it
            // is 0, and an unchanged low also yields 0.
            FormulaData B = IF((L>REF(L,1)),0,REF(L,1)-L);
            B.Name = "B";

            // Each ratio divides the mean upward push by the mean of both pushes, which keeps it
            // within 0–100. For example, over 7 bars an average up of 2 and down of 2 give 50.
            FormulaData D5 = 100 * (MA(A,7)/(MA(A,7)+MA(B,7)));
            D5.Name = "D5";
            D5.SetAttrs("ColorGreen");

            FormulaData D10 = 100 * (MA(A,14)/(MA(A,14)+MA(B,14)));
            D10.Name = "D10";
            D10.SetAttrs("ColorGreen");

            FormulaData D15 = 100 * (MA(A,21)/(MA(A,21)+MA(B,21)));
            D15.Name = "D15";
            D15.SetAttrs("ColorGreen");

            FormulaData D20 = 100 * (MA(A,28)/(MA(A,28)+MA(B,28)));
            D20.Name = "D20";
            D20.SetAttrs("ColorGreen");

            FormulaData D25 = 100 * (MA(A,35)/(MA(A,35)+MA(B,35)));
            D25.Name = "D25";
            D25.SetAttrs("ColorGreen");

            FormulaData D30 = 100 * (MA(A,42)/(MA(A,42)+MA(B,42)));
            D30.Name = "D30";
            D30.SetAttrs("ColorGreen");

            FormulaData D35 = 100 * (MA(A,49)/(MA(A,49)+MA(B,49)));
            D35.Name = "D35";
            D35.SetAttrs("ColorGreen");

            FormulaData D40 = 100 * (MA(A,56)/(MA(A,56)+MA(B,56)));
            D40.Name = "D40";
            D40.SetAttrs("ColorGreen");

            FormulaData D45 = 100 * (MA(A,63)/(MA(A,63)+MA(B,63)));
            D45.Name = "D45";
            D45.SetAttrs("ColorGreen");

            FormulaData D50 = 100 * (MA(A,70)/(MA(A,70)+MA(B,70)));
            D50.Name = "D50";
            D50.SetAttrs("ColorGreen");

            // Each flag is 1 when its ratio is 50 or more, otherwise 0.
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

            // Ten flags times 10 give a score from 0 to 100. For example, 4 flags give 40.
            FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // The score is smoothed over 3 bars. For example, 40, 50 and 60 give 50.
            FormulaData TotalA = MA(Total,3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // The signal fires when the score crosses above its smoothed line.
            FormulaData Event = CROSSABOVE(Total,TotalA);
            Event.Name = "Event";
            Event.SetAttrs("ColorGreen");

            // Event is the only series returned.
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
