/*
 * Scores where each bar's close sits within its open, high and low on a 0 to 100 scale, then
 * smooths that score with twenty simple moving averages of lengths 4 to 80 in steps of 4. Each
 * average becomes a 0/1 vote on whether it is at or above 50. The votes are summed into a 0 to 100
 * breadth line with its own 5-bar average, and each vote also yields a crossing signal and copies
 * lagged by one and two bars. Everything is built as whole series inside Run, each line using only
 * series defined above it, and the returned package decides which of them are output and in what
 * order.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    using B = FormulaBase;
    using D = JalveVel.Edge.Scripting.FormulaData;
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_PctB_Barics_4_Thru_80_Template : JalveVel.Edge.Scripting.FormulaBase
    {
        /// <summary>
        /// Builds the series in dependency order: score, averages, votes, total, crossing signals,
        /// lags. PB and PB1 to PB20 are given names but are not in the returned package; only the
        /// votes and what derives from them are.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any of the lines below that read H, L, O or C.
            DataProvider = DP;
            // With X = IF(H>O, H-O+C-L, C-L) and Y = IF(O>L, O-L+H-C, H-C), PB is 100*X/(X+Y).
            // When the close lies between low and high, X is at least C-L and Y at least H-C, so
            // X+Y is at least H-L, which is positive whenever H > L. That keeps PB within 0 to
            // 100, and a bar with H equal to L gets the neutral 50. Example: O=10, H=12, L=9, C=11
            // gives X=12-10+11-9=4 and Y=10-9+12-11=2, so PB=100*4/6, about 66.7.
            D PB = IF(H > L, 100*(IF(H>O, H-O+C-L, C-L)/(IF(H>O, H-O+C-L, C-L)+IF(O>L, O-L+H-C, H-C))), 50);
            PB.Name="PB";
            // 20整数倍周期的%B
            // PB1~PB20
 
            D PB1 = MA(PB,4);
            // The averaging length is 4 times the index, so PB1 averages 4 bars and PB20 averages
            // 80. The longer averages need more history before they carry a full window.
            PB1.Name="PB1";
            D PB2 = MA(PB,8);
            PB2.Name="PB2";
            D PB3 = MA(PB,12);
            PB3.Name="PB3";
            D PB4 = MA(PB,16);
            PB4.Name="PB4";
            D PB5 = MA(PB,20);
            PB5.Name="PB5";
            D PB6 = MA(PB,24);
            PB6.Name="PB6";
            D PB7 = MA(PB,28);
            PB7.Name="PB7";
            D PB8 = MA(PB,32);
            PB8.Name="PB8";
            D PB9 = MA(PB,36);
            PB9.Name="PB9";
            D PB10 = MA(PB,40);
            PB10.Name="PB10";
            D PB11 = MA(PB,44);
            PB11.Name="PB11";
            D PB12 = MA(PB,48);
            PB12.Name="PB12";
            D PB13 = MA(PB,52);
            PB13.Name="PB13";
            D PB14 = MA(PB,56);
            PB14.Name="PB14";
            D PB15 = MA(PB,60);
            PB15.Name="PB15";
            D PB16 = MA(PB,64);
            PB16.Name="PB16";
            D PB17 = MA(PB,68);
            PB17.Name="PB17";
            D PB18 = MA(PB,72);
            PB18.Name="PB18";
            D PB19 = MA(PB,76);
            PB19.Name="PB19";
            D PB20 = MA(PB,80);
            PB20.Name="PB20";
            
            // 若指数大于等于50则为1,若小于50则为0
            D A1 = IF(PB1>=50,1,0);
            // Each A series holds only 0 or 1 and reads the PB average with the same index, so A20
            // votes on the 80-bar average. A value of exactly 50 votes 1.
            A1.Name="A1";
            
            D A2 = IF(PB2>=50,1,0);
            A2.Name="A2";
            
            D A3 = IF(PB3>=50,1,0);
            A3.Name="A3";
            
            D A4 = IF(PB4>=50,1,0);
            A4.Name="A4";
            
            D A5 = IF(PB5>=50,1,0);
            A5.Name="A5";
            
            D A6 = IF(PB6>=50,1,0);
            A6.Name="A6";
            
            D A7 = IF(PB7>=50,1,0);
            A7.Name="A7";
            
            D A8 = IF(PB8>=50,1,0);
            A8.Name="A8";
            
            D A9 = IF(PB9>=50,1,0);
            A9.Name="A9";
            
            D A10 = IF(PB10>=50,1,0);
            A10.Name="A10";
            
            D A11 = IF(PB11>=50,1,0);
            A11.Name="A11";
            
            D A12 = IF(PB12>=50,1,0);
            A12.Name="A12";
            
            D A13 = IF(PB13>=50,1,0);
            A13.Name="A13";
            
            D A14 = IF(PB14>=50,1,0);
            A14.Name="A14";
            
            D A15 = IF(PB15>=50,1,0);
            A15.Name="A15";
            
            D A16 = IF(PB16>=50,1,0);
            A16.Name="A16";
            
            D A17 = IF(PB17>=50,1,0);
            A17.Name="A17";
            
            D A18 = IF(PB18>=50,1,0);
            A18.Name="A18";
            
            D A19 = IF(PB19>=50,1,0);
            A19.Name="A19";
            
            D A20 = IF(PB20>=50,1,0);
            A20.Name="A20";
            
            // 指数求和
            D Total = (A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20)*5;
            // Twenty 0/1 votes times 5 put Total between 0 and 100 in steps of 5. For example, 13
            // votes at or above 50 give 13*5 = 65.
            Total.Name="Total";
            // Total is drawn with width 2 in black, and TotalA below is drawn with width 2 in red.
            Total.SetAttrs("Width2,ColorBlack");
            

            // This is a 5-bar simple average of Total. Totals of 60, 65, 65, 70 and 70 give 330/5
            // = 66.
            D TotalA = MA(Total, 5);
            TotalA.Name="TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // The result is +1 on the bar where the vote turns from 0 to 1, -1 where it turns from
            // 1 to 0, and 0 while it is unchanged. For example, A1 running 0, 1, 1, 0 yields +1 on
            // the second bar, 0 on the third and -1 on the fourth. Both parts of each test must
            // hold, so a signal needs both the current and the previous value.
            D A1Sig = IF(A1==1 & REF(A1,1)==0, 1, IF(A1 == 0 & REF(A1, 1)==1, -1, 0));
            A1Sig.Name = "A1Sig";
            D A2Sig = IF(A2==1 & REF(A2,1)==0, 1, IF(A2 == 0 & REF(A2, 1)==1, -1, 0));
            A2Sig.Name = "A2Sig";
            D A3Sig = IF(A3==1 & REF(A3,1)==0, 1, IF(A3 == 0 & REF(A3, 1)==1, -1, 0));
            A3Sig.Name = "A3Sig";
            D A4Sig = IF(A4==1 & REF(A4,1)==0, 1, IF(A4 == 0 & REF(A4, 1)==1, -1, 0));
            A4Sig.Name = "A4Sig";
            D A5Sig = IF(A5==1 & REF(A5,1)==0, 1, IF(A5 == 0 & REF(A5, 1)==1, -1, 0));
            A5Sig.Name = "A5Sig";
            D A6Sig = IF(A6==1 & REF(A6,1)==0, 1, IF(A6 == 0 & REF(A6, 1)==1, -1, 0));
            A6Sig.Name = "A6Sig";
            D A7Sig = IF(A7==1 & REF(A7,1)==0, 1, IF(A7 == 0 & REF(A7, 1)==1, -1, 0));
            A7Sig.Name = "A7Sig";
            D A8Sig = IF(A8==1 & REF(A8,1)==0, 1, IF(A8 == 0 & REF(A8, 1)==1, -1, 0));
            A8Sig.Name = "A8Sig";
            D A9Sig = IF(A9==1 & REF(A9,1)==0, 1, IF(A9 == 0 & REF(A9, 1)==1, -1, 0));
            A9Sig.Name = "A9Sig";
            D A10Sig = IF(A10==1 & REF(A10,1)==0, 1, IF(A10 == 0 & REF(A10, 1)==1, -1, 0));
            A10Sig.Name = "A10Sig";
            D A11Sig = IF(A11==1 & REF(A11,1)==0, 1, IF(A11 == 0 & REF(A11, 1)==1, -1, 0));
            A11Sig.Name = "A11Sig";
            D A12Sig = IF(A12==1 & REF(A12,1)==0, 1, IF(A12 == 0 & REF(A12, 1)==1, -1, 0));
            A12Sig.Name = "A12Sig";
            D A13Sig = IF(A13==1 & REF(A13,1)==0, 1, IF(A13 == 0 & REF(A13, 1)==1, -1, 0));
            A13Sig.Name = "A13Sig";
            D A14Sig = IF(A14==1 & REF(A14,1)==0, 1, IF(A14 == 0 & REF(A14, 1)==1, -1, 0));
            A14Sig.Name = "A14Sig";
            D A15Sig = IF(A15==1 & REF(A15,1)==0, 1, IF(A15 == 0 & REF(A15, 1)==1, -1, 0));
            A15Sig.Name = "A15Sig";
            D A16Sig = IF(A16==1 & REF(A16,1)==0, 1, IF(A16 == 0 & REF(A16, 1)==1, -1, 0));
            A16Sig.Name = "A16Sig";
            D A17Sig = IF(A17==1 & REF(A17,1)==0, 1, IF(A17 == 0 & REF(A17, 1)==1, -1, 0));
            A17Sig.Name = "A17Sig";
            D A18Sig = IF(A18==1 & REF(A18,1)==0, 1, IF(A18 == 0 & REF(A18, 1)==1, -1, 0));
            A18Sig.Name = "A18Sig";
            D A19Sig = IF(A19==1 & REF(A19,1)==0, 1, IF(A19 == 0 & REF(A19, 1)==1, -1, 0));
            A19Sig.Name = "A19Sig";
            D A20Sig = IF(A20==1 & REF(A20,1)==0, 1, IF(A20 == 0 & REF(A20, 1)==1, -1, 0));
            A20Sig.Name = "A20Sig";
            
            // R1 and R2 are the same vote read one and two bars back. They are output beside the
            // current vote and its signal so each bar carries three consecutive states per length.
            D R1A1 = REF(A1, 1);
            R1A1.Name = "R1A1";
            D R2A1 = REF(A1, 2);
            R2A1.Name = "R2A1";
            D R1A2 = REF(A2, 1);
            R1A2.Name = "R1A2";
            D R2A2 = REF(A2, 2);
            R2A2.Name = "R2A2";
            D R1A3 = REF(A3, 1);
            R1A3.Name = "R1A3";
            D R2A3 = REF(A3, 2);
            R2A3.Name = "R2A3";
            D R1A4 = REF(A4, 1);
            R1A4.Name = "R1A4";
            D R2A4 = REF(A4, 2);
            R2A4.Name = "R2A4";
            D R1A5 = REF(A5, 1);
            R1A5.Name = "R1A5";
            D R2A5 = REF(A5, 2);
            R2A5.Name = "R2A5";
            D R1A6 = REF(A6, 1);
            R1A6.Name = "R1A6";
            D R2A6 = REF(A6, 2);
            R2A6.Name = "R2A6";
            D R1A7 = REF(A7, 1);
            R1A7.Name = "R1A7";
            D R2A7 = REF(A7, 2);
            R2A7.Name = "R2A7";
            D R1A8 = REF(A8, 1);
            R1A8.Name = "R1A8";
            D R2A8 = REF(A8, 2);
            R2A8.Name = "R2A8";
            D R1A9 = REF(A9, 1);
            R1A9.Name = "R1A9";
            D R2A9 = REF(A9, 2);
            R2A9.Name = "R2A9";
            D R1A10 = REF(A10, 1);
            R1A10.Name = "R1A10";
            D R2A10 = REF(A10, 2);
            R2A10.Name = "R2A10";
            D R1A11 = REF(A11, 1);
            R1A11.Name = "R1A11";
            D R2A11 = REF(A11, 2);
            R2A11.Name = "R2A11";
            D R1A12 = REF(A12, 1);
            R1A12.Name = "R1A12";
            D R2A12 = REF(A12, 2);
            R2A12.Name = "R2A12";
            D R1A13 = REF(A13, 1);
            R1A13.Name = "R1A13";
            D R2A13 = REF(A13, 2);
            R2A13.Name = "R2A13";
            D R1A14 = REF(A14, 1);
            R1A14.Name = "R1A14";
            D R2A14 = REF(A14, 2);
            R2A14.Name = "R2A14";
            D R1A15 = REF(A15, 1);
            R1A15.Name = "R1A15";
            D R2A15 = REF(A15, 2);
            R2A15.Name = "R2A15";
            D R1A16 = REF(A16, 1);
            R1A16.Name = "R1A16";
            D R2A16 = REF(A16, 2);
            R2A16.Name = "R2A16";
            D R1A17 = REF(A17, 1);
            R1A17.Name = "R1A17";
            D R2A17 = REF(A17, 2);
            R2A17.Name = "R2A17";
            D R1A18 = REF(A18, 1);
            R1A18.Name = "R1A18";
            D R2A18 = REF(A18, 2);
            R2A18.Name = "R2A18";
            D R1A19 = REF(A19, 1);
            R1A19.Name = "R1A19";
            D R2A19 = REF(A19, 2);
            R2A19.Name = "R2A19";
            D R1A20 = REF(A20, 1);
            R1A20.Name = "R1A20";
            D R2A20 = REF(A20, 2);
            R2A20.Name = "R2A20";
            // The package holds 82 series in a fixed order: A1 to A20, then Total and TotalA, then
            // the twenty signals, then forty lag series paired as R1 and R2 for each index from 1
            // to 20.
            return new FormulaPackage(new D[]{A1,A2,A3,A4,A5,A6,A7,A8,A9,A10,A11,A12,A13,A14,A15,A16,A17,A18,A19,A20,Total,TotalA,A1Sig, A2Sig, A3Sig, A4Sig, A5Sig, 
                A6Sig, A7Sig, A8Sig, A9Sig, A10Sig,A11Sig, A12Sig, A13Sig, A14Sig, A15Sig, A16Sig, A17Sig, A18Sig, A19Sig, A20Sig,
                R1A1,R2A1,R1A2,R2A2,R1A3,R2A3,R1A4,R2A4,R1A5,R2A5,R1A6,R2A6,R1A7,R2A7,R1A8,R2A8,R1A9,R2A9,R1A10,R2A10,R1A11,R2A11,
                R1A12,R2A12,R1A13,R2A13,R1A14,R2A14,R1A15,R2A15,R1A16,R2A16,R1A17,R2A17,R1A18,R2A18,R1A19,R2A19,R1A20,R2A20}, "");
        }
        /// <summary>
        /// The display name is the fixed text "Template", and the description is left empty.
        /// </summary>
        public override string LongName => "Template";
        public override string Description => "";
    }
}
