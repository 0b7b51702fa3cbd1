/*
 * Builds a set of earnings series for a template. It gives event flags, the next and previous
 * event values and dates, bar counts, the closes before and after each release, the current close
 * measured against the post-event close, and the last twenty earnings returns. Everything comes
 * from three flags, EE, BAE and BBE, where BBE is BAE offset by -1. Series tagged norender are
 * still in the package, so their values stay available even though they are not drawn.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.Earnings
{
    [UserCategory("Earnings")]
    [PremiumScript]
    [Timeframes(Expression = ">=D")]
    [RequiresFutureBars(DefaultBars = 30)]
    public class TMPL_CBE_TO_CAE : FormulaBase
    {
        public TMPL_CBE_TO_CAE() : base()
        {
            return;
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set DataProvider
            DataProvider = DP;
            // Check Premium Script
            PREMIUM();
            // Check Valid Timeframes
            TIMEFRAMES(">=D");
            // Required Future Bars
            REQUIRESFUTUREBARS(30);

            //============================================================
            // Template: Close Before Earnings to Close After Earnings
            //============================================================

            var EE = EARNINGS_EVENTS();
            EE.Name = "EE";

            var BAE = EARNINGS_FIRST_BAR_AFTER();
            BAE.Name = "BAE";

            var BBE = REF(BAE, -1);
            BBE.Name = "BBE";

            // FET and FED look forward to the next EE flag for its value and its date. PET and PED
            // below take the same two values from the most recent EE flag.
            var FET = FUTUREVALUEWHEN(EE, EE);
            FET.Name = "FET";
            FET.SetAttrs("norender");

            var FED = FUTUREVALUEWHEN(DATE, EE);
            FED.Name = "FED";
            FED.SetAttrs("norender");

            var PET = VALUEWHEN(EE, EE);
            PET.Name = "PET";
            PET.SetAttrs("norender");

            var PED = VALUEWHEN(DATE, EE);
            PED.Name = "PED";
            PED.SetAttrs("norender");

            // BP is measured against BBE and BS against BAE, and both pass NaN as the second
            // argument.
            var BP = BARSPRIOR(BBE, double.NaN);
            BP.Name = "BP";
            BP.SetAttrs("norender");

            var BS = BARSSINCE(BAE, double.NaN);
            BS.Name = "BS";
            BS.SetAttrs("norender");

            var CAE = VALUEWHEN(C, BAE);
            CAE.Name = "CAE";

            var CBE = VALUEWHEN(C, BBE);
            CBE.Name = "CBE";

            // CUR is a fraction, not a percent: with CAE 40 and C 44 it is (44 - 40) / 40 = 0.1.
            var CUR = (C - CAE) / CAE;
            CUR.Name = "CUR";

            // ERETURN uses the closes carried from the latest BBE and BAE flags. With CBE 40 and
            // CAE 42 it is 2 / 40 = 0.05, also a fraction, unlike the x100 percentage in the
            // close-to-close move indicator.
            var ERETURN = (CAE - CBE) / CBE;
            ERETURN.Name = "ERETURN";
            ERETURN.SetAttrs("norender");

            // E1 samples ERETURN on BAE bars, where CAE has just been refreshed, so each sample is
            // that release's return. In E2 to E20 the third argument, 2 through 20, picks BAE
            // occurrences further back.
            var E1 = VALUEWHEN(ERETURN, BAE);
            E1.Name = "E1";
            E1.SetAttrs("norender");

            var E2 = VALUEWHEN(ERETURN, BAE, 2);
            E2.Name = "E2";
            E2.SetAttrs("norender");

            var E3 = VALUEWHEN(ERETURN, BAE, 3);
            E3.Name = "E3";
            E3.SetAttrs("norender");

            var E4 = VALUEWHEN(ERETURN, BAE, 4);
            E4.Name = "E4";
            E4.SetAttrs("norender");

            var E5 = VALUEWHEN(ERETURN, BAE, 5);
            E5.Name = "E5";
            E5.SetAttrs("norender");

            var E6 = VALUEWHEN(ERETURN, BAE, 6);
            E6.Name = "E6";
            E6.SetAttrs("norender");

            var E7 = VALUEWHEN(ERETURN, BAE, 7);
            E7.Name = "E7";
            E7.SetAttrs("norender");

            var E8 = VALUEWHEN(ERETURN, BAE, 8);
            E8.Name = "E8";
            E8.SetAttrs("norender");

            var E9 = VALUEWHEN(ERETURN, BAE, 9);
            E9.Name = "E9";
            E9.SetAttrs("norender");

            var E10 = VALUEWHEN(ERETURN, BAE, 10);
            E10.Name = "E10";
            E10.SetAttrs("norender");

            var E11 = VALUEWHEN(ERETURN, BAE, 11);
            E11.Name = "E11";
            E11.SetAttrs("norender");

            var E12 = VALUEWHEN(ERETURN, BAE, 12);
            E12.Name = "E12";
            E12.SetAttrs("norender");

            var E13 = VALUEWHEN(ERETURN, BAE, 13);
            E13.Name = "E13";
            E13.SetAttrs("norender");

            var E14 = VALUEWHEN(ERETURN, BAE, 14);
            E14.Name = "E14";
            E14.SetAttrs("norender");

            var E15 = VALUEWHEN(ERETURN, BAE, 15);
            E15.Name = "E15";
            E15.SetAttrs("norender");

            var E16 = VALUEWHEN(ERETURN, BAE, 16);
            E16.Name = "E16";
            E16.SetAttrs("norender");

            var E17 = VALUEWHEN(ERETURN, BAE, 17);
            E17.Name = "E17";
            E17.SetAttrs("norender");

            var E18 = VALUEWHEN(ERETURN, BAE, 18);
            E18.Name = "E18";
            E18.SetAttrs("norender");

            var E19 = VALUEWHEN(ERETURN, BAE, 19);
            E19.Name = "E19";
            E19.SetAttrs("norender");

            var E20 = VALUEWHEN(ERETURN, BAE, 20);
            E20.Name = "E20";
            E20.SetAttrs("norender");

            // The package holds all 33 series in the order they are declared, EE through E20, and
            // each carries the name set above.
            return new FormulaPackage(new[] {
                EE,
                BAE,
                BBE,
                FET,
                FED,
                PET,
                PED,
                BP,
                BS,
                CAE,
                CBE,
                CUR,
                ERETURN,
                E1,
                E2,
                E3,
                E4,
                E5,
                E6,
                E7,
                E8,
                E9,
                E10,
                E11,
                E12,
                E13,
                E14,
                E15,
                E16,
                E17,
                E18,
                E19,
                E20
            }, string.Empty);
        }

        public override string LongName
        {
            get
            {
                return @"Template: Close Before Earnings to Close After Earnings";
            }
        }

        public override string Description
        {
            get
            {
                return @"";
            }
        }
    }
}
