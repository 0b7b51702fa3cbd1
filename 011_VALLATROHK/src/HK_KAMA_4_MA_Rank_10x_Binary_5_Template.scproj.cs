/*
 * Builds a set of per-bar series from a single price input: the midpoint of each bar's open and
 * close. Forty-four KAMA series are computed: eleven values of the second argument (5 to 55), each
 * with four argument pairs. They are then cloned into ten overlapping groups of two four-series
 * sets. The strict ordering of each set is scored by nested IF cascades, on a ±1..5 scale for the
 * D side and ±10..50 for the W side. Per-group sums become totals, 0/1 factors, REF-shifted copies
 * and +1/−1 change signals. All of this is built inside Run in one pass, and each statement uses
 * only series defined before it.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Registered under the category string "HK" through the attribute. The class derives from
    /// FormulaBase and overrides Run, LongName and Description. It declares no fields of its own;
    /// the only state it writes is the base DataProvider, which Run sets. Every series is rebuilt
    /// from the provider on each Run call.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_KAMA_4_MA_Rank_10x_Binary_5_Template : JalveVel.Edge.Scripting.FormulaBase
    {
        /// <summary>
        /// Parameterless constructor with an empty body. All the work happens in Run once a
        /// provider is passed in, so creating an instance builds nothing.
        /// </summary>
        public HK_KAMA_4_MA_Rank_10x_Binary_5_Template()
        {
        }

        /// <summary>
        /// Turns the provider DP into the returned package in five stages. The stages are:
        /// forty-four KAMA series, eighty renamed clones grouped into ten groups, forty rank-score
        /// series, per-group sums with their 0/1 factors, and REF copies plus change signals of
        /// those factors. Each stage reads only series built in an earlier stage, so lines can be
        /// regrouped within a stage but not moved above their inputs. The package holds 55 series.
        /// The KAMA and clone series, the rank scores and the W-only sums feed the arithmetic but
        /// are not placed in it.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Stores the provider on the base class before the first read of OPEN and CLOSE on the
            // next line. Every series below derives from those two inputs, so this assignment is
            // kept ahead of them. Moving it lower would put the price reads before the provider is
            // set.
            base.DataProvider = DP;
            // The input to every KAMA call is (OPEN + CLOSE) / 2, computed per bar; a bar that
            // opens at 10 and closes at 12 gives 11. The expression is written out again on each
            // of the forty-four lines instead of being stored once. A change to the input
            // therefore has to be made on all of them, or the series stop being comparable. Here
            // the arguments are 5, 2, 4: the second argument selects the K5 family and the last
            // two form the A pair.
            JalveVel.Edge.Scripting.FormulaData dailyK5A = this.KAMA(((this.OPEN + this.CLOSE) / (JalveVel.Edge.Scripting.FormulaData)(2.0)), 5.0, 2.0, 4.0);
            // A Name is set right after creation on every series in this method. The Name strings
            // follow a letter-and-number scheme (K5A, D1, BTT, A3, R1A3), while the local variable
            // names follow a different, period-style scheme. Go by the Name strings when tracing
            // which series is which.
            dailyK5A.Name = "K5A";
            // In every family the last two arguments step through four pairs in the same order: A
            // = (2, 4), B = (4, 8), C = (6, 12), D = (8, 16). The second value of each pair is
            // always twice the first. The letter suffix in each Name records that pair. The rank
            // tests later treat index 1..4 as A..D, so swapping argument pairs between letters
            // changes which ordering scores the top mark.
            JalveVel.Edge.Scripting.FormulaData dailyK5B = this.KAMA(((this.OPEN + this.CLOSE) / (JalveVel.Edge.Scripting.FormulaData)(2.0)), 5.0, 4.0, 8.0);
            dailyK5B.Name = "K5B";
            // K5C uses second argument 5 with pair (6, 12). K5A..K55D name the intermediate KAMA
            // results. The rank tests do not read these directly; they read the renamed clones
            // made further down.
            JalveVel.Edge.Scripting.FormulaData dailyK5C = this.KAMA(((this.OPEN + this.CLOSE) / (JalveVel.Edge.Scripting.FormulaData)(2.0)), 5.0, 6.0, 12.0);
            dailyK5C.Name = "K5C";
            // K5D closes the K5 family. The K5 series feed only the first group's D side, as
            // D1..D4. Their ordering therefore only ever moves the small ±1..5 score of that one
            // group.
            JalveVel.Edge.Scripting.FormulaData dailyK5D = this.KAMA(((this.OPEN + this.CLOSE) / (JalveVel.Edge.Scripting.FormulaData)(2.0)), 5.0, 8.0, 16.0);
            dailyK5D.Name = "K5D";
            // The second argument steps by 5 from family to family (5, 10, 15 and so on up to 55),
            // giving eleven families of four. K10 is the first family used twice: as W1..W4 of the
            // first group and as BD1..BD4 of group B. One family's ordering is thus scored at the
            // ±10..50 scale in one group and at the ±1..5 scale in the next.
            JalveVel.Edge.Scripting.FormulaData weeklyK10A = this.KAMA(((this.OPEN + this.CLOSE) / (JalveVel.Edge.Scripting.FormulaData)(2.0)), 10.0, 2.0, 4.0);
            weeklyK10A.Name = "K10A";
            JalveVel.Edge.Scripting.FormulaData weeklyK10B = this.KAMA(((this.OPEN + this.CLOSE) / (JalveVel.Edge.Scripting.FormulaData)(2.0)), 10.0, 4.0, 8.0);
            weeklyK10B.Name = "K10B";
            JalveVel.Edge.Scripting.FormulaData weeklyK10C = this.KAMA(((this.OPEN + this.CLOSE) / (JalveVel.Edge.Scripting.FormulaData)(2.0)), 10.0, 6.0, 12.0);
            weeklyK10C.Name = "K10C";
            // K10D, with pair (8, 16), supplies both W4 and BD4. It must be the lowest of its set
            // for the +50 score in the first group and for the +5 score in group B.
            JalveVel.Edge.Scripting.FormulaData weeklyK10D = this.KAMA(((this.OPEN + this.CLOSE) / (JalveVel.Edge.Scripting.FormulaData)(2.0)), 10.0, 8.0, 16.0);
            weeklyK10D.Name = "K10D";
            // K15 family, second argument 15, later cloned as BW1..BW4 and CD1..CD4. The local
            // prefixes (daily, weekly, monthly and so on) are only names. The values differ solely
            // by the second KAMA argument on each line.
            JalveVel.Edge.Scripting.FormulaData monthlyK15A = this.KAMA(((this.OPEN + this.CLOSE) / (JalveVel.Edge.Scripting.FormulaData)(2.0)), 15.0, 2.0, 4.0);
            monthlyK15A.Name = "K15A";
            JalveVel.Edge.Scripting.FormulaData monthlyK15B = this.KAMA(((this.OPEN + this.CLOSE) / (JalveVel.Edge.Scripting.FormulaData)(2.0)), 15.0, 4.0, 8.0);
            monthlyK15B.Name = "K15B";
            JalveVel.Edge.Scripting.FormulaData monthlyK15C = this.KAMA(((this.OPEN + this.CLOSE) / (JalveVel.Edge.Scripting.FormulaData)(2.0)), 15.0, 6.0, 12.0);
            monthlyK15C.Name = "K15C";
            JalveVel.Edge.Scripting.FormulaData monthlyK15D = this.KAMA(((this.OPEN + this.CLOSE) / (JalveVel.Edge.Scripting.FormulaData)(2.0)), 15.0, 8.0, 16.0);
            monthlyK15D.Name = "K15D";
            // K20 family, second argument 20, feeding CW1..CW4 and DD1..DD4. Each middle family n
            // sits on the W side of the group it shares with family n−5 and on the D side of the
            // group it shares with family n+5.
            JalveVel.Edge.Scripting.FormulaData quarterlyK20A = this.KAMA(((this.OPEN + this.CLOSE) / (JalveVel.Edge.Scripting.FormulaData)(2.0)), 20.0, 2.0, 4.0);
            quarterlyK20A.Name = "K20A";
            JalveVel.Edge.Scripting.FormulaData quarterlyK20B = this.KAMA(((this.OPEN + this.CLOSE) / (JalveVel.Edge.Scripting.FormulaData)(2.0)), 20.0, 4.0, 8.0);
            quarterlyK20B.Name = "K20B";
            JalveVel.Edge.Scripting.FormulaData quarterlyK20C = this.KAMA(((this.OPEN + this.CLOSE) / (JalveVel.Edge.Scripting.FormulaData)(2.0)), 20.0, 6.0, 12.0);
            quarterlyK20C.Name = "K20C";
            // K20D supplies CW4 and DD4. In the negative tables the fully reversed order has index
            // 4 on top. So this series sitting highest is required for −50 in group C and for −5
            // in group D.
            JalveVel.Edge.Scripting.FormulaData quarterlyK20D = this.KAMA(((this.OPEN + this.CLOSE) / (JalveVel.Edge.Scripting.FormulaData)(2.0)), 20.0, 8.0, 16.0);
            quarterlyK20D.Name = "K20D";
            // K25 family, cloned as DW1..DW4 on the W side of group D and as ED1..ED4 on the D
            // side of group E.
            JalveVel.Edge.Scripting.FormulaData semiannualK25A = this.KAMA(((this.OPEN + this.CLOSE) / (JalveVel.Edge.Scripting.FormulaData)(2.0)), 25.0, 2.0, 4.0);
            semiannualK25A.Name = "K25A";
            JalveVel.Edge.Scripting.FormulaData semiannualK25B = this.KAMA(((this.OPEN + this.CLOSE) / (JalveVel.Edge.Scripting.FormulaData)(2.0)), 25.0, 4.0, 8.0);
            semiannualK25B.Name = "K25B";
            JalveVel.Edge.Scripting.FormulaData semiannualK25C = this.KAMA(((this.OPEN + this.CLOSE) / (JalveVel.Edge.Scripting.FormulaData)(2.0)), 25.0, 6.0, 12.0);
            semiannualK25C.Name = "K25C";
            JalveVel.Edge.Scripting.FormulaData semiannualK25D = this.KAMA(((this.OPEN + this.CLOSE) / (JalveVel.Edge.Scripting.FormulaData)(2.0)), 25.0, 8.0, 16.0);
            semiannualK25D.Name = "K25D";
            // K30 family, cloned as EW1..EW4 and FD1..FD4. Group F's totals are stored later in
            // the variables prefixed fifteenYear, although they come from this family and K35.
            JalveVel.Edge.Scripting.FormulaData annualK30A = this.KAMA(((this.OPEN + this.CLOSE) / (JalveVel.Edge.Scripting.FormulaData)(2.0)), 30.0, 2.0, 4.0);
            annualK30A.Name = "K30A";
            JalveVel.Edge.Scripting.FormulaData annualK30B = this.KAMA(((this.OPEN + this.CLOSE) / (JalveVel.Edge.Scripting.FormulaData)(2.0)), 30.0, 4.0, 8.0);
            annualK30B.Name = "K30B";
            JalveVel.Edge.Scripting.FormulaData annualK30C = this.KAMA(((this.OPEN + this.CLOSE) / (JalveVel.Edge.Scripting.FormulaData)(2.0)), 30.0, 6.0, 12.0);
            annualK30C.Name = "K30C";
            JalveVel.Edge.Scripting.FormulaData annualK30D = this.KAMA(((this.OPEN + this.CLOSE) / (JalveVel.Edge.Scripting.FormulaData)(2.0)), 30.0, 8.0, 16.0);
            annualK30D.Name = "K30D";
            // K35 family, cloned as FW1..FW4 and GD1..GD4. It links group F to group G in the same
            // way every middle family links two neighbouring groups.
            JalveVel.Edge.Scripting.FormulaData threeYearK35A = this.KAMA(((this.OPEN + this.CLOSE) / (JalveVel.Edge.Scripting.FormulaData)(2.0)), 35.0, 2.0, 4.0);
            threeYearK35A.Name = "K35A";
            JalveVel.Edge.Scripting.FormulaData threeYearK35B = this.KAMA(((this.OPEN + this.CLOSE) / (JalveVel.Edge.Scripting.FormulaData)(2.0)), 35.0, 4.0, 8.0);
            threeYearK35B.Name = "K35B";
            JalveVel.Edge.Scripting.FormulaData threeYearK35C = this.KAMA(((this.OPEN + this.CLOSE) / (JalveVel.Edge.Scripting.FormulaData)(2.0)), 35.0, 6.0, 12.0);
            threeYearK35C.Name = "K35C";
            JalveVel.Edge.Scripting.FormulaData threeYearK35D = this.KAMA(((this.OPEN + this.CLOSE) / (JalveVel.Edge.Scripting.FormulaData)(2.0)), 35.0, 8.0, 16.0);
            threeYearK35D.Name = "K35D";
            // K40 family, cloned as GW1..GW4 and HD1..HD4.
            JalveVel.Edge.Scripting.FormulaData fiveYearK40A = this.KAMA(((this.OPEN + this.CLOSE) / (JalveVel.Edge.Scripting.FormulaData)(2.0)), 40.0, 2.0, 4.0);
            fiveYearK40A.Name = "K40A";
            JalveVel.Edge.Scripting.FormulaData fiveYearK40B = this.KAMA(((this.OPEN + this.CLOSE) / (JalveVel.Edge.Scripting.FormulaData)(2.0)), 40.0, 4.0, 8.0);
            fiveYearK40B.Name = "K40B";
            JalveVel.Edge.Scripting.FormulaData fiveYearK40C = this.KAMA(((this.OPEN + this.CLOSE) / (JalveVel.Edge.Scripting.FormulaData)(2.0)), 40.0, 6.0, 12.0);
            fiveYearK40C.Name = "K40C";
            JalveVel.Edge.Scripting.FormulaData fiveYearK40D = this.KAMA(((this.OPEN + this.CLOSE) / (JalveVel.Edge.Scripting.FormulaData)(2.0)), 40.0, 8.0, 16.0);
            fiveYearK40D.Name = "K40D";
            // K45 family, cloned as HW1..HW4 and ID1..ID4.
            JalveVel.Edge.Scripting.FormulaData tenYearK45A = this.KAMA(((this.OPEN + this.CLOSE) / (JalveVel.Edge.Scripting.FormulaData)(2.0)), 45.0, 2.0, 4.0);
            tenYearK45A.Name = "K45A";
            JalveVel.Edge.Scripting.FormulaData tenYearK45B = this.KAMA(((this.OPEN + this.CLOSE) / (JalveVel.Edge.Scripting.FormulaData)(2.0)), 45.0, 4.0, 8.0);
            tenYearK45B.Name = "K45B";
            JalveVel.Edge.Scripting.FormulaData tenYearK45C = this.KAMA(((this.OPEN + this.CLOSE) / (JalveVel.Edge.Scripting.FormulaData)(2.0)), 45.0, 6.0, 12.0);
            tenYearK45C.Name = "K45C";
            JalveVel.Edge.Scripting.FormulaData tenYearK45D = this.KAMA(((this.OPEN + this.CLOSE) / (JalveVel.Edge.Scripting.FormulaData)(2.0)), 45.0, 8.0, 16.0);
            tenYearK45D.Name = "K45D";
            // K50 family, cloned as IW1..IW4 and JD1..JD4. It is the last family used on both
            // sides.
            JalveVel.Edge.Scripting.FormulaData fifteenYearK50A = this.KAMA(((this.OPEN + this.CLOSE) / (JalveVel.Edge.Scripting.FormulaData)(2.0)), 50.0, 2.0, 4.0);
            fifteenYearK50A.Name = "K50A";
            JalveVel.Edge.Scripting.FormulaData fifteenYearK50B = this.KAMA(((this.OPEN + this.CLOSE) / (JalveVel.Edge.Scripting.FormulaData)(2.0)), 50.0, 4.0, 8.0);
            fifteenYearK50B.Name = "K50B";
            JalveVel.Edge.Scripting.FormulaData fifteenYearK50C = this.KAMA(((this.OPEN + this.CLOSE) / (JalveVel.Edge.Scripting.FormulaData)(2.0)), 50.0, 6.0, 12.0);
            fifteenYearK50C.Name = "K50C";
            JalveVel.Edge.Scripting.FormulaData fifteenYearK50D = this.KAMA(((this.OPEN + this.CLOSE) / (JalveVel.Edge.Scripting.FormulaData)(2.0)), 50.0, 8.0, 16.0);
            fifteenYearK50D.Name = "K50D";
            // K55 has the largest second argument and feeds only JW1..JW4, the W side of the last
            // group. Its ordering counts only at the ±10..50 scale, just as K5 counts only at the
            // ±1..5 scale.
            JalveVel.Edge.Scripting.FormulaData twentyYearK55A = this.KAMA(((this.OPEN + this.CLOSE) / (JalveVel.Edge.Scripting.FormulaData)(2.0)), 55.0, 2.0, 4.0);
            twentyYearK55A.Name = "K55A";
            JalveVel.Edge.Scripting.FormulaData twentyYearK55B = this.KAMA(((this.OPEN + this.CLOSE) / (JalveVel.Edge.Scripting.FormulaData)(2.0)), 55.0, 4.0, 8.0);
            twentyYearK55B.Name = "K55B";
            JalveVel.Edge.Scripting.FormulaData twentyYearK55C = this.KAMA(((this.OPEN + this.CLOSE) / (JalveVel.Edge.Scripting.FormulaData)(2.0)), 55.0, 6.0, 12.0);
            twentyYearK55C.Name = "K55C";
            JalveVel.Edge.Scripting.FormulaData twentyYearK55D = this.KAMA(((this.OPEN + this.CLOSE) / (JalveVel.Edge.Scripting.FormulaData)(2.0)), 55.0, 8.0, 16.0);
            twentyYearK55D.Name = "K55D";
            // Each group takes its D series from one family and its W series from the next family
            // up. Here D1..D4 come from K5A..K5D and W1..W4 from K10A..K10D. The pairs are
            // declared interleaved (D1, W1, D2, W2 and so on), but only the index within D or W
            // matters to the rank tests. Index 1 is always the A argument pair and index 4 the D
            // pair. Each series is taken through Clone, and the new Name is set on the clone.
            JalveVel.Edge.Scripting.FormulaData trioD1 = (dailyK5A.Clone());
            trioD1.Name = "D1";
            JalveVel.Edge.Scripting.FormulaData trioW1 = (weeklyK10A.Clone());
            trioW1.Name = "W1";
            JalveVel.Edge.Scripting.FormulaData trioD2 = (dailyK5B.Clone());
            trioD2.Name = "D2";
            JalveVel.Edge.Scripting.FormulaData trioW2 = (weeklyK10B.Clone());
            trioW2.Name = "W2";
            JalveVel.Edge.Scripting.FormulaData trioD3 = (dailyK5C.Clone());
            trioD3.Name = "D3";
            JalveVel.Edge.Scripting.FormulaData trioW3 = (weeklyK10C.Clone());
            trioW3.Name = "W3";
            JalveVel.Edge.Scripting.FormulaData trioD4 = (dailyK5D.Clone());
            trioD4.Name = "D4";
            JalveVel.Edge.Scripting.FormulaData trioW4 = (weeklyK10D.Clone());
            trioW4.Name = "W4";
            // Group B: BD1..BD4 are clones of the K10 series and BW1..BW4 of the K15 series. The
            // K10 series are cloned a second time here, so W1 and BD1 both come from K10A but
            // carry different Names.
            JalveVel.Edge.Scripting.FormulaData trioBD1 = (weeklyK10A.Clone());
            trioBD1.Name = "BD1";
            JalveVel.Edge.Scripting.FormulaData trioBW1 = (monthlyK15A.Clone());
            trioBW1.Name = "BW1";
            JalveVel.Edge.Scripting.FormulaData trioBD2 = (weeklyK10B.Clone());
            trioBD2.Name = "BD2";
            JalveVel.Edge.Scripting.FormulaData trioBW2 = (monthlyK15B.Clone());
            trioBW2.Name = "BW2";
            JalveVel.Edge.Scripting.FormulaData trioBD3 = (weeklyK10C.Clone());
            trioBD3.Name = "BD3";
            JalveVel.Edge.Scripting.FormulaData trioBW3 = (monthlyK15C.Clone());
            trioBW3.Name = "BW3";
            JalveVel.Edge.Scripting.FormulaData trioBD4 = (weeklyK10D.Clone());
            trioBD4.Name = "BD4";
            JalveVel.Edge.Scripting.FormulaData trioBW4 = (monthlyK15D.Clone());
            trioBW4.Name = "BW4";
            // Group C: CD1..CD4 come from K15 and CW1..CW4 from K20. The K15 clones made for BW
            // are not reused; fresh clones are taken and renamed.
            JalveVel.Edge.Scripting.FormulaData trioCD1 = (monthlyK15A.Clone());
            trioCD1.Name = "CD1";
            JalveVel.Edge.Scripting.FormulaData trioCW1 = (quarterlyK20A.Clone());
            trioCW1.Name = "CW1";
            JalveVel.Edge.Scripting.FormulaData trioCD2 = (monthlyK15B.Clone());
            trioCD2.Name = "CD2";
            JalveVel.Edge.Scripting.FormulaData trioCW2 = (quarterlyK20B.Clone());
            trioCW2.Name = "CW2";
            JalveVel.Edge.Scripting.FormulaData trioCD3 = (monthlyK15C.Clone());
            trioCD3.Name = "CD3";
            JalveVel.Edge.Scripting.FormulaData trioCW3 = (quarterlyK20C.Clone());
            trioCW3.Name = "CW3";
            JalveVel.Edge.Scripting.FormulaData trioCD4 = (monthlyK15D.Clone());
            trioCD4.Name = "CD4";
            JalveVel.Edge.Scripting.FormulaData trioCW4 = (quarterlyK20D.Clone());
            trioCW4.Name = "CW4";
            // Group D: DD1..DD4 come from K20 and DW1..DW4 from K25. The group letter D is
            // unrelated both to the D side of each group and to the D argument pair.
            JalveVel.Edge.Scripting.FormulaData trioDD1 = (quarterlyK20A.Clone());
            trioDD1.Name = "DD1";
            JalveVel.Edge.Scripting.FormulaData trioDW1 = (semiannualK25A.Clone());
            trioDW1.Name = "DW1";
            JalveVel.Edge.Scripting.FormulaData trioDD2 = (quarterlyK20B.Clone());
            trioDD2.Name = "DD2";
            JalveVel.Edge.Scripting.FormulaData trioDW2 = (semiannualK25B.Clone());
            trioDW2.Name = "DW2";
            JalveVel.Edge.Scripting.FormulaData trioDD3 = (quarterlyK20C.Clone());
            trioDD3.Name = "DD3";
            JalveVel.Edge.Scripting.FormulaData trioDW3 = (semiannualK25C.Clone());
            trioDW3.Name = "DW3";
            JalveVel.Edge.Scripting.FormulaData trioDD4 = (quarterlyK20D.Clone());
            trioDD4.Name = "DD4";
            JalveVel.Edge.Scripting.FormulaData trioDW4 = (semiannualK25D.Clone());
            trioDW4.Name = "DW4";
            // Group E: ED1..ED4 come from K25 and EW1..EW4 from K30.
            JalveVel.Edge.Scripting.FormulaData trioED1 = (semiannualK25A.Clone());
            trioED1.Name = "ED1";
            JalveVel.Edge.Scripting.FormulaData trioEW1 = (annualK30A.Clone());
            trioEW1.Name = "EW1";
            JalveVel.Edge.Scripting.FormulaData trioED2 = (semiannualK25B.Clone());
            trioED2.Name = "ED2";
            JalveVel.Edge.Scripting.FormulaData trioEW2 = (annualK30B.Clone());
            trioEW2.Name = "EW2";
            JalveVel.Edge.Scripting.FormulaData trioED3 = (semiannualK25C.Clone());
            trioED3.Name = "ED3";
            JalveVel.Edge.Scripting.FormulaData trioEW3 = (annualK30C.Clone());
            trioEW3.Name = "EW3";
            JalveVel.Edge.Scripting.FormulaData trioED4 = (semiannualK25D.Clone());
            trioED4.Name = "ED4";
            JalveVel.Edge.Scripting.FormulaData trioEW4 = (annualK30D.Clone());
            trioEW4.Name = "EW4";
            // Group F: FD1..FD4 come from K30 and FW1..FW4 from K35. Its sums later land in the
            // fifteenYear-prefixed variables.
            JalveVel.Edge.Scripting.FormulaData trioFD1 = (annualK30A.Clone());
            trioFD1.Name = "FD1";
            JalveVel.Edge.Scripting.FormulaData trioFW1 = (threeYearK35A.Clone());
            trioFW1.Name = "FW1";
            JalveVel.Edge.Scripting.FormulaData trioFD2 = (annualK30B.Clone());
            trioFD2.Name = "FD2";
            JalveVel.Edge.Scripting.FormulaData trioFW2 = (threeYearK35B.Clone());
            trioFW2.Name = "FW2";
            JalveVel.Edge.Scripting.FormulaData trioFD3 = (annualK30C.Clone());
            trioFD3.Name = "FD3";
            JalveVel.Edge.Scripting.FormulaData trioFW3 = (threeYearK35C.Clone());
            trioFW3.Name = "FW3";
            JalveVel.Edge.Scripting.FormulaData trioFD4 = (annualK30D.Clone());
            trioFD4.Name = "FD4";
            JalveVel.Edge.Scripting.FormulaData trioFW4 = (threeYearK35D.Clone());
            trioFW4.Name = "FW4";
            // Group G: GD1..GD4 come from K35 and GW1..GW4 from K40. Its sums later land in the
            // weeklyA-prefixed variables.
            JalveVel.Edge.Scripting.FormulaData trioGD1 = (threeYearK35A.Clone());
            trioGD1.Name = "GD1";
            JalveVel.Edge.Scripting.FormulaData trioGW1 = (fiveYearK40A.Clone());
            trioGW1.Name = "GW1";
            JalveVel.Edge.Scripting.FormulaData trioGD2 = (threeYearK35B.Clone());
            trioGD2.Name = "GD2";
            JalveVel.Edge.Scripting.FormulaData trioGW2 = (fiveYearK40B.Clone());
            trioGW2.Name = "GW2";
            JalveVel.Edge.Scripting.FormulaData trioGD3 = (threeYearK35C.Clone());
            trioGD3.Name = "GD3";
            JalveVel.Edge.Scripting.FormulaData trioGW3 = (fiveYearK40C.Clone());
            trioGW3.Name = "GW3";
            JalveVel.Edge.Scripting.FormulaData trioGD4 = (threeYearK35D.Clone());
            trioGD4.Name = "GD4";
            JalveVel.Edge.Scripting.FormulaData trioGW4 = (fiveYearK40D.Clone());
            trioGW4.Name = "GW4";
            // Group H: HD1..HD4 come from K40 and HW1..HW4 from K45. Its sums later land in the
            // monthlyA-prefixed variables.
            JalveVel.Edge.Scripting.FormulaData trioHD1 = (fiveYearK40A.Clone());
            trioHD1.Name = "HD1";
            JalveVel.Edge.Scripting.FormulaData trioHW1 = (tenYearK45A.Clone());
            trioHW1.Name = "HW1";
            JalveVel.Edge.Scripting.FormulaData trioHD2 = (fiveYearK40B.Clone());
            trioHD2.Name = "HD2";
            JalveVel.Edge.Scripting.FormulaData trioHW2 = (tenYearK45B.Clone());
            trioHW2.Name = "HW2";
            JalveVel.Edge.Scripting.FormulaData trioHD3 = (fiveYearK40C.Clone());
            trioHD3.Name = "HD3";
            JalveVel.Edge.Scripting.FormulaData trioHW3 = (tenYearK45C.Clone());
            trioHW3.Name = "HW3";
            JalveVel.Edge.Scripting.FormulaData trioHD4 = (fiveYearK40D.Clone());
            trioHD4.Name = "HD4";
            JalveVel.Edge.Scripting.FormulaData trioHW4 = (tenYearK45D.Clone());
            trioHW4.Name = "HW4";
            // Group I: ID1..ID4 come from K45 and IW1..IW4 from K50. Its sums later land in the
            // semiannualA-prefixed variables.
            JalveVel.Edge.Scripting.FormulaData trioID1 = (tenYearK45A.Clone());
            trioID1.Name = "ID1";
            JalveVel.Edge.Scripting.FormulaData trioIW1 = (fifteenYearK50A.Clone());
            trioIW1.Name = "IW1";
            JalveVel.Edge.Scripting.FormulaData trioID2 = (tenYearK45B.Clone());
            trioID2.Name = "ID2";
            JalveVel.Edge.Scripting.FormulaData trioIW2 = (fifteenYearK50B.Clone());
            trioIW2.Name = "IW2";
            JalveVel.Edge.Scripting.FormulaData trioID3 = (tenYearK45C.Clone());
            trioID3.Name = "ID3";
            JalveVel.Edge.Scripting.FormulaData trioIW3 = (fifteenYearK50C.Clone());
            trioIW3.Name = "IW3";
            JalveVel.Edge.Scripting.FormulaData trioID4 = (tenYearK45D.Clone());
            trioID4.Name = "ID4";
            JalveVel.Edge.Scripting.FormulaData trioIW4 = (fifteenYearK50D.Clone());
            trioIW4.Name = "IW4";
            // Group J is the last group: JD1..JD4 come from K50 and JW1..JW4 from K55. Its sums
            // later land in the fifteenYearA-prefixed variables. With ten groups, each adjacent
            // pair of families from K5 to K55 forms exactly one group.
            JalveVel.Edge.Scripting.FormulaData trioJD1 = (fifteenYearK50A.Clone());
            trioJD1.Name = "JD1";
            JalveVel.Edge.Scripting.FormulaData trioJW1 = (twentyYearK55A.Clone());
            trioJW1.Name = "JW1";
            JalveVel.Edge.Scripting.FormulaData trioJD2 = (fifteenYearK50B.Clone());
            trioJD2.Name = "JD2";
            JalveVel.Edge.Scripting.FormulaData trioJW2 = (twentyYearK55B.Clone());
            trioJW2.Name = "JW2";
            JalveVel.Edge.Scripting.FormulaData trioJD3 = (fifteenYearK50C.Clone());
            trioJD3.Name = "JD3";
            JalveVel.Edge.Scripting.FormulaData trioJW3 = (twentyYearK55C.Clone());
            trioJW3.Name = "JW3";
            JalveVel.Edge.Scripting.FormulaData trioJD4 = (fifteenYearK50D.Clone());
            trioJD4.Name = "JD4";
            JalveVel.Edge.Scripting.FormulaData trioJW4 = (twentyYearK55D.Clone());
            trioJW4.Name = "JW4";
            // Scores the strict order of D1..D4 on each bar from +5 down to +1, or 0. The tests
            // run outermost first, so the first match wins. The table is: 5 for D1>D2>D3>D4; 4 for
            // the three orders one swap away (D1>D2>D4>D3, D1>D3>D2>D4, D2>D1>D3>D4); 3 for
            // D2>D1>D4>D3; 2 for four further orders; 1 for D1>D4>D3>D2 and D3>D2>D1>D4. Every
            // other order gives 0. Each clause is a full chain of strict > tests, so a tie between
            // any two of the four fails all of them and also gives 0.
            JalveVel.Edge.Scripting.FormulaData dCondition1 = JalveVel.Edge.Scripting.FormulaBase.IF(((trioD1 > trioD2) & (trioD2 > trioD3) & (trioD3 > trioD4)), (JalveVel.Edge.Scripting.FormulaData)5.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioD1 > trioD2) & (trioD2 > trioD4) & (trioD4 > trioD3)) | ((trioD1 > trioD3) & (trioD3 > trioD2) & (trioD2 > trioD4)) | ((trioD2 > trioD1) & (trioD1 > trioD3) & (trioD3 > trioD4)), (JalveVel.Edge.Scripting.FormulaData)4.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioD2 > trioD1) & (trioD1 > trioD4) & (trioD4 > trioD3)), (JalveVel.Edge.Scripting.FormulaData)3.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioD1 > trioD3) & (trioD3 > trioD4) & (trioD4 > trioD2)) | ((trioD1 > trioD4) & (trioD4 > trioD2) & (trioD2 > trioD3)) | ((trioD2 > trioD3) & (trioD3 > trioD1) & (trioD1 > trioD4)) | ((trioD3 > trioD1) & (trioD1 > trioD2) & (trioD2 > trioD4)), (JalveVel.Edge.Scripting.FormulaData)2.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioD1 > trioD4) & (trioD4 > trioD3) & (trioD3 > trioD2)) | ((trioD3 > trioD2) & (trioD2 > trioD1) & (trioD1 > trioD4)), (JalveVel.Edge.Scripting.FormulaData)1.0, (JalveVel.Edge.Scripting.FormulaData)0.0)))));
            dCondition1.Name = "DCondition1";
            // Mirror of DCondition1 with negative scores. Each order scored −k here is the exact
            // reverse of an order scored +k there; for example, D4>D3>D2>D1 gives −5. The two
            // lists share no order, so on any bar at most one of DCondition1 and DCondition2 is
            // non-zero, and their sum lies in −5..5. D2>D4>D1>D3 and D3>D1>D4>D2 are reverses of
            // each other and are the only strict orders that score 0 in both.
            JalveVel.Edge.Scripting.FormulaData dCondition2 = JalveVel.Edge.Scripting.FormulaBase.IF(((trioD4 > trioD3) & (trioD3 > trioD2) & (trioD2 > trioD1)), (JalveVel.Edge.Scripting.FormulaData)(-5.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioD3 > trioD4) & (trioD4 > trioD2) & (trioD2 > trioD1)) | ((trioD4 > trioD2) & (trioD2 > trioD3) & (trioD3 > trioD1)) | ((trioD4 > trioD3) & (trioD3 > trioD1) & (trioD1 > trioD2)), (JalveVel.Edge.Scripting.FormulaData)(-4.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioD3 > trioD4) & (trioD4 > trioD1) & (trioD1 > trioD2)), (JalveVel.Edge.Scripting.FormulaData)(-3.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioD2 > trioD4) & (trioD4 > trioD3) & (trioD3 > trioD1)) | ((trioD3 > trioD2) & (trioD2 > trioD4) & (trioD4 > trioD1)) | ((trioD4 > trioD1) & (trioD1 > trioD3) & (trioD3 > trioD2)) | ((trioD4 > trioD2) & (trioD2 > trioD1) & (trioD1 > trioD3)), (JalveVel.Edge.Scripting.FormulaData)(-2.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioD2 > trioD3) & (trioD3 > trioD4) & (trioD4 > trioD1)) | ((trioD4 > trioD1) & (trioD1 > trioD2) & (trioD2 > trioD3)), (JalveVel.Edge.Scripting.FormulaData)(-1.0), (JalveVel.Edge.Scripting.FormulaData)0.0)))));
            dCondition2.Name = "DCondition2";
            // Applies the same ordering table as DCondition1 to W1..W4, with every score
            // multiplied by ten: 50, 40, 30, 20, 10, else 0. Write the combined TT below as 10·w +
            // d, with w and d each in −5..5. Then 54 means W fully ordered and D one swap away,
            // and 47 means W fully ordered with D at −3.
            JalveVel.Edge.Scripting.FormulaData wCondition1 = JalveVel.Edge.Scripting.FormulaBase.IF(((trioW1 > trioW2) & (trioW2 > trioW3) & (trioW3 > trioW4)), (JalveVel.Edge.Scripting.FormulaData)50.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioW1 > trioW2) & (trioW2 > trioW4) & (trioW4 > trioW3)) | ((trioW1 > trioW3) & (trioW3 > trioW2) & (trioW2 > trioW4)) | ((trioW2 > trioW1) & (trioW1 > trioW3) & (trioW3 > trioW4)), (JalveVel.Edge.Scripting.FormulaData)40.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioW2 > trioW1) & (trioW1 > trioW4) & (trioW4 > trioW3)), (JalveVel.Edge.Scripting.FormulaData)30.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioW1 > trioW3) & (trioW3 > trioW4) & (trioW4 > trioW2)) | ((trioW1 > trioW4) & (trioW4 > trioW2) & (trioW2 > trioW3)) | ((trioW2 > trioW3) & (trioW3 > trioW1) & (trioW1 > trioW4)) | ((trioW3 > trioW1) & (trioW1 > trioW2) & (trioW2 > trioW4)), (JalveVel.Edge.Scripting.FormulaData)20.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioW1 > trioW4) & (trioW4 > trioW3) & (trioW3 > trioW2)) | ((trioW3 > trioW2) & (trioW2 > trioW1) & (trioW1 > trioW4)), (JalveVel.Edge.Scripting.FormulaData)10.0, (JalveVel.Edge.Scripting.FormulaData)0.0)))));
            wCondition1.Name = "WCondition1";
            // Negative mirror for W1..W4: −50 for W4>W3>W2>W1, down to −10. Each order is the
            // reverse of its +10..+50 counterpart. As on the D side, this and WCondition1 are
            // never both non-zero, so their sum is one of −50, −40, and so on up to 50.
            JalveVel.Edge.Scripting.FormulaData wCondition2 = JalveVel.Edge.Scripting.FormulaBase.IF(((trioW4 > trioW3) & (trioW3 > trioW2) & (trioW2 > trioW1)), (JalveVel.Edge.Scripting.FormulaData)(-50.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioW3 > trioW4) & (trioW4 > trioW2) & (trioW2 > trioW1)) | ((trioW4 > trioW2) & (trioW2 > trioW3) & (trioW3 > trioW1)) | ((trioW4 > trioW3) & (trioW3 > trioW1) & (trioW1 > trioW2)), (JalveVel.Edge.Scripting.FormulaData)(-40.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioW3 > trioW4) & (trioW4 > trioW1) & (trioW1 > trioW2)), (JalveVel.Edge.Scripting.FormulaData)(-30.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioW2 > trioW4) & (trioW4 > trioW3) & (trioW3 > trioW1)) | ((trioW3 > trioW2) & (trioW2 > trioW4) & (trioW4 > trioW1)) | ((trioW4 > trioW1) & (trioW1 > trioW3) & (trioW3 > trioW2)) | ((trioW4 > trioW2) & (trioW2 > trioW1) & (trioW1 > trioW3)), (JalveVel.Edge.Scripting.FormulaData)(-20.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioW2 > trioW3) & (trioW3 > trioW4) & (trioW4 > trioW1)) | ((trioW4 > trioW1) & (trioW1 > trioW2) & (trioW2 > trioW3)), (JalveVel.Edge.Scripting.FormulaData)(-10.0), (JalveVel.Edge.Scripting.FormulaData)0.0)))));
            wCondition2.Name = "WCondition2";
            // Group B repeats the D-side table on BD1..BD4, the K10 clones. All twenty cascades
            // from here to JWCondition2 use the same order tests with only the prefix changed. An
            // edit to one cascade alone would make that group score orders differently from the
            // rest.
            JalveVel.Edge.Scripting.FormulaData bdCondition1 = JalveVel.Edge.Scripting.FormulaBase.IF(((trioBD1 > trioBD2) & (trioBD2 > trioBD3) & (trioBD3 > trioBD4)), (JalveVel.Edge.Scripting.FormulaData)5.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioBD1 > trioBD2) & (trioBD2 > trioBD4) & (trioBD4 > trioBD3)) | ((trioBD1 > trioBD3) & (trioBD3 > trioBD2) & (trioBD2 > trioBD4)) | ((trioBD2 > trioBD1) & (trioBD1 > trioBD3) & (trioBD3 > trioBD4)), (JalveVel.Edge.Scripting.FormulaData)4.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioBD2 > trioBD1) & (trioBD1 > trioBD4) & (trioBD4 > trioBD3)), (JalveVel.Edge.Scripting.FormulaData)3.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioBD1 > trioBD3) & (trioBD3 > trioBD4) & (trioBD4 > trioBD2)) | ((trioBD1 > trioBD4) & (trioBD4 > trioBD2) & (trioBD2 > trioBD3)) | ((trioBD2 > trioBD3) & (trioBD3 > trioBD1) & (trioBD1 > trioBD4)) | ((trioBD3 > trioBD1) & (trioBD1 > trioBD2) & (trioBD2 > trioBD4)), (JalveVel.Edge.Scripting.FormulaData)2.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioBD1 > trioBD4) & (trioBD4 > trioBD3) & (trioBD3 > trioBD2)) | ((trioBD3 > trioBD2) & (trioBD2 > trioBD1) & (trioBD1 > trioBD4)), (JalveVel.Edge.Scripting.FormulaData)1.0, (JalveVel.Edge.Scripting.FormulaData)0.0)))));
            bdCondition1.Name = "BDCondition1";
            // Negative D-side table for BD1..BD4: −5 for BD4>BD3>BD2>BD1, down to −1.
            JalveVel.Edge.Scripting.FormulaData bdCondition2 = JalveVel.Edge.Scripting.FormulaBase.IF(((trioBD4 > trioBD3) & (trioBD3 > trioBD2) & (trioBD2 > trioBD1)), (JalveVel.Edge.Scripting.FormulaData)(-5.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioBD3 > trioBD4) & (trioBD4 > trioBD2) & (trioBD2 > trioBD1)) | ((trioBD4 > trioBD2) & (trioBD2 > trioBD3) & (trioBD3 > trioBD1)) | ((trioBD4 > trioBD3) & (trioBD3 > trioBD1) & (trioBD1 > trioBD2)), (JalveVel.Edge.Scripting.FormulaData)(-4.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioBD3 > trioBD4) & (trioBD4 > trioBD1) & (trioBD1 > trioBD2)), (JalveVel.Edge.Scripting.FormulaData)(-3.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioBD2 > trioBD4) & (trioBD4 > trioBD3) & (trioBD3 > trioBD1)) | ((trioBD3 > trioBD2) & (trioBD2 > trioBD4) & (trioBD4 > trioBD1)) | ((trioBD4 > trioBD1) & (trioBD1 > trioBD3) & (trioBD3 > trioBD2)) | ((trioBD4 > trioBD2) & (trioBD2 > trioBD1) & (trioBD1 > trioBD3)), (JalveVel.Edge.Scripting.FormulaData)(-2.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioBD2 > trioBD3) & (trioBD3 > trioBD4) & (trioBD4 > trioBD1)) | ((trioBD4 > trioBD1) & (trioBD1 > trioBD2) & (trioBD2 > trioBD3)), (JalveVel.Edge.Scripting.FormulaData)(-1.0), (JalveVel.Edge.Scripting.FormulaData)0.0)))));
            bdCondition2.Name = "BDCondition2";
            // Tens-scale table for BW1..BW4, the K15 clones. Together with BWCondition2 it forms
            // the BWT sum.
            JalveVel.Edge.Scripting.FormulaData bwCondition1 = JalveVel.Edge.Scripting.FormulaBase.IF(((trioBW1 > trioBW2) & (trioBW2 > trioBW3) & (trioBW3 > trioBW4)), (JalveVel.Edge.Scripting.FormulaData)50.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioBW1 > trioBW2) & (trioBW2 > trioBW4) & (trioBW4 > trioBW3)) | ((trioBW1 > trioBW3) & (trioBW3 > trioBW2) & (trioBW2 > trioBW4)) | ((trioBW2 > trioBW1) & (trioBW1 > trioBW3) & (trioBW3 > trioBW4)), (JalveVel.Edge.Scripting.FormulaData)40.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioBW2 > trioBW1) & (trioBW1 > trioBW4) & (trioBW4 > trioBW3)), (JalveVel.Edge.Scripting.FormulaData)30.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioBW1 > trioBW3) & (trioBW3 > trioBW4) & (trioBW4 > trioBW2)) | ((trioBW1 > trioBW4) & (trioBW4 > trioBW2) & (trioBW2 > trioBW3)) | ((trioBW2 > trioBW3) & (trioBW3 > trioBW1) & (trioBW1 > trioBW4)) | ((trioBW3 > trioBW1) & (trioBW1 > trioBW2) & (trioBW2 > trioBW4)), (JalveVel.Edge.Scripting.FormulaData)20.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioBW1 > trioBW4) & (trioBW4 > trioBW3) & (trioBW3 > trioBW2)) | ((trioBW3 > trioBW2) & (trioBW2 > trioBW1) & (trioBW1 > trioBW4)), (JalveVel.Edge.Scripting.FormulaData)10.0, (JalveVel.Edge.Scripting.FormulaData)0.0)))));
            bwCondition1.Name = "BWCondition1";
            JalveVel.Edge.Scripting.FormulaData bwCondition2 = JalveVel.Edge.Scripting.FormulaBase.IF(((trioBW4 > trioBW3) & (trioBW3 > trioBW2) & (trioBW2 > trioBW1)), (JalveVel.Edge.Scripting.FormulaData)(-50.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioBW3 > trioBW4) & (trioBW4 > trioBW2) & (trioBW2 > trioBW1)) | ((trioBW4 > trioBW2) & (trioBW2 > trioBW3) & (trioBW3 > trioBW1)) | ((trioBW4 > trioBW3) & (trioBW3 > trioBW1) & (trioBW1 > trioBW2)), (JalveVel.Edge.Scripting.FormulaData)(-40.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioBW3 > trioBW4) & (trioBW4 > trioBW1) & (trioBW1 > trioBW2)), (JalveVel.Edge.Scripting.FormulaData)(-30.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioBW2 > trioBW4) & (trioBW4 > trioBW3) & (trioBW3 > trioBW1)) | ((trioBW3 > trioBW2) & (trioBW2 > trioBW4) & (trioBW4 > trioBW1)) | ((trioBW4 > trioBW1) & (trioBW1 > trioBW3) & (trioBW3 > trioBW2)) | ((trioBW4 > trioBW2) & (trioBW2 > trioBW1) & (trioBW1 > trioBW3)), (JalveVel.Edge.Scripting.FormulaData)(-20.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioBW2 > trioBW3) & (trioBW3 > trioBW4) & (trioBW4 > trioBW1)) | ((trioBW4 > trioBW1) & (trioBW1 > trioBW2) & (trioBW2 > trioBW3)), (JalveVel.Edge.Scripting.FormulaData)(-10.0), (JalveVel.Edge.Scripting.FormulaData)0.0)))));
            bwCondition2.Name = "BWCondition2";
            // Group C's D side scores CD1..CD4, cloned from the same K15 family as BW1..BW4. That
            // family's order is therefore scored on the 1..5 scale here and on the tens scale in
            // group B.
            JalveVel.Edge.Scripting.FormulaData cdCondition1 = JalveVel.Edge.Scripting.FormulaBase.IF(((trioCD1 > trioCD2) & (trioCD2 > trioCD3) & (trioCD3 > trioCD4)), (JalveVel.Edge.Scripting.FormulaData)5.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioCD1 > trioCD2) & (trioCD2 > trioCD4) & (trioCD4 > trioCD3)) | ((trioCD1 > trioCD3) & (trioCD3 > trioCD2) & (trioCD2 > trioCD4)) | ((trioCD2 > trioCD1) & (trioCD1 > trioCD3) & (trioCD3 > trioCD4)), (JalveVel.Edge.Scripting.FormulaData)4.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioCD2 > trioCD1) & (trioCD1 > trioCD4) & (trioCD4 > trioCD3)), (JalveVel.Edge.Scripting.FormulaData)3.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioCD1 > trioCD3) & (trioCD3 > trioCD4) & (trioCD4 > trioCD2)) | ((trioCD1 > trioCD4) & (trioCD4 > trioCD2) & (trioCD2 > trioCD3)) | ((trioCD2 > trioCD3) & (trioCD3 > trioCD1) & (trioCD1 > trioCD4)) | ((trioCD3 > trioCD1) & (trioCD1 > trioCD2) & (trioCD2 > trioCD4)), (JalveVel.Edge.Scripting.FormulaData)2.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioCD1 > trioCD4) & (trioCD4 > trioCD3) & (trioCD3 > trioCD2)) | ((trioCD3 > trioCD2) & (trioCD2 > trioCD1) & (trioCD1 > trioCD4)), (JalveVel.Edge.Scripting.FormulaData)1.0, (JalveVel.Edge.Scripting.FormulaData)0.0)))));
            cdCondition1.Name = "CDCondition1";
            JalveVel.Edge.Scripting.FormulaData cdCondition2 = JalveVel.Edge.Scripting.FormulaBase.IF(((trioCD4 > trioCD3) & (trioCD3 > trioCD2) & (trioCD2 > trioCD1)), (JalveVel.Edge.Scripting.FormulaData)(-5.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioCD3 > trioCD4) & (trioCD4 > trioCD2) & (trioCD2 > trioCD1)) | ((trioCD4 > trioCD2) & (trioCD2 > trioCD3) & (trioCD3 > trioCD1)) | ((trioCD4 > trioCD3) & (trioCD3 > trioCD1) & (trioCD1 > trioCD2)), (JalveVel.Edge.Scripting.FormulaData)(-4.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioCD3 > trioCD4) & (trioCD4 > trioCD1) & (trioCD1 > trioCD2)), (JalveVel.Edge.Scripting.FormulaData)(-3.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioCD2 > trioCD4) & (trioCD4 > trioCD3) & (trioCD3 > trioCD1)) | ((trioCD3 > trioCD2) & (trioCD2 > trioCD4) & (trioCD4 > trioCD1)) | ((trioCD4 > trioCD1) & (trioCD1 > trioCD3) & (trioCD3 > trioCD2)) | ((trioCD4 > trioCD2) & (trioCD2 > trioCD1) & (trioCD1 > trioCD3)), (JalveVel.Edge.Scripting.FormulaData)(-2.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioCD2 > trioCD3) & (trioCD3 > trioCD4) & (trioCD4 > trioCD1)) | ((trioCD4 > trioCD1) & (trioCD1 > trioCD2) & (trioCD2 > trioCD3)), (JalveVel.Edge.Scripting.FormulaData)(-1.0), (JalveVel.Edge.Scripting.FormulaData)0.0)))));
            cdCondition2.Name = "CDCondition2";
            // Tens-scale table for CW1..CW4, the K20 clones.
            JalveVel.Edge.Scripting.FormulaData cwCondition1 = JalveVel.Edge.Scripting.FormulaBase.IF(((trioCW1 > trioCW2) & (trioCW2 > trioCW3) & (trioCW3 > trioCW4)), (JalveVel.Edge.Scripting.FormulaData)50.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioCW1 > trioCW2) & (trioCW2 > trioCW4) & (trioCW4 > trioCW3)) | ((trioCW1 > trioCW3) & (trioCW3 > trioCW2) & (trioCW2 > trioCW4)) | ((trioCW2 > trioCW1) & (trioCW1 > trioCW3) & (trioCW3 > trioCW4)), (JalveVel.Edge.Scripting.FormulaData)40.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioCW2 > trioCW1) & (trioCW1 > trioCW4) & (trioCW4 > trioCW3)), (JalveVel.Edge.Scripting.FormulaData)30.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioCW1 > trioCW3) & (trioCW3 > trioCW4) & (trioCW4 > trioCW2)) | ((trioCW1 > trioCW4) & (trioCW4 > trioCW2) & (trioCW2 > trioCW3)) | ((trioCW2 > trioCW3) & (trioCW3 > trioCW1) & (trioCW1 > trioCW4)) | ((trioCW3 > trioCW1) & (trioCW1 > trioCW2) & (trioCW2 > trioCW4)), (JalveVel.Edge.Scripting.FormulaData)20.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioCW1 > trioCW4) & (trioCW4 > trioCW3) & (trioCW3 > trioCW2)) | ((trioCW3 > trioCW2) & (trioCW2 > trioCW1) & (trioCW1 > trioCW4)), (JalveVel.Edge.Scripting.FormulaData)10.0, (JalveVel.Edge.Scripting.FormulaData)0.0)))));
            cwCondition1.Name = "CWCondition1";
            JalveVel.Edge.Scripting.FormulaData cwCondition2 = JalveVel.Edge.Scripting.FormulaBase.IF(((trioCW4 > trioCW3) & (trioCW3 > trioCW2) & (trioCW2 > trioCW1)), (JalveVel.Edge.Scripting.FormulaData)(-50.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioCW3 > trioCW4) & (trioCW4 > trioCW2) & (trioCW2 > trioCW1)) | ((trioCW4 > trioCW2) & (trioCW2 > trioCW3) & (trioCW3 > trioCW1)) | ((trioCW4 > trioCW3) & (trioCW3 > trioCW1) & (trioCW1 > trioCW2)), (JalveVel.Edge.Scripting.FormulaData)(-40.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioCW3 > trioCW4) & (trioCW4 > trioCW1) & (trioCW1 > trioCW2)), (JalveVel.Edge.Scripting.FormulaData)(-30.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioCW2 > trioCW4) & (trioCW4 > trioCW3) & (trioCW3 > trioCW1)) | ((trioCW3 > trioCW2) & (trioCW2 > trioCW4) & (trioCW4 > trioCW1)) | ((trioCW4 > trioCW1) & (trioCW1 > trioCW3) & (trioCW3 > trioCW2)) | ((trioCW4 > trioCW2) & (trioCW2 > trioCW1) & (trioCW1 > trioCW3)), (JalveVel.Edge.Scripting.FormulaData)(-20.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioCW2 > trioCW3) & (trioCW3 > trioCW4) & (trioCW4 > trioCW1)) | ((trioCW4 > trioCW1) & (trioCW1 > trioCW2) & (trioCW2 > trioCW3)), (JalveVel.Edge.Scripting.FormulaData)(-10.0), (JalveVel.Edge.Scripting.FormulaData)0.0)))));
            cwCondition2.Name = "CWCondition2";
            // Group D's D-side score over DD1..DD4. Worked case: for DD1>DD3>DD2>DD4 the 5-point
            // test fails and the second clause of the 4-point test matches, so DDCondition1 is 4.
            // DDCondition2 falls through every test to 0.
            JalveVel.Edge.Scripting.FormulaData ddCondition1 = JalveVel.Edge.Scripting.FormulaBase.IF(((trioDD1 > trioDD2) & (trioDD2 > trioDD3) & (trioDD3 > trioDD4)), (JalveVel.Edge.Scripting.FormulaData)5.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioDD1 > trioDD2) & (trioDD2 > trioDD4) & (trioDD4 > trioDD3)) | ((trioDD1 > trioDD3) & (trioDD3 > trioDD2) & (trioDD2 > trioDD4)) | ((trioDD2 > trioDD1) & (trioDD1 > trioDD3) & (trioDD3 > trioDD4)), (JalveVel.Edge.Scripting.FormulaData)4.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioDD2 > trioDD1) & (trioDD1 > trioDD4) & (trioDD4 > trioDD3)), (JalveVel.Edge.Scripting.FormulaData)3.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioDD1 > trioDD3) & (trioDD3 > trioDD4) & (trioDD4 > trioDD2)) | ((trioDD1 > trioDD4) & (trioDD4 > trioDD2) & (trioDD2 > trioDD3)) | ((trioDD2 > trioDD3) & (trioDD3 > trioDD1) & (trioDD1 > trioDD4)) | ((trioDD3 > trioDD1) & (trioDD1 > trioDD2) & (trioDD2 > trioDD4)), (JalveVel.Edge.Scripting.FormulaData)2.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioDD1 > trioDD4) & (trioDD4 > trioDD3) & (trioDD3 > trioDD2)) | ((trioDD3 > trioDD2) & (trioDD2 > trioDD1) & (trioDD1 > trioDD4)), (JalveVel.Edge.Scripting.FormulaData)1.0, (JalveVel.Edge.Scripting.FormulaData)0.0)))));
            ddCondition1.Name = "DDCondition1";
            JalveVel.Edge.Scripting.FormulaData ddCondition2 = JalveVel.Edge.Scripting.FormulaBase.IF(((trioDD4 > trioDD3) & (trioDD3 > trioDD2) & (trioDD2 > trioDD1)), (JalveVel.Edge.Scripting.FormulaData)(-5.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioDD3 > trioDD4) & (trioDD4 > trioDD2) & (trioDD2 > trioDD1)) | ((trioDD4 > trioDD2) & (trioDD2 > trioDD3) & (trioDD3 > trioDD1)) | ((trioDD4 > trioDD3) & (trioDD3 > trioDD1) & (trioDD1 > trioDD2)), (JalveVel.Edge.Scripting.FormulaData)(-4.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioDD3 > trioDD4) & (trioDD4 > trioDD1) & (trioDD1 > trioDD2)), (JalveVel.Edge.Scripting.FormulaData)(-3.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioDD2 > trioDD4) & (trioDD4 > trioDD3) & (trioDD3 > trioDD1)) | ((trioDD3 > trioDD2) & (trioDD2 > trioDD4) & (trioDD4 > trioDD1)) | ((trioDD4 > trioDD1) & (trioDD1 > trioDD3) & (trioDD3 > trioDD2)) | ((trioDD4 > trioDD2) & (trioDD2 > trioDD1) & (trioDD1 > trioDD3)), (JalveVel.Edge.Scripting.FormulaData)(-2.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioDD2 > trioDD3) & (trioDD3 > trioDD4) & (trioDD4 > trioDD1)) | ((trioDD4 > trioDD1) & (trioDD1 > trioDD2) & (trioDD2 > trioDD3)), (JalveVel.Edge.Scripting.FormulaData)(-1.0), (JalveVel.Edge.Scripting.FormulaData)0.0)))));
            ddCondition2.Name = "DDCondition2";
            // Tens-scale table for DW1..DW4, the K25 clones.
            JalveVel.Edge.Scripting.FormulaData dwCondition1 = JalveVel.Edge.Scripting.FormulaBase.IF(((trioDW1 > trioDW2) & (trioDW2 > trioDW3) & (trioDW3 > trioDW4)), (JalveVel.Edge.Scripting.FormulaData)50.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioDW1 > trioDW2) & (trioDW2 > trioDW4) & (trioDW4 > trioDW3)) | ((trioDW1 > trioDW3) & (trioDW3 > trioDW2) & (trioDW2 > trioDW4)) | ((trioDW2 > trioDW1) & (trioDW1 > trioDW3) & (trioDW3 > trioDW4)), (JalveVel.Edge.Scripting.FormulaData)40.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioDW2 > trioDW1) & (trioDW1 > trioDW4) & (trioDW4 > trioDW3)), (JalveVel.Edge.Scripting.FormulaData)30.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioDW1 > trioDW3) & (trioDW3 > trioDW4) & (trioDW4 > trioDW2)) | ((trioDW1 > trioDW4) & (trioDW4 > trioDW2) & (trioDW2 > trioDW3)) | ((trioDW2 > trioDW3) & (trioDW3 > trioDW1) & (trioDW1 > trioDW4)) | ((trioDW3 > trioDW1) & (trioDW1 > trioDW2) & (trioDW2 > trioDW4)), (JalveVel.Edge.Scripting.FormulaData)20.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioDW1 > trioDW4) & (trioDW4 > trioDW3) & (trioDW3 > trioDW2)) | ((trioDW3 > trioDW2) & (trioDW2 > trioDW1) & (trioDW1 > trioDW4)), (JalveVel.Edge.Scripting.FormulaData)10.0, (JalveVel.Edge.Scripting.FormulaData)0.0)))));
            dwCondition1.Name = "DWCondition1";
            JalveVel.Edge.Scripting.FormulaData dwCondition2 = JalveVel.Edge.Scripting.FormulaBase.IF(((trioDW4 > trioDW3) & (trioDW3 > trioDW2) & (trioDW2 > trioDW1)), (JalveVel.Edge.Scripting.FormulaData)(-50.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioDW3 > trioDW4) & (trioDW4 > trioDW2) & (trioDW2 > trioDW1)) | ((trioDW4 > trioDW2) & (trioDW2 > trioDW3) & (trioDW3 > trioDW1)) | ((trioDW4 > trioDW3) & (trioDW3 > trioDW1) & (trioDW1 > trioDW2)), (JalveVel.Edge.Scripting.FormulaData)(-40.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioDW3 > trioDW4) & (trioDW4 > trioDW1) & (trioDW1 > trioDW2)), (JalveVel.Edge.Scripting.FormulaData)(-30.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioDW2 > trioDW4) & (trioDW4 > trioDW3) & (trioDW3 > trioDW1)) | ((trioDW3 > trioDW2) & (trioDW2 > trioDW4) & (trioDW4 > trioDW1)) | ((trioDW4 > trioDW1) & (trioDW1 > trioDW3) & (trioDW3 > trioDW2)) | ((trioDW4 > trioDW2) & (trioDW2 > trioDW1) & (trioDW1 > trioDW3)), (JalveVel.Edge.Scripting.FormulaData)(-20.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioDW2 > trioDW3) & (trioDW3 > trioDW4) & (trioDW4 > trioDW1)) | ((trioDW4 > trioDW1) & (trioDW1 > trioDW2) & (trioDW2 > trioDW3)), (JalveVel.Edge.Scripting.FormulaData)(-10.0), (JalveVel.Edge.Scripting.FormulaData)0.0)))));
            dwCondition2.Name = "DWCondition2";
            // Group E's D side over ED1..ED4, the K25 clones. It is the same family that DW1..DW4
            // were scored on at the tens scale.
            JalveVel.Edge.Scripting.FormulaData edCondition1 = JalveVel.Edge.Scripting.FormulaBase.IF(((trioED1 > trioED2) & (trioED2 > trioED3) & (trioED3 > trioED4)), (JalveVel.Edge.Scripting.FormulaData)5.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioED1 > trioED2) & (trioED2 > trioED4) & (trioED4 > trioED3)) | ((trioED1 > trioED3) & (trioED3 > trioED2) & (trioED2 > trioED4)) | ((trioED2 > trioED1) & (trioED1 > trioED3) & (trioED3 > trioED4)), (JalveVel.Edge.Scripting.FormulaData)4.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioED2 > trioED1) & (trioED1 > trioED4) & (trioED4 > trioED3)), (JalveVel.Edge.Scripting.FormulaData)3.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioED1 > trioED3) & (trioED3 > trioED4) & (trioED4 > trioED2)) | ((trioED1 > trioED4) & (trioED4 > trioED2) & (trioED2 > trioED3)) | ((trioED2 > trioED3) & (trioED3 > trioED1) & (trioED1 > trioED4)) | ((trioED3 > trioED1) & (trioED1 > trioED2) & (trioED2 > trioED4)), (JalveVel.Edge.Scripting.FormulaData)2.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioED1 > trioED4) & (trioED4 > trioED3) & (trioED3 > trioED2)) | ((trioED3 > trioED2) & (trioED2 > trioED1) & (trioED1 > trioED4)), (JalveVel.Edge.Scripting.FormulaData)1.0, (JalveVel.Edge.Scripting.FormulaData)0.0)))));
            edCondition1.Name = "EDCondition1";
            JalveVel.Edge.Scripting.FormulaData edCondition2 = JalveVel.Edge.Scripting.FormulaBase.IF(((trioED4 > trioED3) & (trioED3 > trioED2) & (trioED2 > trioED1)), (JalveVel.Edge.Scripting.FormulaData)(-5.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioED3 > trioED4) & (trioED4 > trioED2) & (trioED2 > trioED1)) | ((trioED4 > trioED2) & (trioED2 > trioED3) & (trioED3 > trioED1)) | ((trioED4 > trioED3) & (trioED3 > trioED1) & (trioED1 > trioED2)), (JalveVel.Edge.Scripting.FormulaData)(-4.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioED3 > trioED4) & (trioED4 > trioED1) & (trioED1 > trioED2)), (JalveVel.Edge.Scripting.FormulaData)(-3.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioED2 > trioED4) & (trioED4 > trioED3) & (trioED3 > trioED1)) | ((trioED3 > trioED2) & (trioED2 > trioED4) & (trioED4 > trioED1)) | ((trioED4 > trioED1) & (trioED1 > trioED3) & (trioED3 > trioED2)) | ((trioED4 > trioED2) & (trioED2 > trioED1) & (trioED1 > trioED3)), (JalveVel.Edge.Scripting.FormulaData)(-2.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioED2 > trioED3) & (trioED3 > trioED4) & (trioED4 > trioED1)) | ((trioED4 > trioED1) & (trioED1 > trioED2) & (trioED2 > trioED3)), (JalveVel.Edge.Scripting.FormulaData)(-1.0), (JalveVel.Edge.Scripting.FormulaData)0.0)))));
            edCondition2.Name = "EDCondition2";
            // Tens-scale table for EW1..EW4, the K30 clones.
            JalveVel.Edge.Scripting.FormulaData ewCondition1 = JalveVel.Edge.Scripting.FormulaBase.IF(((trioEW1 > trioEW2) & (trioEW2 > trioEW3) & (trioEW3 > trioEW4)), (JalveVel.Edge.Scripting.FormulaData)50.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioEW1 > trioEW2) & (trioEW2 > trioEW4) & (trioEW4 > trioEW3)) | ((trioEW1 > trioEW3) & (trioEW3 > trioEW2) & (trioEW2 > trioEW4)) | ((trioEW2 > trioEW1) & (trioEW1 > trioEW3) & (trioEW3 > trioEW4)), (JalveVel.Edge.Scripting.FormulaData)40.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioEW2 > trioEW1) & (trioEW1 > trioEW4) & (trioEW4 > trioEW3)), (JalveVel.Edge.Scripting.FormulaData)30.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioEW1 > trioEW3) & (trioEW3 > trioEW4) & (trioEW4 > trioEW2)) | ((trioEW1 > trioEW4) & (trioEW4 > trioEW2) & (trioEW2 > trioEW3)) | ((trioEW2 > trioEW3) & (trioEW3 > trioEW1) & (trioEW1 > trioEW4)) | ((trioEW3 > trioEW1) & (trioEW1 > trioEW2) & (trioEW2 > trioEW4)), (JalveVel.Edge.Scripting.FormulaData)20.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioEW1 > trioEW4) & (trioEW4 > trioEW3) & (trioEW3 > trioEW2)) | ((trioEW3 > trioEW2) & (trioEW2 > trioEW1) & (trioEW1 > trioEW4)), (JalveVel.Edge.Scripting.FormulaData)10.0, (JalveVel.Edge.Scripting.FormulaData)0.0)))));
            ewCondition1.Name = "EWCondition1";
            JalveVel.Edge.Scripting.FormulaData ewCondition2 = JalveVel.Edge.Scripting.FormulaBase.IF(((trioEW4 > trioEW3) & (trioEW3 > trioEW2) & (trioEW2 > trioEW1)), (JalveVel.Edge.Scripting.FormulaData)(-50.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioEW3 > trioEW4) & (trioEW4 > trioEW2) & (trioEW2 > trioEW1)) | ((trioEW4 > trioEW2) & (trioEW2 > trioEW3) & (trioEW3 > trioEW1)) | ((trioEW4 > trioEW3) & (trioEW3 > trioEW1) & (trioEW1 > trioEW2)), (JalveVel.Edge.Scripting.FormulaData)(-40.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioEW3 > trioEW4) & (trioEW4 > trioEW1) & (trioEW1 > trioEW2)), (JalveVel.Edge.Scripting.FormulaData)(-30.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioEW2 > trioEW4) & (trioEW4 > trioEW3) & (trioEW3 > trioEW1)) | ((trioEW3 > trioEW2) & (trioEW2 > trioEW4) & (trioEW4 > trioEW1)) | ((trioEW4 > trioEW1) & (trioEW1 > trioEW3) & (trioEW3 > trioEW2)) | ((trioEW4 > trioEW2) & (trioEW2 > trioEW1) & (trioEW1 > trioEW3)), (JalveVel.Edge.Scripting.FormulaData)(-20.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioEW2 > trioEW3) & (trioEW3 > trioEW4) & (trioEW4 > trioEW1)) | ((trioEW4 > trioEW1) & (trioEW1 > trioEW2) & (trioEW2 > trioEW3)), (JalveVel.Edge.Scripting.FormulaData)(-10.0), (JalveVel.Edge.Scripting.FormulaData)0.0)))));
            ewCondition2.Name = "EWCondition2";
            // Group F's D side. Worked case: FD2>FD1>FD4>FD3 fails the 5- and 4-point tests and
            // matches the single 3-point order. FDCondition1 is then 3 and FDCondition2 is 0.
            JalveVel.Edge.Scripting.FormulaData fdCondition1 = JalveVel.Edge.Scripting.FormulaBase.IF(((trioFD1 > trioFD2) & (trioFD2 > trioFD3) & (trioFD3 > trioFD4)), (JalveVel.Edge.Scripting.FormulaData)5.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioFD1 > trioFD2) & (trioFD2 > trioFD4) & (trioFD4 > trioFD3)) | ((trioFD1 > trioFD3) & (trioFD3 > trioFD2) & (trioFD2 > trioFD4)) | ((trioFD2 > trioFD1) & (trioFD1 > trioFD3) & (trioFD3 > trioFD4)), (JalveVel.Edge.Scripting.FormulaData)4.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioFD2 > trioFD1) & (trioFD1 > trioFD4) & (trioFD4 > trioFD3)), (JalveVel.Edge.Scripting.FormulaData)3.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioFD1 > trioFD3) & (trioFD3 > trioFD4) & (trioFD4 > trioFD2)) | ((trioFD1 > trioFD4) & (trioFD4 > trioFD2) & (trioFD2 > trioFD3)) | ((trioFD2 > trioFD3) & (trioFD3 > trioFD1) & (trioFD1 > trioFD4)) | ((trioFD3 > trioFD1) & (trioFD1 > trioFD2) & (trioFD2 > trioFD4)), (JalveVel.Edge.Scripting.FormulaData)2.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioFD1 > trioFD4) & (trioFD4 > trioFD3) & (trioFD3 > trioFD2)) | ((trioFD3 > trioFD2) & (trioFD2 > trioFD1) & (trioFD1 > trioFD4)), (JalveVel.Edge.Scripting.FormulaData)1.0, (JalveVel.Edge.Scripting.FormulaData)0.0)))));
            fdCondition1.Name = "FDCondition1";
            JalveVel.Edge.Scripting.FormulaData fdCondition2 = JalveVel.Edge.Scripting.FormulaBase.IF(((trioFD4 > trioFD3) & (trioFD3 > trioFD2) & (trioFD2 > trioFD1)), (JalveVel.Edge.Scripting.FormulaData)(-5.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioFD3 > trioFD4) & (trioFD4 > trioFD2) & (trioFD2 > trioFD1)) | ((trioFD4 > trioFD2) & (trioFD2 > trioFD3) & (trioFD3 > trioFD1)) | ((trioFD4 > trioFD3) & (trioFD3 > trioFD1) & (trioFD1 > trioFD2)), (JalveVel.Edge.Scripting.FormulaData)(-4.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioFD3 > trioFD4) & (trioFD4 > trioFD1) & (trioFD1 > trioFD2)), (JalveVel.Edge.Scripting.FormulaData)(-3.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioFD2 > trioFD4) & (trioFD4 > trioFD3) & (trioFD3 > trioFD1)) | ((trioFD3 > trioFD2) & (trioFD2 > trioFD4) & (trioFD4 > trioFD1)) | ((trioFD4 > trioFD1) & (trioFD1 > trioFD3) & (trioFD3 > trioFD2)) | ((trioFD4 > trioFD2) & (trioFD2 > trioFD1) & (trioFD1 > trioFD3)), (JalveVel.Edge.Scripting.FormulaData)(-2.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioFD2 > trioFD3) & (trioFD3 > trioFD4) & (trioFD4 > trioFD1)) | ((trioFD4 > trioFD1) & (trioFD1 > trioFD2) & (trioFD2 > trioFD3)), (JalveVel.Edge.Scripting.FormulaData)(-1.0), (JalveVel.Edge.Scripting.FormulaData)0.0)))));
            fdCondition2.Name = "FDCondition2";
            // Tens-scale table for FW1..FW4, the K35 clones.
            JalveVel.Edge.Scripting.FormulaData fwCondition1 = JalveVel.Edge.Scripting.FormulaBase.IF(((trioFW1 > trioFW2) & (trioFW2 > trioFW3) & (trioFW3 > trioFW4)), (JalveVel.Edge.Scripting.FormulaData)50.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioFW1 > trioFW2) & (trioFW2 > trioFW4) & (trioFW4 > trioFW3)) | ((trioFW1 > trioFW3) & (trioFW3 > trioFW2) & (trioFW2 > trioFW4)) | ((trioFW2 > trioFW1) & (trioFW1 > trioFW3) & (trioFW3 > trioFW4)), (JalveVel.Edge.Scripting.FormulaData)40.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioFW2 > trioFW1) & (trioFW1 > trioFW4) & (trioFW4 > trioFW3)), (JalveVel.Edge.Scripting.FormulaData)30.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioFW1 > trioFW3) & (trioFW3 > trioFW4) & (trioFW4 > trioFW2)) | ((trioFW1 > trioFW4) & (trioFW4 > trioFW2) & (trioFW2 > trioFW3)) | ((trioFW2 > trioFW3) & (trioFW3 > trioFW1) & (trioFW1 > trioFW4)) | ((trioFW3 > trioFW1) & (trioFW1 > trioFW2) & (trioFW2 > trioFW4)), (JalveVel.Edge.Scripting.FormulaData)20.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioFW1 > trioFW4) & (trioFW4 > trioFW3) & (trioFW3 > trioFW2)) | ((trioFW3 > trioFW2) & (trioFW2 > trioFW1) & (trioFW1 > trioFW4)), (JalveVel.Edge.Scripting.FormulaData)10.0, (JalveVel.Edge.Scripting.FormulaData)0.0)))));
            fwCondition1.Name = "FWCondition1";
            JalveVel.Edge.Scripting.FormulaData fwCondition2 = JalveVel.Edge.Scripting.FormulaBase.IF(((trioFW4 > trioFW3) & (trioFW3 > trioFW2) & (trioFW2 > trioFW1)), (JalveVel.Edge.Scripting.FormulaData)(-50.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioFW3 > trioFW4) & (trioFW4 > trioFW2) & (trioFW2 > trioFW1)) | ((trioFW4 > trioFW2) & (trioFW2 > trioFW3) & (trioFW3 > trioFW1)) | ((trioFW4 > trioFW3) & (trioFW3 > trioFW1) & (trioFW1 > trioFW2)), (JalveVel.Edge.Scripting.FormulaData)(-40.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioFW3 > trioFW4) & (trioFW4 > trioFW1) & (trioFW1 > trioFW2)), (JalveVel.Edge.Scripting.FormulaData)(-30.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioFW2 > trioFW4) & (trioFW4 > trioFW3) & (trioFW3 > trioFW1)) | ((trioFW3 > trioFW2) & (trioFW2 > trioFW4) & (trioFW4 > trioFW1)) | ((trioFW4 > trioFW1) & (trioFW1 > trioFW3) & (trioFW3 > trioFW2)) | ((trioFW4 > trioFW2) & (trioFW2 > trioFW1) & (trioFW1 > trioFW3)), (JalveVel.Edge.Scripting.FormulaData)(-20.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioFW2 > trioFW3) & (trioFW3 > trioFW4) & (trioFW4 > trioFW1)) | ((trioFW4 > trioFW1) & (trioFW1 > trioFW2) & (trioFW2 > trioFW3)), (JalveVel.Edge.Scripting.FormulaData)(-10.0), (JalveVel.Edge.Scripting.FormulaData)0.0)))));
            fwCondition2.Name = "FWCondition2";
            // Group G's D side over GD1..GD4, the K35 clones.
            JalveVel.Edge.Scripting.FormulaData gdCondition1 = JalveVel.Edge.Scripting.FormulaBase.IF(((trioGD1 > trioGD2) & (trioGD2 > trioGD3) & (trioGD3 > trioGD4)), (JalveVel.Edge.Scripting.FormulaData)5.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioGD1 > trioGD2) & (trioGD2 > trioGD4) & (trioGD4 > trioGD3)) | ((trioGD1 > trioGD3) & (trioGD3 > trioGD2) & (trioGD2 > trioGD4)) | ((trioGD2 > trioGD1) & (trioGD1 > trioGD3) & (trioGD3 > trioGD4)), (JalveVel.Edge.Scripting.FormulaData)4.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioGD2 > trioGD1) & (trioGD1 > trioGD4) & (trioGD4 > trioGD3)), (JalveVel.Edge.Scripting.FormulaData)3.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioGD1 > trioGD3) & (trioGD3 > trioGD4) & (trioGD4 > trioGD2)) | ((trioGD1 > trioGD4) & (trioGD4 > trioGD2) & (trioGD2 > trioGD3)) | ((trioGD2 > trioGD3) & (trioGD3 > trioGD1) & (trioGD1 > trioGD4)) | ((trioGD3 > trioGD1) & (trioGD1 > trioGD2) & (trioGD2 > trioGD4)), (JalveVel.Edge.Scripting.FormulaData)2.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioGD1 > trioGD4) & (trioGD4 > trioGD3) & (trioGD3 > trioGD2)) | ((trioGD3 > trioGD2) & (trioGD2 > trioGD1) & (trioGD1 > trioGD4)), (JalveVel.Edge.Scripting.FormulaData)1.0, (JalveVel.Edge.Scripting.FormulaData)0.0)))));
            gdCondition1.Name = "GDCondition1";
            JalveVel.Edge.Scripting.FormulaData gdCondition2 = JalveVel.Edge.Scripting.FormulaBase.IF(((trioGD4 > trioGD3) & (trioGD3 > trioGD2) & (trioGD2 > trioGD1)), (JalveVel.Edge.Scripting.FormulaData)(-5.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioGD3 > trioGD4) & (trioGD4 > trioGD2) & (trioGD2 > trioGD1)) | ((trioGD4 > trioGD2) & (trioGD2 > trioGD3) & (trioGD3 > trioGD1)) | ((trioGD4 > trioGD3) & (trioGD3 > trioGD1) & (trioGD1 > trioGD2)), (JalveVel.Edge.Scripting.FormulaData)(-4.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioGD3 > trioGD4) & (trioGD4 > trioGD1) & (trioGD1 > trioGD2)), (JalveVel.Edge.Scripting.FormulaData)(-3.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioGD2 > trioGD4) & (trioGD4 > trioGD3) & (trioGD3 > trioGD1)) | ((trioGD3 > trioGD2) & (trioGD2 > trioGD4) & (trioGD4 > trioGD1)) | ((trioGD4 > trioGD1) & (trioGD1 > trioGD3) & (trioGD3 > trioGD2)) | ((trioGD4 > trioGD2) & (trioGD2 > trioGD1) & (trioGD1 > trioGD3)), (JalveVel.Edge.Scripting.FormulaData)(-2.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioGD2 > trioGD3) & (trioGD3 > trioGD4) & (trioGD4 > trioGD1)) | ((trioGD4 > trioGD1) & (trioGD1 > trioGD2) & (trioGD2 > trioGD3)), (JalveVel.Edge.Scripting.FormulaData)(-1.0), (JalveVel.Edge.Scripting.FormulaData)0.0)))));
            gdCondition2.Name = "GDCondition2";
            // Tens-scale table for GW1..GW4. Worked case: GW1>GW4>GW3>GW2 passes through to the
            // last test and scores 10. Its reverse, GW2>GW3>GW4>GW1, would instead give −10 in
            // GWCondition2.
            JalveVel.Edge.Scripting.FormulaData gwCondition1 = JalveVel.Edge.Scripting.FormulaBase.IF(((trioGW1 > trioGW2) & (trioGW2 > trioGW3) & (trioGW3 > trioGW4)), (JalveVel.Edge.Scripting.FormulaData)50.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioGW1 > trioGW2) & (trioGW2 > trioGW4) & (trioGW4 > trioGW3)) | ((trioGW1 > trioGW3) & (trioGW3 > trioGW2) & (trioGW2 > trioGW4)) | ((trioGW2 > trioGW1) & (trioGW1 > trioGW3) & (trioGW3 > trioGW4)), (JalveVel.Edge.Scripting.FormulaData)40.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioGW2 > trioGW1) & (trioGW1 > trioGW4) & (trioGW4 > trioGW3)), (JalveVel.Edge.Scripting.FormulaData)30.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioGW1 > trioGW3) & (trioGW3 > trioGW4) & (trioGW4 > trioGW2)) | ((trioGW1 > trioGW4) & (trioGW4 > trioGW2) & (trioGW2 > trioGW3)) | ((trioGW2 > trioGW3) & (trioGW3 > trioGW1) & (trioGW1 > trioGW4)) | ((trioGW3 > trioGW1) & (trioGW1 > trioGW2) & (trioGW2 > trioGW4)), (JalveVel.Edge.Scripting.FormulaData)20.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioGW1 > trioGW4) & (trioGW4 > trioGW3) & (trioGW3 > trioGW2)) | ((trioGW3 > trioGW2) & (trioGW2 > trioGW1) & (trioGW1 > trioGW4)), (JalveVel.Edge.Scripting.FormulaData)10.0, (JalveVel.Edge.Scripting.FormulaData)0.0)))));
            gwCondition1.Name = "GWCondition1";
            JalveVel.Edge.Scripting.FormulaData gwCondition2 = JalveVel.Edge.Scripting.FormulaBase.IF(((trioGW4 > trioGW3) & (trioGW3 > trioGW2) & (trioGW2 > trioGW1)), (JalveVel.Edge.Scripting.FormulaData)(-50.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioGW3 > trioGW4) & (trioGW4 > trioGW2) & (trioGW2 > trioGW1)) | ((trioGW4 > trioGW2) & (trioGW2 > trioGW3) & (trioGW3 > trioGW1)) | ((trioGW4 > trioGW3) & (trioGW3 > trioGW1) & (trioGW1 > trioGW2)), (JalveVel.Edge.Scripting.FormulaData)(-40.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioGW3 > trioGW4) & (trioGW4 > trioGW1) & (trioGW1 > trioGW2)), (JalveVel.Edge.Scripting.FormulaData)(-30.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioGW2 > trioGW4) & (trioGW4 > trioGW3) & (trioGW3 > trioGW1)) | ((trioGW3 > trioGW2) & (trioGW2 > trioGW4) & (trioGW4 > trioGW1)) | ((trioGW4 > trioGW1) & (trioGW1 > trioGW3) & (trioGW3 > trioGW2)) | ((trioGW4 > trioGW2) & (trioGW2 > trioGW1) & (trioGW1 > trioGW3)), (JalveVel.Edge.Scripting.FormulaData)(-20.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioGW2 > trioGW3) & (trioGW3 > trioGW4) & (trioGW4 > trioGW1)) | ((trioGW4 > trioGW1) & (trioGW1 > trioGW2) & (trioGW2 > trioGW3)), (JalveVel.Edge.Scripting.FormulaData)(-10.0), (JalveVel.Edge.Scripting.FormulaData)0.0)))));
            gwCondition2.Name = "GWCondition2";
            // Group H's D side over HD1..HD4, the K40 clones.
            JalveVel.Edge.Scripting.FormulaData hdCondition1 = JalveVel.Edge.Scripting.FormulaBase.IF(((trioHD1 > trioHD2) & (trioHD2 > trioHD3) & (trioHD3 > trioHD4)), (JalveVel.Edge.Scripting.FormulaData)5.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioHD1 > trioHD2) & (trioHD2 > trioHD4) & (trioHD4 > trioHD3)) | ((trioHD1 > trioHD3) & (trioHD3 > trioHD2) & (trioHD2 > trioHD4)) | ((trioHD2 > trioHD1) & (trioHD1 > trioHD3) & (trioHD3 > trioHD4)), (JalveVel.Edge.Scripting.FormulaData)4.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioHD2 > trioHD1) & (trioHD1 > trioHD4) & (trioHD4 > trioHD3)), (JalveVel.Edge.Scripting.FormulaData)3.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioHD1 > trioHD3) & (trioHD3 > trioHD4) & (trioHD4 > trioHD2)) | ((trioHD1 > trioHD4) & (trioHD4 > trioHD2) & (trioHD2 > trioHD3)) | ((trioHD2 > trioHD3) & (trioHD3 > trioHD1) & (trioHD1 > trioHD4)) | ((trioHD3 > trioHD1) & (trioHD1 > trioHD2) & (trioHD2 > trioHD4)), (JalveVel.Edge.Scripting.FormulaData)2.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioHD1 > trioHD4) & (trioHD4 > trioHD3) & (trioHD3 > trioHD2)) | ((trioHD3 > trioHD2) & (trioHD2 > trioHD1) & (trioHD1 > trioHD4)), (JalveVel.Edge.Scripting.FormulaData)1.0, (JalveVel.Edge.Scripting.FormulaData)0.0)))));
            hdCondition1.Name = "HDCondition1";
            JalveVel.Edge.Scripting.FormulaData hdCondition2 = JalveVel.Edge.Scripting.FormulaBase.IF(((trioHD4 > trioHD3) & (trioHD3 > trioHD2) & (trioHD2 > trioHD1)), (JalveVel.Edge.Scripting.FormulaData)(-5.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioHD3 > trioHD4) & (trioHD4 > trioHD2) & (trioHD2 > trioHD1)) | ((trioHD4 > trioHD2) & (trioHD2 > trioHD3) & (trioHD3 > trioHD1)) | ((trioHD4 > trioHD3) & (trioHD3 > trioHD1) & (trioHD1 > trioHD2)), (JalveVel.Edge.Scripting.FormulaData)(-4.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioHD3 > trioHD4) & (trioHD4 > trioHD1) & (trioHD1 > trioHD2)), (JalveVel.Edge.Scripting.FormulaData)(-3.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioHD2 > trioHD4) & (trioHD4 > trioHD3) & (trioHD3 > trioHD1)) | ((trioHD3 > trioHD2) & (trioHD2 > trioHD4) & (trioHD4 > trioHD1)) | ((trioHD4 > trioHD1) & (trioHD1 > trioHD3) & (trioHD3 > trioHD2)) | ((trioHD4 > trioHD2) & (trioHD2 > trioHD1) & (trioHD1 > trioHD3)), (JalveVel.Edge.Scripting.FormulaData)(-2.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioHD2 > trioHD3) & (trioHD3 > trioHD4) & (trioHD4 > trioHD1)) | ((trioHD4 > trioHD1) & (trioHD1 > trioHD2) & (trioHD2 > trioHD3)), (JalveVel.Edge.Scripting.FormulaData)(-1.0), (JalveVel.Edge.Scripting.FormulaData)0.0)))));
            hdCondition2.Name = "HDCondition2";
            // Tens-scale table for HW1..HW4, the K45 clones.
            JalveVel.Edge.Scripting.FormulaData hwCondition1 = JalveVel.Edge.Scripting.FormulaBase.IF(((trioHW1 > trioHW2) & (trioHW2 > trioHW3) & (trioHW3 > trioHW4)), (JalveVel.Edge.Scripting.FormulaData)50.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioHW1 > trioHW2) & (trioHW2 > trioHW4) & (trioHW4 > trioHW3)) | ((trioHW1 > trioHW3) & (trioHW3 > trioHW2) & (trioHW2 > trioHW4)) | ((trioHW2 > trioHW1) & (trioHW1 > trioHW3) & (trioHW3 > trioHW4)), (JalveVel.Edge.Scripting.FormulaData)40.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioHW2 > trioHW1) & (trioHW1 > trioHW4) & (trioHW4 > trioHW3)), (JalveVel.Edge.Scripting.FormulaData)30.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioHW1 > trioHW3) & (trioHW3 > trioHW4) & (trioHW4 > trioHW2)) | ((trioHW1 > trioHW4) & (trioHW4 > trioHW2) & (trioHW2 > trioHW3)) | ((trioHW2 > trioHW3) & (trioHW3 > trioHW1) & (trioHW1 > trioHW4)) | ((trioHW3 > trioHW1) & (trioHW1 > trioHW2) & (trioHW2 > trioHW4)), (JalveVel.Edge.Scripting.FormulaData)20.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioHW1 > trioHW4) & (trioHW4 > trioHW3) & (trioHW3 > trioHW2)) | ((trioHW3 > trioHW2) & (trioHW2 > trioHW1) & (trioHW1 > trioHW4)), (JalveVel.Edge.Scripting.FormulaData)10.0, (JalveVel.Edge.Scripting.FormulaData)0.0)))));
            hwCondition1.Name = "HWCondition1";
            JalveVel.Edge.Scripting.FormulaData hwCondition2 = JalveVel.Edge.Scripting.FormulaBase.IF(((trioHW4 > trioHW3) & (trioHW3 > trioHW2) & (trioHW2 > trioHW1)), (JalveVel.Edge.Scripting.FormulaData)(-50.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioHW3 > trioHW4) & (trioHW4 > trioHW2) & (trioHW2 > trioHW1)) | ((trioHW4 > trioHW2) & (trioHW2 > trioHW3) & (trioHW3 > trioHW1)) | ((trioHW4 > trioHW3) & (trioHW3 > trioHW1) & (trioHW1 > trioHW2)), (JalveVel.Edge.Scripting.FormulaData)(-40.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioHW3 > trioHW4) & (trioHW4 > trioHW1) & (trioHW1 > trioHW2)), (JalveVel.Edge.Scripting.FormulaData)(-30.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioHW2 > trioHW4) & (trioHW4 > trioHW3) & (trioHW3 > trioHW1)) | ((trioHW3 > trioHW2) & (trioHW2 > trioHW4) & (trioHW4 > trioHW1)) | ((trioHW4 > trioHW1) & (trioHW1 > trioHW3) & (trioHW3 > trioHW2)) | ((trioHW4 > trioHW2) & (trioHW2 > trioHW1) & (trioHW1 > trioHW3)), (JalveVel.Edge.Scripting.FormulaData)(-20.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioHW2 > trioHW3) & (trioHW3 > trioHW4) & (trioHW4 > trioHW1)) | ((trioHW4 > trioHW1) & (trioHW1 > trioHW2) & (trioHW2 > trioHW3)), (JalveVel.Edge.Scripting.FormulaData)(-10.0), (JalveVel.Edge.Scripting.FormulaData)0.0)))));
            hwCondition2.Name = "HWCondition2";
            // Group I's D side over ID1..ID4, the K45 clones.
            JalveVel.Edge.Scripting.FormulaData idCondition1 = JalveVel.Edge.Scripting.FormulaBase.IF(((trioID1 > trioID2) & (trioID2 > trioID3) & (trioID3 > trioID4)), (JalveVel.Edge.Scripting.FormulaData)5.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioID1 > trioID2) & (trioID2 > trioID4) & (trioID4 > trioID3)) | ((trioID1 > trioID3) & (trioID3 > trioID2) & (trioID2 > trioID4)) | ((trioID2 > trioID1) & (trioID1 > trioID3) & (trioID3 > trioID4)), (JalveVel.Edge.Scripting.FormulaData)4.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioID2 > trioID1) & (trioID1 > trioID4) & (trioID4 > trioID3)), (JalveVel.Edge.Scripting.FormulaData)3.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioID1 > trioID3) & (trioID3 > trioID4) & (trioID4 > trioID2)) | ((trioID1 > trioID4) & (trioID4 > trioID2) & (trioID2 > trioID3)) | ((trioID2 > trioID3) & (trioID3 > trioID1) & (trioID1 > trioID4)) | ((trioID3 > trioID1) & (trioID1 > trioID2) & (trioID2 > trioID4)), (JalveVel.Edge.Scripting.FormulaData)2.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioID1 > trioID4) & (trioID4 > trioID3) & (trioID3 > trioID2)) | ((trioID3 > trioID2) & (trioID2 > trioID1) & (trioID1 > trioID4)), (JalveVel.Edge.Scripting.FormulaData)1.0, (JalveVel.Edge.Scripting.FormulaData)0.0)))));
            idCondition1.Name = "IDCondition1";
            JalveVel.Edge.Scripting.FormulaData idCondition2 = JalveVel.Edge.Scripting.FormulaBase.IF(((trioID4 > trioID3) & (trioID3 > trioID2) & (trioID2 > trioID1)), (JalveVel.Edge.Scripting.FormulaData)(-5.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioID3 > trioID4) & (trioID4 > trioID2) & (trioID2 > trioID1)) | ((trioID4 > trioID2) & (trioID2 > trioID3) & (trioID3 > trioID1)) | ((trioID4 > trioID3) & (trioID3 > trioID1) & (trioID1 > trioID2)), (JalveVel.Edge.Scripting.FormulaData)(-4.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioID3 > trioID4) & (trioID4 > trioID1) & (trioID1 > trioID2)), (JalveVel.Edge.Scripting.FormulaData)(-3.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioID2 > trioID4) & (trioID4 > trioID3) & (trioID3 > trioID1)) | ((trioID3 > trioID2) & (trioID2 > trioID4) & (trioID4 > trioID1)) | ((trioID4 > trioID1) & (trioID1 > trioID3) & (trioID3 > trioID2)) | ((trioID4 > trioID2) & (trioID2 > trioID1) & (trioID1 > trioID3)), (JalveVel.Edge.Scripting.FormulaData)(-2.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioID2 > trioID3) & (trioID3 > trioID4) & (trioID4 > trioID1)) | ((trioID4 > trioID1) & (trioID1 > trioID2) & (trioID2 > trioID3)), (JalveVel.Edge.Scripting.FormulaData)(-1.0), (JalveVel.Edge.Scripting.FormulaData)0.0)))));
            idCondition2.Name = "IDCondition2";
            JalveVel.Edge.Scripting.FormulaData iwCondition1 = JalveVel.Edge.Scripting.FormulaBase.IF(((trioIW1 > trioIW2) & (trioIW2 > trioIW3) & (trioIW3 > trioIW4)), (JalveVel.Edge.Scripting.FormulaData)50.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioIW1 > trioIW2) & (trioIW2 > trioIW4) & (trioIW4 > trioIW3)) | ((trioIW1 > trioIW3) & (trioIW3 > trioIW2) & (trioIW2 > trioIW4)) | ((trioIW2 > trioIW1) & (trioIW1 > trioIW3) & (trioIW3 > trioIW4)), (JalveVel.Edge.Scripting.FormulaData)40.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioIW2 > trioIW1) & (trioIW1 > trioIW4) & (trioIW4 > trioIW3)), (JalveVel.Edge.Scripting.FormulaData)30.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioIW1 > trioIW3) & (trioIW3 > trioIW4) & (trioIW4 > trioIW2)) | ((trioIW1 > trioIW4) & (trioIW4 > trioIW2) & (trioIW2 > trioIW3)) | ((trioIW2 > trioIW3) & (trioIW3 > trioIW1) & (trioIW1 > trioIW4)) | ((trioIW3 > trioIW1) & (trioIW1 > trioIW2) & (trioIW2 > trioIW4)), (JalveVel.Edge.Scripting.FormulaData)20.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioIW1 > trioIW4) & (trioIW4 > trioIW3) & (trioIW3 > trioIW2)) | ((trioIW3 > trioIW2) & (trioIW2 > trioIW1) & (trioIW1 > trioIW4)), (JalveVel.Edge.Scripting.FormulaData)10.0, (JalveVel.Edge.Scripting.FormulaData)0.0)))));
            iwCondition1.Name = "IWCondition1";
            JalveVel.Edge.Scripting.FormulaData iwCondition2 = JalveVel.Edge.Scripting.FormulaBase.IF(((trioIW4 > trioIW3) & (trioIW3 > trioIW2) & (trioIW2 > trioIW1)), (JalveVel.Edge.Scripting.FormulaData)(-50.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioIW3 > trioIW4) & (trioIW4 > trioIW2) & (trioIW2 > trioIW1)) | ((trioIW4 > trioIW2) & (trioIW2 > trioIW3) & (trioIW3 > trioIW1)) | ((trioIW4 > trioIW3) & (trioIW3 > trioIW1) & (trioIW1 > trioIW2)), (JalveVel.Edge.Scripting.FormulaData)(-40.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioIW3 > trioIW4) & (trioIW4 > trioIW1) & (trioIW1 > trioIW2)), (JalveVel.Edge.Scripting.FormulaData)(-30.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioIW2 > trioIW4) & (trioIW4 > trioIW3) & (trioIW3 > trioIW1)) | ((trioIW3 > trioIW2) & (trioIW2 > trioIW4) & (trioIW4 > trioIW1)) | ((trioIW4 > trioIW1) & (trioIW1 > trioIW3) & (trioIW3 > trioIW2)) | ((trioIW4 > trioIW2) & (trioIW2 > trioIW1) & (trioIW1 > trioIW3)), (JalveVel.Edge.Scripting.FormulaData)(-20.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioIW2 > trioIW3) & (trioIW3 > trioIW4) & (trioIW4 > trioIW1)) | ((trioIW4 > trioIW1) & (trioIW1 > trioIW2) & (trioIW2 > trioIW3)), (JalveVel.Edge.Scripting.FormulaData)(-10.0), (JalveVel.Edge.Scripting.FormulaData)0.0)))));
            iwCondition2.Name = "IWCondition2";
            // Group J's D side over JD1..JD4, the K50 clones.
            JalveVel.Edge.Scripting.FormulaData jdCondition1 = JalveVel.Edge.Scripting.FormulaBase.IF(((trioJD1 > trioJD2) & (trioJD2 > trioJD3) & (trioJD3 > trioJD4)), (JalveVel.Edge.Scripting.FormulaData)5.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioJD1 > trioJD2) & (trioJD2 > trioJD4) & (trioJD4 > trioJD3)) | ((trioJD1 > trioJD3) & (trioJD3 > trioJD2) & (trioJD2 > trioJD4)) | ((trioJD2 > trioJD1) & (trioJD1 > trioJD3) & (trioJD3 > trioJD4)), (JalveVel.Edge.Scripting.FormulaData)4.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioJD2 > trioJD1) & (trioJD1 > trioJD4) & (trioJD4 > trioJD3)), (JalveVel.Edge.Scripting.FormulaData)3.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioJD1 > trioJD3) & (trioJD3 > trioJD4) & (trioJD4 > trioJD2)) | ((trioJD1 > trioJD4) & (trioJD4 > trioJD2) & (trioJD2 > trioJD3)) | ((trioJD2 > trioJD3) & (trioJD3 > trioJD1) & (trioJD1 > trioJD4)) | ((trioJD3 > trioJD1) & (trioJD1 > trioJD2) & (trioJD2 > trioJD4)), (JalveVel.Edge.Scripting.FormulaData)2.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioJD1 > trioJD4) & (trioJD4 > trioJD3) & (trioJD3 > trioJD2)) | ((trioJD3 > trioJD2) & (trioJD2 > trioJD1) & (trioJD1 > trioJD4)), (JalveVel.Edge.Scripting.FormulaData)1.0, (JalveVel.Edge.Scripting.FormulaData)0.0)))));
            jdCondition1.Name = "JDCondition1";
            JalveVel.Edge.Scripting.FormulaData jdCondition2 = JalveVel.Edge.Scripting.FormulaBase.IF(((trioJD4 > trioJD3) & (trioJD3 > trioJD2) & (trioJD2 > trioJD1)), (JalveVel.Edge.Scripting.FormulaData)(-5.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioJD3 > trioJD4) & (trioJD4 > trioJD2) & (trioJD2 > trioJD1)) | ((trioJD4 > trioJD2) & (trioJD2 > trioJD3) & (trioJD3 > trioJD1)) | ((trioJD4 > trioJD3) & (trioJD3 > trioJD1) & (trioJD1 > trioJD2)), (JalveVel.Edge.Scripting.FormulaData)(-4.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioJD3 > trioJD4) & (trioJD4 > trioJD1) & (trioJD1 > trioJD2)), (JalveVel.Edge.Scripting.FormulaData)(-3.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioJD2 > trioJD4) & (trioJD4 > trioJD3) & (trioJD3 > trioJD1)) | ((trioJD3 > trioJD2) & (trioJD2 > trioJD4) & (trioJD4 > trioJD1)) | ((trioJD4 > trioJD1) & (trioJD1 > trioJD3) & (trioJD3 > trioJD2)) | ((trioJD4 > trioJD2) & (trioJD2 > trioJD1) & (trioJD1 > trioJD3)), (JalveVel.Edge.Scripting.FormulaData)(-2.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioJD2 > trioJD3) & (trioJD3 > trioJD4) & (trioJD4 > trioJD1)) | ((trioJD4 > trioJD1) & (trioJD1 > trioJD2) & (trioJD2 > trioJD3)), (JalveVel.Edge.Scripting.FormulaData)(-1.0), (JalveVel.Edge.Scripting.FormulaData)0.0)))));
            jdCondition2.Name = "JDCondition2";
            // Tens-scale table for JW1..JW4, the K55 clones, the last of the twenty cascade pairs.
            JalveVel.Edge.Scripting.FormulaData jwCondition1 = JalveVel.Edge.Scripting.FormulaBase.IF(((trioJW1 > trioJW2) & (trioJW2 > trioJW3) & (trioJW3 > trioJW4)), (JalveVel.Edge.Scripting.FormulaData)50.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioJW1 > trioJW2) & (trioJW2 > trioJW4) & (trioJW4 > trioJW3)) | ((trioJW1 > trioJW3) & (trioJW3 > trioJW2) & (trioJW2 > trioJW4)) | ((trioJW2 > trioJW1) & (trioJW1 > trioJW3) & (trioJW3 > trioJW4)), (JalveVel.Edge.Scripting.FormulaData)40.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioJW2 > trioJW1) & (trioJW1 > trioJW4) & (trioJW4 > trioJW3)), (JalveVel.Edge.Scripting.FormulaData)30.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioJW1 > trioJW3) & (trioJW3 > trioJW4) & (trioJW4 > trioJW2)) | ((trioJW1 > trioJW4) & (trioJW4 > trioJW2) & (trioJW2 > trioJW3)) | ((trioJW2 > trioJW3) & (trioJW3 > trioJW1) & (trioJW1 > trioJW4)) | ((trioJW3 > trioJW1) & (trioJW1 > trioJW2) & (trioJW2 > trioJW4)), (JalveVel.Edge.Scripting.FormulaData)20.0, JalveVel.Edge.Scripting.FormulaBase.IF(((trioJW1 > trioJW4) & (trioJW4 > trioJW3) & (trioJW3 > trioJW2)) | ((trioJW3 > trioJW2) & (trioJW2 > trioJW1) & (trioJW1 > trioJW4)), (JalveVel.Edge.Scripting.FormulaData)10.0, (JalveVel.Edge.Scripting.FormulaData)0.0)))));
            jwCondition1.Name = "JWCondition1";
            JalveVel.Edge.Scripting.FormulaData jwCondition2 = JalveVel.Edge.Scripting.FormulaBase.IF(((trioJW4 > trioJW3) & (trioJW3 > trioJW2) & (trioJW2 > trioJW1)), (JalveVel.Edge.Scripting.FormulaData)(-50.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioJW3 > trioJW4) & (trioJW4 > trioJW2) & (trioJW2 > trioJW1)) | ((trioJW4 > trioJW2) & (trioJW2 > trioJW3) & (trioJW3 > trioJW1)) | ((trioJW4 > trioJW3) & (trioJW3 > trioJW1) & (trioJW1 > trioJW2)), (JalveVel.Edge.Scripting.FormulaData)(-40.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioJW3 > trioJW4) & (trioJW4 > trioJW1) & (trioJW1 > trioJW2)), (JalveVel.Edge.Scripting.FormulaData)(-30.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioJW2 > trioJW4) & (trioJW4 > trioJW3) & (trioJW3 > trioJW1)) | ((trioJW3 > trioJW2) & (trioJW2 > trioJW4) & (trioJW4 > trioJW1)) | ((trioJW4 > trioJW1) & (trioJW1 > trioJW3) & (trioJW3 > trioJW2)) | ((trioJW4 > trioJW2) & (trioJW2 > trioJW1) & (trioJW1 > trioJW3)), (JalveVel.Edge.Scripting.FormulaData)(-20.0), JalveVel.Edge.Scripting.FormulaBase.IF(((trioJW2 > trioJW3) & (trioJW3 > trioJW4) & (trioJW4 > trioJW1)) | ((trioJW4 > trioJW1) & (trioJW1 > trioJW2) & (trioJW2 > trioJW3)), (JalveVel.Edge.Scripting.FormulaData)(-10.0), (JalveVel.Edge.Scripting.FormulaData)0.0)))));
            jwCondition2.Name = "JWCondition2";
            // WT is the first group's W-side score alone: WCondition1 + WCondition2, one of
            // −50..50 in steps of 10. It is not returned. It is used in the A1 comparison and in
            // WTTotal.
            JalveVel.Edge.Scripting.FormulaData weeklyCTT = wCondition1 + wCondition2;
            weeklyCTT.Name = "WT";
            // TT adds the D-side pair to the W-side sum, giving 10·w + d. Example: W1..W4 fully
            // reversed (−50) with D1>D3>D4>D2 (+2) gives TT = −48, while WT stays −50.
            JalveVel.Edge.Scripting.FormulaData weeklyTT = ((wCondition1 + wCondition2) + dCondition1) + dCondition2;
            weeklyTT.Name = "TT";
            // Group B: BWT is the BW score and BTT adds the BD score to it. The local names say
            // monthly while the Name strings say B. For example, BW at 20 and BD at −1 give BWT 20
            // and BTT 19.
            JalveVel.Edge.Scripting.FormulaData monthlyCTT = bwCondition1 + bwCondition2;
            monthlyCTT.Name = "BWT";
            JalveVel.Edge.Scripting.FormulaData monthlyTT = ((bwCondition1 + bwCondition2) + bdCondition1) + bdCondition2;
            monthlyTT.Name = "BTT";
            // Group C: CWT is the CW score and CTT adds the CD score to it, both built the same
            // way as the first group's pair.
            JalveVel.Edge.Scripting.FormulaData quarterlyCTT = cwCondition1 + cwCondition2;
            quarterlyCTT.Name = "CWT";
            JalveVel.Edge.Scripting.FormulaData quarterlyTT = ((cwCondition1 + cwCondition2) + cdCondition1) + cdCondition2;
            quarterlyTT.Name = "CTT";
            // Group D: DWT from the DW cascades, and DTT with the DD score added.
            JalveVel.Edge.Scripting.FormulaData semiannualCTT = dwCondition1 + dwCondition2;
            semiannualCTT.Name = "DWT";
            JalveVel.Edge.Scripting.FormulaData semiannualTT = ((dwCondition1 + dwCondition2) + ddCondition1) + ddCondition2;
            semiannualTT.Name = "DTT";
            // Group E: EWT from the EW cascades, and ETT with the ED score added.
            JalveVel.Edge.Scripting.FormulaData annualCTT = ewCondition1 + ewCondition2;
            annualCTT.Name = "EWT";
            JalveVel.Edge.Scripting.FormulaData annualTT = ((ewCondition1 + ewCondition2) + edCondition1) + edCondition2;
            annualTT.Name = "ETT";
            // fifteenYearCTT and fifteenYearTT hold group F (Names FWT and FTT), built from K30
            // and K35. Group J goes into fifteenYearACTT and fifteenYearATT further down.
            JalveVel.Edge.Scripting.FormulaData fifteenYearCTT = fwCondition1 + fwCondition2;
            fifteenYearCTT.Name = "FWT";
            JalveVel.Edge.Scripting.FormulaData fifteenYearTT = ((fwCondition1 + fwCondition2) + fdCondition1) + fdCondition2;
            fifteenYearTT.Name = "FTT";
            JalveVel.Edge.Scripting.FormulaData weeklyACTT = gwCondition1 + gwCondition2;
            weeklyACTT.Name = "GWT";
            JalveVel.Edge.Scripting.FormulaData weeklyATT = ((gwCondition1 + gwCondition2) + gdCondition1) + gdCondition2;
            weeklyATT.Name = "GTT";
            JalveVel.Edge.Scripting.FormulaData monthlyACTT = hwCondition1 + hwCondition2;
            monthlyACTT.Name = "HWT";
            JalveVel.Edge.Scripting.FormulaData monthlyATT = ((hwCondition1 + hwCondition2) + hdCondition1) + hdCondition2;
            monthlyATT.Name = "HTT";
            JalveVel.Edge.Scripting.FormulaData semiannualACTT = iwCondition1 + iwCondition2;
            semiannualACTT.Name = "IWT";
            JalveVel.Edge.Scripting.FormulaData semiannualATT = ((iwCondition1 + iwCondition2) + idCondition1) + idCondition2;
            semiannualATT.Name = "ITT";
            JalveVel.Edge.Scripting.FormulaData fifteenYearACTT = jwCondition1 + jwCondition2;
            fifteenYearACTT.Name = "JWT";
            JalveVel.Edge.Scripting.FormulaData fifteenYearATT = ((jwCondition1 + jwCondition2) + jdCondition1) + jdCondition2;
            fifteenYearATT.Name = "JTT";
            // TTTotal is the mean of the ten TT sums. Each sum lies in −55..55, so the mean does
            // too. For example, if nine groups score 0 and one scores 54, TTTotal is 5.4. It is
            // returned and also feeds A11.
            JalveVel.Edge.Scripting.FormulaData tenTimeFrameTotalIn = ((((((((((weeklyTT + monthlyTT) + quarterlyTT) + semiannualTT) + annualTT) + fifteenYearTT) + weeklyATT) + monthlyATT) + semiannualATT) + fifteenYearATT)) / (JalveVel.Edge.Scripting.FormulaData)10.0;
            tenTimeFrameTotalIn.Name = "TTTotal";
            // WTTotal is the mean of the ten W-only sums, so it is a multiple of 1 between −50 and
            // 50. It is used only by A11 and is not returned.
            JalveVel.Edge.Scripting.FormulaData tenTimeFrameTotalOut = ((((((((((weeklyCTT + monthlyCTT) + quarterlyCTT) + semiannualCTT) + annualCTT) + fifteenYearCTT) + weeklyACTT) + monthlyACTT) + semiannualACTT) + fifteenYearACTT)) / (JalveVel.Edge.Scripting.FormulaData)10.0;
            tenTimeFrameTotalOut.Name = "WTTotal";
            // A1 is 1 when TT ≥ WT, else 0. TT − WT is exactly DCondition1 + DCondition2, so A1
            // depends only on the D side: it is 1 when that score is 0 or positive, whatever W
            // scores. Examples: TT 54 against WT 50 gives 1; −48 against −50 gives 1; 47 against
            // 50 gives 0. A bar with a tie among D1..D4 scores 0 on the D side and so reads 1.
            JalveVel.Edge.Scripting.FormulaData weeklyFactor = JalveVel.Edge.Scripting.FormulaBase.IF((weeklyTT >= weeklyCTT), (JalveVel.Edge.Scripting.FormulaData)1.0, (JalveVel.Edge.Scripting.FormulaData)0.0);
            weeklyFactor.Name = "A1";
            // A2 to A10 apply the same test to groups B through J, in the order the sums were
            // built. A2 therefore reflects only the BD score, A3 only the CD score, and so on.
            JalveVel.Edge.Scripting.FormulaData monthlyFactor = JalveVel.Edge.Scripting.FormulaBase.IF((monthlyTT >= monthlyCTT), (JalveVel.Edge.Scripting.FormulaData)1.0, (JalveVel.Edge.Scripting.FormulaData)0.0);
            monthlyFactor.Name = "A2";
            JalveVel.Edge.Scripting.FormulaData quarterlyFactor = JalveVel.Edge.Scripting.FormulaBase.IF((quarterlyTT >= quarterlyCTT), (JalveVel.Edge.Scripting.FormulaData)1.0, (JalveVel.Edge.Scripting.FormulaData)0.0);
            quarterlyFactor.Name = "A3";
            JalveVel.Edge.Scripting.FormulaData semiannualFactor = JalveVel.Edge.Scripting.FormulaBase.IF((semiannualTT >= semiannualCTT), (JalveVel.Edge.Scripting.FormulaData)1.0, (JalveVel.Edge.Scripting.FormulaData)0.0);
            semiannualFactor.Name = "A4";
            JalveVel.Edge.Scripting.FormulaData annualFactor = JalveVel.Edge.Scripting.FormulaBase.IF((annualTT >= annualCTT), (JalveVel.Edge.Scripting.FormulaData)1.0, (JalveVel.Edge.Scripting.FormulaData)0.0);
            annualFactor.Name = "A5";
            // A6 is the factor for group F, computed from the fifteenYear-prefixed sums. It is 1
            // when FDCondition1 + FDCondition2 is non-negative.
            JalveVel.Edge.Scripting.FormulaData fifteenYearFactor = JalveVel.Edge.Scripting.FormulaBase.IF((fifteenYearTT >= fifteenYearCTT), (JalveVel.Edge.Scripting.FormulaData)1.0, (JalveVel.Edge.Scripting.FormulaData)0.0);
            fifteenYearFactor.Name = "A6";
            JalveVel.Edge.Scripting.FormulaData weeklyACFactor = JalveVel.Edge.Scripting.FormulaBase.IF((weeklyATT >= weeklyACTT), (JalveVel.Edge.Scripting.FormulaData)1.0, (JalveVel.Edge.Scripting.FormulaData)0.0);
            weeklyACFactor.Name = "A7";
            JalveVel.Edge.Scripting.FormulaData monthlyACFactor = JalveVel.Edge.Scripting.FormulaBase.IF((monthlyATT >= monthlyACTT), (JalveVel.Edge.Scripting.FormulaData)1.0, (JalveVel.Edge.Scripting.FormulaData)0.0);
            monthlyACFactor.Name = "A8";
            JalveVel.Edge.Scripting.FormulaData semiannualACFactor = JalveVel.Edge.Scripting.FormulaBase.IF((semiannualATT >= semiannualACTT), (JalveVel.Edge.Scripting.FormulaData)1.0, (JalveVel.Edge.Scripting.FormulaData)0.0);
            semiannualACFactor.Name = "A9";
            JalveVel.Edge.Scripting.FormulaData fifteenYearACFactor = JalveVel.Edge.Scripting.FormulaBase.IF((fifteenYearATT >= fifteenYearACTT), (JalveVel.Edge.Scripting.FormulaData)1.0, (JalveVel.Edge.Scripting.FormulaData)0.0);
            fifteenYearACFactor.Name = "A10";
            // A11 compares the two means. Their difference is the sum of the ten D-side scores
            // divided by 10, so A11 is 1 when those ten scores add up to 0 or more. Example: nine
            // D sides at +1 and one at −5 sum to 4, so A11 is 1 even though one group is strongly
            // negative.
            JalveVel.Edge.Scripting.FormulaData tenTimeFrameTotalInOut = JalveVel.Edge.Scripting.FormulaBase.IF((tenTimeFrameTotalIn >= tenTimeFrameTotalOut), (JalveVel.Edge.Scripting.FormulaData)1.0, (JalveVel.Edge.Scripting.FormulaData)0.0);
            tenTimeFrameTotalInOut.Name = "A11";
            // R1A1 and R2A1 are REF of A1 at offsets 1 and 2. Each of the eleven factors gets the
            // same pair of shifted copies, twenty-two series in all, and all of them are returned.
            // The signal formulas further down do not read these variables; they call REF at
            // offset 1 again.
            JalveVel.Edge.Scripting.FormulaData refWeeklyFactor = JalveVel.Edge.Scripting.FormulaBase.REF(weeklyFactor, 1.0);
            refWeeklyFactor.Name = "R1A1";
            JalveVel.Edge.Scripting.FormulaData refWeeklyFactor2Days = JalveVel.Edge.Scripting.FormulaBase.REF(weeklyFactor, 2.0);
            refWeeklyFactor2Days.Name = "R2A1";
            // R1A2 and R2A2 shift group B's factor. Every R1/R2 Name carries the same number as
            // the factor it shifts, not the local variable name.
            JalveVel.Edge.Scripting.FormulaData refMonthlyFactor = JalveVel.Edge.Scripting.FormulaBase.REF(monthlyFactor, 1.0);
            refMonthlyFactor.Name = "R1A2";
            JalveVel.Edge.Scripting.FormulaData refMonthlyFactor2Days = JalveVel.Edge.Scripting.FormulaBase.REF(monthlyFactor, 2.0);
            refMonthlyFactor2Days.Name = "R2A2";
            JalveVel.Edge.Scripting.FormulaData refQuarterlyFactor = JalveVel.Edge.Scripting.FormulaBase.REF(quarterlyFactor, 1.0);
            refQuarterlyFactor.Name = "R1A3";
            JalveVel.Edge.Scripting.FormulaData refQuarterlyFactor2Days = JalveVel.Edge.Scripting.FormulaBase.REF(quarterlyFactor, 2.0);
            refQuarterlyFactor2Days.Name = "R2A3";
            JalveVel.Edge.Scripting.FormulaData refSemiannualFactor = JalveVel.Edge.Scripting.FormulaBase.REF(semiannualFactor, 1.0);
            refSemiannualFactor.Name = "R1A4";
            JalveVel.Edge.Scripting.FormulaData refSemiannualFactor2Days = JalveVel.Edge.Scripting.FormulaBase.REF(semiannualFactor, 2.0);
            refSemiannualFactor2Days.Name = "R2A4";
            JalveVel.Edge.Scripting.FormulaData refAnnualFactor = JalveVel.Edge.Scripting.FormulaBase.REF(annualFactor, 1.0);
            refAnnualFactor.Name = "R1A5";
            JalveVel.Edge.Scripting.FormulaData refAnnualFactor2Days = JalveVel.Edge.Scripting.FormulaBase.REF(annualFactor, 2.0);
            refAnnualFactor2Days.Name = "R2A5";
            // R1A6 and R2A6 belong to group F's factor, whose local variables use the fifteenYear
            // prefix.
            JalveVel.Edge.Scripting.FormulaData refFifteenYearFactor = JalveVel.Edge.Scripting.FormulaBase.REF(fifteenYearFactor, 1.0);
            refFifteenYearFactor.Name = "R1A6";
            JalveVel.Edge.Scripting.FormulaData refFifteenYearFactor2Days = JalveVel.Edge.Scripting.FormulaBase.REF(fifteenYearFactor, 2.0);
            refFifteenYearFactor2Days.Name = "R2A6";
            JalveVel.Edge.Scripting.FormulaData refWeeklyACFactor = JalveVel.Edge.Scripting.FormulaBase.REF(weeklyACFactor, 1.0);
            refWeeklyACFactor.Name = "R1A7";
            JalveVel.Edge.Scripting.FormulaData refWeeklyACFactor2Days = JalveVel.Edge.Scripting.FormulaBase.REF(weeklyACFactor, 2.0);
            refWeeklyACFactor2Days.Name = "R2A7";
            JalveVel.Edge.Scripting.FormulaData refMonthlyACFactor = JalveVel.Edge.Scripting.FormulaBase.REF(monthlyACFactor, 1.0);
            refMonthlyACFactor.Name = "R1A8";
            JalveVel.Edge.Scripting.FormulaData refMonthlyACFactor2Days = JalveVel.Edge.Scripting.FormulaBase.REF(monthlyACFactor, 2.0);
            refMonthlyACFactor2Days.Name = "R2A8";
            JalveVel.Edge.Scripting.FormulaData refSemiannualACFactor = JalveVel.Edge.Scripting.FormulaBase.REF(semiannualACFactor, 1.0);
            refSemiannualACFactor.Name = "R1A9";
            JalveVel.Edge.Scripting.FormulaData refSemiannualACFactor2Days = JalveVel.Edge.Scripting.FormulaBase.REF(semiannualACFactor, 2.0);
            refSemiannualACFactor2Days.Name = "R2A9";
            JalveVel.Edge.Scripting.FormulaData refFifteenYearACFactor = JalveVel.Edge.Scripting.FormulaBase.REF(fifteenYearACFactor, 1.0);
            refFifteenYearACFactor.Name = "R1A10";
            JalveVel.Edge.Scripting.FormulaData refFifteenYearACFactor2Days = JalveVel.Edge.Scripting.FormulaBase.REF(fifteenYearACFactor, 2.0);
            refFifteenYearACFactor2Days.Name = "R2A10";
            // R1A11 and R2A11 shift the combined factor A11 in the same way as the per-group
            // factors.
            JalveVel.Edge.Scripting.FormulaData refTenTimeFrameTotalInOut = JalveVel.Edge.Scripting.FormulaBase.REF(tenTimeFrameTotalInOut, 1.0);
            refTenTimeFrameTotalInOut.Name = "R1A11";
            JalveVel.Edge.Scripting.FormulaData refTenTimeFrameTotalInOut2Days = JalveVel.Edge.Scripting.FormulaBase.REF(tenTimeFrameTotalInOut, 2.0);
            refTenTimeFrameTotalInOut2Days.Name = "R2A11";
            // A1Signal marks where A1 differs from REF(A1, 1). It is +1 when A1 is 1 and the
            // offset-1 value is 0, −1 when A1 is 0 and the offset-1 value is 1, and 0 otherwise.
            // If REF at offset 1 yields the prior bar, A1 values 0, 1, 1, 0 on four bars give +1,
            // 0, −1 on the second to fourth bars.
            JalveVel.Edge.Scripting.FormulaData weeklySignal = JalveVel.Edge.Scripting.FormulaBase.IF(((weeklyFactor == (JalveVel.Edge.Scripting.FormulaData)1.0) & (JalveVel.Edge.Scripting.FormulaBase.REF(weeklyFactor, 1.0) == (JalveVel.Edge.Scripting.FormulaData)0.0)), (JalveVel.Edge.Scripting.FormulaData)1.0, JalveVel.Edge.Scripting.FormulaBase.IF(((weeklyFactor == (JalveVel.Edge.Scripting.FormulaData)0.0) & (JalveVel.Edge.Scripting.FormulaBase.REF(weeklyFactor, 1.0) == (JalveVel.Edge.Scripting.FormulaData)1.0)), (JalveVel.Edge.Scripting.FormulaData)(-1.0), (JalveVel.Edge.Scripting.FormulaData)0.0));
            weeklySignal.Name = "A1Signal";
            // A2Signal to A10Signal repeat the transition test for groups B to J. Each rebuilds
            // the same REF(…, 1) expression used in its R1 series.
            JalveVel.Edge.Scripting.FormulaData monthlySignal = JalveVel.Edge.Scripting.FormulaBase.IF(((monthlyFactor == (JalveVel.Edge.Scripting.FormulaData)1.0) & (JalveVel.Edge.Scripting.FormulaBase.REF(monthlyFactor, 1.0) == (JalveVel.Edge.Scripting.FormulaData)0.0)), (JalveVel.Edge.Scripting.FormulaData)1.0, JalveVel.Edge.Scripting.FormulaBase.IF(((monthlyFactor == (JalveVel.Edge.Scripting.FormulaData)0.0) & (JalveVel.Edge.Scripting.FormulaBase.REF(monthlyFactor, 1.0) == (JalveVel.Edge.Scripting.FormulaData)1.0)), (JalveVel.Edge.Scripting.FormulaData)(-1.0), (JalveVel.Edge.Scripting.FormulaData)0.0));
            monthlySignal.Name = "A2Signal";
            JalveVel.Edge.Scripting.FormulaData quarterlySignal = JalveVel.Edge.Scripting.FormulaBase.IF(((quarterlyFactor == (JalveVel.Edge.Scripting.FormulaData)1.0) & (JalveVel.Edge.Scripting.FormulaBase.REF(quarterlyFactor, 1.0) == (JalveVel.Edge.Scripting.FormulaData)0.0)), (JalveVel.Edge.Scripting.FormulaData)1.0, JalveVel.Edge.Scripting.FormulaBase.IF(((quarterlyFactor == (JalveVel.Edge.Scripting.FormulaData)0.0) & (JalveVel.Edge.Scripting.FormulaBase.REF(quarterlyFactor, 1.0) == (JalveVel.Edge.Scripting.FormulaData)1.0)), (JalveVel.Edge.Scripting.FormulaData)(-1.0), (JalveVel.Edge.Scripting.FormulaData)0.0));
            quarterlySignal.Name = "A3Signal";
            JalveVel.Edge.Scripting.FormulaData semiannualSignal = JalveVel.Edge.Scripting.FormulaBase.IF(((semiannualFactor == (JalveVel.Edge.Scripting.FormulaData)1.0) & (JalveVel.Edge.Scripting.FormulaBase.REF(semiannualFactor, 1.0) == (JalveVel.Edge.Scripting.FormulaData)0.0)), (JalveVel.Edge.Scripting.FormulaData)1.0, JalveVel.Edge.Scripting.FormulaBase.IF(((semiannualFactor == (JalveVel.Edge.Scripting.FormulaData)0.0) & (JalveVel.Edge.Scripting.FormulaBase.REF(semiannualFactor, 1.0) == (JalveVel.Edge.Scripting.FormulaData)1.0)), (JalveVel.Edge.Scripting.FormulaData)(-1.0), (JalveVel.Edge.Scripting.FormulaData)0.0));
            semiannualSignal.Name = "A4Signal";
            JalveVel.Edge.Scripting.FormulaData annualSignal = JalveVel.Edge.Scripting.FormulaBase.IF(((annualFactor == (JalveVel.Edge.Scripting.FormulaData)1.0) & (JalveVel.Edge.Scripting.FormulaBase.REF(annualFactor, 1.0) == (JalveVel.Edge.Scripting.FormulaData)0.0)), (JalveVel.Edge.Scripting.FormulaData)1.0, JalveVel.Edge.Scripting.FormulaBase.IF(((annualFactor == (JalveVel.Edge.Scripting.FormulaData)0.0) & (JalveVel.Edge.Scripting.FormulaBase.REF(annualFactor, 1.0) == (JalveVel.Edge.Scripting.FormulaData)1.0)), (JalveVel.Edge.Scripting.FormulaData)(-1.0), (JalveVel.Edge.Scripting.FormulaData)0.0));
            annualSignal.Name = "A5Signal";
            JalveVel.Edge.Scripting.FormulaData fifteenYearSignal = JalveVel.Edge.Scripting.FormulaBase.IF(((fifteenYearFactor == (JalveVel.Edge.Scripting.FormulaData)1.0) & (JalveVel.Edge.Scripting.FormulaBase.REF(fifteenYearFactor, 1.0) == (JalveVel.Edge.Scripting.FormulaData)0.0)), (JalveVel.Edge.Scripting.FormulaData)1.0, JalveVel.Edge.Scripting.FormulaBase.IF(((fifteenYearFactor == (JalveVel.Edge.Scripting.FormulaData)0.0) & (JalveVel.Edge.Scripting.FormulaBase.REF(fifteenYearFactor, 1.0) == (JalveVel.Edge.Scripting.FormulaData)1.0)), (JalveVel.Edge.Scripting.FormulaData)(-1.0), (JalveVel.Edge.Scripting.FormulaData)0.0));
            fifteenYearSignal.Name = "A6Signal";
            // A7Signal tracks group G's factor, so it changes only when the GD score crosses
            // between negative and non-negative.
            JalveVel.Edge.Scripting.FormulaData weeklyACSignal = JalveVel.Edge.Scripting.FormulaBase.IF(((weeklyACFactor == (JalveVel.Edge.Scripting.FormulaData)1.0) & (JalveVel.Edge.Scripting.FormulaBase.REF(weeklyACFactor, 1.0) == (JalveVel.Edge.Scripting.FormulaData)0.0)), (JalveVel.Edge.Scripting.FormulaData)1.0, JalveVel.Edge.Scripting.FormulaBase.IF(((weeklyACFactor == (JalveVel.Edge.Scripting.FormulaData)0.0) & (JalveVel.Edge.Scripting.FormulaBase.REF(weeklyACFactor, 1.0) == (JalveVel.Edge.Scripting.FormulaData)1.0)), (JalveVel.Edge.Scripting.FormulaData)(-1.0), (JalveVel.Edge.Scripting.FormulaData)0.0));
            weeklyACSignal.Name = "A7Signal";
            JalveVel.Edge.Scripting.FormulaData monthlyACSignal = JalveVel.Edge.Scripting.FormulaBase.IF(((monthlyACFactor == (JalveVel.Edge.Scripting.FormulaData)1.0) & (JalveVel.Edge.Scripting.FormulaBase.REF(monthlyACFactor, 1.0) == (JalveVel.Edge.Scripting.FormulaData)0.0)), (JalveVel.Edge.Scripting.FormulaData)1.0, JalveVel.Edge.Scripting.FormulaBase.IF(((monthlyACFactor == (JalveVel.Edge.Scripting.FormulaData)0.0) & (JalveVel.Edge.Scripting.FormulaBase.REF(monthlyACFactor, 1.0) == (JalveVel.Edge.Scripting.FormulaData)1.0)), (JalveVel.Edge.Scripting.FormulaData)(-1.0), (JalveVel.Edge.Scripting.FormulaData)0.0));
            monthlyACSignal.Name = "A8Signal";
            JalveVel.Edge.Scripting.FormulaData semiannualACSignal = JalveVel.Edge.Scripting.FormulaBase.IF(((semiannualACFactor == (JalveVel.Edge.Scripting.FormulaData)1.0) & (JalveVel.Edge.Scripting.FormulaBase.REF(semiannualACFactor, 1.0) == (JalveVel.Edge.Scripting.FormulaData)0.0)), (JalveVel.Edge.Scripting.FormulaData)1.0, JalveVel.Edge.Scripting.FormulaBase.IF(((semiannualACFactor == (JalveVel.Edge.Scripting.FormulaData)0.0) & (JalveVel.Edge.Scripting.FormulaBase.REF(semiannualACFactor, 1.0) == (JalveVel.Edge.Scripting.FormulaData)1.0)), (JalveVel.Edge.Scripting.FormulaData)(-1.0), (JalveVel.Edge.Scripting.FormulaData)0.0));
            semiannualACSignal.Name = "A9Signal";
            JalveVel.Edge.Scripting.FormulaData fifteenYearACSignal = JalveVel.Edge.Scripting.FormulaBase.IF(((fifteenYearACFactor == (JalveVel.Edge.Scripting.FormulaData)1.0) & (JalveVel.Edge.Scripting.FormulaBase.REF(fifteenYearACFactor, 1.0) == (JalveVel.Edge.Scripting.FormulaData)0.0)), (JalveVel.Edge.Scripting.FormulaData)1.0, JalveVel.Edge.Scripting.FormulaBase.IF(((fifteenYearACFactor == (JalveVel.Edge.Scripting.FormulaData)0.0) & (JalveVel.Edge.Scripting.FormulaBase.REF(fifteenYearACFactor, 1.0) == (JalveVel.Edge.Scripting.FormulaData)1.0)), (JalveVel.Edge.Scripting.FormulaData)(-1.0), (JalveVel.Edge.Scripting.FormulaData)0.0));
            fifteenYearACSignal.Name = "A10Signal";
            // A11Signal applies the transition test to the combined factor. It flips only when the
            // sum of all ten D-side scores crosses from negative to non-negative or back.
            JalveVel.Edge.Scripting.FormulaData tenTimeFrameTotalSignal = JalveVel.Edge.Scripting.FormulaBase.IF(((tenTimeFrameTotalInOut == (JalveVel.Edge.Scripting.FormulaData)1.0) & (JalveVel.Edge.Scripting.FormulaBase.REF(tenTimeFrameTotalInOut, 1.0) == (JalveVel.Edge.Scripting.FormulaData)0.0)), (JalveVel.Edge.Scripting.FormulaData)1.0, JalveVel.Edge.Scripting.FormulaBase.IF(((tenTimeFrameTotalInOut == (JalveVel.Edge.Scripting.FormulaData)0.0) & (JalveVel.Edge.Scripting.FormulaBase.REF(tenTimeFrameTotalInOut, 1.0) == (JalveVel.Edge.Scripting.FormulaData)1.0)), (JalveVel.Edge.Scripting.FormulaData)(-1.0), (JalveVel.Edge.Scripting.FormulaData)0.0));
            tenTimeFrameTotalSignal.Name = "A11Signal";
            // Packs 55 series in a fixed order: the ten TT sums, TTTotal, A1..A11, the R1/R2 pairs
            // for A1..A11, then A1Signal..A11Signal. Inserting a series shifts the position of
            // every series after it. The second constructor argument is passed as an empty string.
            return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[]{weeklyTT, monthlyTT, quarterlyTT, semiannualTT, annualTT, fifteenYearTT, weeklyATT, monthlyATT, semiannualATT, fifteenYearATT, tenTimeFrameTotalIn, weeklyFactor, monthlyFactor, quarterlyFactor, semiannualFactor, annualFactor, fifteenYearFactor, weeklyACFactor, monthlyACFactor, semiannualACFactor, fifteenYearACFactor, tenTimeFrameTotalInOut, refWeeklyFactor, refWeeklyFactor2Days, refMonthlyFactor, refMonthlyFactor2Days, refQuarterlyFactor, refQuarterlyFactor2Days, refSemiannualFactor, refSemiannualFactor2Days, refAnnualFactor, refAnnualFactor2Days, refFifteenYearFactor, refFifteenYearFactor2Days, refWeeklyACFactor, refWeeklyACFactor2Days, refMonthlyACFactor, refMonthlyACFactor2Days, refSemiannualACFactor, refSemiannualACFactor2Days, refFifteenYearACFactor, refFifteenYearACFactor2Days, refTenTimeFrameTotalInOut, refTenTimeFrameTotalInOut2Days, weeklySignal, monthlySignal, quarterlySignal, semiannualSignal, annualSignal, fifteenYearSignal, weeklyACSignal, monthlyACSignal, semiannualACSignal, fifteenYearACSignal, tenTimeFrameTotalSignal}, "");
        }

        /// <summary>
        /// Display name reported for the formula. It returns the fixed string "Template".
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Template"; ;
            }
        }

        /// <summary>
        /// Description property. It returns an empty string.
        /// </summary>
        public override string Description
        {
            get
            {
                return ""; ;
            }
        }
    }
}
