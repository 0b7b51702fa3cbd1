/*
 * Declares a script indicator with one parameter, N; each Run stores the given data provider and
 * returns the result of MA on C and N, renamed Out, as the package's only series.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.My
{
    public partial class TestIndicator : FormulaBase
    {
        public TestIndicator()
        {
            // Registering N in the constructor means the parameter exists before any Run call.
            AddParam("N", "10", "1", "10000");
        }

        public override string LongName => "A test indicator";
        public override string Description =>
            "Example Script. You can add new groups, scripts and parameters to scripts by right-clicking on the script tree and choosing from the context menu.";

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            var data = MA(C, N);
            // The series is named Out before it is wrapped into the returned package.
            data.Name = "Out";
            return new FormulaPackage(new[] { data });
        }
    }
}
