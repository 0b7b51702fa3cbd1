/*
 * Computes a Chande-style momentum ratio of closing-price changes over ten look-back windows, from
 * 8 to 80 bars in steps of 8. Each ratio becomes a 0/1 flag that is 1 when the ratio is zero or
 * positive. The flags drive a stacked chart of ten fixed horizontal strips, each 10 units tall
 * between 0 and 100, with one strip per window and the longest window at the top. Each strip is
 * filled with one brush while its flag is 1 and another while it is 0. The flags are also added
 * into a 0..100 total, with a 3-bar moving average of it. All of this happens in one pass through
 * Run, where each series is built from earlier ones, so a series must be defined before any later
 * line uses it.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_Chande_Momentum_Osc_8_Thru_80 : FormulaBase
    {
        public HK_Oracle_Bands_Chande_Momentum_Osc_8_Thru_80()
        {

        }

        /// <summary>
        /// Builds every series from the bars behind DP and returns the total, its average, the
        /// track lines and the fills as one package. Nothing is cached between calls; each call
        /// rebuilds the whole chain from C.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
			// Set before C is first read on the next line.
			DataProvider = DP;
			
            // Per-bar gain is the rise in close from the bar before, otherwise 0. For example,
            // closes 10 then 12 give 2. A bar with an unchanged close adds 0 here and also 0 to
            // the losses below.
            FormulaData run_UP_spaces_t2_GREATER_t3_ = IF((C > REF(C, 1)), C - REF(C, 1), 0);
            run_UP_spaces_t2_GREATER_t3_.Name = "inc";
            // Per-bar loss, kept as a positive number. Closes 12 then 9 give 3, while a rising or
            // flat bar gives 0. On any bar, at most one of gain and loss is nonzero.
            FormulaData run_DOWN_spaces_t3_GREATER_t2_ = IF((REF(C, 1) > C), REF(C, 1) - C, 0);
            run_DOWN_spaces_t3_GREATER_t2_.Name = "dec";
            // This is the first of ten windows, 8 bars long; each later block repeats the pattern
            // with 8 more bars, up to 80. The series labels end in 5, 10, ..., 50, while the
            // windows are 8, 16, ..., 80.
            FormulaData v_a5_t1_SUM_spaces_t2_8 = SUM(run_UP_spaces_t2_GREATER_t3_, 8);
            v_a5_t1_SUM_spaces_t2_8.Name = "sumInc5";
            FormulaData v_b5_t1_SUM_spaces_t2_8 = SUM(run_DOWN_spaces_t3_GREATER_t2_, 8);
            v_b5_t1_SUM_spaces_t2_8.Name = "sumDec5";
			// Momentum ratio in -100..100: (gains - losses) / (gains + losses) * 100. For example,
			// gains 6 and losses 2 over 8 bars give 4 / 8 * 100 = 50. All gains give 100 and all
			// losses give -100. When both sums are 0, as over a run of flat closes, the IF yields
			// 0 instead of dividing by zero.
			FormulaData v_xa_t1_IF_spaces_t2_plus_t3_EQ_0_spaces_t4__spaces_t5_0_spaces_t6_parenleft_t7_minus_t8_parenright_t9_spaces_t10_div_spaces_t11_parenleft_t12_plus_t13_parenright_t14_spaces_t15_star_100 = IF(v_a5_t1_SUM_spaces_t2_8 + v_b5_t1_SUM_spaces_t2_8 == 0, 0, (v_a5_t1_SUM_spaces_t2_8 - v_b5_t1_SUM_spaces_t2_8) / (v_a5_t1_SUM_spaces_t2_8 + v_b5_t1_SUM_spaces_t2_8) * 100);
            v_xa_t1_IF_spaces_t2_plus_t3_EQ_0_spaces_t4__spaces_t5_0_spaces_t6_parenleft_t7_minus_t8_parenright_t9_spaces_t10_div_spaces_t11_parenleft_t12_plus_t13_parenright_t14_spaces_t15_star_100.Name = "B5";
            // This is the 16-bar window, built exactly like the 8-bar block above.
            FormulaData v_a10_t1_SUM_spaces_t2_16 = SUM(run_UP_spaces_t2_GREATER_t3_, 16);
            v_a10_t1_SUM_spaces_t2_16.Name = "sumInc10";
            FormulaData v_b10_t1_SUM_spaces_t2_16 = SUM(run_DOWN_spaces_t3_GREATER_t2_, 16);
            v_b10_t1_SUM_spaces_t2_16.Name = "sumDec10";
			FormulaData v_xb_t1_IF_spaces_t2_plus_t3_EQ_0_spaces_t4__spaces_t5_0_spaces_t6_parenleft_t7_minus_t8_parenright_t9_spaces_t10_div_spaces_t11_parenleft_t12_plus_t13_parenright_t14_spaces_t15_star_100 = IF(v_a10_t1_SUM_spaces_t2_16 + v_b10_t1_SUM_spaces_t2_16 == 0, 0, (v_a10_t1_SUM_spaces_t2_16 - v_b10_t1_SUM_spaces_t2_16) / (v_a10_t1_SUM_spaces_t2_16 + v_b10_t1_SUM_spaces_t2_16) * 100);
            v_xb_t1_IF_spaces_t2_plus_t3_EQ_0_spaces_t4__spaces_t5_0_spaces_t6_parenleft_t7_minus_t8_parenright_t9_spaces_t10_div_spaces_t11_parenleft_t12_plus_t13_parenright_t14_spaces_t15_star_100.Name = "B10";
            // The blocks for 24 through 80 bars follow unchanged; only the window length differs.
            FormulaData v_a15_t1_SUM_spaces_t2_24 = SUM(run_UP_spaces_t2_GREATER_t3_, 24);
            v_a15_t1_SUM_spaces_t2_24.Name = "sumInc15";
            FormulaData v_b15_t1_SUM_spaces_t2_24 = SUM(run_DOWN_spaces_t3_GREATER_t2_, 24);
            v_b15_t1_SUM_spaces_t2_24.Name = "sumDec15";
			FormulaData v_xc_t1_IF_spaces_t2_plus_t3_EQ_0_spaces_t4__spaces_t5_0_spaces_t6_parenleft_t7_minus_t8_parenright_t9_spaces_t10_div_spaces_t11_parenleft_t12_plus_t13_parenright_t14_spaces_t15_star_100 = IF(v_a15_t1_SUM_spaces_t2_24 + v_b15_t1_SUM_spaces_t2_24 == 0, 0, (v_a15_t1_SUM_spaces_t2_24 - v_b15_t1_SUM_spaces_t2_24) / (v_a15_t1_SUM_spaces_t2_24 + v_b15_t1_SUM_spaces_t2_24) * 100);
            v_xc_t1_IF_spaces_t2_plus_t3_EQ_0_spaces_t4__spaces_t5_0_spaces_t6_parenleft_t7_minus_t8_parenright_t9_spaces_t10_div_spaces_t11_parenleft_t12_plus_t13_parenright_t14_spaces_t15_star_100.Name = "B15";
            FormulaData v_a20_t1_SUM_spaces_t2_32 = SUM(run_UP_spaces_t2_GREATER_t3_, 32);
            v_a20_t1_SUM_spaces_t2_32.Name = "sumInc20";
            FormulaData v_b20_t1_SUM_spaces_t2_32 = SUM(run_DOWN_spaces_t3_GREATER_t2_, 32);
            v_b20_t1_SUM_spaces_t2_32.Name = "sumDec20";
			FormulaData v_xd_t1_IF_spaces_t2_plus_t3_EQ_0_spaces_t4__spaces_t5_0_spaces_t6_parenleft_t7_minus_t8_parenright_t9_spaces_t10_div_spaces_t11_parenleft_t12_plus_t13_parenright_t14_spaces_t15_star_100 = IF(v_a20_t1_SUM_spaces_t2_32 + v_b20_t1_SUM_spaces_t2_32 == 0, 0, (v_a20_t1_SUM_spaces_t2_32 - v_b20_t1_SUM_spaces_t2_32) / (v_a20_t1_SUM_spaces_t2_32 + v_b20_t1_SUM_spaces_t2_32) * 100);
            v_xd_t1_IF_spaces_t2_plus_t3_EQ_0_spaces_t4__spaces_t5_0_spaces_t6_parenleft_t7_minus_t8_parenright_t9_spaces_t10_div_spaces_t11_parenleft_t12_plus_t13_parenright_t14_spaces_t15_star_100.Name = "B20";
            FormulaData v_a25_t1_SUM_spaces_t2_40 = SUM(run_UP_spaces_t2_GREATER_t3_, 40);
            v_a25_t1_SUM_spaces_t2_40.Name = "sumInc25";
            FormulaData v_b25_t1_SUM_spaces_t2_40 = SUM(run_DOWN_spaces_t3_GREATER_t2_, 40);
            v_b25_t1_SUM_spaces_t2_40.Name = "sumDec25";
			FormulaData v_xe_t1_IF_spaces_t2_plus_t3_EQ_0_spaces_t4__spaces_t5_0_spaces_t6_parenleft_t7_minus_t8_parenright_t9_spaces_t10_div_spaces_t11_parenleft_t12_plus_t13_parenright_t14_spaces_t15_star_100 = IF(v_a25_t1_SUM_spaces_t2_40 + v_b25_t1_SUM_spaces_t2_40 == 0, 0, (v_a25_t1_SUM_spaces_t2_40 - v_b25_t1_SUM_spaces_t2_40) / (v_a25_t1_SUM_spaces_t2_40 + v_b25_t1_SUM_spaces_t2_40) * 100);
            v_xe_t1_IF_spaces_t2_plus_t3_EQ_0_spaces_t4__spaces_t5_0_spaces_t6_parenleft_t7_minus_t8_parenright_t9_spaces_t10_div_spaces_t11_parenleft_t12_plus_t13_parenright_t14_spaces_t15_star_100.Name = "B25";
            FormulaData v_a30_t1_SUM_spaces_t2_48 = SUM(run_UP_spaces_t2_GREATER_t3_, 48);
            v_a30_t1_SUM_spaces_t2_48.Name = "sumInc30";
            FormulaData v_b30_t1_SUM_spaces_t2_48 = SUM(run_DOWN_spaces_t3_GREATER_t2_, 48);
            v_b30_t1_SUM_spaces_t2_48.Name = "sumDec30";
			FormulaData v_xf_t1_IF_spaces_t2_plus_t3_EQ_0_spaces_t4__spaces_t5_0_spaces_t6_parenleft_t7_minus_t8_parenright_t9_spaces_t10_div_spaces_t11_parenleft_t12_plus_t13_parenright_t14_spaces_t15_star_100 = IF(v_a30_t1_SUM_spaces_t2_48 + v_b30_t1_SUM_spaces_t2_48 == 0, 0, (v_a30_t1_SUM_spaces_t2_48 - v_b30_t1_SUM_spaces_t2_48) / (v_a30_t1_SUM_spaces_t2_48 + v_b30_t1_SUM_spaces_t2_48) * 100);
            v_xf_t1_IF_spaces_t2_plus_t3_EQ_0_spaces_t4__spaces_t5_0_spaces_t6_parenleft_t7_minus_t8_parenright_t9_spaces_t10_div_spaces_t11_parenleft_t12_plus_t13_parenright_t14_spaces_t15_star_100.Name = "B30";
            FormulaData v_a35_t1_SUM_spaces_t2_56 = SUM(run_UP_spaces_t2_GREATER_t3_, 56);
            v_a35_t1_SUM_spaces_t2_56.Name = "sumInc35";
            FormulaData v_b35_t1_SUM_spaces_t2_56 = SUM(run_DOWN_spaces_t3_GREATER_t2_, 56);
            v_b35_t1_SUM_spaces_t2_56.Name = "sumDec35";
			FormulaData v_xg_t1_IF_spaces_t2_plus_t3_EQ_0_spaces_t4__spaces_t5_0_spaces_t6_parenleft_t7_minus_t8_parenright_t9_spaces_t10_div_spaces_t11_parenleft_t12_plus_t13_parenright_t14_spaces_t15_star_100 = IF(v_a35_t1_SUM_spaces_t2_56 + v_b35_t1_SUM_spaces_t2_56 == 0, 0, (v_a35_t1_SUM_spaces_t2_56 - v_b35_t1_SUM_spaces_t2_56) / (v_a35_t1_SUM_spaces_t2_56 + v_b35_t1_SUM_spaces_t2_56) * 100);
            v_xg_t1_IF_spaces_t2_plus_t3_EQ_0_spaces_t4__spaces_t5_0_spaces_t6_parenleft_t7_minus_t8_parenright_t9_spaces_t10_div_spaces_t11_parenleft_t12_plus_t13_parenright_t14_spaces_t15_star_100.Name = "B35";
            FormulaData v_a40_t1_SUM_spaces_t2_64 = SUM(run_UP_spaces_t2_GREATER_t3_, 64);
            v_a40_t1_SUM_spaces_t2_64.Name = "sumInc40";
            FormulaData v_b40_t1_SUM_spaces_t2_64 = SUM(run_DOWN_spaces_t3_GREATER_t2_, 64);
            v_b40_t1_SUM_spaces_t2_64.Name = "sumDec40";
			FormulaData v_xh_t1_IF_spaces_t2_plus_t3_EQ_0_spaces_t4__spaces_t5_0_spaces_t6_parenleft_t7_minus_t8_parenright_t9_spaces_t10_div_spaces_t11_parenleft_t12_plus_t13_parenright_t14_spaces_t15_star_100 = IF(v_a40_t1_SUM_spaces_t2_64 + v_b40_t1_SUM_spaces_t2_64 == 0, 0, (v_a40_t1_SUM_spaces_t2_64 - v_b40_t1_SUM_spaces_t2_64) / (v_a40_t1_SUM_spaces_t2_64 + v_b40_t1_SUM_spaces_t2_64) * 100);
            v_xh_t1_IF_spaces_t2_plus_t3_EQ_0_spaces_t4__spaces_t5_0_spaces_t6_parenleft_t7_minus_t8_parenright_t9_spaces_t10_div_spaces_t11_parenleft_t12_plus_t13_parenright_t14_spaces_t15_star_100.Name = "B40";
            FormulaData v_a45_t1_SUM_spaces_t2_72 = SUM(run_UP_spaces_t2_GREATER_t3_, 72);
            v_a45_t1_SUM_spaces_t2_72.Name = "sumInc45";
            FormulaData v_b45_t1_SUM_spaces_t2_72 = SUM(run_DOWN_spaces_t3_GREATER_t2_, 72);
            v_b45_t1_SUM_spaces_t2_72.Name = "sumDec45";
			FormulaData v_xi_t1_IF_spaces_t2_plus_t3_EQ_0_spaces_t4__spaces_t5_0_spaces_t6_parenleft_t7_minus_t8_parenright_t9_spaces_t10_div_spaces_t11_parenleft_t12_plus_t13_parenright_t14_spaces_t15_star_100 = IF(v_a45_t1_SUM_spaces_t2_72 + v_b45_t1_SUM_spaces_t2_72 == 0, 0, (v_a45_t1_SUM_spaces_t2_72 - v_b45_t1_SUM_spaces_t2_72) / (v_a45_t1_SUM_spaces_t2_72 + v_b45_t1_SUM_spaces_t2_72) * 100);
            v_xi_t1_IF_spaces_t2_plus_t3_EQ_0_spaces_t4__spaces_t5_0_spaces_t6_parenleft_t7_minus_t8_parenright_t9_spaces_t10_div_spaces_t11_parenleft_t12_plus_t13_parenright_t14_spaces_t15_star_100.Name = "B45";
            FormulaData v_a50_t1_SUM_spaces_t2_80 = SUM(run_UP_spaces_t2_GREATER_t3_, 80);
            v_a50_t1_SUM_spaces_t2_80.Name = "sumInc50";
            FormulaData v_b50_t1_SUM_spaces_t2_80 = SUM(run_DOWN_spaces_t3_GREATER_t2_, 80);
            v_b50_t1_SUM_spaces_t2_80.Name = "sumDec50";
			// The longest window, 80 bars; its ratio ends up deciding the top strip.
			FormulaData v_xj_t1_IF_spaces_t2_plus_t3_EQ_0_spaces_t4__spaces_t5_0_spaces_t6_parenleft_t7_minus_t8_parenright_t9_spaces_t10_div_spaces_t11_parenleft_t12_plus_t13_parenright_t14_spaces_t15_star_100 = IF(v_a50_t1_SUM_spaces_t2_80 + v_b50_t1_SUM_spaces_t2_80 == 0, 0, (v_a50_t1_SUM_spaces_t2_80 - v_b50_t1_SUM_spaces_t2_80) / (v_a50_t1_SUM_spaces_t2_80 + v_b50_t1_SUM_spaces_t2_80) * 100);
            v_xj_t1_IF_spaces_t2_plus_t3_EQ_0_spaces_t4__spaces_t5_0_spaces_t6_parenleft_t7_minus_t8_parenright_t9_spaces_t10_div_spaces_t11_parenleft_t12_plus_t13_parenright_t14_spaces_t15_star_100.Name = "B50";
            // The flag is 1 when the 8-bar ratio is zero or positive, else 0, so the 0 from the
            // both-sums-zero fallback counts as 1. Each of the ten flags is either 0 or 1, which
            // the total and the fill conditions below rely on.
            FormulaData v_a55 = IF((v_xa_t1_IF_spaces_t2_plus_t3_EQ_0_spaces_t4__spaces_t5_0_spaces_t6_parenleft_t7_minus_t8_parenright_t9_spaces_t10_div_spaces_t11_parenleft_t12_plus_t13_parenright_t14_spaces_t15_star_100 >= 0), 1, 0);
            v_a55.Name = "A5";
            FormulaData v_a510 = IF((v_xb_t1_IF_spaces_t2_plus_t3_EQ_0_spaces_t4__spaces_t5_0_spaces_t6_parenleft_t7_minus_t8_parenright_t9_spaces_t10_div_spaces_t11_parenleft_t12_plus_t13_parenright_t14_spaces_t15_star_100 >= 0), 1, 0);
            v_a510.Name = "A10";
            FormulaData v_a515 = IF((v_xc_t1_IF_spaces_t2_plus_t3_EQ_0_spaces_t4__spaces_t5_0_spaces_t6_parenleft_t7_minus_t8_parenright_t9_spaces_t10_div_spaces_t11_parenleft_t12_plus_t13_parenright_t14_spaces_t15_star_100 >= 0), 1, 0);
            v_a515.Name = "A15";
            FormulaData v_a520 = IF((v_xd_t1_IF_spaces_t2_plus_t3_EQ_0_spaces_t4__spaces_t5_0_spaces_t6_parenleft_t7_minus_t8_parenright_t9_spaces_t10_div_spaces_t11_parenleft_t12_plus_t13_parenright_t14_spaces_t15_star_100 >= 0), 1, 0);
            v_a520.Name = "A20";
            FormulaData v_a525 = IF((v_xe_t1_IF_spaces_t2_plus_t3_EQ_0_spaces_t4__spaces_t5_0_spaces_t6_parenleft_t7_minus_t8_parenright_t9_spaces_t10_div_spaces_t11_parenleft_t12_plus_t13_parenright_t14_spaces_t15_star_100 >= 0), 1, 0);
            v_a525.Name = "A25";
            FormulaData v_a530 = IF((v_xf_t1_IF_spaces_t2_plus_t3_EQ_0_spaces_t4__spaces_t5_0_spaces_t6_parenleft_t7_minus_t8_parenright_t9_spaces_t10_div_spaces_t11_parenleft_t12_plus_t13_parenright_t14_spaces_t15_star_100 >= 0), 1, 0);
            v_a530.Name = "A30";
            FormulaData v_a535 = IF((v_xg_t1_IF_spaces_t2_plus_t3_EQ_0_spaces_t4__spaces_t5_0_spaces_t6_parenleft_t7_minus_t8_parenright_t9_spaces_t10_div_spaces_t11_parenleft_t12_plus_t13_parenright_t14_spaces_t15_star_100 >= 0), 1, 0);
            v_a535.Name = "A35";
            FormulaData v_a540 = IF((v_xh_t1_IF_spaces_t2_plus_t3_EQ_0_spaces_t4__spaces_t5_0_spaces_t6_parenleft_t7_minus_t8_parenright_t9_spaces_t10_div_spaces_t11_parenleft_t12_plus_t13_parenright_t14_spaces_t15_star_100 >= 0), 1, 0);
            v_a540.Name = "A40";
            FormulaData v_a545 = IF((v_xi_t1_IF_spaces_t2_plus_t3_EQ_0_spaces_t4__spaces_t5_0_spaces_t6_parenleft_t7_minus_t8_parenright_t9_spaces_t10_div_spaces_t11_parenleft_t12_plus_t13_parenright_t14_spaces_t15_star_100 >= 0), 1, 0);
            v_a545.Name = "A45";
            // This is the 80-bar flag, which controls the top strip between 100 and 90.
            FormulaData v_a550 = IF((v_xj_t1_IF_spaces_t2_plus_t3_EQ_0_spaces_t4__spaces_t5_0_spaces_t6_parenleft_t7_minus_t8_parenright_t9_spaces_t10_div_spaces_t11_parenleft_t12_plus_t13_parenright_t14_spaces_t15_star_100 >= 0), 1, 0);
            v_a550.Name = "A50";
            // These are fixed constants, not bar data. With Highest 110, Lowest 0 and Width 11,
            // the step is (110 - 0) / 11 = 10.
            FormulaData a6 = 110;
            a6.Name = "Highest";
            FormulaData a7 = 0;
            a7.Name = "Lowest";
            FormulaData a9 = 11;
            a9.Name = "Width";
            // BandWidth is 10, so the strips line up with Total below, which also moves in steps
            // of 10.
            FormulaData val = (a6 - a7) / a9;
            val.Name = "BandWidth";
            // Band levels step down by BandWidth from 110: band1 = 100, band2 = 90, band3 = 80,
            // and so on. The band series are not returned directly; they reach the chart through
            // the track lines built from them.
            FormulaData yc = a6 - val;
			yc.Name = "band1";
			yc.SetAttrs("Width2,ColorBlack");
            FormulaData yy = yc - val;
			yy.Name = "band2";
			yy.SetAttrs("Width2,ColorBlack");
            FormulaData v_b4 = yy - val;
			v_b4.Name = "band3";
			v_b4.SetAttrs("Width2,ColorBlack");
            FormulaData v_b9 = v_b4 - val;
			v_b9.Name = "band4";
			v_b9.SetAttrs("Width2,ColorBlack");
            FormulaData v_b14 = v_b9 - val;
			v_b14.Name = "band5";
			v_b14.SetAttrs("Width2,ColorBlack");
            FormulaData v_b19 = v_b14 - val;
			v_b19.Name = "band6";
			v_b19.SetAttrs("Width2,ColorBlack");
            FormulaData v_b24 = v_b19 - val;
			v_b24.Name = "band7";
			v_b24.SetAttrs("Width2,ColorBlack");
            FormulaData v_b29 = v_b24 - val;
			v_b29.Name = "band8";
			v_b29.SetAttrs("Width2,ColorBlack");
            FormulaData v_b34 = v_b29 - val;
			v_b34.Name = "band9";
			v_b34.SetAttrs("Width2,ColorBlack");
            FormulaData v_b39 = v_b34 - val;
			v_b39.Name = "band10";
			v_b39.SetAttrs("Width2,ColorBlack");
            // band11 = 10 - 10 = 0, the floor of the bottom strip.
            FormulaData v_b44 = v_b39 - val;
			v_b44.Name = "band11";
			v_b44.SetAttrs("Width2,ColorBlack");
			// This is the number of windows with a non-negative ratio, times 10, giving 0..100 in
			// steps of 10. For example, 7 flags at 1 give 70. Its scale matches the band levels,
			// so a value lands on a strip boundary.
			FormulaData v_pp = (v_a55 + v_a510 + v_a515 + v_a520 + v_a525 + v_a530 + v_a535 + v_a540 + v_a545 + v_a550) * 10;
			v_pp.Name = "Total";
			v_pp.SetAttrs("width3,ColorBlack");
			// Averages the last 3 Total values; totals 60, 70 and 80 give 70.
			FormulaData v_w0 = MA(v_pp, 3);
			v_w0.Name = "TotalA";
			v_w0.SetAttrs("Width3,ColorRed");
            // Top strip (100..90), driven by the 80-bar flag. When the flag is 1, track1 is band1
            // and track2 is band2; when it is 0, the two swap. The same pair of levels is always
            // drawn, and only which series holds which level changes.
            FormulaData v_aa4 = IF(v_a550 == 1, yc, yy);
			v_aa4.Name = "track1_AR50";
			v_aa4.SetAttrs("width2,ColorBlack");
            // Mirror of track1: always the other of the two levels.
            FormulaData v_ab4 = IF(v_a550 == 1, yy, yc);
			v_ab4.Name = "track2_AR50";
			v_ab4.SetAttrs("width2,ColorBlack");
			// Fills the strip between the two tracks, with the first brush, on bars where the flag
			// is 1. The next FILLRGN covers the flag-0 bars with the second brush. Because the
			// flag is only 0 or 1, the two fills of a strip never overlap on a bar.
			FormulaData v_ac4 = FILLRGN(v_a550 == 1, v_aa4, v_ab4);
			v_ac4.SetAttrs("extendLR,Brush#70008000");
			FormulaData v_ad4 = FILLRGN(v_a550 == 0, v_aa4, v_ab4);
			v_ad4.SetAttrs("extendLR,Brush#70800000");
            // Second strip (90..80), driven by the 72-bar flag, with the same swap and fill
            // pattern as the top strip.
            FormulaData v_ae4 = IF(v_a545 == 1, yy, v_b4);
			v_ae4.Name = "track1_AR45";
			v_ae4.SetAttrs("width2,ColorBlack");
            FormulaData v_af4 = IF(v_a545 == 1, v_b4, yy);
			v_af4.Name = "track2_AR45";
			v_af4.SetAttrs("width2,ColorBlack");
			FormulaData v_ac6 = FILLRGN(v_a545 == 1, v_ae4, v_af4);
			v_ac6.SetAttrs("extendLR,Brush#70008000");
			FormulaData v_ad6 = FILLRGN(v_a545 == 0, v_ae4, v_af4);
			v_ad6.SetAttrs("extendLR,Brush#70800000");
            // Strip 80..70, driven by the 64-bar flag.
            FormulaData v_ah4 = IF(v_a540 == 1, v_b4, v_b9);
			v_ah4.Name = "track1_AR40";
			v_ah4.SetAttrs("width2,ColorBlack");
            FormulaData v_ai4 = IF(v_a540 == 1, v_b9, v_b4);
			v_ai4.Name = "track2_AR40";
			v_ai4.SetAttrs("width2,ColorBlack");
			FormulaData v_ac8 = FILLRGN(v_a540 == 1, v_ah4, v_ai4);
			v_ac8.SetAttrs("extendLR,Brush#70008000");
			FormulaData v_ad8 = FILLRGN(v_a540 == 0, v_ah4, v_ai4);
			v_ad8.SetAttrs("extendLR,Brush#70800000");
            // Strip 70..60, driven by the 56-bar flag.
            FormulaData v_ak4 = IF(v_a535 == 1, v_b9, v_b14);
			v_ak4.Name = "track1_AR35";
			v_ak4.SetAttrs("width2,ColorBlack");
            FormulaData v_al4 = IF(v_a535 == 1, v_b14, v_b9);
			v_al4.Name = "track2_AR35";
			v_al4.SetAttrs("width2,ColorBlack");
			FormulaData v_ac10 = FILLRGN(v_a535 == 1, v_ak4, v_al4);
			v_ac10.SetAttrs("extendLR,Brush#70008000");
			FormulaData v_ad10 = FILLRGN(v_a535 == 0, v_ak4, v_al4);
			v_ad10.SetAttrs("extendLR,Brush#70800000");
            // Strip 60..50, driven by the 48-bar flag.
            FormulaData v_an4 = IF(v_a530 == 1, v_b14, v_b19);
			v_an4.Name = "track1_AR30";
			v_an4.SetAttrs("width2,ColorBlack");
            FormulaData v_ao4 = IF(v_a530 == 1, v_b19, v_b14);
			v_ao4.Name = "track2_AR30";
			v_ao4.SetAttrs("width2,ColorBlack");
			FormulaData v_ac12 = FILLRGN(v_a530 == 1, v_an4, v_ao4);
			v_ac12.SetAttrs("extendLR,Brush#70008000");
			FormulaData v_ad12 = FILLRGN(v_a530 == 0, v_an4, v_ao4);
			v_ad12.SetAttrs("extendLR,Brush#70800000");
            // Strip 50..40, driven by the 40-bar flag.
            FormulaData v_ap4 = IF(v_a525 == 1, v_b19, v_b24);
			v_ap4.Name = "track1_AR25";
			v_ap4.SetAttrs("width2,ColorBlack");
            FormulaData v_aq4 = IF(v_a525 == 1, v_b24, v_b19);
			v_aq4.Name = "track2_AR25";
			v_aq4.SetAttrs("width2,ColorBlack");
			FormulaData v_ac14 = FILLRGN(v_a525 == 1, v_ap4, v_aq4);
			v_ac14.SetAttrs("extendLR,Brush#70008000");
			FormulaData v_ad14 = FILLRGN(v_a525 == 0, v_ap4, v_aq4);
			v_ad14.SetAttrs("extendLR,Brush#70800000");
            // Strip 40..30, driven by the 32-bar flag.
            FormulaData v_ar4 = IF(v_a520 == 1, v_b24, v_b29);
			v_ar4.Name = "track1_AR20";
			v_ar4.SetAttrs("width2,ColorBlack");
            FormulaData v_as4 = IF(v_a520 == 1, v_b29, v_b24);
			v_as4.Name = "track2_AR20";
			v_as4.SetAttrs("width2,ColorBlack");
			FormulaData v_ac16 = FILLRGN(v_a520 == 1, v_ar4, v_as4);
			v_ac16.SetAttrs("extendLR,Brush#70008000");
			FormulaData v_ad16 = FILLRGN(v_a520 == 0, v_ar4, v_as4);
			v_ad16.SetAttrs("extendLR,Brush#70800000");
            // Strip 30..20, driven by the 24-bar flag.
            FormulaData v_at4 = IF(v_a515 == 1, v_b29, v_b34);
			v_at4.Name = "track1_AR15";
			v_at4.SetAttrs("width2,ColorBlack");
            FormulaData v_au4 = IF(v_a515 == 1, v_b34, v_b29);
			v_au4.Name = "track2_AR15";
			v_au4.SetAttrs("width2,ColorBlack");
			FormulaData v_ac18 = FILLRGN(v_a515 == 1, v_at4, v_au4);
			v_ac18.SetAttrs("extendLR,Brush#70008000");
			FormulaData v_ad18 = FILLRGN(v_a515 == 0, v_at4, v_au4);
			v_ad18.SetAttrs("extendLR,Brush#70800000");
            // Strip 20..10, driven by the 16-bar flag.
            FormulaData v_av4 = IF(v_a510 == 1, v_b34, v_b39);
			v_av4.Name = "track1_AR10";
			v_av4.SetAttrs("width2,ColorBlack");
            FormulaData v_aw4 = IF(v_a510 == 1, v_b39, v_b34);
			v_aw4.Name = "track2_AR10";
			v_aw4.SetAttrs("width2,ColorBlack");
			FormulaData v_ac20 = FILLRGN(v_a510 == 1, v_av4, v_aw4);
			v_ac20.SetAttrs("extendLR,Brush#70008000");
			FormulaData v_ad20 = FILLRGN(v_a510 == 0, v_av4, v_aw4);
			v_ad20.SetAttrs("extendLR,Brush#70800000");
            // Bottom strip (10..0), driven by the 8-bar flag, so the strips run from the shortest
            // window at the bottom to the longest at the top.
            FormulaData v_a54 = IF(v_a55 == 1, v_b39, v_b44);
			v_a54.Name = "track1_AR5";
			v_a54.SetAttrs("width2,ColorBlack");
            FormulaData v_b54 = IF(v_a55 == 1, v_b44, v_b39);
			v_b54.Name = "track2_AR5";
			v_b54.SetAttrs("width2,ColorBlack");
			FormulaData v_ac22 = FILLRGN(v_a55 == 1, v_a54, v_b54);
			v_ac22.SetAttrs("extendLR,Brush#70008000");
			FormulaData v_ad22 = FILLRGN(v_a55 == 0, v_a54, v_b54);
			v_ad22.SetAttrs("extendLR,Brush#70800000");
			// Hides the value text of all twenty track lines; Total and TotalA are not in this
			// list, so their text stays visible.
			SETTEXTVISIBLE(v_a54, false);
			SETTEXTVISIBLE(v_b54, false);
			SETTEXTVISIBLE(v_av4, false);
			SETTEXTVISIBLE(v_aw4, false);
			SETTEXTVISIBLE(v_at4, false);
			SETTEXTVISIBLE(v_au4, false);
			SETTEXTVISIBLE(v_ar4, false);
			SETTEXTVISIBLE(v_as4, false);
			SETTEXTVISIBLE(v_ap4, false);
			SETTEXTVISIBLE(v_aq4, false);
			SETTEXTVISIBLE(v_an4, false);
			SETTEXTVISIBLE(v_ao4, false);
			SETTEXTVISIBLE(v_ak4, false);
			SETTEXTVISIBLE(v_al4, false);
			SETTEXTVISIBLE(v_ah4, false);
			SETTEXTVISIBLE(v_ai4, false);
			SETTEXTVISIBLE(v_ae4, false);
			SETTEXTVISIBLE(v_af4, false);
			SETTEXTVISIBLE(v_aa4, false);
			SETTEXTVISIBLE(v_ab4, false);
			// Returns 42 series: Total, TotalA, then for each strip from top to bottom its two
			// tracks followed by its two fills. The package follows this array order, so adding or
			// removing a strip also means changing this list.
			return new FormulaPackage(new FormulaData[]{ v_pp, v_w0, v_aa4, v_ab4, v_ac4, v_ad4, v_ae4, v_af4, v_ac6, v_ad6, v_ah4, v_ai4, v_ac8, v_ad8, v_ak4, v_al4, v_ac10, v_ad10, v_an4, v_ao4, v_ac12, v_ad12, v_ap4, v_aq4, v_ac14, v_ad14, v_ar4, v_as4, v_ac16, v_ad16, v_at4, v_au4, v_ac18, v_ad18, v_av4, v_aw4, v_ac20, v_ad20, v_a54, v_b54, v_ac22, v_ad22 }, "");
        }

        /// <summary>
        /// Display name of the formula; Description below is an empty string.
        /// </summary>
        public override string LongName { get { return @"Bands"; } }
        public override string Description { get { return @""; } }
	}
}
