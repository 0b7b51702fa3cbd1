#pragma warning disable
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// 注意：
    /// 1. 全角符号带来的空格在粘贴C#后会报错，并不可见，所以不能出现中文字符。需要中文请写在字符串中
    /// 2. 系统自动将函数名的英文转大写，所以对小写敏感的函数都应该用别的符号替换
    /// 3. 金额的位移都是以万为单位，所以如果数据库提供上一年的价格，需要除以10000
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Weighted_MA_6_Thru_60_XB50 : FormulaBase
    {
        /// <summary>
        /// 不要试图打断此空函数的构造函数,函数必须是public
        /// </summary>
        public HK_Oracle_Bands_PS_Weighted_MA_6_Thru_60_XB50()
		{
        }

        /// <summary>
        /// 只有这个函数对外，函数必须是override,Run
        /// </summary>
        /// <param name="DP">数据提供器，传入进来</param>
        /// <returns></returns>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // DataProvider must be bound before any series call below, since C, WEIGHTEDMA, REF
            // and the rest read their bars through it.
            DataProvider = DP; // 请先绑定DP

            #region Source
            #region A5
            /* A5 := WEIGHTEDMA(C,6)>REF(WEIGHTEDMA(C,6),1); */
            ///Auto convert to short name. Name :formula output name Don't have syms must to be defined!
            FormulaData A5 = WEIGHTEDMA(C, 6) > REF(WEIGHTEDMA(C, 6), 1);
            // A5 is true only on bars where the 6-bar weighted MA rose from the previous bar; a
            // flat bar makes both A5 and B5 false.
            A5.Name = "A5";
            #endregion

            #region B5
            /* B5 := WEIGHTEDMA(C,6)<REF(WEIGHTEDMA(C,6),1); */
            ///Auto convert to short name. Name :formula output name Don't have syms must to be defined!
            FormulaData B5 = WEIGHTEDMA(C, 6) < REF(WEIGHTEDMA(C, 6), 1);
            // B5 is the mirror of A5, true only when the 6-bar weighted MA fell; A5 and B5 are
            // never true on the same bar.
            B5.Name = "B5";
            #endregion

            #region Long5
            /* Long5 := BARSSINCE(A5) < BARSSINCE(B5); */
            ///Auto convert to short name. Name :formula output name Don't have syms must to be defined!
            FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5);
            // Long5 holds while the latest rise is more recent than the latest fall, so flat bars
            // keep the last direction. Example: rise 2 bars ago, fall 5 bars ago gives 2 < 5, so
            // Long5 is true.
            Long5.Name = "Long5";

            // Colour attributes here only affect drawing; Long5 is not part of the returned
            // package, so only its values matter, through Total.
            Long5.SetAttrs("ColorGreen");
            #endregion

            #region Short5
            /* Short5 := BARSSINCE(A5) > BARSSINCE(B5); */
            ///Auto convert to short name. Name :formula output name Don't have syms must to be defined!
            FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5);
            // Short5 is computed but never feeds Total or XSIG; with equal bar counts both Long5
            // and Short5 are false.
            Short5.Name = "Short5";

            Short5.SetAttrs("ColorRed");
            #endregion

            #region A10
            /* A10 := WEIGHTEDMA(C,12)>REF(WEIGHTEDMA(C,12),1); */
            ///Auto convert to short name. Name :formula output name Don't have syms must to be defined!
            FormulaData A10 = WEIGHTEDMA(C, 12) > REF(WEIGHTEDMA(C, 12), 1);
            // Each period step below repeats the 6-bar block with the MA length doubled per label:
            // label 10 uses 12 bars, label 50 uses 60 bars. Keep the label and its length in step
            // when editing.
            A10.Name = "A10";
            #endregion

            #region B10
            /* B10 := WEIGHTEDMA(C,12)<REF(WEIGHTEDMA(C,12),1); */
            ///Auto convert to short name. Name :formula output name Don't have syms must to be defined!
            FormulaData B10 = WEIGHTEDMA(C, 12) < REF(WEIGHTEDMA(C, 12), 1);
            B10.Name = "B10";
            #endregion

            #region Long10
            /* Long10 := BARSSINCE(A10) < BARSSINCE(B10); */
            ///Auto convert to short name. Name :formula output name Don't have syms must to be defined!
            FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10);
            Long10.Name = "Long10";

            // Long10 through Long50 follow the same rule as Long5 for their own MA length.
            Long10.SetAttrs("ColorGreen");
            #endregion

            #region Short10
            /* Short10 := BARSSINCE(A10) > BARSSINCE(B10); */
            ///Auto convert to short name. Name :formula output name Don't have syms must to be defined!
            FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10);
            Short10.Name = "Short10";

            Short10.SetAttrs("ColorRed");
            #endregion

            #region A15
            /* A15 := WEIGHTEDMA(C,18)>REF(WEIGHTEDMA(C,18),1); */
            ///Auto convert to short name. Name :formula output name Don't have syms must to be defined!
            FormulaData A15 = WEIGHTEDMA(C, 18) > REF(WEIGHTEDMA(C, 18), 1);
            A15.Name = "A15";
            #endregion

            #region B15
            /* B15 := WEIGHTEDMA(C,18)<REF(WEIGHTEDMA(C,18),1); */
            ///Auto convert to short name. Name :formula output name Don't have syms must to be defined!
            FormulaData B15 = WEIGHTEDMA(C, 18) < REF(WEIGHTEDMA(C, 18), 1);
            B15.Name = "B15";
            #endregion

            #region Long15
            /* Long15:= BARSSINCE(A15) < BARSSINCE(B15); */
            ///Auto convert to short name. Name :formula output name Don't have syms must to be defined!
            FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15);
            Long15.Name = "Long15";

            Long15.SetAttrs("ColorGreen");
            #endregion

            #region Short15
            /* Short15 := BARSSINCE(A15) > BARSSINCE(B15); */
            ///Auto convert to short name. Name :formula output name Don't have syms must to be defined!
            FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15);
            Short15.Name = "Short15";

            Short15.SetAttrs("ColorRed");
            #endregion

            #region A20
            /* A20 := WEIGHTEDMA(C,24)>REF(WEIGHTEDMA(C,24),1); */
            ///Auto convert to short name. Name :formula output name Don't have syms must to be defined!
            FormulaData A20 = WEIGHTEDMA(C, 24) > REF(WEIGHTEDMA(C, 24), 1);
            A20.Name = "A20";
            #endregion

            #region B20
            /* B20 := WEIGHTEDMA(C,24)<REF(WEIGHTEDMA(C,24),1); */
            ///Auto convert to short name. Name :formula output name Don't have syms must to be defined!
            FormulaData B20 = WEIGHTEDMA(C, 24) < REF(WEIGHTEDMA(C, 24), 1);
            B20.Name = "B20";
            #endregion

            #region Long20
            /* Long20 := BARSSINCE(A20) < BARSSINCE(B20); */
            ///Auto convert to short name. Name :formula output name Don't have syms must to be defined!
            FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20);
            Long20.Name = "Long20";

            Long20.SetAttrs("ColorGreen");
            #endregion

            #region Short20
            /* Short20 := BARSSINCE(A20) > BARSSINCE(B20); */
            ///Auto convert to short name. Name :formula output name Don't have syms must to be defined!
            FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20);
            Short20.Name = "Short20";

            Short20.SetAttrs("ColorRed");
            #endregion

            #region A25
            /* A25 := WEIGHTEDMA(C,30)>REF(WEIGHTEDMA(C,30),1); */
            ///Auto convert to short name. Name :formula output name Don't have syms must to be defined!
            FormulaData A25 = WEIGHTEDMA(C, 30) > REF(WEIGHTEDMA(C, 30), 1);
            A25.Name = "A25";
            #endregion

            #region B25
            /* B25 := WEIGHTEDMA(C,30)<REF(WEIGHTEDMA(C,30),1); */
            ///Auto convert to short name. Name :formula output name Don't have syms must to be defined!
            FormulaData B25 = WEIGHTEDMA(C, 30) < REF(WEIGHTEDMA(C, 30), 1);
            B25.Name = "B25";
            #endregion

            #region Long25
            /* Long25 := BARSSINCE(A25) < BARSSINCE(B25); */
            ///Auto convert to short name. Name :formula output name Don't have syms must to be defined!
            FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25);
            Long25.Name = "Long25";

            Long25.SetAttrs("ColorGreen");
            #endregion

            #region Short25
            /* Short25 := BARSSINCE(A25) > BARSSINCE(B25); */
            ///Auto convert to short name. Name :formula output name Don't have syms must to be defined!
            FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25);
            Short25.Name = "Short25";

            Short25.SetAttrs("ColorRed");
            #endregion

            #region A30
            /* A30 := WEIGHTEDMA(C,36)>REF(WEIGHTEDMA(C,36),1); */
            ///Auto convert to short name. Name :formula output name Don't have syms must to be defined!
            FormulaData A30 = WEIGHTEDMA(C, 36) > REF(WEIGHTEDMA(C, 36), 1);
            A30.Name = "A30";
            #endregion

            #region B30
            /* B30 := WEIGHTEDMA(C,36)<REF(WEIGHTEDMA(C,36),1); */
            ///Auto convert to short name. Name :formula output name Don't have syms must to be defined!
            FormulaData B30 = WEIGHTEDMA(C, 36) < REF(WEIGHTEDMA(C, 36), 1);
            B30.Name = "B30";
            #endregion

            #region Long30
            /* Long30 := BARSSINCE(A30) < BARSSINCE(B30); */
            ///Auto convert to short name. Name :formula output name Don't have syms must to be defined!
            FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30);
            Long30.Name = "Long30";

            Long30.SetAttrs("ColorGreen");
            #endregion

            #region Short30
            /* Short30 := BARSSINCE(A30) > BARSSINCE(B30); */
            ///Auto convert to short name. Name :formula output name Don't have syms must to be defined!
            FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30);
            Short30.Name = "Short30";

            Short30.SetAttrs("ColorRed");
            #endregion

            #region A35
            /* A35 := WEIGHTEDMA(C,42)>REF(WEIGHTEDMA(C,42),1); */
            ///Auto convert to short name. Name :formula output name Don't have syms must to be defined!
            FormulaData A35 = WEIGHTEDMA(C, 42) > REF(WEIGHTEDMA(C, 42), 1);
            A35.Name = "A35";
            #endregion

            #region B35
            /* B35 := WEIGHTEDMA(C,42)<REF(WEIGHTEDMA(C,42),1); */
            ///Auto convert to short name. Name :formula output name Don't have syms must to be defined!
            FormulaData B35 = WEIGHTEDMA(C, 42) < REF(WEIGHTEDMA(C, 42), 1);
            B35.Name = "B35";
            #endregion

            #region Long35
            /* Long35 := BARSSINCE(A35) < BARSSINCE(B35); */
            ///Auto convert to short name. Name :formula output name Don't have syms must to be defined!
            FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35);
            Long35.Name = "Long35";

            Long35.SetAttrs("ColorGreen");
            #endregion

            #region Short35
            /* Short35 := BARSSINCE(A35) > BARSSINCE(B35); */
            ///Auto convert to short name. Name :formula output name Don't have syms must to be defined!
            FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35);
            Short35.Name = "Short35";

            Short35.SetAttrs("ColorRed");
            #endregion

            #region A40
            /* A40 := WEIGHTEDMA(C,48)>REF(WEIGHTEDMA(C,48),1); */
            ///Auto convert to short name. Name :formula output name Don't have syms must to be defined!
            FormulaData A40 = WEIGHTEDMA(C, 48) > REF(WEIGHTEDMA(C, 48), 1);
            A40.Name = "A40";
            #endregion

            #region B40
            /* B40 := WEIGHTEDMA(C,48)<REF(WEIGHTEDMA(C,48),1); */
            ///Auto convert to short name. Name :formula output name Don't have syms must to be defined!
            FormulaData B40 = WEIGHTEDMA(C, 48) < REF(WEIGHTEDMA(C, 48), 1);
            B40.Name = "B40";
            #endregion

            #region Long40
            /* Long40 := BARSSINCE(A40) < BARSSINCE(B40); */
            ///Auto convert to short name. Name :formula output name Don't have syms must to be defined!
            FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40);
            Long40.Name = "Long40";

            Long40.SetAttrs("ColorGreen");
            #endregion

            #region Short40
            /* Short40 := BARSSINCE(A40) > BARSSINCE(B40); */
            ///Auto convert to short name. Name :formula output name Don't have syms must to be defined!
            FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40);
            Short40.Name = "Short40";

            Short40.SetAttrs("ColorRed");
            #endregion

            #region A45
            /* A45 := WEIGHTEDMA(C,54)>REF(WEIGHTEDMA(C,54),1); */
            ///Auto convert to short name. Name :formula output name Don't have syms must to be defined!
            FormulaData A45 = WEIGHTEDMA(C, 54) > REF(WEIGHTEDMA(C, 54), 1);
            A45.Name = "A45";
            #endregion

            #region B45
            /* B45 := WEIGHTEDMA(C,54)<REF(WEIGHTEDMA(C,54),1); */
            ///Auto convert to short name. Name :formula output name Don't have syms must to be defined!
            FormulaData B45 = WEIGHTEDMA(C, 54) < REF(WEIGHTEDMA(C, 54), 1);
            B45.Name = "B45";
            #endregion

            #region Long45
            /* Long45 := BARSSINCE(A45) < BARSSINCE(B45); */
            ///Auto convert to short name. Name :formula output name Don't have syms must to be defined!
            FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45);
            Long45.Name = "Long45";

            Long45.SetAttrs("ColorGreen");
            #endregion

            #region Short45
            /* Short45 := BARSSINCE(A45) > BARSSINCE(B45); */
            ///Auto convert to short name. Name :formula output name Don't have syms must to be defined!
            FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45);
            Short45.Name = "Short45";

            Short45.SetAttrs("ColorRed");
            #endregion

            #region A50
            /* A50 := WEIGHTEDMA(C,60)>REF(WEIGHTEDMA(C,60),1); */
            ///Auto convert to short name. Name :formula output name Don't have syms must to be defined!
            FormulaData A50 = WEIGHTEDMA(C, 60) > REF(WEIGHTEDMA(C, 60), 1);
            A50.Name = "A50";
            #endregion

            #region B50
            /* B50 := WEIGHTEDMA(C,60)<REF(WEIGHTEDMA(C,60),1); */
            ///Auto convert to short name. Name :formula output name Don't have syms must to be defined!
            FormulaData B50 = WEIGHTEDMA(C, 60) < REF(WEIGHTEDMA(C, 60), 1);
            B50.Name = "B50";
            #endregion

            #region Long50
            /* Long50 := BARSSINCE(A50) < BARSSINCE(B50); */
            ///Auto convert to short name. Name :formula output name Don't have syms must to be defined!
            FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50);
            Long50.Name = "Long50";

            // Long50 uses the 60-bar MA, the slowest of the ten, so it needs the longest history
            // before it settles.
            Long50.SetAttrs("ColorGreen");
            #endregion

            #region Short50
            /* Short50 := BARSSINCE(A50) > BARSSINCE(B50); */
            ///Auto convert to short name. Name :formula output name Don't have syms must to be defined!
            FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50);
            Short50.Name = "Short50";

            Short50.SetAttrs("ColorRed");
            #endregion

            #region Total
            /* Total := (Long5+Long10+Long15+Long20+Long25+Long30+Long35+Long40+Long45+Long50)*10; */
            ///Auto convert to short name. Name :formula output name Don't have syms must to be defined!
            FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10;
            // Each Long term counts as 1 or 0, so Total runs from 0 to 100 in steps of 10.
            // Example: seven rising averages out of ten give 7 * 10 = 70.
            Total.Name = "Total";

            Total.SetAttrs("Width2,ColorBlack");
            #endregion

            #region TotalA
            /* TotalA :=  MA(Total,3); */
            ///Auto convert to short name. Name :formula output name Don't have syms must to be defined!
            FormulaData TotalA = MA(Total, 3);
            // TotalA is the plain 3-bar mean of Total and is not used by XSIG in this script.
            TotalA.Name = "TotalA";

            TotalA.SetAttrs("Width2,ColorRed");
            #endregion

            #region XSIG
            /* XSIG : IF(CROSSBELOW(Total,50),Total*0.1,DRAWNULL) , ColorRed; */
            ///Auto convert to short name. Name :formula output name Don't have syms must to be defined!
            FormulaData XSIG = CROSSBELOW(Total, 50);
            // XSIG fires only on the bar where Total moves from at least 50 to below 50, so a
            // score already under 50 raises no new event. Example: 60 then 40 fires; 40 then 30
            // does not.
            XSIG.Name = "Event";
            
            XSIG.SetAttrs("ColorRed");
            #endregion

            #endregion

            // Only XSIG is returned; every other series exists just to build it, so renaming or
            // restyling them changes no output.
            return new FormulaPackage(new FormulaData[] { XSIG }, "");
        }

        /// <summary>
        /// 函数的长名称，函数必须是override,LongName
        /// </summary>
        public override string LongName
        {
            get
            {
                // LongName matches the name given to XSIG.
                return "Event";
            }
        }

        /// <summary>
        /// 函数的描述
        /// </summary>        
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
