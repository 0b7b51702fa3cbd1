/*
 * Scores how many of ten weighted moving averages of the series C are in an upswing, and flags the
 * bar where that score falls below its own three-bar average. Each period runs from 4 to 40 in
 * steps of 4. For each one, a rise or fall against the previous bar sets an A or B flag, and
 * BARSSINCE on the two flags gives a 0/1 Long vote for whether the latest move was up. The ten
 * votes form a 0 to 100 Total, which is smoothed into TotalA, and Event compares the two. Run
 * assigns the supplied provider first and returns only Event.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Weighted_MA_4_Thru_40_XBS : FormulaBase
    {
        /// <summary>
        /// The display name matches the Name of the single series returned by Run.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Event";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            this.DataProvider = DP;
            FormulaData A5;
            // A5 is 1 where the 4-period weighted average is higher than on the prior bar, as in
            // 10.0 then 10.2. B5 marks a lower value, and an unchanged average sets neither flag.
            A5 = this.WEIGHTEDMA(C,4)>REF(this.WEIGHTEDMA(C,4),1);
            A5.Name="A5";
            FormulaData B5;
            B5 = this.WEIGHTEDMA(C,4)<REF(this.WEIGHTEDMA(C,4),1);
            B5.Name="B5";
            FormulaData Long5;
            // Long5 is 1 when the latest rise came after the latest fall. A rise 1 bar back and a
            // fall 3 bars back give 1 < 3, so Long5 = 1 and Short5 = 0. Since A5 and B5 are never
            // both 1 on a bar, once each has fired the two votes are always opposite.
            Long5 = BARSSINCE(A5) < BARSSINCE(B5);
            Long5.Name="Long5";
            Long5.SetAttrs("ColorGreen");
            FormulaData Short5;
            Short5 = BARSSINCE(A5) > BARSSINCE(B5);
            Short5.Name="Short5";
            Short5.SetAttrs("ColorRed");
            FormulaData A10;
            // Same flag-and-vote pattern as the 4-period block with period 8. The following blocks
            // step the period by 4 each time, ending at 40.
            A10 = this.WEIGHTEDMA(C,8)>REF(this.WEIGHTEDMA(C,8),1);
            A10.Name="A10";
            FormulaData B10;
            B10 = this.WEIGHTEDMA(C,8)<REF(this.WEIGHTEDMA(C,8),1);
            B10.Name="B10";
            FormulaData Long10;
            Long10 = BARSSINCE(A10) < BARSSINCE(B10);
            Long10.Name="Long10";
            Long10.SetAttrs("ColorGreen");
            FormulaData Short10;
            Short10 = BARSSINCE(A10) > BARSSINCE(B10);
            Short10.Name="Short10";
            Short10.SetAttrs("ColorRed");
            FormulaData A15;
            A15 = this.WEIGHTEDMA(C,12)>REF(this.WEIGHTEDMA(C,12),1);
            A15.Name="A15";
            FormulaData B15;
            B15 = this.WEIGHTEDMA(C,12)<REF(this.WEIGHTEDMA(C,12),1);
            B15.Name="B15";
            FormulaData Long15;
            Long15 = BARSSINCE(A15) < BARSSINCE(B15);
            Long15.Name="Long15";
            Long15.SetAttrs("ColorGreen");
            FormulaData Short15;
            Short15 = BARSSINCE(A15) > BARSSINCE(B15);
            Short15.Name="Short15";
            Short15.SetAttrs("ColorRed");
            FormulaData A20;
            A20 = this.WEIGHTEDMA(C,16)>REF(this.WEIGHTEDMA(C,16),1);
            A20.Name="A20";
            FormulaData B20;
            B20 = this.WEIGHTEDMA(C,16)<REF(this.WEIGHTEDMA(C,16),1);
            B20.Name="B20";
            FormulaData Long20;
            Long20 = BARSSINCE(A20) < BARSSINCE(B20);
            Long20.Name="Long20";
            Long20.SetAttrs("ColorGreen");
            FormulaData Short20;
            Short20 = BARSSINCE(A20) > BARSSINCE(B20);
            Short20.Name="Short20";
            Short20.SetAttrs("ColorRed");
            FormulaData A25;
            A25 = this.WEIGHTEDMA(C,20)>REF(this.WEIGHTEDMA(C,20),1);
            A25.Name="A25";
            FormulaData B25;
            B25 = this.WEIGHTEDMA(C,20)<REF(this.WEIGHTEDMA(C,20),1);
            B25.Name="B25";
            FormulaData Long25;
            Long25 = BARSSINCE(A25) < BARSSINCE(B25);
            Long25.Name="Long25";
            Long25.SetAttrs("ColorGreen");
            FormulaData Short25;
            Short25 = BARSSINCE(A25) > BARSSINCE(B25);
            Short25.Name="Short25";
            Short25.SetAttrs("ColorRed");
            FormulaData A30;
            A30 = this.WEIGHTEDMA(C,24)>REF(this.WEIGHTEDMA(C,24),1);
            A30.Name="A30";
            FormulaData B30;
            B30 = this.WEIGHTEDMA(C,24)<REF(this.WEIGHTEDMA(C,24),1);
            B30.Name="B30";
            FormulaData Long30;
            Long30 = BARSSINCE(A30) < BARSSINCE(B30);
            Long30.Name="Long30";
            Long30.SetAttrs("ColorGreen");
            FormulaData Short30;
            Short30 = BARSSINCE(A30) > BARSSINCE(B30);
            Short30.Name="Short30";
            Short30.SetAttrs("ColorRed");
            FormulaData A35;
            A35 = this.WEIGHTEDMA(C,28)>REF(this.WEIGHTEDMA(C,28),1);
            A35.Name="A35";
            FormulaData B35;
            B35 = this.WEIGHTEDMA(C,28)<REF(this.WEIGHTEDMA(C,28),1);
            B35.Name="B35";
            FormulaData Long35;
            Long35 = BARSSINCE(A35) < BARSSINCE(B35);
            Long35.Name="Long35";
            Long35.SetAttrs("ColorGreen");
            FormulaData Short35;
            Short35 = BARSSINCE(A35) > BARSSINCE(B35);
            Short35.Name="Short35";
            Short35.SetAttrs("ColorRed");
            FormulaData A40;
            A40 = this.WEIGHTEDMA(C,32)>REF(this.WEIGHTEDMA(C,32),1);
            A40.Name="A40";
            FormulaData B40;
            B40 = this.WEIGHTEDMA(C,32)<REF(this.WEIGHTEDMA(C,32),1);
            B40.Name="B40";
            FormulaData Long40;
            Long40 = BARSSINCE(A40) < BARSSINCE(B40);
            Long40.Name="Long40";
            Long40.SetAttrs("ColorGreen");
            FormulaData Short40;
            Short40 = BARSSINCE(A40) > BARSSINCE(B40);
            Short40.Name="Short40";
            Short40.SetAttrs("ColorRed");
            FormulaData A45;
            A45 = this.WEIGHTEDMA(C,36)>REF(this.WEIGHTEDMA(C,36),1);
            A45.Name="A45";
            FormulaData B45;
            B45 = this.WEIGHTEDMA(C,36)<REF(this.WEIGHTEDMA(C,36),1);
            B45.Name="B45";
            FormulaData Long45;
            Long45 = BARSSINCE(A45) < BARSSINCE(B45);
            Long45.Name="Long45";
            Long45.SetAttrs("ColorGreen");
            FormulaData Short45;
            Short45 = BARSSINCE(A45) > BARSSINCE(B45);
            Short45.Name="Short45";
            Short45.SetAttrs("ColorRed");
            FormulaData A50;
            // Period 40 is the last and slowest block; its weighted average moves least on any
            // single bar.
            A50 = this.WEIGHTEDMA(C,40)>REF(this.WEIGHTEDMA(C,40),1);
            A50.Name="A50";
            FormulaData B50;
            B50 = this.WEIGHTEDMA(C,40)<REF(this.WEIGHTEDMA(C,40),1);
            B50.Name="B50";
            FormulaData Long50;
            Long50 = BARSSINCE(A50) < BARSSINCE(B50);
            Long50.Name="Long50";
            Long50.SetAttrs("ColorGreen");
            FormulaData Short50;
            Short50 = BARSSINCE(A50) > BARSSINCE(B50);
            Short50.Name="Short50";
            Short50.SetAttrs("ColorRed");
            FormulaData Total;
            // Sums the ten 0/1 Long votes and scales by 10, giving a Total in steps of 10 between
            // 0 and 100. For example, three upswinging averages give 30.
            Total = ( (((((((((Long5+Long10)+Long15)+Long20)+Long25)+Long30)+Long35)+Long40)+Long45)+Long50) * 10 );
            Total.Name="Total";
            Total.SetAttrs("Width2,ColorBlack");
            FormulaData TotalA;
            // Averages the last three Totals, so Total and TotalA part ways as soon as the vote
            // count changes. Totals of 70, 70 and 40 give 60.
            TotalA = MA(Total,3);
            TotalA.Name="TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            FormulaData Event;
            // Fires where Total crosses below its own average TotalA, so the comparison level
            // moves with recent Totals instead of staying fixed. For example, with Totals of 70,
            // 70, 70 then 40, the prior bar has Total 70 against average 70. The next bar has
            // Total 40 against average 60, so Event fires there.
            Event = CROSSBELOW(Total,TotalA);
            Event.Name="Event";
            Event.SetAttrs("ColorRed");
            // The package carries Event alone.
            return new FormulaPackage( new FormulaData[]{Event}, "");
        }
    }
}
