/*
 * Draws one dot per bar below the price to show which state of the HK.ElderImpulse formula is
 * active. Each of the three outputs is fetched separately and turned into a series that holds the
 * dot position when that output is nonzero and NaN otherwise. The three series are colored green,
 * red and blue.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
using JalveVel;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class ElderImpulseDots : FormulaBase
    {
        public override string LongName
        {
            get { return "ElderImpulseDots"; }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }

        public ElderImpulseDots()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;


            // Dots sit 5% under the bar's low: a low of 40 puts the dot at 38.
            FormulaData PlotVal = LOW * 0.95;


            PlotVal.Name = "PlotVal";

            FormulaData Up = IF(FML("HK.ElderImpulse()[Up]"), PlotVal, double.NaN);


            Up.Name = "Up";

            Up.SetAttrs("PointDot,ColorGreen");

            FormulaData Down = IF(FML("HK.ElderImpulse()[Down]"), PlotVal, double.NaN);


            Down.Name = "Down";

            Down.SetAttrs("PointDot,ColorRed");

            FormulaData Neutral = IF(FML("HK.ElderImpulse()[Neutral]"), PlotVal, double.NaN);


            Neutral.Name = "Neutral";

            Neutral.SetAttrs("PointDot,ColorBlue");

            return new FormulaPackage(new[] 
				{
                    Up,
                    Down,
                    Neutral,
                },
                "");
        }
    }
}
