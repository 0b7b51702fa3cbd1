/*
 * Builds the ten-flag detrended score from close minus shifted MAs of lengths 4 to 40, and emits
 * an Event series where that score falls below the fixed level 50. Flags A5 to A50 each contribute
 * 1 when their DPO is zero or above. Total scales the count by 10, and the crossing test compares
 * Total with the constant 50.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_DeTrended_Price_Osc_4_Thru_40_XB50 : FormulaBase
    {
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Each shift follows length/2 + 1, so lengths 16 and 32 look back 9 and 17 bars. Names
            // keep the 5-to-50 numbering even though the lengths stop at 40.
            FormulaData DPO5 = C - REF(MA(CLOSE, 4), 3);
            DPO5.Name = "DPO5";

            FormulaData DPO10 = C - REF(MA(CLOSE, 8), 5);
            DPO10.Name = "DPO10";

            FormulaData DPO15 = C - REF(MA(CLOSE, 12), 7);
            DPO15.Name = "DPO15";

            FormulaData DPO20 = C - REF(MA(CLOSE, 16), 9);
            DPO20.Name = "DPO20";

            FormulaData DPO25 = C - REF(MA(CLOSE, 20), 11);
            DPO25.Name = "DPO25";

            FormulaData DPO30 = C - REF(MA(CLOSE, 24), 13);
            DPO30.Name = "DPO30";

            FormulaData DPO35 = C - REF(MA(CLOSE, 28), 15);
            DPO35.Name = "DPO35";

            FormulaData DPO40 = C - REF(MA(CLOSE, 32), 17);
            DPO40.Name = "DPO40";

            FormulaData DPO45 = C - REF(MA(CLOSE, 36), 19);
            DPO45.Name = "DPO45";

            FormulaData DPO50 = C - REF(MA(CLOSE, 40), 21);
            DPO50.Name = "DPO50";

            // A zero DPO sets the flag, the same as a positive one.
            FormulaData A5 = IF(DPO5 >= 0, 1, 0);
            A5.Name = "A5";

            FormulaData A10 = IF(DPO10 >= 0, 1, 0);
            A10.Name = "A10";

            FormulaData A15 = IF(DPO15 >= 0, 1, 0);
            A15.Name = "A15";

            FormulaData A20 = IF(DPO20 >= 0, 1, 0);
            A20.Name = "A20";

            FormulaData A25 = IF(DPO25 >= 0, 1, 0);
            A25.Name = "A25";

            FormulaData A30 = IF(DPO30 >= 0, 1, 0);
            A30.Name = "A30";

            FormulaData A35 = IF(DPO35 >= 0, 1, 0);
            A35.Name = "A35";

            FormulaData A40 = IF(DPO40 >= 0, 1, 0);
            A40.Name = "A40";

            FormulaData A45 = IF(DPO45 >= 0, 1, 0);
            A45.Name = "A45";

            FormulaData A50 = IF(DPO50 >= 0, 1, 0);
            A50.Name = "A50";

            // Total can sit exactly on 50 when five of the ten flags are set, and it moves in
            // steps of 10.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Compares Total with the constant 50, the middle of its 0 to 100 range. A bar where
            // Total drops from 60 to 40 is therefore a crossing below.
            FormulaData Event = CROSSBELOW(Total, 50);
            Event.Name = "Event";
            Event.SetAttrs("ColorRed");

            // Event is the series handed back, drawn red by its attributes.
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
