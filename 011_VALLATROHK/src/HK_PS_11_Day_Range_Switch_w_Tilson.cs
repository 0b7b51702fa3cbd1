/*
 * Computes a long/short state for each bar by combining a ranking of four smoothed lines with an
 * 11-bar breakout switch. The average of open, high, low and close feeds four chains of six EMAs,
 * with periods 3, 5, 8 and 13. Each chain's last four stages are blended with fixed weights into
 * one line, and the order of the four lines is scored from -5 to 5. Separately, a close beyond the
 * previous bar's 11-bar high or low sets a trailing level, and crossings of that level show which
 * side was signalled last. Long and Short need the latest cross and the score's sign to agree, and
 * three fills shade long, short and neutral bars.
 */
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class HK_PS_11_Day_Range_Switch_w_Tilson : FormulaBase
    {
        public HK_PS_11_Day_Range_Switch_w_Tilson() { }
        
        public override string LongName => "System";
        
        public override string Description => "";

        /// <summary>
        /// Evaluates expressions 0 through 74 in order and returns a package holding only Long,
        /// Short and the three fills. Each ExpressionN method calls the methods it depends on
        /// itself rather than reading these locals. The locals other than the last five therefore
        /// do not feed the output, and editing one of them changes nothing that is returned.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Stored before the first Expression call, so everything below is computed with the
            // provider passed to this run.
            this.DataProvider = DP;
            FormulaData A1 = Expression0();
            FormulaData e1 = Expression1();
            FormulaData e2 = Expression2();
            FormulaData e3 = Expression3();
            FormulaData e4 = Expression4();
            FormulaData e5 = Expression5();
            FormulaData e6 = Expression6();
            FormulaData e1a = Expression7();
            FormulaData e2a = Expression8();
            FormulaData e3a = Expression9();
            FormulaData e4a = Expression10();
            FormulaData e5a = Expression11();
            FormulaData e6a = Expression12();
            FormulaData e1b = Expression13();
            FormulaData e2b = Expression14();
            FormulaData e3b = Expression15();
            FormulaData e4b = Expression16();
            FormulaData e5b = Expression17();
            FormulaData e6b = Expression18();
            FormulaData e1c = Expression19();
            FormulaData e2c = Expression20();
            FormulaData e3c = Expression21();
            FormulaData e4c = Expression22();
            FormulaData e5c = Expression23();
            FormulaData e6c = Expression24();
            FormulaData c1 = Expression25();
            FormulaData c2 = Expression26();
            FormulaData c3 = Expression27();
            FormulaData c4 = Expression28();
            FormulaData T13 = Expression29();
            FormulaData T8 = Expression30();
            FormulaData T5 = Expression31();
            FormulaData T3 = Expression32();
            FormulaData SMA1 = Expression33();
            FormulaData SMA2 = Expression34();
            FormulaData SMA3 = Expression35();
            FormulaData SMA4 = Expression36();
            FormulaData P5 = Expression37();
            FormulaData Con4A = Expression38();
            FormulaData Con4B = Expression39();
            FormulaData Con4C = Expression40();
            FormulaData P4 = Expression41();
            FormulaData P3 = Expression42();
            FormulaData Con2A = Expression43();
            FormulaData Con2B = Expression44();
            FormulaData Con2C = Expression45();
            FormulaData Con2D = Expression46();
            FormulaData P2 = Expression47();
            FormulaData Con1A = Expression48();
            FormulaData Con1B = Expression49();
            FormulaData P1 = Expression50();
            FormulaData M5 = Expression51();
            FormulaData ConM4A = Expression52();
            FormulaData ConM4B = Expression53();
            FormulaData ConM4C = Expression54();
            FormulaData M4 = Expression55();
            FormulaData M3 = Expression56();
            FormulaData ConM2A = Expression57();
            FormulaData ConM2B = Expression58();
            FormulaData ConM2C = Expression59();
            FormulaData ConM2D = Expression60();
            FormulaData M2 = Expression61();
            FormulaData ConM1A = Expression62();
            FormulaData ConM1B = Expression63();
            FormulaData M1 = Expression64();
            FormulaData TD = Expression65();
            FormulaData D19 = Expression66();
            FormulaData D20 = Expression67();
            FormulaData A11 = Expression68();
            FormulaData B11 = Expression69();
            FormulaData Long = Expression70();
            FormulaData Short = Expression71();
            FormulaData Fill0 = Expression72();
            FormulaData Fill1 = Expression73();
            FormulaData Fill2 = Expression74();
            // The order in this array is the order of the output series: the two signals first,
            // then the long, short and neutral fills.
            return new FormulaPackage(new [] { Long, Short, Fill0, Fill1, Fill2 }, "");
        }

        /// <summary>
        /// Typical price for each bar, e.g. O=10, H=12, L=9, C=11 gives 42/4 = 10.5. All four EMA
        /// chains start from this series.
        /// </summary>
        FormulaData Expression0()
        {
            FormulaData result = (O + H + L + C) / 4;
            result.Name = "A1";
            return result;
        }

        /// <summary>
        /// First stage of the period-3 chain. e2 through e6 each apply EMA(…,3) to the stage
        /// before, so e6 is the input smoothed six times in a row.
        /// </summary>
        FormulaData Expression1()
        {
            FormulaData result = EMA(Expression0(), 3);
            result.Name = "e1";
            return result;
        }

        FormulaData Expression2()
        {
            FormulaData result = EMA(Expression1(), 3);
            result.Name = "e2";
            return result;
        }

        FormulaData Expression3()
        {
            FormulaData result = EMA(Expression2(), 3);
            result.Name = "e3";
            return result;
        }

        FormulaData Expression4()
        {
            FormulaData result = EMA(Expression3(), 3);
            result.Name = "e4";
            return result;
        }

        FormulaData Expression5()
        {
            FormulaData result = EMA(Expression4(), 3);
            result.Name = "e5";
            return result;
        }

        FormulaData Expression6()
        {
            FormulaData result = EMA(Expression5(), 3);
            result.Name = "e6";
            return result;
        }

        /// <summary>
        /// Period-5 chain, built the same way as the period-3 chain: e1a through e6a each smooth
        /// the previous stage.
        /// </summary>
        FormulaData Expression7()
        {
            FormulaData result = EMA(Expression0(), 5);
            result.Name = "e1a";
            return result;
        }

        FormulaData Expression8()
        {
            FormulaData result = EMA(Expression7(), 5);
            result.Name = "e2a";
            return result;
        }

        FormulaData Expression9()
        {
            FormulaData result = EMA(Expression8(), 5);
            result.Name = "e3a";
            return result;
        }

        FormulaData Expression10()
        {
            FormulaData result = EMA(Expression9(), 5);
            result.Name = "e4a";
            return result;
        }

        FormulaData Expression11()
        {
            FormulaData result = EMA(Expression10(), 5);
            result.Name = "e5a";
            return result;
        }

        FormulaData Expression12()
        {
            FormulaData result = EMA(Expression11(), 5);
            result.Name = "e6a";
            return result;
        }

        /// <summary>
        /// Period-8 chain with the same six-stage layout.
        /// </summary>
        FormulaData Expression13()
        {
            FormulaData result = EMA(Expression0(), 8);
            result.Name = "e1b";
            return result;
        }

        FormulaData Expression14()
        {
            FormulaData result = EMA(Expression13(), 8);
            result.Name = "e2b";
            return result;
        }

        FormulaData Expression15()
        {
            FormulaData result = EMA(Expression14(), 8);
            result.Name = "e3b";
            return result;
        }

        FormulaData Expression16()
        {
            FormulaData result = EMA(Expression15(), 8);
            result.Name = "e4b";
            return result;
        }

        FormulaData Expression17()
        {
            FormulaData result = EMA(Expression16(), 8);
            result.Name = "e5b";
            return result;
        }

        FormulaData Expression18()
        {
            FormulaData result = EMA(Expression17(), 8);
            result.Name = "e6b";
            return result;
        }

        /// <summary>
        /// Period-13 chain with the same six-stage layout. It is the slowest to respond of the four
        /// chains.
        /// </summary>
        FormulaData Expression19()
        {
            FormulaData result = EMA(Expression0(), 13);
            result.Name = "e1c";
            return result;
        }

        FormulaData Expression20()
        {
            FormulaData result = EMA(Expression19(), 13);
            result.Name = "e2c";
            return result;
        }

        FormulaData Expression21()
        {
            FormulaData result = EMA(Expression20(), 13);
            result.Name = "e3c";
            return result;
        }

        FormulaData Expression22()
        {
            FormulaData result = EMA(Expression21(), 13);
            result.Name = "e4c";
            return result;
        }

        FormulaData Expression23()
        {
            FormulaData result = EMA(Expression22(), 13);
            result.Name = "e5c";
            return result;
        }

        FormulaData Expression24()
        {
            FormulaData result = EMA(Expression23(), 13);
            result.Name = "e6c";
            return result;
        }

        FormulaData Expression25()
        {
            // These blend weights are used by T3, T5, T8 and T13 on stages e6, e5, e4 and e3 of
            // each chain. They sum to exactly 1 (-0.236029032 + 1.853859096 - 4.853631096 +
            // 4.235801032 = 1). A flat price that leaves every stage at 50 therefore blends to 50,
            // and changing one weight without rebalancing the others shifts every line away from
            // price.
            FormulaData result = (-0.236029032);
            result.Name = "c1";
            return result;
        }

        FormulaData Expression26()
        {
            FormulaData result = 1.853859096;
            result.Name = "c2";
            return result;
        }

        FormulaData Expression27()
        {
            FormulaData result = (-4.853631096);
            result.Name = "c3";
            return result;
        }

        FormulaData Expression28()
        {
            FormulaData result = 4.235801032;
            result.Name = "c4";
            return result;
        }

        FormulaData Expression29()
        {
            // Period-13 blend: c1·e6c + c2·e5c + c3·e4c + c4·e3c. Only stages three to six enter
            // directly; e1c and e2c matter only as inputs to e3c. Because c1 and c3 are negative,
            // the result can lie outside the range of the four stages it mixes.
            FormulaData result = Expression25() * Expression24() + Expression26() * Expression23() + Expression27() * Expression22() + Expression28() * Expression21();
            result.Name = "T13";
            result.SetAttrs("Width2,ColorBlue");
            return result;
        }

        FormulaData Expression30()
        {
            // Same blend on the period-8 chain. The pairing of c1..c4 with e6..e3 must match T13
            // so that the four lines are comparable when they are ranked.
            FormulaData result = Expression25() * Expression18() + Expression26() * Expression17() + Expression27() * Expression16() + Expression28() * Expression15();
            result.Name = "T8";
            result.SetAttrs("Width2,ColorCyan");
            return result;
        }

        FormulaData Expression31()
        {
            // Same blend on the period-5 chain.
            FormulaData result = Expression25() * Expression12() + Expression26() * Expression11() + Expression27() * Expression10() + Expression28() * Expression9();
            result.Name = "T5";
            result.SetAttrs("Width2,ColorRed");
            return result;
        }

        FormulaData Expression32()
        {
            // Same blend on the period-3 chain.
            FormulaData result = Expression25() * Expression6() + Expression26() * Expression5() + Expression27() * Expression4() + Expression28() * Expression3();
            result.Name = "T3";
            result.SetAttrs("Width2,ColorGreen");
            return result;
        }

        FormulaData Expression33()
        {
            // SMA1 to SMA4 are the Clone results of T3, T5, T8 and T13 respectively, renamed, and
            // no averaging is applied here. The ranking below works on these names, so SMA1 is the
            // period-3 line and SMA4 the period-13 line.
            FormulaData result = (FormulaData)(object)Expression32().Clone();
            result.Name = "SMA1";
            return result;
        }

        FormulaData Expression34()
        {
            FormulaData result = (FormulaData)(object)Expression31().Clone();
            result.Name = "SMA2";
            return result;
        }

        FormulaData Expression35()
        {
            FormulaData result = (FormulaData)(object)Expression30().Clone();
            result.Name = "SMA3";
            return result;
        }

        FormulaData Expression36()
        {
            FormulaData result = (FormulaData)(object)Expression29().Clone();
            result.Name = "SMA4";
            return result;
        }

        FormulaData Expression37()
        {
            // Ranking score, writing 1 to 4 for SMA1 to SMA4 from top to bottom: the order 1-2-3-4
            // scores 5. The & joins all three comparisons bar by bar. Every comparison in the
            // ranking is strict, so a tie between any two lines makes every condition false.
            FormulaData result = IF(Expression33() > Expression34() & Expression34() > Expression35() & Expression35() > Expression36(), 5, 0);
            result.Name = "P5";
            result.SetAttrs("Width2,PointDot,ColorGreen");
            return result;
        }

        FormulaData Expression38()
        {
            // Con4A to Con4C cover the orders 1-2-4-3, 1-3-2-4 and 2-1-3-4. Each is one swap of
            // adjacent lines away from the full 1-2-3-4 order.
            FormulaData result = IF(Expression33() > Expression34() & Expression34() > Expression36() & Expression36() > Expression35(), 4, 0);
            result.Name = "Con4A";
            return result;
        }

        FormulaData Expression39()
        {
            FormulaData result = IF(Expression33() > Expression35() & Expression35() > Expression34() & Expression34() > Expression36(), 4, 0);
            result.Name = "Con4B";
            return result;
        }

        FormulaData Expression40()
        {
            FormulaData result = IF(Expression34() > Expression33() & Expression33() > Expression35() & Expression35() > Expression36(), 4, 0);
            result.Name = "Con4C";
            return result;
        }

        FormulaData Expression41()
        {
            // The three orders are mutually exclusive, so at most one term is nonzero and P4 is 4
            // or 0, never 8 or 12.
            FormulaData result = Expression38() + Expression39() + Expression40();
            result.Name = "P4";
            result.SetAttrs("Width2,PointDot,ColorGreen");
            return result;
        }

        FormulaData Expression42()
        {
            // The order 2-1-4-3 scores 3.
            FormulaData result = IF(Expression34() > Expression33() & Expression33() > Expression36() & Expression36() > Expression35(), 3, 0);
            result.Name = "P3";
            result.SetAttrs("Width2,PointDot,ColorGreen");
            return result;
        }

        FormulaData Expression43()
        {
            // Con2A to Con2D cover the orders 1-3-4-2, 1-4-2-3, 2-3-1-4 and 3-1-2-4.
            FormulaData result = IF(Expression33() > Expression35() & Expression35() > Expression36() & Expression36() > Expression34(), 2, 0);
            result.Name = "Con2A";
            return result;
        }

        FormulaData Expression44()
        {
            FormulaData result = IF(Expression33() > Expression36() & Expression36() > Expression34() & Expression34() > Expression35(), 2, 0);
            result.Name = "Con2B";
            return result;
        }

        FormulaData Expression45()
        {
            FormulaData result = IF(Expression34() > Expression35() & Expression35() > Expression33() & Expression33() > Expression36(), 2, 0);
            result.Name = "Con2C";
            return result;
        }

        FormulaData Expression46()
        {
            FormulaData result = IF(Expression35() > Expression33() & Expression33() > Expression34() & Expression34() > Expression36(), 2, 0);
            result.Name = "Con2D";
            return result;
        }

        FormulaData Expression47()
        {
            // The four conditions exclude each other, so P2 is 2 or 0.
            FormulaData result = Expression43() + Expression44() + Expression45() + Expression46();
            result.Name = "P2";
            result.SetAttrs("Width2,PointDot,ColorGreen");
            return result;
        }

        FormulaData Expression48()
        {
            // Con1A is the order 1-4-3-2 and Con1B is 3-2-1-4, so P1 is 1 or 0.
            FormulaData result = IF(Expression33() > Expression36() & Expression36() > Expression35() & Expression35() > Expression34(), 1, 0);
            result.Name = "Con1A";
            return result;
        }

        FormulaData Expression49()
        {
            FormulaData result = IF(Expression35() > Expression34() & Expression34() > Expression33() & Expression33() > Expression36(), 1, 0);
            result.Name = "Con1B";
            return result;
        }

        FormulaData Expression50()
        {
            FormulaData result = Expression48() + Expression49();
            result.Name = "P1";
            result.SetAttrs("Width2,PointDot,ColorGreen");
            return result;
        }

        FormulaData Expression51()
        {
            // The negative side mirrors the positive one: reversing an order negates its score, so
            // 4-3-2-1 scores -5.
            FormulaData result = IF(Expression36() > Expression35() & Expression35() > Expression34() & Expression34() > Expression33(), (-5), 0);
            result.Name = "M5";
            result.SetAttrs("Width2,PointDot,ColorRed");
            return result;
        }

        FormulaData Expression52()
        {
            // ConM4A to ConM4C are 3-4-2-1, 4-2-3-1 and 4-3-1-2, the reverses of Con4A to Con4C.
            FormulaData result = IF(Expression35() > Expression36() & Expression36() > Expression34() & Expression34() > Expression33(), (-4), 0);
            result.Name = "ConM4A";
            return result;
        }

        FormulaData Expression53()
        {
            FormulaData result = IF(Expression36() > Expression34() & Expression34() > Expression35() & Expression35() > Expression33(), (-4), 0);
            result.Name = "ConM4B";
            return result;
        }

        FormulaData Expression54()
        {
            FormulaData result = IF(Expression36() > Expression35() & Expression35() > Expression33() & Expression33() > Expression34(), (-4), 0);
            result.Name = "ConM4C";
            return result;
        }

        FormulaData Expression55()
        {
            FormulaData result = Expression52() + Expression53() + Expression54();
            result.Name = "M4";
            result.SetAttrs("Width2,PointDot,ColorRed");
            return result;
        }

        FormulaData Expression56()
        {
            // The order 3-4-1-2, the reverse of P3's 2-1-4-3, scores -3.
            FormulaData result = IF(Expression35() > Expression36() & Expression36() > Expression33() & Expression33() > Expression34(), (-3), 0);
            result.Name = "M3";
            result.SetAttrs("Width2,PointDot,ColorRed");
            return result;
        }

        FormulaData Expression57()
        {
            // ConM2A to ConM2D are 2-4-3-1, 3-2-4-1, 4-1-3-2 and 4-2-1-3, the reverses of Con2A to
            // Con2D in the same order.
            FormulaData result = IF(Expression34() > Expression36() & Expression36() > Expression35() & Expression35() > Expression33(), (-2), 0);
            result.Name = "ConM2A";
            return result;
        }

        FormulaData Expression58()
        {
            FormulaData result = IF(Expression35() > Expression34() & Expression34() > Expression36() & Expression36() > Expression33(), (-2), 0);
            result.Name = "ConM2B";
            return result;
        }

        FormulaData Expression59()
        {
            FormulaData result = IF(Expression36() > Expression33() & Expression33() > Expression35() & Expression35() > Expression34(), (-2), 0);
            result.Name = "ConM2C";
            return result;
        }

        FormulaData Expression60()
        {
            FormulaData result = IF(Expression36() > Expression34() & Expression34() > Expression33() & Expression33() > Expression35(), (-2), 0);
            result.Name = "ConM2D";
            return result;
        }

        FormulaData Expression61()
        {
            FormulaData result = Expression57() + Expression58() + Expression59() + Expression60();
            result.Name = "M2";
            result.SetAttrs("Width2,PointDot,ColorRed");
            return result;
        }

        FormulaData Expression62()
        {
            // ConM1A is the order 2-3-4-1 and ConM1B is 4-1-2-3, the reverses of Con1A and Con1B.
            FormulaData result = IF(Expression34() > Expression35() & Expression35() > Expression36() & Expression36() > Expression33(), (-1), 0);
            result.Name = "ConM1A";
            return result;
        }

        FormulaData Expression63()
        {
            FormulaData result = IF(Expression36() > Expression33() & Expression33() > Expression34() & Expression34() > Expression35(), (-1), 0);
            result.Name = "ConM1B";
            return result;
        }

        FormulaData Expression64()
        {
            FormulaData result = Expression62() + Expression63();
            result.Name = "M1";
            result.SetAttrs("Width2,PointDot,ColorRed");
            return result;
        }

        FormulaData Expression65()
        {
            // The ten terms cover 22 of the 24 possible orders, each once, so at most one term is
            // nonzero on a bar and TD lies in -5..5. For example, SMA1 > SMA3 > SMA4 > SMA2 gives
            // Con2A = 2 and TD = 2. The orders 2-4-1-3 and 3-1-4-2 match no term, and neither does
            // any bar with tied lines. On those bars TD is 0, so both Long and Short are false.
            FormulaData result = Expression37() + Expression41() + Expression42() + Expression47() + Expression50() + Expression51() + Expression55() + Expression56() + Expression61() + Expression64();
            result.Name = "TD";
            result.SetAttrs("ColorBlack");
            return result;
        }

        FormulaData Expression66()
        {
            // The nested MAX takes H over the current bar and the ten bars before it (11 bars),
            // and the nested MIN does the same for L. If the close exceeds the previous bar's
            // 11-bar high, D19 takes the 11-bar low; otherwise it takes the current 11-bar high.
            // Example: prior 11-bar high 105, close 106 and 11-bar low 98 give D19 = 98, while a
            // close of 104 gives the 11-bar high.
            FormulaData result = IF(C > REF(MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), MAX(REF(H, 8), MAX(REF(H, 9), REF(H, 10))))))))))), 1), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), MIN(REF(L, 8), MIN(REF(L, 9), REF(L, 10))))))))))), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), MAX(REF(H, 8), MAX(REF(H, 9), REF(H, 10))))))))))));
            result.Name = "D19";
            return result;
        }

        FormulaData Expression67()
        {
            // Mirror of D19: a close below the previous bar's 11-bar low gives the 11-bar high,
            // otherwise the 11-bar low. Both level methods spell out their windows in full, so
            // changing the lookback means editing every REF offset in each nested chain of both
            // methods.
            FormulaData result = IF(C < REF(MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), MIN(REF(L, 8), MIN(REF(L, 9), REF(L, 10))))))))))), 1), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), MAX(REF(H, 8), MAX(REF(H, 9), REF(H, 10))))))))))), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), MIN(REF(L, 8), MIN(REF(L, 9), REF(L, 10))))))))))));
            result.Name = "D20";
            return result;
        }

        FormulaData Expression68()
        {
            // Argument order matters. Here the close is the first series and D19 the second, while
            // B11 puts the level first, so the two flags catch opposite directions of crossing.
            FormulaData result = CROSS(C, Expression66());
            result.Name = "A11";
            return result;
        }

        FormulaData Expression69()
        {
            // B11 is the counterpart of A11, taken against the D20 level.
            FormulaData result = CROSS(Expression67(), C);
            result.Name = "B11";
            return result;
        }

        FormulaData Expression70()
        {
            // Long holds while the latest A11 is more recent than the latest B11, meaning fewer
            // bars have passed since it, and the ranking score is positive. Example: A11 fired 3
            // bars ago and B11 7 bars ago, so 3 < 7; with TD = 4 Long is true, but with TD = 0 or
            // below it is false. Equal counts satisfy neither Long nor Short.
            FormulaData result = BARSSINCE(Expression68()) < BARSSINCE(Expression69()) & Expression65() > 0;
            result.Name = "Long";
            result.SetAttrs("ColorGreen");
            return result;
        }

        FormulaData Expression71()
        {
            // Mirror of Long. Both use strict inequalities on the same two counts and need
            // opposite signs of TD, so Long and Short are never true on the same bar.
            FormulaData result = BARSSINCE(Expression68()) > BARSSINCE(Expression69()) & Expression65() < 0;
            result.Name = "Short";
            result.SetAttrs("ColorRed");
            return result;
        }

        FormulaData Expression72()
        {
            // Shades the area between 0 and the Long value on bars where Long is above 0.
            FormulaData result = FILLRGN(Expression70() > 0, 0, Expression70());
            result.SetAttrs("Brush#50008000");
            return result;
        }

        FormulaData Expression73()
        {
            // Same shading for Short, with its own brush.
            FormulaData result = FILLRGN(Expression71() > 0, 0, Expression71());
            result.SetAttrs("Brush#50800000");
            return result;
        }

        FormulaData Expression74()
        {
            // Neutral band: on bars where Long and Short both equal 0, this fills between 0 and 1.
            // It never overlaps the other two fills, because each of them needs one of the signals
            // to be above 0.
            FormulaData result = FILLRGN(Expression70() == 0 & Expression71() == 0, 0, 1);
            result.SetAttrs("Brush#501E90FF");
            return result;
        }
    }
}
