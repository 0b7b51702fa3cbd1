/*
 * Builds a chart indicator that tests price momentum over seven lookbacks (3, 5, 8, 13, 21, 34 and
 * 55 bars) and draws the sign of each one as a coloured strip on a fixed vertical ladder. Run is
 * the single entry point. It stores the data provider, derives the momentum series, turns them
 * into 0/1 flags, sums the flags into a score with a 3-bar average, and fills one strip per
 * lookback between two adjacent band levels. The band levels are constants, not prices, so the
 * strips keep the same heights on every bar.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    /// <summary>
    /// Formula listed under the "HK" user category; the host calls Run to get the plotted series
    /// and reads LongName and Description as metadata.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_Momentum : FormulaBase
    {
        /// <summary>
        /// Ä¬ÈÏ¹¹Ô캯Êý
        /// </summary>
        public HK_Oracle_Bands_Momentum()
        {

        }

        #region ¹«¹²
        /// <summary>
        /// ¹«Ê½°æ±¾:1.0 ¹«Ê½Ãû³Æ:Bands ¹«Ê½º¬Òå:±¾¹«Ê½°´ÕնĹæÔò»®·ÖÈýÌõÇøÓò£¬¸ñÊ½£ºÓÉRANGE R1, V11, V12, R2, V21, V22ÆäÖÐR1,R2Ϊ¼Û¸ñ·¶Î§£¨Ö»ÄÜÊÇÐÂÔöµÄ¼Û¸ñÇøÓò£©£¬V11ÐèÒªÌî³äµÄÇøÓòÑÕÉ«£¨V11ΪÇ°Ò»Î»¶þÖµ£©£¬V12Ϊ±¾ÆæÆäÖ¸±ê»ÆÏߵĻ­·¨£¨V12ΪÇ°Ò»Î»¶þÖµ£©£¬V21ÐèÒªÌî³äµÄÇøÓòÑÕÉ«£¨V11ΪÇ°Ò»Î»¶þÖµ£©£¬V22Ϊ±¾ÆæÆäÖ¸±ê»ÆÏߵĻ­·¨£¨V12ΪÇ°Ò»Î»¶þÖµ£© 
        ///  ¹«Ê½¹«Ê½±à¼
        /// CLOSE - REF(CLOSE, 3)  MTM3 ¼ÆËã3Ìì·¶Î§ÄÚ¶¯Á¿
        /// CLOSE - REF(CLOSE, 5)  MTM5 ¼ÆËã5Ìì·¶Î§ÄÚ¶¯Á¿
        /// CLOSE - REF(CLOSE, 8)  MTM8 ¼ÆËã8Ìì·¶Î§ÄÚ¶¯Á¿
        /// CLOSE - REF(CLOSE, 13)  MTM13 ¼ÆËã13Ìì·¶Î§ÄÚ¶¯Á¿
        /// CLOSE - REF(CLOSE, 21)  MTM21 ¼ÆËã21Ìì·¶Î§ÄÚ¶¯Á¿
        /// CLOSE - REF(CLOSE, 34)  MTM34 ¼ÆËã34Ìì·¶Î§ÄÚ¶¯Á¿
        /// CLOSE - REF(CLOSE, 55)  MTM55 ¼ÆËã55Ìì·¶Î§ÄÚ¶¯Á¿
        /// 8 width
        ///  0 lowest
        ///  114.24 highest
        ///  BandWidth:=(highest-lowest)/width µÃµ½Öµ (highest - lowest) / Width £¬ÓÃÀ´´ú±í·Ö³ÉÇø¼ä
        ///  band1:=highest-BandWidth, Width2, ColorBlack µÃµ½1ºÅÇø¼äÔÚ×î¸ßÇøÓòÄÚ£¬ÓÉ114.24 Ö÷ÒªÊÇBandWidth  = 14.28 Õâ¸öÖµÀ´ÈöÍÑµÃµ½¡£ 1ºÅÇø¼ä¶ÔÓ¦µÄÖµ¾ÍÊÇ114.24-14.28
        ///  band2:=band1-BandWidth, Width2, ColorBlack      2ºÅÇø¼äÔÚ1ºÅÇø¼äµÄÏÂÃæ¿çided14.28¡£2ºÅÇø¼ä¶ÔÓ¦µÄÖµ¾ÍÊÇ99.96-14.28
        /// band3:=band2-BandWidth, Width2, ColorBlack
        /// band4:=band3-BandWidth, Width2, ColorBlack
        /// band5:=band4-BandWidth, Width2, ColorBlack
        /// band6:=band5-BandWidth, Width2, ColorBlack
        /// band7:=band6-BandWidth, Width2, ColorBlack
        /// band8:=band7-BandWidth, Width2, ColorBlack
        /// 
        /// A3:=IF(MTM3>=0, 1, 0) ÕâÀïÊÇÅжÏ¼ÆËãµÃµ½µÄ¾ø¶ÔÖµÊÇ·ñÊܲúÊÇ¸ºÊýÀ´¾ö¶¨µÄ£¬Èç¹ûÊÇÕýÅúÎª1£¬½ö½öÊÇÕýÅúÎª0
        /// A5:=IF(MTM5>=0, 1, 0)
        /// A8:=IF(MTM8>=0, 1, 0)
        /// A13:=IF(MTM13>=0, 1, 0)
        /// A21:=IF(MTM21>=0, 1, 0)
        /// A34:=IF(MTM34>=0, 1, 0)
        /// A55:=IF(MTM55>=0, 1, 0)
        /// Total:=(A3+A5+A8+A13+A21+A34+A55)*12.5, Width2, ColorBlack Ò²¾ÍÊÇ7ÏîÁ÷¼ÆËãµÃµ½µÄ½á¹ûºÍ£º£¨A3+A5+A8+A13+A21+A34+A55£©¾ÍÊÇ7ÏîÊܲúÏî¡£
        /// 1ÕâÀïÊÇÕý¸ºÍÀ´½õÁ÷¼ÆËãµÃµ½µÄ½á¹û£¬Èç¹ûÊÇÕýÅú£¬Ëü¾ÍµÈÓÚ1£¬Èç¹ûÊǸºÅúËü¾ÍµÈÓÚ0
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, so the CLOSE series used below is read with
            // this provider in place.
            this.DataProvider = DP;

            // Each MTMn is the current close minus the close n bars back, so a positive value
            // means price rose over that span.
            FormulaData MTM3 = CLOSE - REF(CLOSE, 3); MTM3.Name = "MTM3";
            FormulaData MTM5 = CLOSE - REF(CLOSE, 5); MTM5.Name = "MTM5";
            FormulaData MTM8 = CLOSE - REF(CLOSE, 8); MTM8.Name = "MTM8";
            FormulaData MTM13 = CLOSE - REF(CLOSE, 13); MTM13.Name = "MTM13";
            FormulaData MTM21 = CLOSE - REF(CLOSE, 21); MTM21.Name = "MTM21";
            FormulaData MTM34 = CLOSE - REF(CLOSE, 34); MTM34.Name = "MTM34";
            FormulaData MTM55 = CLOSE - REF(CLOSE, 55); MTM55.Name = "MTM55";

            // Fixed constants rather than price-based values, so the ladder does not move with the
            // chart's data.
            FormulaData width = (FormulaData)8; width.Name = "width";
            FormulaData lowest = (FormulaData)0; lowest.Name = "lowest";
            FormulaData highest = (FormulaData)114.24; highest.Name = "highest";

            // With these constants BandWidth = (114.24 - 0) / 8 = 14.28.
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
            // Each band steps down one BandWidth: band1 = 99.96, band2 = 85.68, band3 = 71.40,
            // band4 = 57.12, band5 = 42.84, band6 = 28.56, band7 = 14.28, band8 = 0.
            FormulaData band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");

            // Flags use >= 0, so a bar whose close equals the earlier close counts as positive
            // (1), not negative.
            FormulaData A3 = IF(MTM3 >= 0, 1, 0); A3.Name = "A3";
            FormulaData A5 = IF(MTM5 >= 0, 1, 0); A5.Name = "A5";
            FormulaData A8 = IF(MTM8 >= 0, 1, 0); A8.Name = "A8";
            FormulaData A13 = IF(MTM13 >= 0, 1, 0); A13.Name = "A13";
            FormulaData A21 = IF(MTM21 >= 0, 1, 0); A21.Name = "A21";
            FormulaData A34 = IF(MTM34 >= 0, 1, 0); A34.Name = "A34";
            FormulaData A55 = IF(MTM55 >= 0, 1, 0); A55.Name = "A55";
            // The score counts the positive flags times 12.5, so it ranges from 0 (all seven
            // negative) to 87.5 (all positive). For example, four positive flags give 50.
            FormulaData Total = (A3 + A5 + A8 + A13 + A21 + A34 + A55) * 12.5; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");

            // TotalA smooths the score with a 3-bar moving average and is plotted beside it.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            // The two tracks hold the same pair of levels in swapped order. When A3 is 1, track1
            // is the upper edge (band1) and track2 the lower (band2); when A3 is 0 they swap. The
            // strip between them is always 85.68 to 99.96.
            FormulaData track1_AR3 = IF(A3 == 1, band1, band2); track1_AR3.Name = "track1_AR3"; track1_AR3.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR3 = IF(A3 == 1, band2, band1); track2_AR3.Name = "track2_AR3"; track2_AR3.SetAttrs("Width2,ColorBlack");
            // The two fills have opposite conditions, so on each bar exactly one brush shades the
            // strip, and the brush shows the sign of the 3-bar momentum.
            FormulaData delcol = FILLRGN(A3 == 1, track1_AR3, track2_AR3); delcol.SetAttrs("ExpandLR,Brush#70008000");
            FormulaData delcol2 = FILLRGN(A3 == 0, track1_AR3, track2_AR3); delcol2.SetAttrs("ExpandLR,Brush#70800000");

            // The same pattern repeats one band lower for each longer lookback. MTM5 uses band2 to
            // band3, MTM8 band3 to band4, and so on, so the shortest lookback sits at the top.
            FormulaData track1_AR5 = IF(A5 == 1, band2, band3); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("Width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band3, band2); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("Width2,ColorBlack");
            FormulaData delcol3 = FILLRGN(A5 == 1, track1_AR5, track2_AR5); delcol3.SetAttrs("ExpandLR,Brush#70008000");
            FormulaData delcol4 = FILLRGN(A5 == 0, track1_AR5, track2_AR5); delcol4.SetAttrs("ExpandLR,Brush#70800000");

            FormulaData track1_AR8 = IF(A8 == 1, band3, band4); track1_AR8.Name = "track1_AR8"; track1_AR8.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR8 = IF(A8 == 1, band4, band3); track2_AR8.Name = "track2_AR8"; track2_AR8.SetAttrs("Width2,ColorBlack");
            FormulaData delcol5 = FILLRGN(A8 == 1, track1_AR8, track2_AR8); delcol5.SetAttrs("ExpandLR,Brush#70008000");
            FormulaData delcol6 = FILLRGN(A8 == 0, track1_AR8, track2_AR8); delcol6.SetAttrs("ExpandLR,Brush#70800000");

            FormulaData track1_AR13 = IF(A13 == 1, band4, band5); track1_AR13.Name = "track1_AR13"; track1_AR13.SetAttrs("Width2,ColorBlack");
            FormulaData track2_AR13 = IF(A13 == 1, band5, band4); track2_AR13.Name = "track2_AR13"; track2_AR13.SetAttrs("Width2,ColorBlack");
            FormulaData delcol7 = FILLRGN(A13 == 1, track1_AR13, track2_AR13); delcol7.SetAttrs("ExpandLR,Brush#70008000");
            FormulaData delcol8 = FILLRGN(A13 == 0, track1_AR13, track2_AR13); delcol8.SetAttrs("ExpandLR,Brush#70800000");
            FormulaData track1_AR21 = IF(A21 == 1, band5, band6); track1_AR21.Name = "track1_AR21"; track1_AR21.SetAttrs("Width2,ColorBlack");
            FormulaData track2_AR21 = IF(A21 == 1, band6, band5); track2_AR21.Name = "track2_AR21"; track2_AR21.SetAttrs("Width2,ColorBlack");
            FormulaData delcol9 = FILLRGN(A21 == 1, track1_AR21, track2_AR21); delcol9.SetAttrs("ExpandLR,Brush#70008000");
            FormulaData delcol10 = FILLRGN(A21 == 0, track1_AR21, track2_AR21); delcol10.SetAttrs("ExpandLR,Brush#70800000");

            FormulaData track1_AR34 = IF(A34 == 1, band6, band7); track1_AR34.Name = "track1_AR34"; track1_AR34.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR34 = IF(A34 == 1, band7, band6); track2_AR34.Name = "track2_AR34"; track2_AR34.SetAttrs("width2,ColorBlack");
            FormulaData delcol11 = FILLRGN(A34 == 1, track1_AR34, track2_AR34); delcol11.SetAttrs("ExpandLR,Brush#70008000");
            FormulaData delcol12 = FILLRGN(A34 == 0, track1_AR34, track2_AR34); delcol12.SetAttrs("ExpandLR,Brush#70800000");

            // The 55-bar strip is the lowest rung, between band7 (14.28) and band8 (0).
            FormulaData track1_AR55 = IF(A55 == 1, band7, band8); track1_AR55.Name = "track1_AR55"; track1_AR55.SetAttrs("Width2,ColorBlack");
            FormulaData track2_AR55 = IF(A55 == 1, band8, band7); track2_AR55.Name = "track2_AR55"; track2_AR55.SetAttrs("width2,ColorBlack");
            FormulaData delcol13 = FILLRGN(A55 == 1, track1_AR55, track2_AR55); delcol13.SetAttrs("ExpandLR,Brush#70008000");
            FormulaData delcol14 = FILLRGN(A55 == 0, track1_AR55, track2_AR55); delcol14.SetAttrs("ExpandLR,Brush#70800000");

            // Text display is turned off for all fourteen track lines, which only serve as the
            // edges of the filled strips.
            SETTEXTVISIBLE(track1_AR3, false);
            SETTEXTVISIBLE(track2_AR3, false);
            SETTEXTVISIBLE(track1_AR5, false);
            SETTEXTVISIBLE(track2_AR5, false);
            SETTEXTVISIBLE(track1_AR8, false);
            SETTEXTVISIBLE(track2_AR8, false);
            SETTEXTVISIBLE(track1_AR13, false);
            SETTEXTVISIBLE(track2_AR13, false);
            SETTEXTVISIBLE(track1_AR21, false);
            SETTEXTVISIBLE(track2_AR21, false);
            SETTEXTVISIBLE(track1_AR34, false);
            SETTEXTVISIBLE(track2_AR34, false);
            SETTEXTVISIBLE(track1_AR55, false);
            SETTEXTVISIBLE(track2_AR55, false);

            // Only the score, its average, the tracks and the fills are returned. The MTM, flag
            // and band series are used in the calculation but are not plotted themselves.
            return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR3, track2_AR3, delcol, delcol2, track1_AR5, track2_AR5, delcol3, delcol4, track1_AR8, track2_AR8, delcol5, delcol6, track1_AR13, track2_AR13, delcol7, delcol8, track1_AR21, track2_AR21, delcol9, delcol10, track1_AR34, track2_AR34, delcol11, delcol12, track1_AR55, track2_AR55, delcol13, delcol14 }, "");
        }
        #endregion



        #region ³éÏó
        /// <summary>
        /// »ñÈ¡ÏÔʾÃû³Æ
        /// </summary>
        public override string LongName
        {
            // Display name shown by the host for this formula.
            get { return "Bands"; }
        }

        /// <summary>
        /// »ñÈ¡ÐðÊö
        /// </summary>
        public override string Description
        {
            // Returns an empty description.
            get { return ""; }
        }

        #endregion

    }
}
