/*
 * Smooths the bar midpoint (Open+Close)/2 with twelve two-pole Butterworth filters: six shorter
 * lookbacks form the A group and six longer ones the B group. Each line is then reduced to binary
 * direction data. Run builds the filters, then a 1/0 rising flag per line, copies of each flag
 * delayed by one and two bars, and a +1/-1/0 signal on the bars where the flag flips. Every
 * derived series depends only on the filter built from its own lookback. The package returns those
 * 48 derived series, not the filter lines themselves.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Guppy_MMA_Buttered_Binary_Template : FormulaBase
    {
        /// <summary>
        /// Registers twelve lookback parameters, one per filter built in Run: N1 to N6 drive the A
        /// lines and N7 to N12 drive the B lines.
        /// </summary>
        public HK_Guppy_MMA_Buttered_Binary_Template()
        {
            AddParam("N1", "3", "2", "100", "");
            AddParam("N10", "45", "35", "200", "");
            AddParam("N11", "50", "40", "200", "");
            AddParam("n12", "60", "50", "200", "");
            AddParam("N2", "5", "3", "100", "");
            AddParam("N3", "8", "4", "100", "");
            AddParam("N4", "10", "5", "100", "");
            AddParam("N5", "12", "5", "100", "");
            AddParam("N6", "15", "6", "100", "");
            AddParam("N7", "30", "20", "200", "");
            AddParam("N8", "35", "25", "200", "");
            AddParam("N9", "40", "30", "200", "");

        }
        public override string LongName => "Template";
        /// <summary>
        /// Script text describing the same twelve filters, plus fill regions between each adjacent
        /// pair of lines within a group.
        /// </summary>
        public override string Description => "A1: ButterworthFilter_2Pole((Open+Close)/2,N1),width2,ColorCyan;\nA2: ButterworthFilter_2Pole((Open+Close)/2,N2),width2,ColorCyan;\nA3: ButterworthFilter_2Pole((Open+Close)/2,N3),width2,ColorCyan;\nA4: ButterworthFilter_2Pole((Open+Close)/2,N4),width2,ColorCyan;\nA5: ButterworthFilter_2Pole((Open+Close)/2,N5),width2,ColorCyan;\nA6: ButterworthFilter_2Pole((Open+Close)/2,N6),width2,ColorCyan;\nB1: ButterworthFilter_2Pole((Open+Close)/2,N7),width2,ColorBlue;\nB2: ButterworthFilter_2Pole((Open+Close)/2,N8),width2,ColorBlue;\nB3: ButterworthFilter_2Pole((Open+Close)/2,N9),width2,ColorBlue;\nB4: ButterworthFilter_2Pole((Open+Close)/2,N10),width2,ColorBlue;\nB5: ButterworthFilter_2Pole((Open+Close)/2,N11),width2,ColorBlue;\nB6: ButterworthFilter_2Pole((Open+Close)/2,N12),width2,ColorBlue;\n\nFILLRGN(A1>A2,A1,A2),Brush#5000FFFF;\nFILLRGN(A1<A2,A1,A2),Brush#50FF00FF;\nFILLRGN(A2>A3,A2,A3),Brush#5000FFFF;\nFILLRGN(A2<A3,A2,A3),Brush#50FF00FF;\nFILLRGN(A3>A4,A3,A4),Brush#5000FFFF;\nFILLRGN(A3<A4,A3,A4),Brush#50FF00FF;\nFILLRGN(A4>A5,A4,A5),Brush#5000FFFF;\nFILLRGN(A4<A5,A4,A5),Brush#50FF00FF;\nFILLRGN(A5>A6,A5,A6),Brush#5000FFFF;\nFILLRGN(A5<A6,A5,A6),Brush#50FF00FF;\n\nFILLRGN(B1>B2,B1,B2),Brush#500000FF;\nFILLRGN(B1<B2,B1,B2),Brush#50FF0000;\nFILLRGN(B2>B3,B2,B3),Brush#500000FF;\nFILLRGN(B2<B3,B2,B3),Brush#50FF0000;\nFILLRGN(B3>B4,B3,B4),Brush#500000FF;\nFILLRGN(B3<B4,B3,B4),Brush#50FF0000;\nFILLRGN(B4>B5,B4,B5),Brush#500000FF;\nFILLRGN(B4<B5,B4,B5),Brush#50FF0000;\nFILLRGN(B5>B6,B5,B6),Brush#500000FF;\nFILLRGN(B5<B6,B5,B6),Brush#50FF0000;\n";
        /// <summary>
        /// Lookbacks read by Run, one per filter: N1–N6 for A1–A6 and N7–N12 for B1–B6.
        /// </summary>
        public double N1;
        public double N10;
        public double N11;
        public double N12;
        public double N2;
        public double N3;
        public double N4;
        public double N5;
        public double N6;
        public double N7;
        public double N8;
        public double N9;

        /// <summary>
        /// Builds every series in dependency order. Each flag reads its filter, and each delayed
        /// copy and signal reads its flag, so moving a block above the one it reads would leave it
        /// reading an unassigned local.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            #region var declarations
            FormulaData A1;FormulaData A2;FormulaData A3;FormulaData A4;FormulaData A5;FormulaData A6;FormulaData B1;FormulaData B2;FormulaData B3;FormulaData B4;FormulaData B5;FormulaData B6;FormulaData A1ma;FormulaData A2ma;FormulaData A3ma;FormulaData A4ma;FormulaData A5ma;FormulaData A6ma;FormulaData B1ma;FormulaData B2ma;FormulaData B3ma;FormulaData B4ma;FormulaData B5ma;FormulaData B6ma;FormulaData R1A1;FormulaData R1A2;FormulaData R1A3;FormulaData R1A4;FormulaData R1A5;FormulaData R1A6;FormulaData R1B1;FormulaData R1B2;FormulaData R1B3;FormulaData R1B4;FormulaData R1B5;FormulaData R1B6;FormulaData R2A1;FormulaData R2A2;FormulaData R2A3;FormulaData R2A4;FormulaData R2A5;FormulaData R2A6;FormulaData R2B1;FormulaData R2B2;FormulaData R2B3;FormulaData R2B4;FormulaData R2B5;FormulaData R2B6;FormulaData A1Sig;FormulaData A2Sig;FormulaData A3Sig;FormulaData A4Sig;FormulaData A5Sig;FormulaData A6Sig;FormulaData B1Sig;FormulaData B2Sig;FormulaData B3Sig;FormulaData B4Sig;FormulaData B5Sig;FormulaData B6Sig;
            #endregion
            // Fast group. Every A line filters the same midpoint series, so A1 to A6 differ only
            // in lookback.
            A1 = BUTTERWORTHFILTER_2POLE(((OPEN+CLOSE)/2),N1);
            A1.Name = "A1";
            A1.SetAttrs("width2,ColorCyan");
            A2 = BUTTERWORTHFILTER_2POLE(((OPEN+CLOSE)/2),N2);
            A2.Name = "A2";
            A2.SetAttrs("width2,ColorCyan");
            A3 = BUTTERWORTHFILTER_2POLE(((OPEN+CLOSE)/2),N3);
            A3.Name = "A3";
            A3.SetAttrs("width2,ColorCyan");
            A4 = BUTTERWORTHFILTER_2POLE(((OPEN+CLOSE)/2),N4);
            A4.Name = "A4";
            A4.SetAttrs("width2,ColorCyan");
            A5 = BUTTERWORTHFILTER_2POLE(((OPEN+CLOSE)/2),N5);
            A5.Name = "A5";
            A5.SetAttrs("width2,ColorCyan");
            A6 = BUTTERWORTHFILTER_2POLE(((OPEN+CLOSE)/2),N6);
            A6.Name = "A6";
            A6.SetAttrs("width2,ColorCyan");
            // Slow group, built exactly like the A lines but with lookbacks N7 to N12.
            B1 = BUTTERWORTHFILTER_2POLE(((OPEN+CLOSE)/2),N7);
            B1.Name = "B1";
            B1.SetAttrs("width2,ColorBlue");
            B2 = BUTTERWORTHFILTER_2POLE(((OPEN+CLOSE)/2),N8);
            B2.Name = "B2";
            B2.SetAttrs("width2,ColorBlue");
            B3 = BUTTERWORTHFILTER_2POLE(((OPEN+CLOSE)/2),N9);
            B3.Name = "B3";
            B3.SetAttrs("width2,ColorBlue");
            B4 = BUTTERWORTHFILTER_2POLE(((OPEN+CLOSE)/2),N10);
            B4.Name = "B4";
            B4.SetAttrs("width2,ColorBlue");
            B5 = BUTTERWORTHFILTER_2POLE(((OPEN+CLOSE)/2),N11);
            B5.Name = "B5";
            B5.SetAttrs("width2,ColorBlue");
            B6 = BUTTERWORTHFILTER_2POLE(((OPEN+CLOSE)/2),N12);
            B6.Name = "B6";
            B6.SetAttrs("width2,ColorBlue");
            // Rising flag: 1 when the line is at or above its previous bar, else 0, so a flat bar
            // counts as rising. For example, A1 of 10.0, 10.2, 10.2, 10.1 gives A1ma of 1, 1, 0
            // from the second bar on.
            A1ma = IF((A1>=REF(A1,1)),1,0);
            A1ma.Name = "A1ma";
            A2ma = IF((A2>=REF(A2,1)),1,0);
            A2ma.Name = "A2ma";
            A3ma = IF((A3>=REF(A3,1)),1,0);
            A3ma.Name = "A3ma";
            A4ma = IF((A4>=REF(A4,1)),1,0);
            A4ma.Name = "A4ma";
            A5ma = IF((A5>=REF(A5,1)),1,0);
            A5ma.Name = "A5ma";
            A6ma = IF((A6>=REF(A6,1)),1,0);
            A6ma.Name = "A6ma";
            B1ma = IF((B1>=REF(B1,1)),1,0);
            B1ma.Name = "B1ma";
            B2ma = IF((B2>=REF(B2,1)),1,0);
            B2ma.Name = "B2ma";
            B3ma = IF((B3>=REF(B3,1)),1,0);
            B3ma.Name = "B3ma";
            B4ma = IF((B4>=REF(B4,1)),1,0);
            B4ma.Name = "B4ma";
            B5ma = IF((B5>=REF(B5,1)),1,0);
            B5ma.Name = "B5ma";
            B6ma = IF((B6>=REF(B6,1)),1,0);
            B6ma.Name = "B6ma";
            // The flags shifted back one bar, so R1A1 on any bar equals A1ma on the bar before it.
            R1A1 = REF(A1ma,1);
            R1A1.Name = "R1A1";
            R1A2 = REF(A2ma,1);
            R1A2.Name = "R1A2";
            R1A3 = REF(A3ma,1);
            R1A3.Name = "R1A3";
            R1A4 = REF(A4ma,1);
            R1A4.Name = "R1A4";
            R1A5 = REF(A5ma,1);
            R1A5.Name = "R1A5";
            R1A6 = REF(A6ma,1);
            R1A6.Name = "R1A6";
            R1B1 = REF(B1ma,1);
            R1B1.Name = "R1B1";
            R1B2 = REF(B2ma,1);
            R1B2.Name = "R1B2";
            R1B3 = REF(B3ma,1);
            R1B3.Name = "R1B3";
            R1B4 = REF(B4ma,1);
            R1B4.Name = "R1B4";
            R1B5 = REF(B5ma,1);
            R1B5.Name = "R1B5";
            R1B6 = REF(B6ma,1);
            R1B6.Name = "R1B6";
            // The flags shifted back two bars. Together with the current flag and R1, this puts
            // the last three directions of each line side by side on every bar.
            R2A1 = REF(A1ma,2);
            R2A1.Name = "R2A1";
            R2A2 = REF(A2ma,2);
            R2A2.Name = "R2A2";
            R2A3 = REF(A3ma,2);
            R2A3.Name = "R2A3";
            R2A4 = REF(A4ma,2);
            R2A4.Name = "R2A4";
            R2A5 = REF(A5ma,2);
            R2A5.Name = "R2A5";
            R2A6 = REF(A6ma,2);
            R2A6.Name = "R2A6";
            R2B1 = REF(B1ma,2);
            R2B1.Name = "R2B1";
            R2B2 = REF(B2ma,2);
            R2B2.Name = "R2B2";
            R2B3 = REF(B3ma,2);
            R2B3.Name = "R2B3";
            R2B4 = REF(B4ma,2);
            R2B4.Name = "R2B4";
            R2B5 = REF(B5ma,2);
            R2B5.Name = "R2B5";
            R2B6 = REF(B6ma,2);
            R2B6.Name = "R2B6";
            // Turn signal: +1 when the flag flips from 0 to 1, -1 when it flips from 1 to 0, and 0
            // when it repeats. Because a flag only holds 0 or 1, these two tests cover every flip.
            // Example: A1ma of 0, 1, 1, 0 yields A1Sig of 1, 0, -1 from the second bar on. The
            // inner REF(A1ma,1) is the same series as R1A1.
            A1Sig = IF((((A1ma==1) & (REF(A1ma,1)==0))), 1, IF((((A1ma==0) & (REF(A1ma,1)==1))), -1, 0));
            A1Sig.Name = "A1Sig";
            A2Sig = IF((((A2ma==1) & (REF(A2ma,1)==0))), 1, IF((((A2ma==0) & (REF(A2ma,1)==1))), -1, 0));
            A2Sig.Name = "A2Sig";
            A3Sig = IF((((A3ma==1) & (REF(A3ma,1)==0))), 1, IF((((A3ma==0) & (REF(A3ma,1)==1))), -1, 0));
            A3Sig.Name = "A3Sig";
            A4Sig = IF((((A4ma==1) & (REF(A4ma,1)==0))), 1, IF((((A4ma==0) & (REF(A4ma,1)==1))), -1, 0));
            A4Sig.Name = "A4Sig";
            A5Sig = IF((((A5ma==1) & (REF(A5ma,1)==0))), 1, IF((((A5ma==0) & (REF(A5ma,1)==1))), -1, 0));
            A5Sig.Name = "A5Sig";
            A6Sig = IF((((A6ma==1) & (REF(A6ma,1)==0))), 1, IF((((A6ma==0) & (REF(A6ma,1)==1))), -1, 0));
            A6Sig.Name = "A6Sig";
            B1Sig = IF((((B1ma==1) & (REF(B1ma,1)==0))), 1, IF((((B1ma==0) & (REF(B1ma,1)==1))), -1, 0));
            B1Sig.Name = "B1Sig";
            B2Sig = IF((((B2ma==1) & (REF(B2ma,1)==0))), 1, IF((((B2ma==0) & (REF(B2ma,1)==1))), -1, 0));
            B2Sig.Name = "B2Sig";
            B3Sig = IF((((B3ma==1) & (REF(B3ma,1)==0))), 1, IF((((B3ma==0) & (REF(B3ma,1)==1))), -1, 0));
            B3Sig.Name = "B3Sig";
            B4Sig = IF((((B4ma==1) & (REF(B4ma,1)==0))), 1, IF((((B4ma==0) & (REF(B4ma,1)==1))), -1, 0));
            B4Sig.Name = "B4Sig";
            B5Sig = IF((((B5ma==1) & (REF(B5ma,1)==0))), 1, IF((((B5ma==0) & (REF(B5ma,1)==1))), -1, 0));
            B5Sig.Name = "B5Sig";
            B6Sig = IF((((B6ma==1) & (REF(B6ma,1)==0))), 1, IF((((B6ma==0) & (REF(B6ma,1)==1))), -1, 0));
            B6Sig.Name = "B6Sig";
            // Output is grouped by kind, not by line: twelve flags, twelve one-bar delays, twelve
            // two-bar delays, then twelve signals. Each group follows A1..A6, B1..B6 order, and
            // anything reading the package by position depends on this order.
            return new FormulaPackage(new FormulaData[]{A1ma,A2ma,A3ma,A4ma,A5ma,A6ma,B1ma,B2ma,B3ma,B4ma,B5ma,B6ma,R1A1,R1A2,R1A3,R1A4,R1A5,R1A6,R1B1,R1B2,R1B3,R1B4,R1B5,R1B6,R2A1,R2A2,R2A3,R2A4,R2A5,R2A6,R2B1,R2B2,R2B3,R2B4,R2B5,R2B6,A1Sig,A2Sig,A3Sig,A4Sig,A5Sig,A6Sig,B1Sig,B2Sig,B3Sig,B4Sig,B5Sig,B6Sig}, "");
        }
    }
}
