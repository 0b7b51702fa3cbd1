/*
 * Flags squeeze bars, where MA(C,20) plus and minus two STDP(C,20) lies inside the same MA plus
 * and minus 1.5 ATR(20), and then describes each squeeze. Crossings of the squeeze flag at 0.5
 * give its start and end, BARSSINCE and SIGNALLENGTH measure distance and length, and running
 * totals of FML scan flags are counted from the latest start. The returned package also holds PSAR
 * values and CROSS flags of C against PSAR, a 10-bar 0.8-STDP band and the ATR band.
 */
using JalveVel;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO
{
    // SKS squeeze formula
    [UserCategory("Template Vals")]
    public class TMPL_SKS_Vals : FormulaBase
    {
        /// <summary>
        /// No parameters are registered; every period and multiplier is fixed inside Run.
        /// </summary>
        public TMPL_SKS_Vals()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            /********* Formula Data Definitions *********/
            var BBMID = MA(C, 20); BBMID.Name = "BBMID";
            var BBUPPER = BBMID +2* STDP(C, 20); BBUPPER.Name = "BBUPPER";
            var BBLOWER = BBMID - 2 * STDP(C, 20); BBLOWER.Name = "BBLOWER";
            var KCSHIFT = (FormulaData)1.5 * base.ATR(20); KCSHIFT.Name = "KCSHIFT";
            var KCMID = MA(C, 20); KCMID.Name = "KCMID";
            var KCUPPER = KCMID + KCSHIFT; KCUPPER.Name = "KCUPPER";
            var KCLOWER = KCMID - KCSHIFT; KCLOWER.Name = "KCLOWER";

            // Both bands share one 20-bar MA midline, so only their widths decide a squeeze: STDP
            // 1 gives a half-width of 2, and with ATR 2 the ATR band has a half-width of 3, so
            // both conditions hold.
            var cond1 = BBUPPER < KCUPPER; cond1.Name = "cond1";
            var cond2 = BBLOWER > KCLOWER; cond2.Name = "cond2";
            var squeeze = cond1 & cond2; squeeze.Name = "squeeze";
            // Testing the combined flag against 0.5 turns its rises into sqstart and its falls
            // into sqend.
            var sqstart = CROSS(squeeze, 0.5); sqstart.Name = "sqstart";
            var sqend = CROSS(0.5, squeeze); sqend.Name = "sqend";

            // Cloned so the returned INSQZ carries its own name while squeeze keeps its name for
            // the series built from it.
            var INSQZ = squeeze.Clone(); INSQZ.Name = "INSQZ";
            var PP10 = FML("Scan.MK_PP(10)"); PP10.Name = "PP10";
            var PP5 = FML("Scan.MK_PP(5)"); PP5.Name = "PP5";
            var ANYPP = PP10 | PP5; ANYPP.Name = "ANYPP";
            var PPREV10 = FML("Scan.MK_PP_REV(10)"); PPREV10.Name = "PPREV10";
            var PPREV5 = FML("Scan.MK_PP_REV(5)"); PPREV5.Name = "PPREV5";
            var ANYPPREV = PPREV10 | PPREV5; ANYPPREV.Name = "ANYPPREV";
            var BSSQZSTART = BARSSINCE(sqstart); BSSQZSTART.Name = "BSSQZSTART";
            var BSSQZEND = BARSSINCE(sqend); BSSQZEND.Name = "BSSQZEND";
            var BSINSQZ = BARSSINCE(squeeze); BSINSQZ.Name = "BSINSQZ";
            // The count since the squeeze began is a difference of totals: VALUEWHEN keeps TOTALPP
            // at the latest sqstart, so a total of 12 now and 9 at the start gives COUNTPP 3. IF
            // then sets it to 0 on bars outside a squeeze.
            var TOTALPP = SUM(ANYPP); TOTALPP.Name = "TOTALPP";
            var PPSTART = VALUEWHEN(TOTALPP, sqstart); PPSTART.Name = "PPSTART";
            var COUNTPP = TOTALPP - PPSTART; COUNTPP.Name = "COUNTPP";
            var SQZPPCOUNT = IF(squeeze, COUNTPP, 0); SQZPPCOUNT.Name = "SQZPPCOUNT";
            // Repeats the same subtraction for the ANYPPREV flags.
            var TOTALPPREV = SUM(ANYPPREV); TOTALPPREV.Name = "TOTALPPREV";
            var PPREVSTART = VALUEWHEN(TOTALPPREV, sqstart); PPREVSTART.Name = "PPREVSTART";
            var COUNTPPREV = TOTALPPREV - PPREVSTART; COUNTPPREV.Name = "COUNTPPREV";
            var SQZPPREVCOUNT = IF(squeeze, COUNTPPREV, 0); SQZPPREVCOUNT.Name = "SQZPPREVCOUNT";
            var SQZLENGTH = SIGNALLENGTH(squeeze); SQZLENGTH.Name = "SQZLENGTH";
            // The PSAR settings 0.02 and 0.2 are fixed, and PSARBO and PSARBD flag C and PSARVAL
            // crossing in each direction.
            var PSARVAL = PSAR(0.02, 0.2); PSARVAL.Name = "PSARVAL";
            var PSARBO = CROSS(C, PSARVAL); PSARBO.Name = "PSARBO";
            var PSARBD = CROSS(PSARVAL, C); PSARBD.Name = "PSARBD";
            // This band uses a 10-bar MA of CLOSE and 0.8 STDP, both shorter and narrower than the
            // 20-bar band above.
            var MOBOMID = MA(CLOSE, 10); MOBOMID.Name = "MOBOMID";
            var MOBOUPPER = MOBOMID + (FormulaData)0.8 * STDP(CLOSE, 10); MOBOUPPER.Name = "MOBOUPPER";
            var MOBOLOWER = MOBOMID - (FormulaData)0.8 * STDP(CLOSE, 10); MOBOLOWER.Name = "MOBOLOWER";
            var MOBOBO = CROSS(C, MOBOUPPER); MOBOBO.Name = "MOBOBO";
            var MOBOBD = CROSS(MOBOLOWER, C); MOBOBD.Name = "MOBOBD";
            // KCBO and KCBD reuse the ATR band lines from the squeeze test.
            var KCBO = CROSS(C, KCUPPER); KCBO.Name = "KCBO";
            var KCBD = CROSS(KCLOWER, C); KCBD.Name = "KCBD";

            /********* Return *********/
            return new FormulaPackage(new FormulaData[]
            {
                INSQZ, ANYPP, ANYPPREV, BSSQZSTART, BSSQZEND, BSINSQZ, SQZPPCOUNT, SQZPPREVCOUNT, SQZLENGTH,
                PSARVAL, PSARBO, PSARBD, MOBOBO, MOBOBD, KCBO, KCBD
            });
        }
        public override string LongName { get => ""; }
        public override string Description { get => ""; }
    }


}
