/*
 * Five parameterless formulas each return one raw series as their only output. The open, high, low
 * and close classes draw it over the main price pane, and the volume class draws it in a separate
 * sub-pane. Every Run keeps the same order: store the data provider, choose the pane, then wrap
 * that one series in a FormulaPackage with an empty second argument.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    [UserCategory("Price Volume Indicators")]
    [PanePlacement(Overlay = true)]
    public class OPEN : FormulaBase
    {
        public OPEN()
        {

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is assigned before any series is read, so the value picked up below
            // comes from this provider's data.
            DataProvider = DP;


            PANE("MAIN");


            // Here OPEN is the inherited open-price member, not this class, since a type name
            // could not be assigned to a variable.
            var DATA = OPEN;


            return new FormulaPackage(new FormulaData[] { DATA }, "");
        }

        public override string LongName { get { return ""; } }
        public override string Description { get { return ""; } }
    }

    [UserCategory("Price Volume Indicators")]
    [PanePlacement(Overlay = true)]
    public class HIGH : FormulaBase
    {
        public HIGH()
        {

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;


            PANE("MAIN");


            var DATA = HIGH;


            return new FormulaPackage(new FormulaData[] { DATA }, "");
        }

        public override string LongName { get { return ""; } }
        public override string Description { get { return ""; } }
    }

    [UserCategory("Price Volume Indicators")]
    [PanePlacement(Overlay = true)]
    public class LOW : FormulaBase
    {
        public LOW()
        {

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;


            PANE("MAIN");


            var DATA = LOW;


            return new FormulaPackage(new FormulaData[] { DATA }, "");
        }

        public override string LongName { get { return ""; } }
        public override string Description { get { return ""; } }
    }

    [UserCategory("Price Volume Indicators")]
    [PanePlacement(Overlay = true)]
    public class CLOSE : FormulaBase
    {
        public CLOSE()
        {

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;


            PANE("MAIN");


            // The close class reads the short name C, the same close series that HVA and the
            // volume indicators use.
            var DATA = C;


            return new FormulaPackage(new FormulaData[] { DATA }, "");
        }

        public override string LongName { get { return ""; } }
        public override string Description { get { return ""; } }
    }

    [UserCategory("Price Volume Indicators")]
    [PanePlacement(Overlay = false)]
    public class VOLUME : FormulaBase
    {
        public VOLUME()
        {

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;


            // Volume goes to a sub-pane, which agrees with Overlay = false on this class, unlike
            // the four price classes that overlay MAIN.
            PANE("SUB");


            var DATA = VOL;


            return new FormulaPackage(new FormulaData[] { DATA }, "");
        }

        public override string LongName { get { return ""; } }
        public override string Description { get { return ""; } }
    }
}
