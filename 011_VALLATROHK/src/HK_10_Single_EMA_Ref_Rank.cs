/*
 * Scores how a smoothed price is currently ordered against its own recent past and returns the
 * scores as chart series. Run averages each bar's open and close, smooths that midpoint with an
 * EMA over N1 bars, and reads the one resulting series at ten bar offsets R1..R10. The five
 * samples taken at R1..R5 are matched against complete strict orderings, each worth a fixed level
 * from +10 to -10, and summed into total. The five taken at R6..R10 pass through the same
 * comparisons with levels ten times larger and are summed into totalz. Run returns totalz, the sum
 * total plus totalz, and one shaded band for each scaled level.
 */
namespace VALLATRO.HK
{
    /// <summary>
    /// Indicator class discovered by JalveVel under the "LANDERA" category. It ranks the ordering
    /// of one smoothed price series sampled at ten bar offsets. Offsets R1..R5 feed the unscaled
    /// score, and R6..R10 feed a score scaled by ten.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_10_Single_EMA_Ref_Rank : JalveVel.Edge.Scripting.FormulaBase
    {
        /// <summary>
        /// Period of the EMA that Run applies to the open/close midpoint. It is the only smoothing
        /// setting, so all ten samples come from one series with one lag, and changing it moves
        /// every sample at once.
        /// </summary>
        public double N1;
        /// <summary>
        /// R1..R10 are bar offsets into the single smoothed series. R1..R5 choose the five samples
        /// for the unscaled score and R6..R10 the five for the scaled score. Run passes each one to
        /// REF unchanged, so a larger offset reads a bar further back.
        /// </summary>
        public double R1;
        /// <summary>
        /// Declared between R1 and R2 in name order, but it supplies the fifth sample of the scaled
        /// window (sma5z), which is the oldest of all ten samples when the offsets keep their
        /// registered first values.
        /// </summary>
        public double R10;
        public double R2;
        public double R3;
        public double R4;
        public double R5;
        /// <summary>
        /// First offset of the scaled window. With R6..R10 at 5..9 and R1..R5 at 0..4, the scaled
        /// samples cover the five bars just before the five read for the unscaled score, so the two
        /// windows share no bar.
        /// </summary>
        public double R6;
        public double R7;
        public double R8;
        public double R9;

        /// <summary>
        /// Registers the eleven parameters under the same names as the fields Run reads. Each
        /// registration passes three numeric strings. For R1..R10 all three rise by one from one
        /// offset to the next: R1 has "0","0","100", R2 has "1","1","101", and so on up to R10 with
        /// "9","9","109". Taken at their first values, the ten offsets therefore land on ten
        /// consecutive bars, from the current bar back to nine bars ago.
        /// </summary>
        public HK_10_Single_EMA_Ref_Rank()
        {
            // N1 is registered with "8" first, then "0" and "200". An N1 of 8 makes the EMA in Run
            // follow the open/close midpoint with a lag that grows as N1 grows.
            this.AddParam("N1", "8", "0", "200", "", JalveVel.Edge.Scripting.FormulaParamType.Normal);
            // R1 starts at "0", so the newest unscaled sample is the current bar's EMA value
            // unless the offset is changed.
            this.AddParam("R1", "0", "0", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Normal);
            // R10 is registered second, which follows name order rather than offset order. Its
            // first value of "9" still makes it the last of the ten consecutive offsets, nine bars
            // back.
            this.AddParam("R10", "9", "9", "109", "", JalveVel.Edge.Scripting.FormulaParamType.Normal);
            this.AddParam("R2", "1", "1", "101", "", JalveVel.Edge.Scripting.FormulaParamType.Normal);
            this.AddParam("R3", "2", "2", "102", "", JalveVel.Edge.Scripting.FormulaParamType.Normal);
            this.AddParam("R4", "3", "3", "103", "", JalveVel.Edge.Scripting.FormulaParamType.Normal);
            this.AddParam("R5", "4", "4", "104", "", JalveVel.Edge.Scripting.FormulaParamType.Normal);
            // R6 starts at "5", directly after R5's "4", and this is where the scaled window
            // begins.
            this.AddParam("R6", "5", "5", "105", "", JalveVel.Edge.Scripting.FormulaParamType.Normal);
            this.AddParam("R7", "6", "6", "106", "", JalveVel.Edge.Scripting.FormulaParamType.Normal);
            this.AddParam("R8", "7", "7", "107", "", JalveVel.Edge.Scripting.FormulaParamType.Normal);
            this.AddParam("R9", "8", "8", "108", "", JalveVel.Edge.Scripting.FormulaParamType.Normal);
        }

        /// <summary>
        /// Builds every series in a single pass and hands them back in one package. The only thing
        /// stored on the instance is the provider, so each call rebuilds all series from the
        /// provider it is given. Every comparison, IF and sum below produces a FormulaData series
        /// that is evaluated per bar, not a single number. The body has four parts: the ten
        /// samples, the unscaled score, the scaled score, and the fill bands.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // The provider passed in is stored on the instance before any price series is read by
            // the statements below.
            this.DataProvider = DP;
            // The EMA's input is the midpoint of each bar's open and close, so O 10 and C 12 give
            // 11 for that bar. The EMA runs over N1 bars. Every sample below is this one series
            // read at a different offset, not a separate average.
            JalveVel.Edge.Scripting.FormulaData price = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.EMA((O + C) / 2, N1);
            price.Name = "Price";
            // Samples for the unscaled score: sma1..sma5 are the same EMA series shifted back by
            // R1..R5 bars. With offsets 0..4, sma1 is the current bar and sma5 is four bars back.
            // The names are labels only, since no simple average is taken anywhere.
            JalveVel.Edge.Scripting.FormulaData sma1 = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.REF(price, R1);
            sma1.Name = "SMA1";
            JalveVel.Edge.Scripting.FormulaData sma2 = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.REF(price, R2);
            sma2.Name = "SMA2";
            JalveVel.Edge.Scripting.FormulaData sma3 = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.REF(price, R3);
            sma3.Name = "SMA3";
            JalveVel.Edge.Scripting.FormulaData sma4 = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.REF(price, R4);
            sma4.Name = "SMA4";
            JalveVel.Edge.Scripting.FormulaData sma5 = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.REF(price, R5);
            sma5.Name = "SMA5";
            // Samples for the scaled score come from the same series at R6..R10. With offsets
            // 5..9, sma1z is five bars back and sma5z is nine bars back, so the two groups of
            // samples do not overlap.
            JalveVel.Edge.Scripting.FormulaData sma1z = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.REF(price, R6);
            sma1z.Name = "SMA1z";
            JalveVel.Edge.Scripting.FormulaData sma2z = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.REF(price, R7);
            sma2z.Name = "SMA2z";
            JalveVel.Edge.Scripting.FormulaData sma3z = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.REF(price, R8);
            sma3z.Name = "SMA3z";
            JalveVel.Edge.Scripting.FormulaData sma4z = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.REF(price, R9);
            sma4z.Name = "SMA4z";
            JalveVel.Edge.Scripting.FormulaData sma5z = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.REF(price, R10);
            sma5z.Name = "SMA5z";
            // Each IF below tests one complete strict ordering of the five samples, written as a
            // chain of four '>' links joined by '&', and yields its level on bars where the chain
            // holds and 0 elsewhere. This chain is sma1 > sma2 > sma3 > sma4 > sma5: with offsets
            // 0..4 the EMA rose on each of the last four bars. Samples 20, 19, 18, 17, 16 (newest
            // first) make it true and give P10 = 10. Each chain covers all five samples, so a tie
            // between any two of them fails every condition on that bar.
            JalveVel.Edge.Scripting.FormulaData p10 = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma1 > sma2) & (sma2 > sma3)) & ((sma3 > sma4) & (sma4 > sma5)), 10, 0);
            p10.Name = "P10";
            // Each level-9 ordering differs from the P10 chain by swapping one pair of neighbours.
            // Here sma4 and sma5 trade places (sma1 > sma2 > sma3 > sma5 > sma4). Samples 20, 19,
            // 18, 16, 17 give Con9A = 9.
            JalveVel.Edge.Scripting.FormulaData con9A = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma1 > sma2) & (sma2 > sma3)) & ((sma3 > sma5) & (sma5 > sma4)), 9, 0);
            con9A.Name = "Con9A";
            // Here sma2 and sma3 are swapped instead. Samples 20, 18, 19, 17, 16 satisfy this
            // chain and no other, so P9 is 9 on that bar.
            JalveVel.Edge.Scripting.FormulaData con9B = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma1 > sma3) & (sma3 > sma2)) & ((sma2 > sma4) & (sma4 > sma5)), 9, 0);
            con9B.Name = "Con9B";
            JalveVel.Edge.Scripting.FormulaData con9C = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma2 > sma1) & (sma1 > sma3)) & ((sma3 > sma4) & (sma4 > sma5)), 9, 0);
            con9C.Name = "Con9C";
            JalveVel.Edge.Scripting.FormulaData con9D = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma1 > sma2) & (sma2 > sma4)) & ((sma4 > sma3) & (sma3 > sma5)), 9, 0);
            con9D.Name = "Con9D";
            // The conditions within a level describe different orderings, so on any bar at most
            // one of them is non-zero and the sum is either the level or 0. The same holds for
            // every P and M sum in this unscaled set, because all of its chains are distinct
            // orderings.
            JalveVel.Edge.Scripting.FormulaData p9 = con9A + con9B + con9C + con9D;
            p9.Name = "P9";
            // Level 8 holds three orderings, each listed literally. No level is computed from the
            // ordering by a formula, so moving an ordering to another level means moving its IF
            // into that group and changing its constant. Con8A combines both swaps seen at level
            // 9: sma2/sma3 and sma4/sma5 are exchanged at the same time.
            JalveVel.Edge.Scripting.FormulaData con8A = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma1 > sma3) & (sma3 > sma2)) & ((sma2 > sma5) & (sma5 > sma4)), 8, 0);
            con8A.Name = "Con8A";
            JalveVel.Edge.Scripting.FormulaData con8B = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma2 > sma1) & (sma1 > sma3)) & ((sma3 > sma5) & (sma5 > sma4)), 8, 0);
            con8B.Name = "Con8B";
            JalveVel.Edge.Scripting.FormulaData con8C = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma2 > sma1) & (sma1 > sma4)) & ((sma4 > sma3) & (sma3 > sma5)), 8, 0);
            con8C.Name = "Con8C";
            // A single matching chain gives 8 and none gives 0.
            JalveVel.Edge.Scripting.FormulaData p8 = con8A + con8B + con8C;
            p8.Name = "P8";
            // Level 7 holds six orderings. In Con7A, sma5 moves ahead of sma3 and sma4 (sma1 >
            // sma2 > sma5 > sma3 > sma4), so samples 20, 19, 17, 16, 18 give P7 = 7.
            JalveVel.Edge.Scripting.FormulaData con7A = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma1 > sma2) & (sma2 > sma5)) & ((sma5 > sma3) & (sma3 > sma4)), 7, 0);
            con7A.Name = "Con7A";
            JalveVel.Edge.Scripting.FormulaData con7B = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma2 > sma3) & (sma3 > sma1)) & ((sma1 > sma4) & (sma4 > sma5)), 7, 0);
            con7B.Name = "Con7B";
            JalveVel.Edge.Scripting.FormulaData con7C = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma3 > sma1) & (sma1 > sma2)) & ((sma2 > sma4) & (sma4 > sma5)), 7, 0);
            con7C.Name = "Con7C";
            JalveVel.Edge.Scripting.FormulaData con7D = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma1 > sma2) & (sma2 > sma4)) & ((sma4 > sma5) & (sma5 > sma3)), 7, 0);
            con7D.Name = "Con7D";
            JalveVel.Edge.Scripting.FormulaData con7E = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma1 > sma3) & (sma3 > sma4)) & ((sma4 > sma2) & (sma2 > sma5)), 7, 0);
            con7E.Name = "Con7E";
            JalveVel.Edge.Scripting.FormulaData con7F = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma1 > sma4) & (sma4 > sma2)) & ((sma2 > sma3) & (sma3 > sma5)), 7, 0);
            con7F.Name = "Con7F";
            JalveVel.Edge.Scripting.FormulaData p7 = con7A + con7B + con7C + con7D + con7E + con7F;
            p7.Name = "P7";
            // Level 6 holds seven orderings, the most of any level from 4 to 9. In Con6D the three
            // newest samples run backwards while the two oldest stay in place (sma3 > sma2 > sma1
            // > sma4 > sma5), so samples 18, 19, 20, 17, 16 give 6.
            JalveVel.Edge.Scripting.FormulaData con6A = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma2 > sma1) & (sma1 > sma5)) & ((sma5 > sma3) & (sma3 > sma4)), 6, 0);
            con6A.Name = "Con6A";
            JalveVel.Edge.Scripting.FormulaData con6B = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma2 > sma3) & (sma3 > sma1)) & ((sma1 > sma5) & (sma5 > sma4)), 6, 0);
            con6B.Name = "Con6B";
            JalveVel.Edge.Scripting.FormulaData con6C = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma3 > sma1) & (sma1 > sma2)) & ((sma2 > sma5) & (sma5 > sma4)), 6, 0);
            con6C.Name = "Con6C";
            JalveVel.Edge.Scripting.FormulaData con6D = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma3 > sma2) & (sma2 > sma1)) & ((sma1 > sma4) & (sma4 > sma5)), 6, 0);
            con6D.Name = "Con6D";
            JalveVel.Edge.Scripting.FormulaData con6E = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma1 > sma2) & (sma2 > sma5)) & ((sma5 > sma4) & (sma4 > sma3)), 6, 0);
            con6E.Name = "Con6E";
            JalveVel.Edge.Scripting.FormulaData con6F = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma1 > sma4) & (sma4 > sma3)) & ((sma3 > sma2) & (sma2 > sma5)), 6, 0);
            con6F.Name = "Con6F";
            JalveVel.Edge.Scripting.FormulaData con6G = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma2 > sma1) & (sma1 > sma4)) & ((sma4 > sma5) & (sma5 > sma3)), 6, 0);
            con6G.Name = "Con6G";
            JalveVel.Edge.Scripting.FormulaData p6 = con6A + con6B + con6C + con6D + con6E + con6F + con6G;
            p6.Name = "P6";
            // Level 5 holds six orderings. In Con5A the chain is sma1 > sma3 > sma5 > sma2 > sma4,
            // so samples 20, 17, 19, 16, 18 (newest first) give P5 = 5.
            JalveVel.Edge.Scripting.FormulaData con5A = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma1 > sma3) & (sma3 > sma5)) & ((sma5 > sma2) & (sma2 > sma4)), 5, 0);
            con5A.Name = "Con5A";
            JalveVel.Edge.Scripting.FormulaData con5B = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma3 > sma2) & (sma2 > sma1)) & ((sma1 > sma5) & (sma5 > sma4)), 5, 0);
            con5B.Name = "Con5B";
            JalveVel.Edge.Scripting.FormulaData con5C = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma2 > sma1) & (sma1 > sma5)) & ((sma5 > sma4) & (sma4 > sma3)), 5, 0);
            con5C.Name = "Con5C";
            JalveVel.Edge.Scripting.FormulaData con5D = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma3 > sma1) & (sma1 > sma4)) & ((sma4 > sma2) & (sma2 > sma5)), 5, 0);
            con5D.Name = "Con5D";
            JalveVel.Edge.Scripting.FormulaData con5E = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma1 > sma4) & (sma4 > sma2)) & ((sma2 > sma5) & (sma5 > sma3)), 5, 0);
            con5E.Name = "Con5E";
            JalveVel.Edge.Scripting.FormulaData con5F = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma2 > sma4) & (sma4 > sma1)) & ((sma1 > sma3) & (sma3 > sma5)), 5, 0);
            con5F.Name = "Con5F";
            JalveVel.Edge.Scripting.FormulaData p5 = con5A + con5B + con5C + con5D + con5E + con5F;
            p5.Name = "P5";
            // Level 4 holds four orderings. Con4D puts sma4 on top followed by sma1, sma2, sma3
            // and sma5, so samples 19, 18, 17, 20, 16 give 4.
            JalveVel.Edge.Scripting.FormulaData con4A = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma1 > sma5) & (sma5 > sma2)) & ((sma2 > sma3) & (sma3 > sma4)), 4, 0);
            con4A.Name = "Con4A";
            JalveVel.Edge.Scripting.FormulaData con4B = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma1 > sma3) & (sma3 > sma4)) & ((sma4 > sma5) & (sma5 > sma2)), 4, 0);
            con4B.Name = "Con4B";
            JalveVel.Edge.Scripting.FormulaData con4C = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma2 > sma3) & (sma3 > sma4)) & ((sma4 > sma1) & (sma1 > sma5)), 4, 0);
            con4C.Name = "Con4C";
            JalveVel.Edge.Scripting.FormulaData con4D = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma4 > sma1) & (sma1 > sma2)) & ((sma2 > sma3) & (sma3 > sma5)), 4, 0);
            con4D.Name = "Con4D";
            JalveVel.Edge.Scripting.FormulaData p4 = con4A + con4B + con4C + con4D;
            p4.Name = "P4";
            // Level 3 holds ten orderings. Con3A is sma1 > sma5 > sma3 > sma2 > sma4, so samples
            // 20, 17, 18, 16, 19 give P3 = 3.
            JalveVel.Edge.Scripting.FormulaData con3A = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma1 > sma5) & (sma5 > sma3)) & ((sma3 > sma2) & (sma2 > sma4)), 3, 0);
            con3A.Name = "Con3A";
            JalveVel.Edge.Scripting.FormulaData con3B = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma3 > sma1) & (sma1 > sma5)) & ((sma5 > sma2) & (sma2 > sma4)), 3, 0);
            con3B.Name = "Con3B";
            JalveVel.Edge.Scripting.FormulaData con3C = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma1 > sma5) & (sma5 > sma2)) & ((sma2 > sma4) & (sma4 > sma3)), 3, 0);
            con3C.Name = "Con3C";
            JalveVel.Edge.Scripting.FormulaData con3D = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma1 > sma3) & (sma3 > sma5)) & ((sma5 > sma4) & (sma4 > sma2)), 3, 0);
            con3D.Name = "Con3D";
            JalveVel.Edge.Scripting.FormulaData con3E = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma3 > sma2) & (sma2 > sma4)) & ((sma4 > sma1) & (sma1 > sma5)), 3, 0);
            con3E.Name = "Con3E";
            JalveVel.Edge.Scripting.FormulaData con3F = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma1 > sma4) & (sma4 > sma3)) & ((sma3 > sma5) & (sma5 > sma2)), 3, 0);
            con3F.Name = "Con3F";
            JalveVel.Edge.Scripting.FormulaData con3G = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma2 > sma4) & (sma4 > sma1)) & ((sma1 > sma5) & (sma5 > sma3)), 3, 0);
            con3G.Name = "Con3G";
            JalveVel.Edge.Scripting.FormulaData con3H = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma2 > sma4) & (sma4 > sma3)) & ((sma3 > sma1) & (sma1 > sma5)), 3, 0);
            con3H.Name = "Con3H";
            JalveVel.Edge.Scripting.FormulaData con3I = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma4 > sma1) & (sma1 > sma3)) & ((sma3 > sma2) & (sma2 > sma5)), 3, 0);
            con3I.Name = "Con3I";
            JalveVel.Edge.Scripting.FormulaData con3J = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma4 > sma2) & (sma2 > sma1)) & ((sma1 > sma3) & (sma3 > sma5)), 3, 0);
            con3J.Name = "Con3J";
            JalveVel.Edge.Scripting.FormulaData p3 = con3A + con3B + con3C + con3D + con3E + con3F + con3G + con3H + con3I + con3J;
            p3.Name = "P3";
            // Level 2 holds six orderings. Con2E puts sma3 and sma4 above sma1 and sma2, with sma5
            // at the bottom, so samples 18, 17, 20, 19, 16 give 2.
            JalveVel.Edge.Scripting.FormulaData con2A = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma2 > sma5) & (sma5 > sma1)) & ((sma1 > sma3) & (sma3 > sma4)), 2, 0);
            con2A.Name = "Con2A";
            JalveVel.Edge.Scripting.FormulaData con2B = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma2 > sma3) & (sma3 > sma5)) & ((sma5 > sma1) & (sma1 > sma4)), 2, 0);
            con2B.Name = "Con2B";
            JalveVel.Edge.Scripting.FormulaData con2C = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma3 > sma1) & (sma1 > sma4)) & ((sma4 > sma5) & (sma5 > sma2)), 2, 0);
            con2C.Name = "Con2C";
            JalveVel.Edge.Scripting.FormulaData con2D = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma1 > sma4) & (sma4 > sma5)) & ((sma5 > sma2) & (sma2 > sma3)), 2, 0);
            con2D.Name = "Con2D";
            JalveVel.Edge.Scripting.FormulaData con2E = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma3 > sma4) & (sma4 > sma1)) & ((sma1 > sma2) & (sma2 > sma5)), 2, 0);
            con2E.Name = "Con2E";
            JalveVel.Edge.Scripting.FormulaData con2F = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma4 > sma1) & (sma1 > sma2)) & ((sma2 > sma5) & (sma5 > sma3)), 2, 0);
            con2F.Name = "Con2F";
            JalveVel.Edge.Scripting.FormulaData p2 = con2A + con2B + con2C + con2D + con2E + con2F;
            p2.Name = "P2";
            // Level 1, the lowest positive level, holds ten orderings. Con1J is sma4 > sma3 > sma1
            // > sma2 > sma5, so samples 18, 17, 19, 20, 16 give 1. An ordering that no group
            // lists, such as sma1 > sma5 > sma4 > sma3 > sma2, passes through every group and
            // scores 0, just as a tie does.
            JalveVel.Edge.Scripting.FormulaData con1A = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma3 > sma2) & (sma2 > sma5)) & ((sma5 > sma1) & (sma1 > sma4)), 1, 0);
            con1A.Name = "Con1A";
            JalveVel.Edge.Scripting.FormulaData con1B = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma1 > sma5) & (sma5 > sma3)) & ((sma3 > sma4) & (sma4 > sma2)), 1, 0);
            con1B.Name = "Con1B";
            JalveVel.Edge.Scripting.FormulaData con1C = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma2 > sma5) & (sma5 > sma1)) & ((sma1 > sma4) & (sma4 > sma3)), 1, 0);
            con1C.Name = "Con1C";
            JalveVel.Edge.Scripting.FormulaData con1D = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma3 > sma1) & (sma1 > sma5)) & ((sma5 > sma4) & (sma4 > sma2)), 1, 0);
            con1D.Name = "Con1D";
            JalveVel.Edge.Scripting.FormulaData con1E = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma1 > sma5) & (sma5 > sma4)) & ((sma4 > sma2) & (sma2 > sma3)), 1, 0);
            con1E.Name = "Con1E";
            JalveVel.Edge.Scripting.FormulaData con1F = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma1 > sma4) & (sma4 > sma5)) & ((sma5 > sma3) & (sma3 > sma2)), 1, 0);
            con1F.Name = "Con1F";
            JalveVel.Edge.Scripting.FormulaData con1G = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma3 > sma4) & (sma4 > sma2)) & ((sma2 > sma1) & (sma1 > sma5)), 1, 0);
            con1G.Name = "Con1G";
            JalveVel.Edge.Scripting.FormulaData con1H = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma4 > sma2) & (sma2 > sma1)) & ((sma1 > sma5) & (sma5 > sma3)), 1, 0);
            con1H.Name = "Con1H";
            JalveVel.Edge.Scripting.FormulaData con1I = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma4 > sma2) & (sma2 > sma3)) & ((sma3 > sma1) & (sma1 > sma5)), 1, 0);
            con1I.Name = "Con1I";
            JalveVel.Edge.Scripting.FormulaData con1J = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma4 > sma3) & (sma3 > sma1)) & ((sma1 > sma2) & (sma2 > sma5)), 1, 0);
            con1J.Name = "Con1J";
            JalveVel.Edge.Scripting.FormulaData p1 = con1A + con1B + con1C + con1D + con1E + con1F + con1G + con1H + con1I + con1J;
            p1.Name = "P1";
            // The negative levels mirror the positive ones. Each M group has as many conditions as
            // the P group of the same size, and some chains are exact reversals: ConM1J below is
            // Con1A's chain read backwards. Level -1 holds ten orderings. ConM1B is sma5 > sma2 >
            // sma1 > sma3 > sma4, so samples 18, 19, 17, 16, 20 give M1 = -1.
            JalveVel.Edge.Scripting.FormulaData conM1A = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma5 > sma1) & (sma1 > sma3)) & ((sma3 > sma2) & (sma2 > sma4)), -1, 0);
            conM1A.Name = "ConM1A";
            JalveVel.Edge.Scripting.FormulaData conM1B = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma5 > sma2) & (sma2 > sma1)) & ((sma1 > sma3) & (sma3 > sma4)), -1, 0);
            conM1B.Name = "ConM1B";
            JalveVel.Edge.Scripting.FormulaData conM1C = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma3 > sma5) & (sma5 > sma1)) & ((sma1 > sma2) & (sma2 > sma4)), -1, 0);
            conM1C.Name = "ConM1C";
            JalveVel.Edge.Scripting.FormulaData conM1D = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma5 > sma1) & (sma1 > sma2)) & ((sma2 > sma4) & (sma4 > sma3)), -1, 0);
            conM1D.Name = "ConM1D";
            JalveVel.Edge.Scripting.FormulaData conM1E = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma2 > sma3) & (sma3 > sma5)) & ((sma5 > sma4) & (sma4 > sma1)), -1, 0);
            conM1E.Name = "ConM1E";
            JalveVel.Edge.Scripting.FormulaData conM1F = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma3 > sma2) & (sma2 > sma4)) & ((sma4 > sma5) & (sma5 > sma1)), -1, 0);
            conM1F.Name = "ConM1F";
            JalveVel.Edge.Scripting.FormulaData conM1G = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma2 > sma4) & (sma4 > sma5)) & ((sma5 > sma1) & (sma1 > sma3)), -1, 0);
            conM1G.Name = "ConM1G";
            JalveVel.Edge.Scripting.FormulaData conM1H = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma2 > sma4) & (sma4 > sma3)) & ((sma3 > sma5) & (sma5 > sma1)), -1, 0);
            conM1H.Name = "ConM1H";
            JalveVel.Edge.Scripting.FormulaData conM1I = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma3 > sma4) & (sma4 > sma1)) & ((sma1 > sma5) & (sma5 > sma2)), -1, 0);
            conM1I.Name = "ConM1I";
            JalveVel.Edge.Scripting.FormulaData conM1J = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma4 > sma1) & (sma1 > sma5)) & ((sma5 > sma2) & (sma2 > sma3)), -1, 0);
            conM1J.Name = "ConM1J";
            // At most one of the ten can match, so M1 is -1 or 0.
            JalveVel.Edge.Scripting.FormulaData m1 = conM1A + conM1B + conM1C + conM1D + conM1E + conM1F + conM1G + conM1H + conM1I + conM1J;
            m1.Name = "M1";
            // Level -2 holds six orderings. ConM2A is sma5 > sma2 > sma1 > sma4 > sma3, so samples
            // 18, 19, 16, 17, 20 give -2.
            JalveVel.Edge.Scripting.FormulaData conM2A = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma5 > sma2) & (sma2 > sma1)) & ((sma1 > sma4) & (sma4 > sma3)), -2, 0);
            conM2A.Name = "ConM2A";
            JalveVel.Edge.Scripting.FormulaData conM2B = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma3 > sma5) & (sma5 > sma2)) & ((sma2 > sma1) & (sma1 > sma4)), -2, 0);
            conM2B.Name = "ConM2B";
            JalveVel.Edge.Scripting.FormulaData conM2C = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma3 > sma2) & (sma2 > sma5)) & ((sma5 > sma4) & (sma4 > sma1)), -2, 0);
            conM2C.Name = "ConM2C";
            JalveVel.Edge.Scripting.FormulaData conM2D = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma2 > sma5) & (sma5 > sma4)) & ((sma4 > sma1) & (sma1 > sma3)), -2, 0);
            conM2D.Name = "ConM2D";
            JalveVel.Edge.Scripting.FormulaData conM2E = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma4 > sma1) & (sma1 > sma5)) & ((sma5 > sma3) & (sma3 > sma2)), -2, 0);
            conM2E.Name = "ConM2E";
            JalveVel.Edge.Scripting.FormulaData conM2F = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma4 > sma3) & (sma3 > sma1)) & ((sma1 > sma5) & (sma5 > sma2)), -2, 0);
            conM2F.Name = "ConM2F";
            JalveVel.Edge.Scripting.FormulaData m2 = conM2A + conM2B + conM2C + conM2D + conM2E + conM2F;
            m2.Name = "M2";
            // Level -3 holds ten orderings. ConM3B is sma5 > sma3 > sma1 > sma2 > sma4, so samples
            // 18, 17, 19, 16, 20 give -3.
            JalveVel.Edge.Scripting.FormulaData conM3A = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma5 > sma2) & (sma2 > sma3)) & ((sma3 > sma1) & (sma1 > sma4)), -3, 0);
            conM3A.Name = "ConM3A";
            JalveVel.Edge.Scripting.FormulaData conM3B = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma5 > sma3) & (sma3 > sma1)) & ((sma1 > sma2) & (sma2 > sma4)), -3, 0);
            conM3B.Name = "ConM3B";
            JalveVel.Edge.Scripting.FormulaData conM3C = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma5 > sma1) & (sma1 > sma3)) & ((sma3 > sma4) & (sma4 > sma2)), -3, 0);
            conM3C.Name = "ConM3C";
            JalveVel.Edge.Scripting.FormulaData conM3D = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma2 > sma5) & (sma5 > sma3)) & ((sma3 > sma4) & (sma4 > sma1)), -3, 0);
            conM3D.Name = "ConM3D";
            JalveVel.Edge.Scripting.FormulaData conM3E = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma3 > sma5) & (sma5 > sma1)) & ((sma1 > sma4) & (sma4 > sma2)), -3, 0);
            conM3E.Name = "ConM3E";
            JalveVel.Edge.Scripting.FormulaData conM3F = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma5 > sma1) & (sma1 > sma4)) & ((sma4 > sma2) & (sma2 > sma3)), -3, 0);
            conM3F.Name = "ConM3F";
            JalveVel.Edge.Scripting.FormulaData conM3G = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma2 > sma4) & (sma4 > sma5)) & ((sma5 > sma3) & (sma3 > sma1)), -3, 0);
            conM3G.Name = "ConM3G";
            JalveVel.Edge.Scripting.FormulaData conM3H = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma3 > sma4) & (sma4 > sma2)) & ((sma2 > sma5) & (sma5 > sma1)), -3, 0);
            conM3H.Name = "ConM3H";
            JalveVel.Edge.Scripting.FormulaData conM3I = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma4 > sma2) & (sma2 > sma5)) & ((sma5 > sma1) & (sma1 > sma3)), -3, 0);
            conM3I.Name = "ConM3I";
            JalveVel.Edge.Scripting.FormulaData conM3J = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma4 > sma2) & (sma2 > sma3)) & ((sma3 > sma5) & (sma5 > sma1)), -3, 0);
            conM3J.Name = "ConM3J";
            JalveVel.Edge.Scripting.FormulaData m3 = conM3A + conM3B + conM3C + conM3D + conM3E + conM3F + conM3G + conM3H + conM3I + conM3J;
            m3.Name = "M3";
            // Level -4 holds four orderings. ConM4A (sma5 > sma3 > sma2 > sma1 > sma4) is Con4D
            // read backwards, and samples 17, 18, 19, 16, 20 give -4.
            JalveVel.Edge.Scripting.FormulaData conM4A = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma5 > sma3) & (sma3 > sma2)) & ((sma2 > sma1) & (sma1 > sma4)), -4, 0);
            conM4A.Name = "ConM4A";
            JalveVel.Edge.Scripting.FormulaData conM4B = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma5 > sma1) & (sma1 > sma4)) & ((sma4 > sma3) & (sma3 > sma2)), -4, 0);
            conM4B.Name = "ConM4B";
            JalveVel.Edge.Scripting.FormulaData conM4C = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma2 > sma5) & (sma5 > sma4)) & ((sma4 > sma3) & (sma3 > sma1)), -4, 0);
            conM4C.Name = "ConM4C";
            JalveVel.Edge.Scripting.FormulaData conM4D = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma4 > sma3) & (sma3 > sma2)) & ((sma2 > sma5) & (sma5 > sma1)), -4, 0);
            conM4D.Name = "ConM4D";
            JalveVel.Edge.Scripting.FormulaData m4 = conM4A + conM4B + conM4C + conM4D;
            m4.Name = "M4";
            // Level -5 holds six orderings. ConM5E is sma4 > sma5 > sma1 > sma2 > sma3, so samples
            // 18, 17, 16, 20, 19 give -5.
            JalveVel.Edge.Scripting.FormulaData conM5A = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma5 > sma3) & (sma3 > sma1)) & ((sma1 > sma4) & (sma4 > sma2)), -5, 0);
            conM5A.Name = "ConM5A";
            JalveVel.Edge.Scripting.FormulaData conM5B = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma3 > sma5) & (sma5 > sma2)) & ((sma2 > sma4) & (sma4 > sma1)), -5, 0);
            conM5B.Name = "ConM5B";
            JalveVel.Edge.Scripting.FormulaData conM5C = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma5 > sma2) & (sma2 > sma4)) & ((sma4 > sma1) & (sma1 > sma3)), -5, 0);
            conM5C.Name = "ConM5C";
            JalveVel.Edge.Scripting.FormulaData conM5D = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma3 > sma4) & (sma4 > sma5)) & ((sma5 > sma1) & (sma1 > sma2)), -5, 0);
            conM5D.Name = "ConM5D";
            JalveVel.Edge.Scripting.FormulaData conM5E = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma4 > sma5) & (sma5 > sma1)) & ((sma1 > sma2) & (sma2 > sma3)), -5, 0);
            conM5E.Name = "ConM5E";
            JalveVel.Edge.Scripting.FormulaData conM5F = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma4 > sma2) & (sma2 > sma5)) & ((sma5 > sma3) & (sma3 > sma1)), -5, 0);
            conM5F.Name = "ConM5F";
            JalveVel.Edge.Scripting.FormulaData m5 = conM5A + conM5B + conM5C + conM5D + conM5E + conM5F;
            m5.Name = "M5";
            // Level -6 holds seven orderings. ConM6D puts the two oldest samples on top (sma5 >
            // sma4) above sma1 > sma2 > sma3, so samples 18, 17, 16, 19, 20 give -6.
            JalveVel.Edge.Scripting.FormulaData conM6A = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma5 > sma2) & (sma2 > sma3)) & ((sma3 > sma4) & (sma4 > sma1)), -6, 0);
            conM6A.Name = "ConM6A";
            JalveVel.Edge.Scripting.FormulaData conM6B = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma3 > sma5) & (sma5 > sma4)) & ((sma4 > sma1) & (sma1 > sma2)), -6, 0);
            conM6B.Name = "ConM6B";
            JalveVel.Edge.Scripting.FormulaData conM6C = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma3 > sma4) & (sma4 > sma5)) & ((sma5 > sma2) & (sma2 > sma1)), -6, 0);
            conM6C.Name = "ConM6C";
            JalveVel.Edge.Scripting.FormulaData conM6D = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma5 > sma4) & (sma4 > sma1)) & ((sma1 > sma2) & (sma2 > sma3)), -6, 0);
            conM6D.Name = "ConM6D";
            JalveVel.Edge.Scripting.FormulaData conM6E = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma4 > sma5) & (sma5 > sma1)) & ((sma1 > sma3) & (sma3 > sma2)), -6, 0);
            conM6E.Name = "ConM6E";
            JalveVel.Edge.Scripting.FormulaData conM6F = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma4 > sma5) & (sma5 > sma2)) & ((sma2 > sma1) & (sma1 > sma3)), -6, 0);
            conM6F.Name = "ConM6F";
            JalveVel.Edge.Scripting.FormulaData conM6G = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma4 > sma3) & (sma3 > sma5)) & ((sma5 > sma1) & (sma1 > sma2)), -6, 0);
            conM6G.Name = "ConM6G";
            JalveVel.Edge.Scripting.FormulaData m6 = conM6A + conM6B + conM6C + conM6D + conM6E + conM6F + conM6G;
            m6.Name = "M6";
            // Level -7 holds six orderings. ConM7E is sma5 > sma4 > sma2 > sma1 > sma3, so samples
            // 17, 18, 16, 19, 20 give -7.
            JalveVel.Edge.Scripting.FormulaData conM7A = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma5 > sma3) & (sma3 > sma2)) & ((sma2 > sma4) & (sma4 > sma1)), -7, 0);
            conM7A.Name = "ConM7A";
            JalveVel.Edge.Scripting.FormulaData conM7B = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma5 > sma2) & (sma2 > sma4)) & ((sma4 > sma3) & (sma3 > sma1)), -7, 0);
            conM7B.Name = "ConM7B";
            JalveVel.Edge.Scripting.FormulaData conM7C = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma3 > sma5) & (sma5 > sma4)) & ((sma4 > sma2) & (sma2 > sma1)), -7, 0);
            conM7C.Name = "ConM7C";
            JalveVel.Edge.Scripting.FormulaData conM7D = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma5 > sma4) & (sma4 > sma1)) & ((sma1 > sma3) & (sma3 > sma2)), -7, 0);
            conM7D.Name = "ConM7D";
            JalveVel.Edge.Scripting.FormulaData conM7E = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma5 > sma4) & (sma4 > sma2)) & ((sma2 > sma1) & (sma1 > sma3)), -7, 0);
            conM7E.Name = "ConM7E";
            JalveVel.Edge.Scripting.FormulaData conM7F = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma4 > sma3) & (sma3 > sma5)) & ((sma5 > sma2) & (sma2 > sma1)), -7, 0);
            conM7F.Name = "ConM7F";
            JalveVel.Edge.Scripting.FormulaData m7 = conM7A + conM7B + conM7C + conM7D + conM7E + conM7F;
            m7.Name = "M7";
            // Level -8 holds three orderings. ConM8A is Con8C's chain reversed. ConM8C is sma4 >
            // sma5 > sma3 > sma1 > sma2, so samples 17, 16, 18, 20, 19 give -8.
            JalveVel.Edge.Scripting.FormulaData conM8A = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma5 > sma3) & (sma3 > sma4)) & ((sma4 > sma1) & (sma1 > sma2)), -8, 0);
            conM8A.Name = "ConM8A";
            JalveVel.Edge.Scripting.FormulaData conM8B = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma4 > sma5) & (sma5 > sma2)) & ((sma2 > sma3) & (sma3 > sma1)), -8, 0);
            conM8B.Name = "ConM8B";
            JalveVel.Edge.Scripting.FormulaData conM8C = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma4 > sma5) & (sma5 > sma3)) & ((sma3 > sma1) & (sma1 > sma2)), -8, 0);
            conM8C.Name = "ConM8C";
            JalveVel.Edge.Scripting.FormulaData m8 = conM8A + conM8B + conM8C;
            m8.Name = "M8";
            // Level -9 holds four orderings, and ConM9D is Con9A reversed. ConM9C differs from the
            // fully reversed chain only by swapping sma1 and sma2, so samples 17, 16, 18, 19, 20
            // give -9.
            JalveVel.Edge.Scripting.FormulaData conM9A = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma5 > sma3) & (sma3 > sma4)) & ((sma4 > sma2) & (sma2 > sma1)), -9, 0);
            conM9A.Name = "ConM9A";
            JalveVel.Edge.Scripting.FormulaData conM9B = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma5 > sma4) & (sma4 > sma2)) & ((sma2 > sma3) & (sma3 > sma1)), -9, 0);
            conM9B.Name = "ConM9B";
            JalveVel.Edge.Scripting.FormulaData conM9C = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma5 > sma4) & (sma4 > sma3)) & ((sma3 > sma1) & (sma1 > sma2)), -9, 0);
            conM9C.Name = "ConM9C";
            JalveVel.Edge.Scripting.FormulaData conM9D = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma4 > sma5) & (sma5 > sma3)) & ((sma3 > sma2) & (sma2 > sma1)), -9, 0);
            conM9D.Name = "ConM9D";
            JalveVel.Edge.Scripting.FormulaData m9 = conM9A + conM9B + conM9C + conM9D;
            m9.Name = "M9";
            // The fully reversed chain puts the oldest sample highest and each newer one lower:
            // with offsets 0..4, the EMA fell on each of the last four bars. Samples 16, 17, 18,
            // 19, 20 (newest first) give M10 = -10.
            JalveVel.Edge.Scripting.FormulaData m10 = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma5 > sma4) & (sma4 > sma3)) & ((sma3 > sma2) & (sma2 > sma1)), -10, 0);
            m10.Name = "M10";
            // Adds all twenty groups. The 114 conditions of this set are distinct strict
            // orderings, so at most one is non-zero on a bar and total lies between -10 and 10.
            // Six of the 120 possible strict orderings appear in no group and give 0, as do ties.
            // total is not returned by itself and reaches the output only through totalC.
            JalveVel.Edge.Scripting.FormulaData total = p10 + p9 + p8 + p7 + p6 + p5 + p4 + p3 + p2 + p1 + m10 + m9 + m8 + m7 + m6 + m5 + m4 + m3 + m2 + m1;
            total.Name = "Total";
            // total gets the same attribute string as totalz. It is not in the returned package,
            // so these attributes apply only if the series is shown some other way.
            total.SetAttrs("Width2,  ColorBlack");
            // The scaled set repeats the unscaled comparisons on sma1z..sma5z, with every level
            // multiplied by ten. This chain matches P10: with offsets 5..9, P10z = 100 means the
            // EMA rose on every bar from nine bars back to five bars back.
            JalveVel.Edge.Scripting.FormulaData p10z = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma1z > sma2z) & (sma2z > sma3z)) & ((sma3z > sma4z) & (sma4z > sma5z)), 100, 0);
            p10z.Name = "P10z";
            // Same sma4/sma5 swap as Con9A, worth 90 here.
            JalveVel.Edge.Scripting.FormulaData con9Az = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma1z > sma2z) & (sma2z > sma3z)) & ((sma3z > sma5z) & (sma5z > sma4z)), 90, 0);
            con9Az.Name = "Con9Az";
            JalveVel.Edge.Scripting.FormulaData con9Bz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma1z > sma3z) & (sma3z > sma2z)) & ((sma2z > sma4z) & (sma4z > sma5z)), 90, 0);
            con9Bz.Name = "Con9Bz";
            JalveVel.Edge.Scripting.FormulaData con9Cz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma2z > sma1z) & (sma1z > sma3z)) & ((sma3z > sma4z) & (sma4z > sma5z)), 90, 0);
            con9Cz.Name = "Con9Cz";
            JalveVel.Edge.Scripting.FormulaData con9Dz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma1z > sma2z) & (sma2z > sma4z)) & ((sma4z > sma3z) & (sma3z > sma5z)), 90, 0);
            con9Dz.Name = "Con9Dz";
            // Sums the same way as P9, so a single matching chain gives 90 and none gives 0.
            JalveVel.Edge.Scripting.FormulaData p9z = con9Az + con9Bz + con9Cz + con9Dz;
            p9z.Name = "P9z";
            // Level 80 starts with the same chain as Con8A, applied to the older samples.
            JalveVel.Edge.Scripting.FormulaData con8Az = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma1z > sma3z) & (sma3z > sma2z)) & ((sma2z > sma5z) & (sma5z > sma4z)), 80, 0);
            con8Az.Name = "Con8Az";
            JalveVel.Edge.Scripting.FormulaData con8Bz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma2z > sma1z) & (sma1z > sma3z)) & ((sma3z > sma5z) & (sma5z > sma4z)), 80, 0);
            con8Bz.Name = "Con8Bz";
            JalveVel.Edge.Scripting.FormulaData con8Cz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma2z > sma1z) & (sma1z > sma4z)) & ((sma4z > sma3z) & (sma3z > sma5z)), 80, 0);
            con8Cz.Name = "Con8Cz";
            JalveVel.Edge.Scripting.FormulaData p8z = con8Az + con8Bz + con8Cz;
            p8z.Name = "P8z";
            // Level 70 uses the same six orderings as level 7. Con7Az is Con7A's chain on the z
            // samples, so 20, 19, 17, 16, 18 at offsets 5..9 give 70.
            JalveVel.Edge.Scripting.FormulaData con7Az = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma1z > sma2z) & (sma2z > sma5z)) & ((sma5z > sma3z) & (sma3z > sma4z)), 70, 0);
            con7Az.Name = "Con7Az";
            JalveVel.Edge.Scripting.FormulaData con7Bz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma2z > sma3z) & (sma3z > sma1z)) & ((sma1z > sma4z) & (sma4z > sma5z)), 70, 0);
            con7Bz.Name = "Con7Bz";
            JalveVel.Edge.Scripting.FormulaData con7Cz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma3z > sma1z) & (sma1z > sma2z)) & ((sma2z > sma4z) & (sma4z > sma5z)), 70, 0);
            con7Cz.Name = "Con7Cz";
            JalveVel.Edge.Scripting.FormulaData con7Dz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma1z > sma2z) & (sma2z > sma4z)) & ((sma4z > sma5z) & (sma5z > sma3z)), 70, 0);
            con7Dz.Name = "Con7Dz";
            JalveVel.Edge.Scripting.FormulaData con7Ez = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma1z > sma3z) & (sma3z > sma4z)) & ((sma4z > sma2z) & (sma2z > sma5z)), 70, 0);
            con7Ez.Name = "Con7Ez";
            JalveVel.Edge.Scripting.FormulaData con7Fz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma1z > sma4z) & (sma4z > sma2z)) & ((sma2z > sma3z) & (sma3z > sma5z)), 70, 0);
            con7Fz.Name = "Con7Fz";
            JalveVel.Edge.Scripting.FormulaData p7z = con7Az + con7Bz + con7Cz + con7Dz + con7Ez + con7Fz;
            p7z.Name = "P7z";
            // Level 60 holds seven orderings, starting with Con6A's chain.
            JalveVel.Edge.Scripting.FormulaData con6Az = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma2z > sma1z) & (sma1z > sma5z)) & ((sma5z > sma3z) & (sma3z > sma4z)), 60, 0);
            con6Az.Name = "Con6Az";
            JalveVel.Edge.Scripting.FormulaData con6Bz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma2z > sma3z) & (sma3z > sma1z)) & ((sma1z > sma5z) & (sma5z > sma4z)), 60, 0);
            con6Bz.Name = "Con6Bz";
            JalveVel.Edge.Scripting.FormulaData con6Cz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma3z > sma1z) & (sma1z > sma2z)) & ((sma2z > sma5z) & (sma5z > sma4z)), 60, 0);
            con6Cz.Name = "Con6Cz";
            JalveVel.Edge.Scripting.FormulaData con6Dz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma3z > sma2z) & (sma2z > sma1z)) & ((sma1z > sma4z) & (sma4z > sma5z)), 60, 0);
            con6Dz.Name = "Con6Dz";
            JalveVel.Edge.Scripting.FormulaData con6Ez = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma1z > sma2z) & (sma2z > sma5z)) & ((sma5z > sma4z) & (sma4z > sma3z)), 60, 0);
            con6Ez.Name = "Con6Ez";
            JalveVel.Edge.Scripting.FormulaData con6Fz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma1z > sma4z) & (sma4z > sma3z)) & ((sma3z > sma2z) & (sma2z > sma5z)), 60, 0);
            con6Fz.Name = "Con6Fz";
            JalveVel.Edge.Scripting.FormulaData con6Gz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma2z > sma1z) & (sma1z > sma4z)) & ((sma4z > sma5z) & (sma5z > sma3z)), 60, 0);
            con6Gz.Name = "Con6Gz";
            JalveVel.Edge.Scripting.FormulaData p6z = con6Az + con6Bz + con6Cz + con6Dz + con6Ez + con6Fz + con6Gz;
            p6z.Name = "P6z";
            // Level 50 holds six orderings. Con5Az repeats Con5A.
            JalveVel.Edge.Scripting.FormulaData con5Az = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma1z > sma3z) & (sma3z > sma5z)) & ((sma5z > sma2z) & (sma2z > sma4z)), 50, 0);
            con5Az.Name = "Con5Az";
            JalveVel.Edge.Scripting.FormulaData con5Bz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma3z > sma2z) & (sma2z > sma1z)) & ((sma1z > sma5z) & (sma5z > sma4z)), 50, 0);
            con5Bz.Name = "Con5Bz";
            JalveVel.Edge.Scripting.FormulaData con5Cz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma2z > sma1z) & (sma1z > sma5z)) & ((sma5z > sma4z) & (sma4z > sma3z)), 50, 0);
            con5Cz.Name = "Con5Cz";
            JalveVel.Edge.Scripting.FormulaData con5Dz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma3z > sma1z) & (sma1z > sma4z)) & ((sma4z > sma2z) & (sma2z > sma5z)), 50, 0);
            con5Dz.Name = "Con5Dz";
            JalveVel.Edge.Scripting.FormulaData con5Ez = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma1z > sma4z) & (sma4z > sma2z)) & ((sma2z > sma5z) & (sma5z > sma3z)), 50, 0);
            con5Ez.Name = "Con5Ez";
            JalveVel.Edge.Scripting.FormulaData con5Fz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma2z > sma4z) & (sma4z > sma1z)) & ((sma1z > sma3z) & (sma3z > sma5z)), 50, 0);
            con5Fz.Name = "Con5Fz";
            JalveVel.Edge.Scripting.FormulaData p5z = con5Az + con5Bz + con5Cz + con5Dz + con5Ez + con5Fz;
            p5z.Name = "P5z";
            // Level 40 holds four orderings, beginning with the same chain as Con4A.
            JalveVel.Edge.Scripting.FormulaData con4Az = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma1z > sma5z) & (sma5z > sma2z)) & ((sma2z > sma3z) & (sma3z > sma4z)), 40, 0);
            con4Az.Name = "Con4Az";
            JalveVel.Edge.Scripting.FormulaData con4Bz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma1z > sma3z) & (sma3z > sma4z)) & ((sma4z > sma5z) & (sma5z > sma2z)), 40, 0);
            con4Bz.Name = "Con4Bz";
            JalveVel.Edge.Scripting.FormulaData con4Cz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma2z > sma3z) & (sma3z > sma4z)) & ((sma4z > sma1z) & (sma1z > sma5z)), 40, 0);
            con4Cz.Name = "Con4Cz";
            JalveVel.Edge.Scripting.FormulaData con4Dz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma4z > sma1z) & (sma1z > sma2z)) & ((sma2z > sma3z) & (sma3z > sma5z)), 40, 0);
            con4Dz.Name = "Con4Dz";
            JalveVel.Edge.Scripting.FormulaData p4z = con4Az + con4Bz + con4Cz + con4Dz;
            p4z.Name = "P4z";
            // Level 30 holds ten orderings, beginning with Con3A's chain.
            JalveVel.Edge.Scripting.FormulaData con3Az = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma1z > sma5z) & (sma5z > sma3z)) & ((sma3z > sma2z) & (sma2z > sma4z)), 30, 0);
            con3Az.Name = "Con3Az";
            JalveVel.Edge.Scripting.FormulaData con3Bz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma3z > sma1z) & (sma1z > sma5z)) & ((sma5z > sma2z) & (sma2z > sma4z)), 30, 0);
            con3Bz.Name = "Con3Bz";
            JalveVel.Edge.Scripting.FormulaData con3Cz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma1z > sma5z) & (sma5z > sma2z)) & ((sma2z > sma4z) & (sma4z > sma3z)), 30, 0);
            con3Cz.Name = "Con3Cz";
            JalveVel.Edge.Scripting.FormulaData con3Dz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma1z > sma3z) & (sma3z > sma5z)) & ((sma5z > sma4z) & (sma4z > sma2z)), 30, 0);
            con3Dz.Name = "Con3Dz";
            JalveVel.Edge.Scripting.FormulaData con3Ez = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma3z > sma2z) & (sma2z > sma4z)) & ((sma4z > sma1z) & (sma1z > sma5z)), 30, 0);
            con3Ez.Name = "Con3Ez";
            JalveVel.Edge.Scripting.FormulaData con3Fz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma1z > sma4z) & (sma4z > sma3z)) & ((sma3z > sma5z) & (sma5z > sma2z)), 30, 0);
            con3Fz.Name = "Con3Fz";
            JalveVel.Edge.Scripting.FormulaData con3Gz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma2z > sma4z) & (sma4z > sma1z)) & ((sma1z > sma5z) & (sma5z > sma3z)), 30, 0);
            con3Gz.Name = "Con3Gz";
            JalveVel.Edge.Scripting.FormulaData con3Hz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma2z > sma4z) & (sma4z > sma3z)) & ((sma3z > sma1z) & (sma1z > sma5z)), 30, 0);
            con3Hz.Name = "Con3Hz";
            JalveVel.Edge.Scripting.FormulaData con3Iz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma4z > sma1z) & (sma1z > sma3z)) & ((sma3z > sma2z) & (sma2z > sma5z)), 30, 0);
            con3Iz.Name = "Con3Iz";
            JalveVel.Edge.Scripting.FormulaData con3Jz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma4z > sma2z) & (sma2z > sma1z)) & ((sma1z > sma3z) & (sma3z > sma5z)), 30, 0);
            con3Jz.Name = "Con3Jz";
            JalveVel.Edge.Scripting.FormulaData p3z = con3Az + con3Bz + con3Cz + con3Dz + con3Ez + con3Fz + con3Gz + con3Hz + con3Iz + con3Jz;
            p3z.Name = "P3z";
            // Level 20 holds six orderings. Con2Az has the same comparisons as Con2A.
            JalveVel.Edge.Scripting.FormulaData con2Az = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma2z > sma5z) & (sma5z > sma1z)) & ((sma1z > sma3z) & (sma3z > sma4z)), 20, 0);
            con2Az.Name = "Con2Az";
            JalveVel.Edge.Scripting.FormulaData con2Bz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma2z > sma3z) & (sma3z > sma5z)) & ((sma5z > sma1z) & (sma1z > sma4z)), 20, 0);
            con2Bz.Name = "Con2Bz";
            JalveVel.Edge.Scripting.FormulaData con2Cz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma3z > sma1z) & (sma1z > sma4z)) & ((sma4z > sma5z) & (sma5z > sma2z)), 20, 0);
            con2Cz.Name = "Con2Cz";
            JalveVel.Edge.Scripting.FormulaData con2Dz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma1z > sma4z) & (sma4z > sma5z)) & ((sma5z > sma2z) & (sma2z > sma3z)), 20, 0);
            con2Dz.Name = "Con2Dz";
            JalveVel.Edge.Scripting.FormulaData con2Ez = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma3z > sma4z) & (sma4z > sma1z)) & ((sma1z > sma2z) & (sma2z > sma5z)), 20, 0);
            con2Ez.Name = "Con2Ez";
            JalveVel.Edge.Scripting.FormulaData con2Fz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma4z > sma1z) & (sma1z > sma2z)) & ((sma2z > sma5z) & (sma5z > sma3z)), 20, 0);
            con2Fz.Name = "Con2Fz";
            JalveVel.Edge.Scripting.FormulaData p2z = con2Az + con2Bz + con2Cz + con2Dz + con2Ez + con2Fz;
            p2z.Name = "P2z";
            // Level 10, the lowest positive scaled level, holds ten orderings. p1z is the group
            // that fillP1z tests further down, so its value of 10 drives the lowest positive band.
            JalveVel.Edge.Scripting.FormulaData con1Az = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma3z > sma2z) & (sma2z > sma5z)) & ((sma5z > sma1z) & (sma1z > sma4z)), 10, 0);
            con1Az.Name = "Con1Az";
            JalveVel.Edge.Scripting.FormulaData con1Bz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma1z > sma5z) & (sma5z > sma3z)) & ((sma3z > sma4z) & (sma4z > sma2z)), 10, 0);
            con1Bz.Name = "Con1Bz";
            JalveVel.Edge.Scripting.FormulaData con1Cz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma2z > sma5z) & (sma5z > sma1z)) & ((sma1z > sma4z) & (sma4z > sma3z)), 10, 0);
            con1Cz.Name = "Con1Cz";
            JalveVel.Edge.Scripting.FormulaData con1Dz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma3z > sma1z) & (sma1z > sma5z)) & ((sma5z > sma4z) & (sma4z > sma2z)), 10, 0);
            con1Dz.Name = "Con1Dz";
            JalveVel.Edge.Scripting.FormulaData con1Ez = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma1z > sma5z) & (sma5z > sma4z)) & ((sma4z > sma2z) & (sma2z > sma3z)), 10, 0);
            con1Ez.Name = "Con1Ez";
            JalveVel.Edge.Scripting.FormulaData con1Fz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma1z > sma4z) & (sma4z > sma5z)) & ((sma5z > sma3z) & (sma3z > sma2z)), 10, 0);
            con1Fz.Name = "Con1Fz";
            JalveVel.Edge.Scripting.FormulaData con1Gz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma3z > sma4z) & (sma4z > sma2z)) & ((sma2z > sma1z) & (sma1z > sma5z)), 10, 0);
            con1Gz.Name = "Con1Gz";
            JalveVel.Edge.Scripting.FormulaData con1Hz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma4z > sma2z) & (sma2z > sma1z)) & ((sma1z > sma5z) & (sma5z > sma3z)), 10, 0);
            con1Hz.Name = "Con1Hz";
            JalveVel.Edge.Scripting.FormulaData con1Iz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma4z > sma2z) & (sma2z > sma3z)) & ((sma3z > sma1z) & (sma1z > sma5z)), 10, 0);
            con1Iz.Name = "Con1Iz";
            JalveVel.Edge.Scripting.FormulaData con1Jz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma4z > sma3z) & (sma3z > sma1z)) & ((sma1z > sma2z) & (sma2z > sma5z)), 10, 0);
            con1Jz.Name = "Con1Jz";
            JalveVel.Edge.Scripting.FormulaData p1z = con1Az + con1Bz + con1Cz + con1Dz + con1Ez + con1Fz + con1Gz + con1Hz + con1Iz + con1Jz;
            p1z.Name = "P1z";
            // Negative scaled levels start here at -10. ConM1Az has the same comparisons as
            // ConM1A, so samples 18, 17, 19, 16, 20 at offsets 5..9 give -10.
            JalveVel.Edge.Scripting.FormulaData conM1Az = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma5z > sma1z) & (sma1z > sma3z)) & ((sma3z > sma2z) & (sma2z > sma4z)), -10, 0);
            conM1Az.Name = "ConM1Az";
            JalveVel.Edge.Scripting.FormulaData conM1Bz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma5z > sma2z) & (sma2z > sma1z)) & ((sma1z > sma3z) & (sma3z > sma4z)), -10, 0);
            conM1Bz.Name = "ConM1Bz";
            JalveVel.Edge.Scripting.FormulaData conM1Cz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma3z > sma5z) & (sma5z > sma1z)) & ((sma1z > sma2z) & (sma2z > sma4z)), -10, 0);
            conM1Cz.Name = "ConM1Cz";
            JalveVel.Edge.Scripting.FormulaData conM1Dz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma5z > sma1z) & (sma1z > sma2z)) & ((sma2z > sma4z) & (sma4z > sma3z)), -10, 0);
            conM1Dz.Name = "ConM1Dz";
            JalveVel.Edge.Scripting.FormulaData conM1Ez = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma2z > sma3z) & (sma3z > sma5z)) & ((sma5z > sma4z) & (sma4z > sma1z)), -10, 0);
            conM1Ez.Name = "ConM1Ez";
            JalveVel.Edge.Scripting.FormulaData conM1Fz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma3z > sma2z) & (sma2z > sma4z)) & ((sma4z > sma5z) & (sma5z > sma1z)), -10, 0);
            conM1Fz.Name = "ConM1Fz";
            JalveVel.Edge.Scripting.FormulaData conM1Gz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma2z > sma4z) & (sma4z > sma5z)) & ((sma5z > sma1z) & (sma1z > sma3z)), -10, 0);
            conM1Gz.Name = "ConM1Gz";
            JalveVel.Edge.Scripting.FormulaData conM1Hz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma2z > sma4z) & (sma4z > sma3z)) & ((sma3z > sma5z) & (sma5z > sma1z)), -10, 0);
            conM1Hz.Name = "ConM1Hz";
            JalveVel.Edge.Scripting.FormulaData conM1Iz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma3z > sma4z) & (sma4z > sma1z)) & ((sma1z > sma5z) & (sma5z > sma2z)), -10, 0);
            conM1Iz.Name = "ConM1Iz";
            JalveVel.Edge.Scripting.FormulaData conM1Jz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma4z > sma1z) & (sma1z > sma5z)) & ((sma5z > sma2z) & (sma2z > sma3z)), -10, 0);
            conM1Jz.Name = "ConM1Jz";
            JalveVel.Edge.Scripting.FormulaData m1z = conM1Az + conM1Bz + conM1Cz + conM1Dz + conM1Ez + conM1Fz + conM1Gz + conM1Hz + conM1Iz + conM1Jz;
            m1z.Name = "M1z";
            // Level -20 holds six orderings, starting with ConM2A's chain.
            JalveVel.Edge.Scripting.FormulaData conM2Az = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma5z > sma2z) & (sma2z > sma1z)) & ((sma1z > sma4z) & (sma4z > sma3z)), -20, 0);
            conM2Az.Name = "ConM2Az";
            JalveVel.Edge.Scripting.FormulaData conM2Bz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma3z > sma5z) & (sma5z > sma2z)) & ((sma2z > sma1z) & (sma1z > sma4z)), -20, 0);
            conM2Bz.Name = "ConM2Bz";
            JalveVel.Edge.Scripting.FormulaData conM2Cz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma3z > sma2z) & (sma2z > sma5z)) & ((sma5z > sma4z) & (sma4z > sma1z)), -20, 0);
            conM2Cz.Name = "ConM2Cz";
            JalveVel.Edge.Scripting.FormulaData conM2Dz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma2z > sma5z) & (sma5z > sma4z)) & ((sma4z > sma1z) & (sma1z > sma3z)), -20, 0);
            conM2Dz.Name = "ConM2Dz";
            JalveVel.Edge.Scripting.FormulaData conM2Ez = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma4z > sma1z) & (sma1z > sma5z)) & ((sma5z > sma3z) & (sma3z > sma2z)), -20, 0);
            conM2Ez.Name = "ConM2Ez";
            JalveVel.Edge.Scripting.FormulaData conM2Fz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma4z > sma3z) & (sma3z > sma1z)) & ((sma1z > sma5z) & (sma5z > sma2z)), -20, 0);
            conM2Fz.Name = "ConM2Fz";
            JalveVel.Edge.Scripting.FormulaData m2z = conM2Az + conM2Bz + conM2Cz + conM2Dz + conM2Ez + conM2Fz;
            m2z.Name = "M2z";
            // Level -30 holds ten orderings, starting with ConM3A's chain.
            JalveVel.Edge.Scripting.FormulaData conM3Az = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma5z > sma2z) & (sma2z > sma3z)) & ((sma3z > sma1z) & (sma1z > sma4z)), -30, 0);
            conM3Az.Name = "ConM3Az";
            JalveVel.Edge.Scripting.FormulaData conM3Bz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma5z > sma3z) & (sma3z > sma1z)) & ((sma1z > sma2z) & (sma2z > sma4z)), -30, 0);
            conM3Bz.Name = "ConM3Bz";
            JalveVel.Edge.Scripting.FormulaData conM3Cz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma5z > sma1z) & (sma1z > sma3z)) & ((sma3z > sma4z) & (sma4z > sma2z)), -30, 0);
            conM3Cz.Name = "ConM3Cz";
            JalveVel.Edge.Scripting.FormulaData conM3Dz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma2z > sma5z) & (sma5z > sma3z)) & ((sma3z > sma4z) & (sma4z > sma1z)), -30, 0);
            conM3Dz.Name = "ConM3Dz";
            JalveVel.Edge.Scripting.FormulaData conM3Ez = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma3z > sma5z) & (sma5z > sma1z)) & ((sma1z > sma4z) & (sma4z > sma2z)), -30, 0);
            conM3Ez.Name = "ConM3Ez";
            JalveVel.Edge.Scripting.FormulaData conM3Fz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma5z > sma1z) & (sma1z > sma4z)) & ((sma4z > sma2z) & (sma2z > sma3z)), -30, 0);
            conM3Fz.Name = "ConM3Fz";
            JalveVel.Edge.Scripting.FormulaData conM3Gz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma2z > sma4z) & (sma4z > sma5z)) & ((sma5z > sma3z) & (sma3z > sma1z)), -30, 0);
            conM3Gz.Name = "ConM3Gz";
            JalveVel.Edge.Scripting.FormulaData conM3Hz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma3z > sma4z) & (sma4z > sma2z)) & ((sma2z > sma5z) & (sma5z > sma1z)), -30, 0);
            conM3Hz.Name = "ConM3Hz";
            JalveVel.Edge.Scripting.FormulaData conM3Iz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma4z > sma2z) & (sma2z > sma5z)) & ((sma5z > sma1z) & (sma1z > sma3z)), -30, 0);
            conM3Iz.Name = "ConM3Iz";
            JalveVel.Edge.Scripting.FormulaData conM3Jz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma4z > sma2z) & (sma2z > sma3z)) & ((sma3z > sma5z) & (sma5z > sma1z)), -30, 0);
            conM3Jz.Name = "ConM3Jz";
            JalveVel.Edge.Scripting.FormulaData m3z = conM3Az + conM3Bz + conM3Cz + conM3Dz + conM3Ez + conM3Fz + conM3Gz + conM3Hz + conM3Iz + conM3Jz;
            m3z.Name = "M3z";
            // Level -40 holds four orderings. ConM4Az matches ConM4A.
            JalveVel.Edge.Scripting.FormulaData conM4Az = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma5z > sma3z) & (sma3z > sma2z)) & ((sma2z > sma1z) & (sma1z > sma4z)), -40, 0);
            conM4Az.Name = "ConM4Az";
            JalveVel.Edge.Scripting.FormulaData conM4Bz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma5z > sma1z) & (sma1z > sma4z)) & ((sma4z > sma3z) & (sma3z > sma2z)), -40, 0);
            conM4Bz.Name = "ConM4Bz";
            JalveVel.Edge.Scripting.FormulaData conM4Cz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma2z > sma5z) & (sma5z > sma4z)) & ((sma4z > sma3z) & (sma3z > sma1z)), -40, 0);
            conM4Cz.Name = "ConM4Cz";
            JalveVel.Edge.Scripting.FormulaData conM4Dz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma4z > sma3z) & (sma3z > sma2z)) & ((sma2z > sma5z) & (sma5z > sma1z)), -40, 0);
            conM4Dz.Name = "ConM4Dz";
            JalveVel.Edge.Scripting.FormulaData m4z = conM4Az + conM4Bz + conM4Cz + conM4Dz;
            m4z.Name = "M4z";
            // Level -50 holds six orderings, starting with ConM5A's chain.
            JalveVel.Edge.Scripting.FormulaData conM5Az = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma5z > sma3z) & (sma3z > sma1z)) & ((sma1z > sma4z) & (sma4z > sma2z)), -50, 0);
            conM5Az.Name = "ConM5Az";
            JalveVel.Edge.Scripting.FormulaData conM5Bz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma3z > sma5z) & (sma5z > sma2z)) & ((sma2z > sma4z) & (sma4z > sma1z)), -50, 0);
            conM5Bz.Name = "ConM5Bz";
            JalveVel.Edge.Scripting.FormulaData conM5Cz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma5z > sma2z) & (sma2z > sma4z)) & ((sma4z > sma1z) & (sma1z > sma3z)), -50, 0);
            conM5Cz.Name = "ConM5Cz";
            JalveVel.Edge.Scripting.FormulaData conM5Dz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma3z > sma4z) & (sma4z > sma5z)) & ((sma5z > sma1z) & (sma1z > sma2z)), -50, 0);
            conM5Dz.Name = "ConM5Dz";
            JalveVel.Edge.Scripting.FormulaData conM5Ez = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma4z > sma5z) & (sma5z > sma1z)) & ((sma1z > sma2z) & (sma2z > sma3z)), -50, 0);
            conM5Ez.Name = "ConM5Ez";
            JalveVel.Edge.Scripting.FormulaData conM5Fz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma4z > sma2z) & (sma2z > sma5z)) & ((sma5z > sma3z) & (sma3z > sma1z)), -50, 0);
            conM5Fz.Name = "ConM5Fz";
            JalveVel.Edge.Scripting.FormulaData m5z = conM5Az + conM5Bz + conM5Cz + conM5Dz + conM5Ez + conM5Fz;
            m5z.Name = "M5z";
            // Level -60 holds seven orderings, starting with ConM6A's chain.
            JalveVel.Edge.Scripting.FormulaData conM6Az = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma5z > sma2z) & (sma2z > sma3z)) & ((sma3z > sma4z) & (sma4z > sma1z)), -60, 0);
            conM6Az.Name = "ConM6Az";
            JalveVel.Edge.Scripting.FormulaData conM6Bz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma3z > sma5z) & (sma5z > sma4z)) & ((sma4z > sma1z) & (sma1z > sma2z)), -60, 0);
            conM6Bz.Name = "ConM6Bz";
            JalveVel.Edge.Scripting.FormulaData conM6Cz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma3z > sma4z) & (sma4z > sma5z)) & ((sma5z > sma2z) & (sma2z > sma1z)), -60, 0);
            conM6Cz.Name = "ConM6Cz";
            JalveVel.Edge.Scripting.FormulaData conM6Dz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma5z > sma4z) & (sma4z > sma1z)) & ((sma1z > sma2z) & (sma2z > sma3z)), -60, 0);
            conM6Dz.Name = "ConM6Dz";
            JalveVel.Edge.Scripting.FormulaData conM6Ez = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma4z > sma5z) & (sma5z > sma1z)) & ((sma1z > sma3z) & (sma3z > sma2z)), -60, 0);
            conM6Ez.Name = "ConM6Ez";
            JalveVel.Edge.Scripting.FormulaData conM6Fz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma4z > sma5z) & (sma5z > sma2z)) & ((sma2z > sma1z) & (sma1z > sma3z)), -60, 0);
            conM6Fz.Name = "ConM6Fz";
            JalveVel.Edge.Scripting.FormulaData conM6Gz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma4z > sma3z) & (sma3z > sma5z)) & ((sma5z > sma1z) & (sma1z > sma2z)), -60, 0);
            conM6Gz.Name = "ConM6Gz";
            JalveVel.Edge.Scripting.FormulaData m6z = conM6Az + conM6Bz + conM6Cz + conM6Dz + conM6Ez + conM6Fz + conM6Gz;
            m6z.Name = "M6z";
            // Level -70 holds six orderings. ConM7Az has the same comparisons as ConM7A.
            JalveVel.Edge.Scripting.FormulaData conM7Az = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma5z > sma3z) & (sma3z > sma2z)) & ((sma2z > sma4z) & (sma4z > sma1z)), -70, 0);
            conM7Az.Name = "ConM7Az";
            JalveVel.Edge.Scripting.FormulaData conM7Bz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma5z > sma2z) & (sma2z > sma4z)) & ((sma4z > sma3z) & (sma3z > sma1z)), -70, 0);
            conM7Bz.Name = "ConM7Bz";
            JalveVel.Edge.Scripting.FormulaData conM7Cz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma3z > sma5z) & (sma5z > sma4z)) & ((sma4z > sma2z) & (sma2z > sma1z)), -70, 0);
            conM7Cz.Name = "ConM7Cz";
            JalveVel.Edge.Scripting.FormulaData conM7Dz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma5z > sma4z) & (sma4z > sma1z)) & ((sma1z > sma3z) & (sma3z > sma2z)), -70, 0);
            conM7Dz.Name = "ConM7Dz";
            JalveVel.Edge.Scripting.FormulaData conM7Ez = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma5z > sma4z) & (sma4z > sma2z)) & ((sma2z > sma1z) & (sma1z > sma3z)), -70, 0);
            conM7Ez.Name = "ConM7Ez";
            JalveVel.Edge.Scripting.FormulaData conM7Fz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma4z > sma3z) & (sma3z > sma5z)) & ((sma5z > sma2z) & (sma2z > sma1z)), -70, 0);
            conM7Fz.Name = "ConM7Fz";
            JalveVel.Edge.Scripting.FormulaData m7z = conM7Az + conM7Bz + conM7Cz + conM7Dz + conM7Ez + conM7Fz;
            m7z.Name = "M7z";
            // Level -80 holds three orderings, starting with ConM8A's chain.
            JalveVel.Edge.Scripting.FormulaData conM8Az = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma5z > sma3z) & (sma3z > sma4z)) & ((sma4z > sma1z) & (sma1z > sma2z)), -80, 0);
            conM8Az.Name = "ConM8Az";
            JalveVel.Edge.Scripting.FormulaData conM8Bz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma4z > sma5z) & (sma5z > sma2z)) & ((sma2z > sma3z) & (sma3z > sma1z)), -80, 0);
            conM8Bz.Name = "ConM8Bz";
            JalveVel.Edge.Scripting.FormulaData conM8Cz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma4z > sma5z) & (sma5z > sma3z)) & ((sma3z > sma1z) & (sma1z > sma2z)), -80, 0);
            conM8Cz.Name = "ConM8Cz";
            JalveVel.Edge.Scripting.FormulaData m8z = conM8Az + conM8Bz + conM8Cz;
            m8z.Name = "M8z";
            // Level -90 holds four orderings, starting with ConM9A's chain.
            JalveVel.Edge.Scripting.FormulaData conM9Az = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma5z > sma3z) & (sma3z > sma4z)) & ((sma4z > sma2z) & (sma2z > sma1z)), -90, 0);
            conM9Az.Name = "ConM9Az";
            JalveVel.Edge.Scripting.FormulaData conM9Bz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma5z > sma4z) & (sma4z > sma2z)) & ((sma2z > sma3z) & (sma3z > sma1z)), -90, 0);
            conM9Bz.Name = "ConM9Bz";
            JalveVel.Edge.Scripting.FormulaData conM9Cz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma5z > sma4z) & (sma4z > sma3z)) & ((sma3z > sma1z) & (sma1z > sma2z)), -90, 0);
            conM9Cz.Name = "ConM9Cz";
            JalveVel.Edge.Scripting.FormulaData conM9Dz = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma4z > sma5z) & (sma5z > sma3z)) & ((sma3z > sma2z) & (sma2z > sma1z)), -90, 0);
            conM9Dz.Name = "ConM9Dz";
            JalveVel.Edge.Scripting.FormulaData m9z = conM9Az + conM9Bz + conM9Cz + conM9Dz;
            m9z.Name = "M9z";
            // The fully reversed chain on the older window: with offsets 5..9, the EMA fell on
            // every bar from nine bars back to five bars back, which gives -100.
            JalveVel.Edge.Scripting.FormulaData m10z = VALLATRO.HK.HK_10_Single_EMA_Ref_Rank.IF(((sma5z > sma4z) & (sma4z > sma3z)) & ((sma3z > sma2z) & (sma2z > sma1z)), -100, 0);
            m10z.Name = "M10z";
            // Sum of the twenty scaled groups. It is the first series in the returned package and
            // is drawn with the same attribute string as total.
            JalveVel.Edge.Scripting.FormulaData totalz = p10z + p9z + p8z + p7z + p6z + p5z + p4z + p3z + p2z + p1z + m10z + m9z + m8z + m7z + m6z + m5z + m4z + m3z + m2z + m1z;
            totalz.Name = "Totalz";
            totalz.SetAttrs("Width2,  ColorBlack");
            // Adds the two scores per bar. With offsets 0..9 and an EMA that rose on each of the
            // last ten bars, total is 10, totalz is 100 and totalC is 110. If the five newest
            // samples are fully reversed instead (-10) while the older five still rise, totalC is
            // 90. Different pairs can add up to the same value, for example 10 + 0 and 0 + 10.
            JalveVel.Edge.Scripting.FormulaData totalC = total + totalz;
            totalC.Name = "TotalC";
            // totalC is the only returned line with its own colour attribute, which sets it apart
            // from totalz.
            totalC.SetAttrs("Width2,ColorBlue");
            // Each fill pairs a test on one scaled group with two bounds. For positive levels the
            // bounds run from 0 up to the level. p1z == 10 holds when one of the ten level-10
            // chains matches, so on such a bar the band spans 0 to 10. A bar where no group at
            // this level matches gets no band.
            JalveVel.Edge.Scripting.FormulaData fillP1z = FILLRGN(p1z == 10, 0, 10);
            fillP1z.SetAttrs("ExtendLR,Brush#10006400");
            // Same pattern one level up: the band spans 0 to 20 on bars where p2z is 20.
            JalveVel.Edge.Scripting.FormulaData fillP2z = FILLRGN(p2z == 20, 0, 20);
            fillP2z.SetAttrs("ExtendLR,Brush#20006400");
            // The band spans 0 to 30 on bars where a level-30 chain matches.
            JalveVel.Edge.Scripting.FormulaData fillP3z = FILLRGN(p3z == 30, 0, 30);
            fillP3z.SetAttrs("ExtendLR,Brush#30006400");
            // The band spans 0 to 40 on bars where p4z is 40.
            JalveVel.Edge.Scripting.FormulaData fillP4z = FILLRGN(p4z == 40, 0, 40);
            fillP4z.SetAttrs("ExtendLR,Brush#40006400");
            // The band spans 0 to 50 on bars where p5z is 50.
            JalveVel.Edge.Scripting.FormulaData fillP5z = FILLRGN(p5z == 50, 0, 50);
            fillP5z.SetAttrs("ExtendLR,Brush#50006400");
            // The band spans 0 to 60 on bars where one of the seven level-60 chains matches.
            JalveVel.Edge.Scripting.FormulaData fillP6z = FILLRGN(p6z == 60, 0, 60);
            fillP6z.SetAttrs("ExtendLR,Brush#60006400");
            // The band spans 0 to 70 on bars where p7z is 70.
            JalveVel.Edge.Scripting.FormulaData fillP7z = FILLRGN(p7z == 70, 0, 70);
            fillP7z.SetAttrs("ExtendLR,Brush#70006400");
            // The band spans 0 to 80 on bars where p8z is 80.
            JalveVel.Edge.Scripting.FormulaData fillP8z = FILLRGN(p8z == 80, 0, 80);
            fillP8z.SetAttrs("ExtendLR,Brush#80006400");
            // The band spans 0 to 90 on bars where p9z is 90.
            JalveVel.Edge.Scripting.FormulaData fillP9z = FILLRGN(p9z == 90, 0, 90);
            fillP9z.SetAttrs("ExtendLR,Brush#90006400");
            // The top band spans 0 to 100 and appears only on bars that satisfy the single P10z
            // chain.
            JalveVel.Edge.Scripting.FormulaData fillP10z = FILLRGN(p10z == 100, 0, 100);
            fillP10z.SetAttrs("ExtendLR,Brush#99006400");
            // Negative fills list the level first and 0 second, so each band lies between the
            // level and 0. m1z == -10 gives a band from -10 to 0 on bars where one of the ten
            // level -10 chains matches.
            JalveVel.Edge.Scripting.FormulaData fillM1z = FILLRGN(m1z == -10, -10, 0);
            fillM1z.SetAttrs("ExtendLR,Brush#10800080");
            // The band spans -20 to 0 on bars where m2z is -20.
            JalveVel.Edge.Scripting.FormulaData fillM2z = FILLRGN(m2z == -20, -20, 0);
            fillM2z.SetAttrs("ExtendLR,Brush#20800080");
            // The band spans -30 to 0 on bars where m3z is -30.
            JalveVel.Edge.Scripting.FormulaData fillM3z = FILLRGN(m3z == -30, -30, 0);
            fillM3z.SetAttrs("ExtendLR,Brush#30800080");
            // The band spans -40 to 0 on bars where m4z is -40.
            JalveVel.Edge.Scripting.FormulaData fillM4z = FILLRGN(m4z == -40, -40, 0);
            fillM4z.SetAttrs("ExtendLR,Brush#40800080");
            // The band spans -50 to 0 on bars where m5z is -50.
            JalveVel.Edge.Scripting.FormulaData fillM5z = FILLRGN(m5z == -50, -50, 0);
            fillM5z.SetAttrs("ExtendLR,Brush#50800080");
            // The band spans -60 to 0 on bars where m6z is -60.
            JalveVel.Edge.Scripting.FormulaData fillM6z = FILLRGN(m6z == -60, -60, 0);
            fillM6z.SetAttrs("ExtendLR,Brush#60800080");
            // The band spans -70 to 0 on bars where m7z is -70.
            JalveVel.Edge.Scripting.FormulaData fillM7z = FILLRGN(m7z == -70, -70, 0);
            fillM7z.SetAttrs("ExtendLR,Brush#70800080");
            // The band spans -80 to 0 on bars where m8z is -80.
            JalveVel.Edge.Scripting.FormulaData fillM8z = FILLRGN(m8z == -80, -80, 0);
            fillM8z.SetAttrs("ExtendLR,Brush#80800080");
            // The band spans -90 to 0 on bars where m9z is -90.
            JalveVel.Edge.Scripting.FormulaData fillM9z = FILLRGN(m9z == -90, -90, 0);
            fillM9z.SetAttrs("ExtendLR,Brush#90800080");
            // The bottom band spans -100 to 0 and appears only on bars that satisfy the fully
            // reversed scaled chain.
            JalveVel.Edge.Scripting.FormulaData fillM10z = FILLRGN(m10z == -100, -100, 0);
            fillM10z.SetAttrs("ExtendLR,Brush#99800080");
            // Package order is totalz, then totalC, then the ten positive fills from 10 up to 100,
            // then the ten negative fills from -10 down to -100. total, the ten samples and the
            // individual conditions are not included, although each was given a Name above. Only
            // the scaled groups get fill bands, so the unscaled score shows up only inside totalC.
            return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[] { totalz, totalC, fillP1z, fillP2z, fillP3z, fillP4z, fillP5z, fillP6z, fillP7z, fillP8z, fillP9z, fillP10z, fillM1z, fillM2z, fillM3z, fillM4z, fillM5z, fillM6z, fillM7z, fillM8z, fillM9z, fillM10z }, "");
        }

        /// <summary>
        /// Fixed display name for the indicator, returned unchanged on every read.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Rank";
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
