/*
 * Ranks how four derived lines are ordered on each bar and flags the bars where that rank falls to
 * 2 from a higher value. Run stores the data provider, builds SMA1 to SMA4 from (H + L + C) / 3,
 * gives each strict ordering of them a weight from 5 down to -5, sums the weights into Total and
 * returns only Event. LongName and Description are fixed strings.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_PLDots_Rank_Falling_2 : FormulaBase
    {
        public HK_PLDots_Rank_Falling_2()
            : base()
        {

        }

        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            this.DataProvider = DP;



            // SMA4, SMA3 and SMA1 differ only in the window passed to MA (60, 15, 3). SMA2 is SMA1
            // put through REF once more, so it sits one step further back.
            var SMA4 = REF(MA((H + L + C) / 3, 60), 1); SMA4.Name = "SMA4"; SMA4.SetAttrs("width2,ColorBlue");
            var SMA3 = REF(MA((H + L + C) / 3, 15), 1); SMA3.Name = "SMA3"; SMA3.SetAttrs("Width2,ColorRed");
            var SMA1 = REF(MA((H + L + C) / 3, 3), 1); SMA1.Name = "SMA1"; SMA1.SetAttrs("Width2,ColorLime");
            var SMA2 = REF(SMA1, 1); SMA2.Name = "SMA2"; SMA2.SetAttrs("Width2,ColorDarkGreen");


            // Every condition is a strict chain over all four lines, so at most one holds per bar
            // and a tie meets none. With SMA1=10, SMA2=9, SMA3=8 and SMA4=7, only this chain
            // holds.
            var P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0); P5.Name = "P5"; P5.SetAttrs("Width2,PointDot,ColorGreen");

            var Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0); Con4A.Name = "Con4A";
            var Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0); Con4B.Name = "Con4B";
            var Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0); Con4C.Name = "Con4C";
            var P4 = Con4A + Con4B + Con4C; P4.Name = "P4"; P4.SetAttrs("Width2,PointDot,ColorGreen");

            var P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0); P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");





            var Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0); Con2A.Name = "Con2A";
            var Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0); Con2B.Name = "Con2B";
            var Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0); Con2C.Name = "Con2C";
            var Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0); Con2D.Name = "Con2D";
            var P2 = Con2A + Con2B + Con2C + Con2D; P2.Name = "P2"; P2.SetAttrs("Width2,PointDot,ColorGreen");




            var Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0); Con1A.Name = "Con1A";
            var Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0); Con1B.Name = "Con1B";
            var P1 = Con1A + Con1B; P1.Name = "P1"; P1.SetAttrs("Width2,PointDot,ColorGreen");



            // Each negative chain is a positive one read backwards, as M5 (4>3>2>1) against P5 and
            // ConM2A (2>4>3>1) against Con2A, so the score is symmetric.
            var M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0); M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");

            var ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0); ConM4A.Name = "ConM4A";
            var ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0); ConM4B.Name = "ConM4B";
            var ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0); ConM4C.Name = "ConM4C";
            var M4 = ConM4A + ConM4B + ConM4C; M4.Name = "M4"; M4.SetAttrs("Width2,PointDot,ColorRed");

            var M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0); M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");

            var ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0); ConM2A.Name = "ConM2A";
            var ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0); ConM2B.Name = "ConM2B";
            var ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0); ConM2C.Name = "ConM2C";
            var ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0); ConM2D.Name = "ConM2D";
            var M2 = ConM2A + ConM2B + ConM2C + ConM2D; M2.Name = "M2"; M2.SetAttrs("Width2,PointDot,ColorRed");


            var ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0); ConM1A.Name = "ConM1A";
            var ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0); ConM1B.Name = "ConM1B";
            var M1 = ConM1A + ConM1B; M1.Name = "M1"; M1.SetAttrs("Width2,PointDot,ColorRed");



            // 22 of the 24 orderings have a term. SMA2>SMA4>SMA1>SMA3, its mirror
            // SMA3>SMA1>SMA4>SMA2 and any tie add nothing, which leaves Total at 0. Total stays
            // within -5 to 5.
            var Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1; Total.Name = "Total"; Total.SetAttrs("ColorBlack");

            // Total must be 2 now and above 2 one REF step back, so a drop from 3, 4 or 5 fires
            // while a rise from 1 does not. The 10/9/8/7 bar (Total 5) followed by a bar ordered
            // SMA1>SMA3>SMA4>SMA2 (Con2A) sets Event.
            var Event = (Total == 2) & (REF(Total, 1) > 2); Event.Name = "Event"; 
          





            // The intermediate series are named and styled, but only Event is returned.
            return new FormulaPackage
            (
                // All the Formula Results
                new FormulaData[] { Event }, ""

            );

        }

        #region Formula Region
        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return @""; }
        }
        
       

        #endregion
    }
}
