/*
 * Plots how far the close sits from its 10-, 50- and 200-bar EMAs, expressed as a percentage of
 * the close. Each distance is smoothed with a 5-bar EMA. All three lines are drawn together with a
 * flat zero reference line.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;



namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Pct_Abstand : JalveVel.Edge.Scripting.FormulaBase
    {
        public HK_Pct_Abstand() : base()
        {
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            

            base.DataProvider = DP;

             // A constant series at 0, returned first, lets positive and negative distances be
             // read against a zero line.
             FormulaData Zero = 0; Zero.Name = "Zero"; Zero.SetAttrs("ColorBlack");
             // For example, with a close of 100 and an EMA of 95, the distance is (100−95)·100/100
             // = 5 before smoothing, and it turns negative when the close is below the average.
             var A1 = EMA((this.C - EMA(this.C, 10)) * 100 / this.C, 5); A1.Name = "A1"; A1.SetAttrs("ColorGreen");
             var A2 = EMA((this.C - EMA(this.C, 50)) * 100 / this.C, 5); A2.Name = "A2"; A2.SetAttrs("ColorRed"); ;
             var A3 = EMA((this.C - EMA(this.C, 200)) * 100 / this.C, 5); A3.Name = "A3"; A3.SetAttrs("ColorBlue");


        return new FormulaPackage(new FormulaData[] {Zero,A1, A2,A3 }, "");
        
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
