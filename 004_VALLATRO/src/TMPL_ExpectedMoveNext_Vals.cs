/*
 * Builds an options-based expected-move band for daily or longer bars from per-bar extra data:
 * implied volatility, days to expiry and the underlying mark. The front expiry is used unless its
 * day count is zero, in which case the next expiry is used. The band is set against the move
 * actually realised by expiry, which is found by looking forward the number of bars the expiry
 * spans. The main series are also passed through VALUEWHENLASTSAME, keyed on that bar count.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

using JalveVel.Edge;

namespace VALLATRO
{
    [UserCategory("Template Vals")]
    [Timeframes(Expression = ">=D")]
    public class TMPL_ExpectedMoveNext_Vals : FormulaBase
    {
        public TMPL_ExpectedMoveNext_Vals() : base() { }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            TIMEFRAMES(">=D");

            // IV arrives in percent and is scaled to a fraction, so 30 becomes 0.30.
            FormulaData IV1 = ER_EXTRA_DATA("IVN1") / 100;
            IV1.Name = "IV1";

            FormulaData IV2 = ER_EXTRA_DATA("IVN2") / 100;
            IV2.Name = "IV2";

            FormulaData DTE1 = ER_EXTRA_DATA("DTEN1");
            DTE1.Name = "DTE1";

            FormulaData DTE2 = ER_EXTRA_DATA("DTEN2");
            DTE2.Name = "DTE2";

            FormulaData MARK = ER_EXTRA_DATA("UNDERLYING_MARK");
            MARK.Name = "MARK";
            MARK.SetAttrs("norender");

            // On an expiry day DTE1 is 0, which would give TF 0 and a band of zero width, so IV
            // and DTE switch to the second expiry together.
            FormulaData IV = IF(DTE1 == 0, IV2, IV1);
            IV.Name = "IV";
            IV.SetAttrs("norender");

            FormulaData DTE = IF(DTE1 == 0, DTE2, DTE1);
            DTE.Name = "DTE";
            DTE.SetAttrs("norender");

            FormulaData IVRANKPCT = PCTRANK(IV,252);
            IVRANKPCT.Name = "IVRANKPCT";
            IVRANKPCT.SetAttrs("norender");

            FormulaData IVRANKRANGE = PCTRANKRANGE(IV,252);
            IVRANKRANGE.Name = "IVRANKRANGE";
            IVRANKRANGE.SetAttrs("norender");

            FormulaData DAYSINYEAR = 365;
            DAYSINYEAR.Name = "DAYSINYEAR";

            // Example: IV 0.30 and DTE 36.5 give TF = sqrt(0.1) ≈ 0.316 and IV*TF ≈ 0.095. With
            // MARK 100 that yields EM_UP ≈ 9.95 and EM_DN ≈ -9.05; the band is lopsided because it
            // is exponential.
            FormulaData TF = SQRT(DTE / DAYSINYEAR);
            TF.Name = "TF";

            FormulaData EM_UP = MARK * (EXP(IV * TF) - 1);
            EM_UP.Name = "EM_UP";
            EM_UP.SetAttrs("colorblue");

            FormulaData EM_DN = MARK * (EXP(-IV * TF) - 1);
            EM_DN.Name = "EM_DN";
            EM_DN.SetAttrs("colorblue");

            FormulaData BTE = DAYSTOBARS(DTE);
            BTE.Name = "BTE";

            // The negative offset makes REFV read BTE bars ahead, so AM is the mark at the expiry
            // bar minus the mark now, and EXPDATE is that bar's date.
            FormulaData AM = REFV(MARK, -BTE) - MARK;
            AM.Name = "AM";
            AM.SetAttrs("colorgreen");

            FormulaData EXPDATE = REFV(DATE, -BTE);
            EXPDATE.Name = "EXPDATE";
            EXPDATE.SetAttrs("norender");

            FormulaData IVLAST = VALUEWHENLASTSAME(IV, BTE);
            IVLAST.Name = "IVLAST";
            IVLAST.SetAttrs("norender");

            FormulaData MARKLAST = VALUEWHENLASTSAME(MARK, BTE);
            MARKLAST.Name = "MARKLAST";
            MARKLAST.SetAttrs("norender");

            FormulaData EM_UPLAST = VALUEWHENLASTSAME(EM_UP, BTE);
            EM_UPLAST.Name = "EM_UPLAST";
            EM_UPLAST.SetAttrs("norender");

            FormulaData EM_DNLAST = VALUEWHENLASTSAME(EM_DN, BTE);
            EM_DNLAST.Name = "EM_DNLAST";
            EM_DNLAST.SetAttrs("norender");

            FormulaData AMLAST = VALUEWHENLASTSAME(AM, BTE);
            AMLAST.Name = "AMLAST";
            AMLAST.SetAttrs("norender");

            FormulaData DATELAST = VALUEWHENLASTSAME(DATE, BTE);
            DATELAST.Name = "DATELAST";
            DATELAST.SetAttrs("norender");

            return new FormulaPackage(
                new FormulaData[]{
                    MARK, IV, DTE, IVRANKPCT, IVRANKRANGE, EM_UP, EM_DN, AM, EXPDATE, IVLAST, MARKLAST, EM_UPLAST, EM_DNLAST, AMLAST, DATELAST
                }, ""
            );
        }
        public override string LongName { get { return ""; } }
        public override string Description { get { return ""; } }
    }
}
