using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// HK_MD_Troughs
    /// </summary>
    [UserCategory("HK")]
    public class HK_MD_Troughs : FormulaBase
    {
        public double ZPCT1;
        public double ZPCT2;
        public double ZPCT3;

        /// <summary>
        /// Initializes a new instance of the <see cref="HK_MD_Troughs"/> class.
        /// </summary>
        public HK_MD_Troughs()
        {
            AddParam("ZPct1", "3", "2", "100", "", FormulaParamType.Int);
            AddParam("ZPct2", "6", "3", "100", "", FormulaParamType.Int);
            AddParam("ZPct3", "10", "6", "100", "", FormulaParamType.Int);
        }

        /// <summary>
        /// Runs the specified dp.
        /// </summary>
        /// <param name="DP">The dp.</param>
        /// <returns></returns>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Same thresholds as the peaks formula, so trough and peak events line up on the same
            // zigzags.
            var ZZ1 = ZIG(C,ZPCT1); ZZ1.Name= "ZZ1";
            var ZZ2 = ZIG(C,ZPCT2); ZZ2.Name= "ZZ2";
            var ZZ3 = ZIG(C,ZPCT3); ZZ3.Name= "ZZ3";
            // Falling into the prior bar and rising after it makes the prior bar a trough.
            var turn1= REF(ZZ1,2)> REF(ZZ1,1) & REF(ZZ1,1) < ZZ1; turn1.Name= "turn1";
            var turn2= REF(ZZ2,2)> REF(ZZ2,1) & REF(ZZ2,1) < ZZ2; turn2.Name= "turn2";
            var turn3= REF(ZZ3,2)> REF(ZZ3,1) & REF(ZZ3,1) < ZZ3; turn3.Name= "turn3";
            // Looking one bar ahead puts the event on the trough bar; the last bar has no next bar
            // to read.
            var @event= IF(REF(turn3,-1),3,
                IF(REF(turn2,-1),2,
                IF(REF(turn1,-1),1,0))); @event.Name= "event";
            return new FormulaPackage(new FormulaData[] { @event });
        }

        #region IFormulaDescription Members

        /// <summary>
        /// Gets the name of the long.
        /// </summary>
        /// <value>The name of the long.</value>
        public override string LongName
        {
            get { return ""; }
        }

        /// <summary>
        /// Gets the brief description.
        /// </summary>
        /// <value>The brief description.</value>
        public override string Description
        {
            get { return ""; }
        }
        #endregion
    }
}
