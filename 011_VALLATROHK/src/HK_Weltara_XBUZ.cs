/*
 * Computes the same A and A1 as HK_Weltara: the change in C over the two-bar HHV/LLV span,
 * weighted by averaged V and smoothed by EMA over N. Run returns only Event, from CROSSBELOW of A1
 * against UZ.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Weltara_XBUZ : FormulaBase
    {
        public double N;
        public HK_Weltara_XBUZ()
        {

            AddParam("N", "10", "0", "100", "");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // A zero span selects 0, so flat two-bar ranges add nothing instead of dividing by
            // zero.
            FormulaData a = IF((HHV(H, 2) - LLV(L, 2)) == 0, 0, ((C - REF(C, 1)) / (HHV(H, 2) - LLV(L, 2))) * ((V + REF(V, 1)) / 2));
            a.Name = "A";

            FormulaData a1 = EMA(a, N);
            a1.Name = "A1";
            a1.SetAttrs("Width2,ColorBlue");

            FormulaData uz = MA(a1, 34) + 1.3185 * STD(a1, 34);
            uz.Name = "UZ";
            uz.SetAttrs("width2,ColorViolet");
            FormulaData lz = MA(a1, 34) - 1.3185 * STD(a1, 34);
            lz.Name = "LZ";
            lz.SetAttrs("width2,ColorViolet");

            // Example: MA 100 and STD 200 of A1 put UZ at 100 + 263.7 = 363.7, and A1 moving from
            // 370 to 350 is the downward crossing this call tests.
            FormulaData Event = CROSSBELOW(a1, uz);
            Event.Name = "Event";
            Event.SetAttrs("Width2,ColorRed");

            return new FormulaPackage(new FormulaData[] 
            {
            Event
            });
        }

        /// <summary>
        /// Every crossing variant returns the same LongName, so the class name is what tells them
        /// apart.
        /// </summary>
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
