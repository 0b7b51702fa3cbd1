/*
 * Builds a chart formula that smooths the midpoint of open and close with twenty-two Butterworth
 * filters of rising period, all shifted by one shared displacement, then places the close against
 * sliding triples of those lines. The constructor registers the displacement and the twenty-two
 * periods as parameters. Run turns the price series into the filtered lines and derives twenty
 * band-position series, one per triple of neighbouring lines. For each of these it adds four
 * lagged copies and a change signal. Run returns all 120 series as one package, six per triple in
 * a fixed order.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaParamType;

namespace VALLATRO.HK
{
    /// <summary>
    /// Files the formula under the "HK" user category; the class is otherwise stateless apart from
    /// the parameter fields read in Run.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Band_20_Alligator_Buttered_Displaced_3_Thru_60_Binary_3_MA_Template : FormulaBase
    {
        /// <summary>
        /// Inputs read by Run: DISPLACE is the lag applied to every filtered line, and N1 to N22
        /// are the periods of the twenty-two filters. The constructor's defaults step by three, so
        /// Nk defaults to 3×k, for example N7 = 21 and N22 = 66.
        /// </summary>
        public double DISPLACE,N1,N10,N11,N12,N13,N14,N15,N16,N17,N18,N19,N2,N20,N21,N22,N3,N4,N5,N6,N7,N8,N9;
        /// <summary>
        /// Registers one parameter per field, each with a default, a minimum and a maximum given as
        /// strings. The calls are ordered by text (N1, N10 … N19, N2, N20 …) rather than by number,
        /// so the registration order is not the numeric order of the periods.
        /// </summary>
        public HK_Oracle_Band_20_Alligator_Buttered_Displaced_3_Thru_60_Binary_3_MA_Template()
        {
            // The displacement defaults to 3 and is bounded 0 to 100. A value of 0 leaves the
            // filtered lines unshifted.
            AddParam("Displace", "3", "0", "100", "", ValueOnly);
            // Each period defaults to a multiple of three and is bounded 0 to 200. This is the
            // same range for all twenty-two periods, so N values need not stay increasing if a
            // user edits them.
            AddParam("N1", "3", "0", "200", "", ValueOnly);
            // N10 through N19 continue the step of three from 30 to 57. Keeping that spacing makes
            // the sliding triples in Run cover evenly spaced periods.
            AddParam("N10", "30", "0", "200", "", ValueOnly);
            AddParam("N11", "33", "0", "200", "", ValueOnly);
            AddParam("N12", "36", "0", "200", "", ValueOnly);
            AddParam("N13", "39", "0", "200", "", ValueOnly);
            AddParam("N14", "42", "0", "200", "", ValueOnly);
            AddParam("N15", "45", "0", "200", "", ValueOnly);
            AddParam("N16", "48", "0", "200", "", ValueOnly);
            AddParam("N17", "51", "0", "200", "", ValueOnly);
            AddParam("N18", "54", "0", "200", "", ValueOnly);
            AddParam("N19", "57", "0", "200", "", ValueOnly);
            AddParam("N2", "6", "0", "200", "", ValueOnly);
            // N20 to N22 default to 60, 63 and 66. The last triple in Run, CPt, uses exactly these
            // three.
            AddParam("N20", "60", "0", "200", "", ValueOnly);
            AddParam("N21", "63", "0", "200", "", ValueOnly);
            AddParam("N22", "66", "0", "200", "", ValueOnly);
            AddParam("N3", "9", "0", "200", "", ValueOnly);
            AddParam("N4", "12", "0", "200", "", ValueOnly);
            AddParam("N5", "15", "0", "200", "", ValueOnly);
            AddParam("N6", "18", "0", "200", "", ValueOnly);
            AddParam("N7", "21", "0", "200", "", ValueOnly);
            AddParam("N8", "24", "0", "200", "", ValueOnly);
            AddParam("N9", "27", "0", "200", "", ValueOnly);
        }
        /// <summary>
        /// Computes every series from the provider's price data in one pass of declarations. Each
        /// later line depends only on lines above it, so the order of the Butt lines before the CP
        /// groups, and of each CP before its lags and signal, must be kept.
        /// </summary>
        public override FormulaPackage Run( IDataProvider DP )
        {
            // set data for safe editing
            DataProvider = DP;
            // Each line filters the bar midpoint (OPEN + CLOSE) / 2 with its own period, then
            // shifts the result by DISPLACE bars with REF. With the defaults, Butt1 uses period 3
            // and Butt22 uses period 66, both shifted by 3.
            var Butt1 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N1), DISPLACE); Butt1.Name="Butt1";
            var Butt2 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N2), DISPLACE); Butt2.Name="Butt2";
            var Butt3 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N3), DISPLACE); Butt3.Name="Butt3";
            var Butt4 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N4), DISPLACE); Butt4.Name="Butt4";
            var Butt5 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N5), DISPLACE); Butt5.Name="Butt5";
            var Butt6 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N6), DISPLACE); Butt6.Name="Butt6";
            var Butt7 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N7), DISPLACE); Butt7.Name="Butt7";
            var Butt8 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N8), DISPLACE); Butt8.Name="Butt8";
            var Butt9 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N9), DISPLACE); Butt9.Name="Butt9";
            var Butt10 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N10), DISPLACE); Butt10.Name="Butt10";
            var Butt11 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N11), DISPLACE); Butt11.Name="Butt11";
            var Butt12 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N12), DISPLACE); Butt12.Name="Butt12";
            var Butt13 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N13), DISPLACE); Butt13.Name="Butt13";
            var Butt14 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N14), DISPLACE); Butt14.Name="Butt14";
            var Butt15 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N15), DISPLACE); Butt15.Name="Butt15";
            var Butt16 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N16), DISPLACE); Butt16.Name="Butt16";
            var Butt17 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N17), DISPLACE); Butt17.Name="Butt17";
            var Butt18 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N18), DISPLACE); Butt18.Name="Butt18";
            var Butt19 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N19), DISPLACE); Butt19.Name="Butt19";
            var Butt20 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N20), DISPLACE); Butt20.Name="Butt20";
            var Butt21 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N21), DISPLACE); Butt21.Name="Butt21";
            // The Name assigned to each series is the label it carries in the returned package, so
            // renaming a variable without its Name string leaves the two out of step.
            var Butt22 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N22), DISPLACE); Butt22.Name="Butt22";
            // Classifies the close against Butt1–Butt3: 1 when it is at or above the highest of
            // the three, 3 when at or below the lowest, 2 when strictly between. For example, with
            // lines at 10, 11 and 12, a close of 12.5 gives 1, 11.5 gives 2 and 9 gives 3. If all
            // three lines and the close are equal, the first test already holds, so the result is
            // 1, never 3.
            var CPa = IF(CLOSE >= MAX(Butt1, MAX(Butt2, Butt3)), 1, IF(CLOSE <= MIN(Butt1, MIN(Butt2, Butt3)), 3, 2)); CPa.Name="CPa";
            // R1CPa to R4CPa are CPa lagged by one to four bars. They expose the recent history of
            // the band position as separate output series.
            var R1CPa = REF(CPa, 1); R1CPa.Name="R1CPa";
            var R2CPa = REF(CPa, 2); R2CPa.Name="R2CPa";
            var R3CPa = REF(CPa, 3); R3CPa.Name="R3CPa";
            var R4CPa = REF(CPa, 4); R4CPa.Name="R4CPa";
            // Marks a change of band position. The result equals the new CPa value (1, 2 or 3) on
            // a bar where CPa differs from the bar before, and 0 when it is unchanged. Because CPa
            // only takes 1, 2 or 3, the three branches cover every change. For example, 2 then 1
            // gives 1, 1 then 3 gives 3, and 2 then 2 gives 0.
            var SigCpa = IF(CPa == 1 & (REF(CPa,1) == 2 | REF(CPa,1) == 3), 1, IF(CPa == 3 & (REF(CPa,1) == 1 | REF(CPa,1) == 2), 3, IF(CPa == 2 & (REF(CPa,1) == 1 | REF(CPa,1) == 3), 2, 0))); SigCpa.Name="SigCpa";
            // Each further group repeats the CPa pattern on the next window, shifted up by one
            // line. CPb uses Butt2–Butt4, CPc uses Butt3–Butt5, and so on, so neighbouring windows
            // share two filtered lines.
            var CPb = IF(CLOSE >= MAX(Butt2, MAX(Butt3, Butt4)), 1, IF(CLOSE <= MIN(Butt2, MIN(Butt3, Butt4)), 3, 2)); CPb.Name="CPb";
            var R1CPb = REF(CPb, 1); R1CPb.Name="R1CPb";
            var R2CPb = REF(CPb, 2); R2CPb.Name="R2CPb";
            var R3CPb = REF(CPb, 3); R3CPb.Name="R3CPb";
            var R4CPb = REF(CPb, 4); R4CPb.Name="R4CPb";
            // Same change rule as SigCpa, applied to CPb. The group layout of CP, four lags and
            // signal is identical for every letter.
            var SigCpb = IF(CPb == 1 & (REF(CPb,1) == 2 | REF(CPb,1) == 3), 1, IF(CPb == 3 & (REF(CPb,1) == 1 | REF(CPb,1) == 2), 3, IF(CPb == 2 & (REF(CPb,1) == 1 | REF(CPb,1) == 3), 2, 0))); SigCpb.Name="SigCpb";
            var CPc = IF(CLOSE >= MAX(Butt3, MAX(Butt4, Butt5)), 1, IF(CLOSE <= MIN(Butt3, MIN(Butt4, Butt5)), 3, 2)); CPc.Name="CPc";
            var R1CPc = REF(CPc, 1); R1CPc.Name="R1CPc";
            var R2CPc = REF(CPc, 2); R2CPc.Name="R2CPc";
            var R3CPc = REF(CPc, 3); R3CPc.Name="R3CPc";
            var R4CPc = REF(CPc, 4); R4CPc.Name="R4CPc";
            var SigCpc = IF(CPc == 1 & (REF(CPc,1) == 2 | REF(CPc,1) == 3), 1, IF(CPc == 3 & (REF(CPc,1) == 1 | REF(CPc,1) == 2), 3, IF(CPc == 2 & (REF(CPc,1) == 1 | REF(CPc,1) == 3), 2, 0))); SigCpc.Name="SigCpc";
            var CPd = IF(CLOSE >= MAX(Butt4, MAX(Butt5, Butt6)), 1, IF(CLOSE <= MIN(Butt4, MIN(Butt5, Butt6)), 3, 2)); CPd.Name="CPd";
            var R1CPd = REF(CPd, 1); R1CPd.Name="R1CPd";
            var R2CPd = REF(CPd, 2); R2CPd.Name="R2CPd";
            var R3CPd = REF(CPd, 3); R3CPd.Name="R3CPd";
            var R4CPd = REF(CPd, 4); R4CPd.Name="R4CPd";
            var SigCpd = IF(CPd == 1 & (REF(CPd,1) == 2 | REF(CPd,1) == 3), 1, IF(CPd == 3 & (REF(CPd,1) == 1 | REF(CPd,1) == 2), 3, IF(CPd == 2 & (REF(CPd,1) == 1 | REF(CPd,1) == 3), 2, 0))); SigCpd.Name="SigCpd";
            var CPe = IF(CLOSE >= MAX(Butt5, MAX(Butt6, Butt7)), 1, IF(CLOSE <= MIN(Butt5, MIN(Butt6, Butt7)), 3, 2)); CPe.Name="CPe";
            var R1CPe = REF(CPe, 1); R1CPe.Name="R1CPe";
            var R2CPe = REF(CPe, 2); R2CPe.Name="R2CPe";
            var R3CPe = REF(CPe, 3); R3CPe.Name="R3CPe";
            var R4CPe = REF(CPe, 4); R4CPe.Name="R4CPe";
            var SigCpe = IF(CPe == 1 & (REF(CPe,1) == 2 | REF(CPe,1) == 3), 1, IF(CPe == 3 & (REF(CPe,1) == 1 | REF(CPe,1) == 2), 3, IF(CPe == 2 & (REF(CPe,1) == 1 | REF(CPe,1) == 3), 2, 0))); SigCpe.Name="SigCpe";
            var CPf = IF(CLOSE >= MAX(Butt6, MAX(Butt7, Butt8)), 1, IF(CLOSE <= MIN(Butt6, MIN(Butt7, Butt8)), 3, 2)); CPf.Name="CPf";
            var R1CPf = REF(CPf, 1); R1CPf.Name="R1CPf";
            var R2CPf = REF(CPf, 2); R2CPf.Name="R2CPf";
            var R3CPf = REF(CPf, 3); R3CPf.Name="R3CPf";
            var R4CPf = REF(CPf, 4); R4CPf.Name="R4CPf";
            var SigCpf = IF(CPf == 1 & (REF(CPf,1) == 2 | REF(CPf,1) == 3), 1, IF(CPf == 3 & (REF(CPf,1) == 1 | REF(CPf,1) == 2), 3, IF(CPf == 2 & (REF(CPf,1) == 1 | REF(CPf,1) == 3), 2, 0))); SigCpf.Name="SigCpf";
            var CPg = IF(CLOSE >= MAX(Butt7, MAX(Butt8, Butt9)), 1, IF(CLOSE <= MIN(Butt7, MIN(Butt8, Butt9)), 3, 2)); CPg.Name="CPg";
            var R1CPg = REF(CPg, 1); R1CPg.Name="R1CPg";
            var R2CPg = REF(CPg, 2); R2CPg.Name="R2CPg";
            var R3CPg = REF(CPg, 3); R3CPg.Name="R3CPg";
            var R4CPg = REF(CPg, 4); R4CPg.Name="R4CPg";
            var SigCpg = IF(CPg == 1 & (REF(CPg,1) == 2 | REF(CPg,1) == 3), 1, IF(CPg == 3 & (REF(CPg,1) == 1 | REF(CPg,1) == 2), 3, IF(CPg == 2 & (REF(CPg,1) == 1 | REF(CPg,1) == 3), 2, 0))); SigCpg.Name="SigCpg";
            var CPh = IF(CLOSE >= MAX(Butt8, MAX(Butt9, Butt10)), 1, IF(CLOSE <= MIN(Butt8, MIN(Butt9, Butt10)), 3, 2)); CPh.Name="CPh";
            var R1CPh = REF(CPh, 1); R1CPh.Name="R1CPh";
            var R2CPh = REF(CPh, 2); R2CPh.Name="R2CPh";
            var R3CPh = REF(CPh, 3); R3CPh.Name="R3CPh";
            var R4CPh = REF(CPh, 4); R4CPh.Name="R4CPh";
            var SigCph = IF(CPh == 1 & (REF(CPh,1) == 2 | REF(CPh,1) == 3), 1, IF(CPh == 3 & (REF(CPh,1) == 1 | REF(CPh,1) == 2), 3, IF(CPh == 2 & (REF(CPh,1) == 1 | REF(CPh,1) == 3), 2, 0))); SigCph.Name="SigCph";
            // CPi uses Butt9–Butt11, which with the defaults are periods 27, 30 and 33, each
            // displaced by the same DISPLACE bars.
            var CPi = IF(CLOSE >= MAX(Butt9, MAX(Butt10, Butt11)), 1, IF(CLOSE <= MIN(Butt9, MIN(Butt10, Butt11)), 3, 2)); CPi.Name="CPi";
            var R1CPi = REF(CPi, 1); R1CPi.Name="R1CPi";
            var R2CPi = REF(CPi, 2); R2CPi.Name="R2CPi";
            var R3CPi = REF(CPi, 3); R3CPi.Name="R3CPi";
            var R4CPi = REF(CPi, 4); R4CPi.Name="R4CPi";
            var SigCpi = IF(CPi == 1 & (REF(CPi,1) == 2 | REF(CPi,1) == 3), 1, IF(CPi == 3 & (REF(CPi,1) == 1 | REF(CPi,1) == 2), 3, IF(CPi == 2 & (REF(CPi,1) == 1 | REF(CPi,1) == 3), 2, 0))); SigCpi.Name="SigCpi";
            var CPj = IF(CLOSE >= MAX(Butt10, MAX(Butt11, Butt12)), 1, IF(CLOSE <= MIN(Butt10, MIN(Butt11, Butt12)), 3, 2)); CPj.Name="CPj";
            var R1CPj = REF(CPj, 1); R1CPj.Name="R1CPj";
            var R2CPj = REF(CPj, 2); R2CPj.Name="R2CPj";
            var R3CPj = REF(CPj, 3); R3CPj.Name="R3CPj";
            var R4CPj = REF(CPj, 4); R4CPj.Name="R4CPj";
            var SigCpj = IF(CPj == 1 & (REF(CPj,1) == 2 | REF(CPj,1) == 3), 1, IF(CPj == 3 & (REF(CPj,1) == 1 | REF(CPj,1) == 2), 3, IF(CPj == 2 & (REF(CPj,1) == 1 | REF(CPj,1) == 3), 2, 0))); SigCpj.Name="SigCpj";
            var CPk = IF(CLOSE >= MAX(Butt11, MAX(Butt12, Butt13)), 1, IF(CLOSE <= MIN(Butt11, MIN(Butt12, Butt13)), 3, 2)); CPk.Name="CPk";
            var R1CPk = REF(CPk, 1); R1CPk.Name="R1CPk";
            var R2CPk = REF(CPk, 2); R2CPk.Name="R2CPk";
            var R3CPk = REF(CPk, 3); R3CPk.Name="R3CPk";
            var R4CPk = REF(CPk, 4); R4CPk.Name="R4CPk";
            var SigCpk = IF(CPk == 1 & (REF(CPk,1) == 2 | REF(CPk,1) == 3), 1, IF(CPk == 3 & (REF(CPk,1) == 1 | REF(CPk,1) == 2), 3, IF(CPk == 2 & (REF(CPk,1) == 1 | REF(CPk,1) == 3), 2, 0))); SigCpk.Name="SigCpk";
            var CPl = IF(CLOSE >= MAX(Butt12, MAX(Butt13, Butt14)), 1, IF(CLOSE <= MIN(Butt12, MIN(Butt13, Butt14)), 3, 2)); CPl.Name="CPl";
            var R1CPl = REF(CPl, 1); R1CPl.Name="R1CPl";
            var R2CPl = REF(CPl, 2); R2CPl.Name="R2CPl";
            var R3CPl = REF(CPl, 3); R3CPl.Name="R3CPl";
            var R4CPl = REF(CPl, 4); R4CPl.Name="R4CPl";
            var SigCpl = IF(CPl == 1 & (REF(CPl,1) == 2 | REF(CPl,1) == 3), 1, IF(CPl == 3 & (REF(CPl,1) == 1 | REF(CPl,1) == 2), 3, IF(CPl == 2 & (REF(CPl,1) == 1 | REF(CPl,1) == 3), 2, 0))); SigCpl.Name="SigCpl";
            var CPm = IF(CLOSE >= MAX(Butt13, MAX(Butt14, Butt15)), 1, IF(CLOSE <= MIN(Butt13, MIN(Butt14, Butt15)), 3, 2)); CPm.Name="CPm";
            var R1CPm = REF(CPm, 1); R1CPm.Name="R1CPm";
            var R2CPm = REF(CPm, 2); R2CPm.Name="R2CPm";
            var R3CPm = REF(CPm, 3); R3CPm.Name="R3CPm";
            var R4CPm = REF(CPm, 4); R4CPm.Name="R4CPm";
            var SigCpm = IF(CPm == 1 & (REF(CPm,1) == 2 | REF(CPm,1) == 3), 1, IF(CPm == 3 & (REF(CPm,1) == 1 | REF(CPm,1) == 2), 3, IF(CPm == 2 & (REF(CPm,1) == 1 | REF(CPm,1) == 3), 2, 0))); SigCpm.Name="SigCpm";
            var CPn = IF(CLOSE >= MAX(Butt14, MAX(Butt15, Butt16)), 1, IF(CLOSE <= MIN(Butt14, MIN(Butt15, Butt16)), 3, 2)); CPn.Name="CPn";
            var R1CPn = REF(CPn, 1); R1CPn.Name="R1CPn";
            var R2CPn = REF(CPn, 2); R2CPn.Name="R2CPn";
            var R3CPn = REF(CPn, 3); R3CPn.Name="R3CPn";
            var R4CPn = REF(CPn, 4); R4CPn.Name="R4CPn";
            var SigCpn = IF(CPn == 1 & (REF(CPn,1) == 2 | REF(CPn,1) == 3), 1, IF(CPn == 3 & (REF(CPn,1) == 1 | REF(CPn,1) == 2), 3, IF(CPn == 2 & (REF(CPn,1) == 1 | REF(CPn,1) == 3), 2, 0))); SigCpn.Name="SigCpn";
            var CPo = IF(CLOSE >= MAX(Butt15, MAX(Butt16, Butt17)), 1, IF(CLOSE <= MIN(Butt15, MIN(Butt16, Butt17)), 3, 2)); CPo.Name="CPo";
            var R1CPo = REF(CPo, 1); R1CPo.Name="R1CPo";
            var R2CPo = REF(CPo, 2); R2CPo.Name="R2CPo";
            var R3CPo = REF(CPo, 3); R3CPo.Name="R3CPo";
            var R4CPo = REF(CPo, 4); R4CPo.Name="R4CPo";
            var SigCpo = IF(CPo == 1 & (REF(CPo,1) == 2 | REF(CPo,1) == 3), 1, IF(CPo == 3 & (REF(CPo,1) == 1 | REF(CPo,1) == 2), 3, IF(CPo == 2 & (REF(CPo,1) == 1 | REF(CPo,1) == 3), 2, 0))); SigCpo.Name="SigCpo";
            // CPp uses Butt16–Butt18, which with the defaults are periods 48, 51 and 54.
            var CPp = IF(CLOSE >= MAX(Butt16, MAX(Butt17, Butt18)), 1, IF(CLOSE <= MIN(Butt16, MIN(Butt17, Butt18)), 3, 2)); CPp.Name="CPp";
            var R1CPp = REF(CPp, 1); R1CPp.Name="R1CPp";
            var R2CPp = REF(CPp, 2); R2CPp.Name="R2CPp";
            var R3CPp = REF(CPp, 3); R3CPp.Name="R3CPp";
            var R4CPp = REF(CPp, 4); R4CPp.Name="R4CPp";
            var SigCpp = IF(CPp == 1 & (REF(CPp,1) == 2 | REF(CPp,1) == 3), 1, IF(CPp == 3 & (REF(CPp,1) == 1 | REF(CPp,1) == 2), 3, IF(CPp == 2 & (REF(CPp,1) == 1 | REF(CPp,1) == 3), 2, 0))); SigCpp.Name="SigCpp";
            var CPq = IF(CLOSE >= MAX(Butt17, MAX(Butt18, Butt19)), 1, IF(CLOSE <= MIN(Butt17, MIN(Butt18, Butt19)), 3, 2)); CPq.Name="CPq";
            var R1CPq = REF(CPq, 1); R1CPq.Name="R1CPq";
            var R2CPq = REF(CPq, 2); R2CPq.Name="R2CPq";
            var R3CPq = REF(CPq, 3); R3CPq.Name="R3CPq";
            var R4CPq = REF(CPq, 4); R4CPq.Name="R4CPq";
            var SigCpq = IF(CPq == 1 & (REF(CPq,1) == 2 | REF(CPq,1) == 3), 1, IF(CPq == 3 & (REF(CPq,1) == 1 | REF(CPq,1) == 2), 3, IF(CPq == 2 & (REF(CPq,1) == 1 | REF(CPq,1) == 3), 2, 0))); SigCpq.Name="SigCpq";
            var CPr = IF(CLOSE >= MAX(Butt18, MAX(Butt19, Butt20)), 1, IF(CLOSE <= MIN(Butt18, MIN(Butt19, Butt20)), 3, 2)); CPr.Name="CPr";
            var R1CPr = REF(CPr, 1); R1CPr.Name="R1CPr";
            var R2CPr = REF(CPr, 2); R2CPr.Name="R2CPr";
            var R3CPr = REF(CPr, 3); R3CPr.Name="R3CPr";
            var R4CPr = REF(CPr, 4); R4CPr.Name="R4CPr";
            var SigCpr = IF(CPr == 1 & (REF(CPr,1) == 2 | REF(CPr,1) == 3), 1, IF(CPr == 3 & (REF(CPr,1) == 1 | REF(CPr,1) == 2), 3, IF(CPr == 2 & (REF(CPr,1) == 1 | REF(CPr,1) == 3), 2, 0))); SigCpr.Name="SigCpr";
            var CPs = IF(CLOSE >= MAX(Butt19, MAX(Butt20, Butt21)), 1, IF(CLOSE <= MIN(Butt19, MIN(Butt20, Butt21)), 3, 2)); CPs.Name="CPs";
            var R1CPs = REF(CPs, 1); R1CPs.Name="R1CPs";
            var R2CPs = REF(CPs, 2); R2CPs.Name="R2CPs";
            var R3CPs = REF(CPs, 3); R3CPs.Name="R3CPs";
            var R4CPs = REF(CPs, 4); R4CPs.Name="R4CPs";
            var SigCps = IF(CPs == 1 & (REF(CPs,1) == 2 | REF(CPs,1) == 3), 1, IF(CPs == 3 & (REF(CPs,1) == 1 | REF(CPs,1) == 2), 3, IF(CPs == 2 & (REF(CPs,1) == 1 | REF(CPs,1) == 3), 2, 0))); SigCps.Name="SigCps";
            // CPt is the last window, Butt20–Butt22, and it is the only one that reaches N21 and
            // N22. Adding a Butt23 would need a new CP group to be used at all.
            var CPt = IF(CLOSE >= MAX(Butt20, MAX(Butt21, Butt22)), 1, IF(CLOSE <= MIN(Butt20, MIN(Butt21, Butt22)), 3, 2)); CPt.Name="CPt";
            var R1CPt = REF(CPt, 1); R1CPt.Name="R1CPt";
            var R2CPt = REF(CPt, 2); R2CPt.Name="R2CPt";
            var R3CPt = REF(CPt, 3); R3CPt.Name="R3CPt";
            var R4CPt = REF(CPt, 4); R4CPt.Name="R4CPt";
            // SigCpt closes the last group. Like every signal here, it reads only the one-bar lag
            // of its own CP, not the R2–R4 copies.
            var SigCpt = IF(CPt == 1 & (REF(CPt,1) == 2 | REF(CPt,1) == 3), 1, IF(CPt == 3 & (REF(CPt,1) == 1 | REF(CPt,1) == 2), 3, IF(CPt == 2 & (REF(CPt,1) == 1 | REF(CPt,1) == 3), 2, 0))); SigCpt.Name="SigCpt";

            // Packs the 120 series in groups of six (CP, R1 to R4, Sig), from CPa to CPt. Anything
            // consuming these outputs by position depends on this order, so new series should be
            // appended rather than inserted.
            return new FormulaPackage( new FormulaData[]{ CPa,
R1CPa,
R2CPa,
R3CPa,
R4CPa,
SigCpa,
CPb,
R1CPb,
R2CPb,
R3CPb,
R4CPb,
SigCpb,
CPc,
R1CPc,
R2CPc,
R3CPc,
R4CPc,
SigCpc,
CPd,
R1CPd,
R2CPd,
R3CPd,
R4CPd,
SigCpd,
CPe,
R1CPe,
R2CPe,
R3CPe,
R4CPe,
SigCpe,
CPf,
R1CPf,
R2CPf,
R3CPf,
R4CPf,
SigCpf,
CPg,
R1CPg,
R2CPg,
R3CPg,
R4CPg,
SigCpg,
CPh,
R1CPh,
R2CPh,
R3CPh,
R4CPh,
SigCph,
CPi,
R1CPi,
R2CPi,
R3CPi,
R4CPi,
SigCpi,
CPj,
R1CPj,
R2CPj,
R3CPj,
R4CPj,
SigCpj,
CPk,
R1CPk,
R2CPk,
R3CPk,
R4CPk,
SigCpk,
CPl,
R1CPl,
R2CPl,
R3CPl,
R4CPl,
SigCpl,
CPm,
R1CPm,
R2CPm,
R3CPm,
R4CPm,
SigCpm,
CPn,
R1CPn,
R2CPn,
R3CPn,
R4CPn,
SigCpn,
CPo,
R1CPo,
R2CPo,
R3CPo,
R4CPo,
SigCpo,
CPp,
R1CPp,
R2CPp,
R3CPp,
R4CPp,
SigCpp,
CPq,
R1CPq,
R2CPq,
R3CPq,
R4CPq,
SigCpq,
CPr,
R1CPr,
R2CPr,
R3CPr,
R4CPr,
SigCpr,
CPs,
R1CPs,
R2CPs,
R3CPs,
R4CPs,
SigCps,
CPt,
R1CPt,
R2CPt,
R3CPt,
R4CPt,
SigCpt}, "");
        }

        /// <summary>
        /// The display name is the fixed text "Template", independent of the class name.
        /// </summary>
        public override string LongName => "Template";

        /// <summary>
        /// The description is an empty string.
        /// </summary>
        public override string Description => "";
    }
}
