/*
 * Sums a three-way trend vote from Aroon up-minus-down oscillators at periods N1, N2 and N3, and
 * returns one series, Event. Event fires when the vote first falls to its lowest level.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;

    [UserCategoryAttribute("HK")]
    public class HK_3_Aroon_Osc_XB25 : FormulaBase
    {

        public double N1;
        public double N2;
        public double N3;
        /// <summary>
        /// N1, N2 and N3 are added as integer parameters, and the formula strings in Run refer to
        /// them by those names.
        /// </summary>
        public HK_3_Aroon_Osc_XB25()
        {

            this.AddParam("N1", "3", "2", "100", "", FormulaParamType.Integer);
            this.AddParam("N2", "8", "4", "100", "", FormulaParamType.Integer);
            this.AddParam("N3", "13", "6", "100", "", FormulaParamType.Integer);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            //---------------------------------------------------------------
            FormulaData Osc1 = FML("Aroon(N1)[UP]") - FML("Aroon(N1)[DOWN]"); Osc1.Name = "Osc1";
            FormulaData Osc2 = FML("Aroon(N2)[UP]") - FML("Aroon(N2)[DOWN]"); Osc2.Name = "Osc2";
            FormulaData Osc3 = FML("Aroon(N3)[UP]") - FML("Aroon(N3)[DOWN]"); Osc3.Name = "Osc3";

            // A zero oscillator, where up equals down, counts as -1, so Total only takes the odd
            // values -3, -1, 1 and 3.
            FormulaData Con1 = IF(Osc1 > 0, 1, -1); Con1.Name = "Con1";
            FormulaData Con2 = IF(Osc2 > 0, 1, -1); Con2.Name = "Con2";
            FormulaData Con3 = IF(Osc3 > 0, 1, -1); Con3.Name = "Con3";

            // Because Total never lies strictly between -3 and -1, crossing -2.5 means Total moves
            // to -3. For example, Total going from -1 to -3 sets Event on that bar, while staying
            // at -3 does not.
            FormulaData Total = Con1 + Con2 + Con3; Total.Name = "Total"; Total.SetAttrs("Colorstick");
            //---------------------------------------------------------------

            FormulaData Event = CROSS(-2.5, Total); Event.Name = "Event";


            return new FormulaPackage(new FormulaData[] { Event }, "");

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
