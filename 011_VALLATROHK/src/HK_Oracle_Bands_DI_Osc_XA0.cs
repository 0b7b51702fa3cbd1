/*
 * Computes PDI minus MDI over a user-set period N and returns a series marking where that
 * difference crosses zero.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_DI_Osc_XA0 : FormulaBase
    {
        /// <summary>
        /// Period for both PDI and MDI; it is declared double and passed unchanged.
        /// </summary>
        public double N;

        public HK_Oracle_Bands_DI_Osc_XA0()
        {
            // Registers N with the values 3, 2 and 100 as given; Run reads the field N.
            AddParam("N",         "3",            "2",     "100",     "", FormulaParamType.Double);
        }
        
        public override FormulaPackage Run( IDataProvider DP )
        {
            DataProvider = DP;
            FormulaData DIOsc = PDI(HIGH, LOW, CLOSE, N) - MDI(HIGH, LOW, CLOSE, N);
            DIOsc.Name = "DIOsc";
            FormulaData Event = CROSS(DIOsc, 0);
            Event.Name = "Event";
            return new FormulaPackage( new FormulaData[]{ Event }, "" );
        }

        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
