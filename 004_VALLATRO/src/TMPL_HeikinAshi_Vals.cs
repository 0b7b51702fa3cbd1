/*
 * Reads Heikin-Ashi candles from the data provider and reports their open, high, low and close. It
 * also reports whether the current candle and each of the nine before it closed above its open.
 * The candle series itself serves as the close, and its open, high and low are taken from it by
 * key.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

using JalveVel.Edge;

namespace VALLATRO
{
    [UserCategory("Template Vals")]
    public class TMPL_HeikinAshi_Vals : FormulaBase
    {
        public TMPL_HeikinAshi_Vals() : base() {}

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData HC = STOCKHEIKINASHI;
            HC.Name = "HC";

            FormulaData HO = HC["O"];
            HO.Name = "HO";
            FormulaData HH = HC["H"];
            HH.Name = "HH";
            FormulaData HL = HC["L"];
            HL.Name = "HL";

            // GREEN is 1 when the Heikin-Ashi close beats its open; a close equal to the open
            // counts as not green.
            FormulaData GREEN = HC > HO;
            GREEN.Name = "GREEN";

            // GREENk repeats that test k bars back, so GREEN through GREEN9 cover ten candles. For
            // example, GREEN3 judges the candle three bars before the current one.
            FormulaData GREEN1 = REF(HC, 1) > REF(HO, 1);
            GREEN1.Name = "GREEN1";

            FormulaData GREEN2 = REF(HC, 2) > REF(HO, 2);
            GREEN2.Name = "GREEN2";

            FormulaData GREEN3 = REF(HC, 3) > REF(HO, 3);
            GREEN3.Name = "GREEN3";

            FormulaData GREEN4 = REF(HC, 4) > REF(HO, 4);
            GREEN4.Name = "GREEN4";

            FormulaData GREEN5 = REF(HC, 5) > REF(HO, 5);
            GREEN5.Name = "GREEN5";

            FormulaData GREEN6 = REF(HC, 6) > REF(HO, 6);
            GREEN6.Name = "GREEN6";

            FormulaData GREEN7 = REF(HC, 7) > REF(HO, 7);
            GREEN7.Name = "GREEN7";

            FormulaData GREEN8 = REF(HC, 8) > REF(HO, 8);
            GREEN8.Name = "GREEN8";

            FormulaData GREEN9 = REF(HC, 9) > REF(HO, 9);
            GREEN9.Name = "GREEN9";

            return new FormulaPackage(
                new FormulaData[]{
			        HC,
                    HO,
                    HH,
                    HL,
                    GREEN,
                    GREEN1,
                    GREEN2,
                    GREEN3,
                    GREEN4,
                    GREEN5,
                    GREEN6,
                    GREEN7,
                    GREEN8,
                    GREEN9
		        }, ""
            );
        }
        public override string LongName { get { return "Heikin Ashi Values"; } }
        public override string Description { get { return ""; } }
    }
}
