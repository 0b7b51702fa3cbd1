/*
 * Draws three stacked bands from Up and Dn series fetched through FML for the Month1, WEEK1 and
 * DAY1 suffixes. Month1 fills band 0–1, WEEK1 band 1–2 and DAY1 band 2–3, and each tier has
 * separate Up and Dn fills with their own brushes. Black lines at levels 1 and 2 mark the borders
 * between tiers.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Bongo_Ribbon_Daily_Weekly_Monthly : FormulaBase
    {
        #region Constructors

        public HK_Bongo_Ribbon_Daily_Weekly_Monthly()
        {
        }

        #endregion Constructors

        #region Methods

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Each FML call takes the data provider and a string. The six strings differ only in
            // the bracketed Up/Dn name and the suffix after '#'.
            FormulaData MonthlyUp = FML(DP, "Bongo[BongoUp]#Month1");
            MonthlyUp.Name = "MonthlyUp";
            FormulaData MonthlyDn = FML(DP, "Bongo[BongoDn]#Month1");
            MonthlyDn.Name = "MonthlyDn";

            FormulaData WeeklyUp = FML(DP, "Bongo[BongoUp]#WEEK1");
            WeeklyUp.Name = "WeeklyUp";
            FormulaData WeeklyDn = FML(DP, "Bongo[BongoDn]#WEEK1");
            WeeklyDn.Name = "WeeklyDn";

            FormulaData DailyUp = FML(DP, "Bongo[BongoUp]#DAY1");
            DailyUp.Name = "DailyUp";
            FormulaData DailyDn = FML(DP, "Bongo[BongoDn]#DAY1");
            DailyDn.Name = "DailyDn";

            // Levels 0 and 1 here, 1 and 2 for weekly, 2 and 3 for daily. Each tier gets its own
            // adjacent pair, so the tiers stack without sharing a range.
            FormulaData MonthlyUpRect = FILLRGN(MonthlyUp, 0, 1);
            // The Up and Dn fills of a tier differ only in brush string, and the three tiers use
            // different brush strings.
            MonthlyUpRect.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData MonthlyDnRect = FILLRGN(MonthlyDn, 0, 1);
            MonthlyDnRect.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData WeeklyUpRect = FILLRGN(WeeklyUp, 1, 2);
            WeeklyUpRect.SetAttrs("ExtendLR,Brush#700000FF");
            FormulaData WeeklyDnRect = FILLRGN(WeeklyDn, 1, 2);
            WeeklyDnRect.SetAttrs("ExtendLR,Brush#70FF0000");

            FormulaData DailyUpRect = FILLRGN(DailyUp, 2, 3);
            DailyUpRect.SetAttrs("ExtendLR,Brush#400000FF");
            FormulaData DailyDnRect = FILLRGN(DailyDn, 2, 3);
            DailyDnRect.SetAttrs("ExtendLR,Brush#40FF0000");

            // Constant series at 1 and 2, plus SETHLINE at the same levels, form the dividers
            // between the bands; their value text is hidden.
            FormulaData ML1 = 1;
            ML1.Name = "ML1";
            ML1.SetAttrs("width2,colorBlack");
            FormulaData ML2 = 2;
            ML2.Name = "ML2";
            ML2.SetAttrs("width2,colorBlack");
            SETHLINE(1);
            SETHLINE(2);
            SETTEXTVISIBLE(ML1, false);
            SETTEXTVISIBLE(ML2, false);

            // Fills are listed monthly, weekly, daily, followed by the two divider lines.
            return new FormulaPackage(new FormulaData[] { MonthlyUpRect, MonthlyDnRect, WeeklyUpRect, WeeklyDnRect, DailyUpRect, DailyDnRect, ML1, ML2 }, "");
        }

        #endregion Methods

        #region Properties

        public override string LongName
        {
            get { return "Ribbon"; }
        }

        public override string Description
        {
            get { return ""; }
        }

        #endregion Properties
    }
}
