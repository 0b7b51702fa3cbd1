/*
 * Builds indicator series from the inherited series C on each run of Run. Twenty EMAs with periods
 * 4, 8, … 80 are each passed through ROR with argument 2, and the sign of each result becomes a
 * 0/1 flag. The flags are summed and scaled into a 0 to 100 score, which is then smoothed with MA
 * over 5. The flags also become +1/-1/0 change signals and are copied at REF offsets 1 and 2. Only
 * the flags, the score, its MA, the signals and the offset copies are returned; the EMA and ROR
 * series stay local to Run.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    // USER CATEGORY
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_MINOZO_Slope_4_Thru_80_Template : FormulaBase
    {
        /// <summary>
        /// The constructor does nothing because every series is built inside Run, so an instance
        /// keeps no state of its own between runs beyond the inherited DataProvider that Run
        /// assigns.
        /// </summary>
        public HK_Oracle_Bands_20_MINOZO_Slope_4_Thru_80_Template()
        {
        }

        /// <summary>
        /// Each stage reads only series built above it, so the stages must keep this order: E feeds
        /// S, S feeds A, and A feeds Total, the Sig series and the R series.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP) {
            // Assigned first, ahead of every use of C and the base-class functions, so this run's
            // provider is in place when they are evaluated.
            DataProvider = DP;
            
			// E1=EMA(C,4)
			FormulaData E1=EMA(C, 4);
			// The twenty periods run from 4 to 80 in steps of 4: E1 uses 4, E10 uses 40 and E20
			// uses 80. Each Name is the label its series carries, and none of the E series is
			// returned.
			E1.Name = "EMA1";
			// E2=EMA(C,8)
			FormulaData E2=EMA(C, 8);
			E2.Name = "EMA2";
			// E3=EMA(C,12)
			FormulaData E3=EMA(C, 12);
			E3.Name = "EMA3";
			// E4=EMA(C,16)
			FormulaData E4=EMA(C, 16);
			E4.Name = "EMA4";
			// E5=EMA(C,20)
			FormulaData E5=EMA(C, 20);
			E5.Name = "EMA5";
			// E6=EMA(C,24)
			FormulaData E6=EMA(C, 24);
			E6.Name = "EMA6";
			// E7=EMA(C,28)
			FormulaData E7=EMA(C, 28);
			E7.Name = "EMA7";
			// E8=EMA(C,32)
			FormulaData E8=EMA(C, 32);
			E8.Name = "EMA8";
			// E9=EMA(C,36)
			FormulaData E9=EMA(C, 36);
			E9.Name = "EMA9";
			// E10=EMA(C,40)
			FormulaData E10=EMA(C, 40);
			E10.Name = "EMA10";
			// E11=EMA(C,44)
			FormulaData E11=EMA(C, 44);
			E11.Name = "EMA11";
			// E12=EMA(C,48)
			FormulaData E12=EMA(C, 48);
			E12.Name = "EMA12";
			// E13=EMA(C,52)
			FormulaData E13=EMA(C, 52);
			E13.Name = "EMA13";
			// E14=EMA(C,56)
			FormulaData E14=EMA(C, 56);
			E14.Name = "EMA14";
			// E15=EMA(C,60)
			FormulaData E15=EMA(C, 60);
			E15.Name = "EMA15";
			// E16=EMA(C,64)
			FormulaData E16=EMA(C, 64);
			E16.Name = "EMA16";
			// E17=EMA(C,68)
			FormulaData E17=EMA(C, 68);
			E17.Name = "EMA17";
			// E18=EMA(C,72)
			FormulaData E18=EMA(C, 72);
			E18.Name = "EMA18";
			// E19=EMA(C,76)
			FormulaData E19=EMA(C, 76);
			E19.Name = "EMA19";
			// E20=EMA(C,80)
			FormulaData E20=EMA(C, 80);
			E20.Name = "EMA20";
			// S1=SLOPE(E1,2)
			FormulaData S1=ROR(E1, 2);
			// Every ROR call uses the same argument 2 on its own EMA, so S1 through S20 differ
			// only in the EMA period they read.
			S1.Name = "SLOPE1";
			// S2=SLOPE(E2,2)
			FormulaData S2=ROR(E2, 2);
			S2.Name = "SLOPE2";
			// S3=SLOPE(E3,2)
			FormulaData S3=ROR(E3, 2);
			S3.Name = "SLOPE3";
			// S4=SLOPE(E4,2)
			FormulaData S4=ROR(E4, 2);
			S4.Name = "SLOPE4";
			// S5=SLOPE(E5,2)
			FormulaData S5=ROR(E5, 2);
			S5.Name = "SLOPE5";
			// S6=SLOPE(E6,2)
			FormulaData S6=ROR(E6, 2);
			S6.Name = "SLOPE6";
			// S7=SLOPE(E7,2)
			FormulaData S7=ROR(E7, 2);
			S7.Name = "SLOPE7";
			// S8=SLOPE(E8,2)
			FormulaData S8=ROR(E8, 2);
			S8.Name = "SLOPE8";
			// S9=SLOPE(E9,2)
			FormulaData S9=ROR(E9, 2);
			S9.Name = "SLOPE9";
			// S10=SLOPE(E10,2)
			FormulaData S10=ROR(E10, 2);
			S10.Name = "SLOPE10";
			// S11=SLOPE(E11,2)
			FormulaData S11=ROR(E11, 2);
			S11.Name = "SLOPE11";
			// S12=SLOPE(E12,2)
			FormulaData S12=ROR(E12, 2);
			S12.Name = "SLOPE12";
			// S13=SLOPE(E13,2)
			FormulaData S13=ROR(E13, 2);
			S13.Name = "SLOPE13";
			// S14=SLOPE(E14,2)
			FormulaData S14=ROR(E14, 2);
			S14.Name = "SLOPE14";
			// S15=SLOPE(E15,2)
			FormulaData S15=ROR(E15, 2);
			S15.Name = "SLOPE15";
			// S16=SLOPE(E16,2)
			FormulaData S16=ROR(E16, 2);
			S16.Name = "SLOPE16";
			// S17=SLOPE(E17,2)
			FormulaData S17=ROR(E17, 2);
			S17.Name = "SLOPE17";
			// S18=SLOPE(E18,2)
			FormulaData S18=ROR(E18, 2);
			S18.Name = "SLOPE18";
			// S19=SLOPE(E19,2)
			FormulaData S19=ROR(E19, 2);
			S19.Name = "SLOPE19";
			// S20=SLOPE(E20,2)
			FormulaData S20=ROR(E20, 2);
			S20.Name = "SLOPE20";
			// A1=IF(S1>=0,1,0)
			FormulaData A1=IF(S1>=0, 1, 0);
			// A flag is 1 when its S value is zero or above and 0 when it is below zero, so a flat
			// reading counts the same as a rising one. For example, S1 = 0 gives A1 = 1, and S1 =
			// -0.3 gives A1 = 0.
			A1.Name = "A1";
			// A2=IF(S2>=0,1,0)
			FormulaData A2=IF(S2>=0, 1, 0);
			A2.Name = "A2";
			// A3=IF(S3>=0,1,0)
			FormulaData A3=IF(S3>=0, 1, 0);
			A3.Name = "A3";
			// A4=IF(S4>=0,1,0)
			FormulaData A4=IF(S4>=0, 1, 0);
			A4.Name = "A4";
			// A5=IF(S5>=0,1,0)
			FormulaData A5=IF(S5>=0, 1, 0);
			A5.Name = "A5";
			// A6=IF(S6>=0,1,0)
			FormulaData A6=IF(S6>=0, 1, 0);
			A6.Name = "A6";
			// A7=IF(S7>=0,1,0)
			FormulaData A7=IF(S7>=0, 1, 0);
			A7.Name = "A7";
			// A8=IF(S8>=0,1,0)
			FormulaData A8=IF(S8>=0, 1, 0);
			A8.Name = "A8";
			// A9=IF(S9>=0,1,0)
			FormulaData A9=IF(S9>=0, 1, 0);
			A9.Name = "A9";
			// A10=IF(S10>=0,1,0)
			FormulaData A10=IF(S10>=0, 1, 0);
			A10.Name = "A10";
			// A11=IF(S11>=0,1,0)
			FormulaData A11=IF(S11>=0, 1, 0);
			A11.Name = "A11";
			// A12=IF(S12>=0,1,0)
			FormulaData A12=IF(S12>=0, 1, 0);
			A12.Name = "A12";
			// A13=IF(S13>=0,1,0)
			FormulaData A13=IF(S13>=0, 1, 0);
			A13.Name = "A13";
			// A14=IF(S14>=0,1,0)
			FormulaData A14=IF(S14>=0, 1, 0);
			A14.Name = "A14";
			// A15=IF(S15>=0,1,0)
			FormulaData A15=IF(S15>=0, 1, 0);
			A15.Name = "A15";
			// A16=IF(S16>=0,1,0)
			FormulaData A16=IF(S16>=0, 1, 0);
			A16.Name = "A16";
			// A17=IF(S17>=0,1,0)
			FormulaData A17=IF(S17>=0, 1, 0);
			A17.Name = "A17";
			// A18=IF(S18>=0,1,0)
			FormulaData A18=IF(S18>=0, 1, 0);
			A18.Name = "A18";
			// A19=IF(S19>=0,1,0)
			FormulaData A19=IF(S19>=0, 1, 0);
			A19.Name = "A19";
			// A20=IF(S20>=0,1,0)
			FormulaData A20=IF(S20>=0, 1, 0);
			A20.Name = "A20";
			// Total=(A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20)*5
			FormulaData Total=(A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20)*5;
			// Each flag adds 5 to the score, so Total runs from 0 to 100 in steps of 5. With 13 of
			// the 20 flags at 1 the sum is 13 and Total is 65; with all 20 at 1 it is 100. If the
			// number of bands changes, the factor 5 must change with it to keep that range.
			Total.Name = "Total";
			// Only Total and TotalA receive SetAttrs; every other returned series is left without
			// display attributes set here.
			Total.SetAttrs("Width2,ColorBlack");
			// TotalA=MA(Total,5)
			FormulaData TotalA=MA(Total, 5);
			// TotalA is MA of Total with period 5. It carries Width2 and ColorRed next to the
			// Width2 and ColorBlack of Total, so the two share a width and differ only in colour.
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// A1Sig=IF(A1=1 AND REF(A1,1)=0,1,IF(A1=0 AND REF(A1,1)=1,-1,0))
			FormulaData A1Sig=IF(A1==1 & REF(A1, 1)==0, 1, IF(A1==0 & REF(A1, 1)==1, -1, 0));
			// Each Sig compares a flag with REF of it at offset 1. It is 1 when the flag is 1 and
			// the referenced value is 0, -1 when the flag is 0 and the referenced value is 1, and
			// 0 when the two are equal. For example, if the referenced value is 0 and A1 is 1,
			// A1Sig is 1; if both are 1, it is 0; if the referenced value is 1 and A1 is 0, it is
			// -1. The & joins the two condition series through the operator FormulaData supplies.
			A1Sig.Name = "A1Sig";
			// A2Sig=IF(A2=1 AND REF(A2,1)=0,1,IF(A2=0 AND REF(A2,1)=1,-1,0))
			FormulaData A2Sig=IF(A2==1 & REF(A2, 1)==0, 1, IF(A2==0 & REF(A2, 1)==1, -1, 0));
			A2Sig.Name = "A2Sig";
			// A3Sig=IF(A3=1 AND REF(A3,1)=0,1,IF(A3=0 AND REF(A3,1)=1,-1,0))
			FormulaData A3Sig=IF(A3==1 & REF(A3, 1)==0, 1, IF(A3==0 & REF(A3, 1)==1, -1, 0));
			A3Sig.Name = "A3Sig";
			// A4Sig=IF(A4=1 AND REF(A4,1)=0,1,IF(A4=0 AND REF(A4,1)=1,-1,0))
			FormulaData A4Sig=IF(A4==1 & REF(A4, 1)==0, 1, IF(A4==0 & REF(A4, 1)==1, -1, 0));
			A4Sig.Name = "A4Sig";
			// A5Sig=IF(A5=1 AND REF(A5,1)=0,1,IF(A5=0 AND REF(A5,1)=1,-1,0))
			FormulaData A5Sig=IF(A5==1 & REF(A5, 1)==0, 1, IF(A5==0 & REF(A5, 1)==1, -1, 0));
			A5Sig.Name = "A5Sig";
			// A6Sig=IF(A6=1 AND REF(A6,1)=0,1,IF(A6=0 AND REF(A6,1)=1,-1,0))
			FormulaData A6Sig=IF(A6==1 & REF(A6, 1)==0, 1, IF(A6==0 & REF(A6, 1)==1, -1, 0));
			A6Sig.Name = "A6Sig";
			// A7Sig=IF(A7=1 AND REF(A7,1)=0,1,IF(A7=0 AND REF(A7,1)=1,-1,0))
			FormulaData A7Sig=IF(A7==1 & REF(A7, 1)==0, 1, IF(A7==0 & REF(A7, 1)==1, -1, 0));
			A7Sig.Name = "A7Sig";
			// A8Sig=IF(A8=1 AND REF(A8,1)=0,1,IF(A8=0 AND REF(A8,1)=1,-1,0))
			FormulaData A8Sig=IF(A8==1 & REF(A8, 1)==0, 1, IF(A8==0 & REF(A8, 1)==1, -1, 0));
			A8Sig.Name = "A8Sig";
			// A9Sig=IF(A9=1 AND REF(A9,1)=0,1,IF(A9=0 AND REF(A9,1)=1,-1,0))
			FormulaData A9Sig=IF(A9==1 & REF(A9, 1)==0, 1, IF(A9==0 & REF(A9, 1)==1, -1, 0));
			A9Sig.Name = "A9Sig";
			// A10Sig=IF(A10=1 AND REF(A10,1)=0,1,IF(A10=0 AND REF(A10,1)=1,-1,0))
			FormulaData A10Sig=IF(A10==1 & REF(A10, 1)==0, 1, IF(A10==0 & REF(A10, 1)==1, -1, 0));
			A10Sig.Name = "A10Sig";
			// A11Sig=IF(A11=1 AND REF(A11,1)=0,1,IF(A11=0 AND REF(A11,1)=1,-1,0))
			FormulaData A11Sig=IF(A11==1 & REF(A11, 1)==0, 1, IF(A11==0 & REF(A11, 1)==1, -1, 0));
			A11Sig.Name = "A11Sig";
			// A12Sig=IF(A12=1 AND REF(A12,1)=0,1,IF(A12=0 AND REF(A12,1)=1,-1,0))
			FormulaData A12Sig=IF(A12==1 & REF(A12, 1)==0, 1, IF(A12==0 & REF(A12, 1)==1, -1, 0));
			A12Sig.Name = "A12Sig";
			// A13Sig=IF(A13=1 AND REF(A13,1)=0,1,IF(A13=0 AND REF(A13,1)=1,-1,0))
			FormulaData A13Sig=IF(A13==1 & REF(A13, 1)==0, 1, IF(A13==0 & REF(A13, 1)==1, -1, 0));
			A13Sig.Name = "A13Sig";
			// A14Sig=IF(A14=1 AND REF(A14,1)=0,1,IF(A14=0 AND REF(A14,1)=1,-1,0))
			FormulaData A14Sig=IF(A14==1 & REF(A14, 1)==0, 1, IF(A14==0 & REF(A14, 1)==1, -1, 0));
			A14Sig.Name = "A14Sig";
			// A15Sig=IF(A15=1 AND REF(A15,1)=0,1,IF(A15=0 AND REF(A15,1)=1,-1,0))
			FormulaData A15Sig=IF(A15==1 & REF(A15, 1)==0, 1, IF(A15==0 & REF(A15, 1)==1, -1, 0));
			A15Sig.Name = "A15Sig";
			// A16Sig=IF(A16=1 AND REF(A16,1)=0,1,IF(A16=0 AND REF(A16,1)=1,-1,0))
			FormulaData A16Sig=IF(A16==1 & REF(A16, 1)==0, 1, IF(A16==0 & REF(A16, 1)==1, -1, 0));
			A16Sig.Name = "A16Sig";
			// A17Sig=IF(A17=1 AND REF(A17,1)=0,1,IF(A17=0 AND REF(A17,1)=1,-1,0))
			FormulaData A17Sig=IF(A17==1 & REF(A17, 1)==0, 1, IF(A17==0 & REF(A17, 1)==1, -1, 0));
			A17Sig.Name = "A17Sig";
			// A18Sig=IF(A18=1 AND REF(A18,1)=0,1,IF(A18=0 AND REF(A18,1)=1,-1,0))
			FormulaData A18Sig=IF(A18==1 & REF(A18, 1)==0, 1, IF(A18==0 & REF(A18, 1)==1, -1, 0));
			A18Sig.Name = "A18Sig";
			// A19Sig=IF(A19=1 AND REF(A19,1)=0,1,IF(A19=0 AND REF(A19,1)=1,-1,0))
			FormulaData A19Sig=IF(A19==1 & REF(A19, 1)==0, 1, IF(A19==0 & REF(A19, 1)==1, -1, 0));
			A19Sig.Name = "A19Sig";
			// A20Sig=IF(A20=1 AND REF(A20,1)=0,1,IF(A20=0 AND REF(A20,1)=1,-1,0))
			FormulaData A20Sig=IF(A20==1 & REF(A20, 1)==0, 1, IF(A20==0 & REF(A20, 1)==1, -1, 0));
			A20Sig.Name = "A20Sig";
			// R1A1=REF(A1,1)
			FormulaData R1A1=REF(A1, 1);
			// Each band gets REF of its flag at offsets 1 and 2, paired so the two sit next to
			// each other in the returned package. R1An is built by the same REF(An, 1) call that
			// AnSig compares against.
			R1A1.Name = "R1A1";
			// R2A1=REF(A1,2)
			FormulaData R2A1=REF(A1, 2);
			R2A1.Name = "R2A1";
			// R1A2=REF(A2,1)
			FormulaData R1A2=REF(A2, 1);
			R1A2.Name = "R1A2";
			// R2A2=REF(A2,2)
			FormulaData R2A2=REF(A2, 2);
			R2A2.Name = "R2A2";
			// R1A3=REF(A3,1)
			FormulaData R1A3=REF(A3, 1);
			R1A3.Name = "R1A3";
			// R2A3=REF(A3,2)
			FormulaData R2A3=REF(A3, 2);
			R2A3.Name = "R2A3";
			// R1A4=REF(A4,1)
			FormulaData R1A4=REF(A4, 1);
			R1A4.Name = "R1A4";
			// R2A4=REF(A4,2)
			FormulaData R2A4=REF(A4, 2);
			R2A4.Name = "R2A4";
			// R1A5=REF(A5,1)
			FormulaData R1A5=REF(A5, 1);
			R1A5.Name = "R1A5";
			// R2A5=REF(A5,2)
			FormulaData R2A5=REF(A5, 2);
			R2A5.Name = "R2A5";
			// R1A6=REF(A6,1)
			FormulaData R1A6=REF(A6, 1);
			R1A6.Name = "R1A6";
			// R2A6=REF(A6,2)
			FormulaData R2A6=REF(A6, 2);
			R2A6.Name = "R2A6";
			// R1A7=REF(A7,1)
			FormulaData R1A7=REF(A7, 1);
			R1A7.Name = "R1A7";
			// R2A7=REF(A7,2)
			FormulaData R2A7=REF(A7, 2);
			R2A7.Name = "R2A7";
			// R1A8=REF(A8,1)
			FormulaData R1A8=REF(A8, 1);
			R1A8.Name = "R1A8";
			// R2A8=REF(A8,2)
			FormulaData R2A8=REF(A8, 2);
			R2A8.Name = "R2A8";
			// R1A9=REF(A9,1)
			FormulaData R1A9=REF(A9, 1);
			R1A9.Name = "R1A9";
			// R2A9=REF(A9,2)
			FormulaData R2A9=REF(A9, 2);
			R2A9.Name = "R2A9";
			// R1A10=REF(A10,1)
			FormulaData R1A10=REF(A10, 1);
			R1A10.Name = "R1A10";
			// R2A10=REF(A10,2)
			FormulaData R2A10=REF(A10, 2);
			R2A10.Name = "R2A10";
			// R1A11=REF(A11,1)
			FormulaData R1A11=REF(A11, 1);
			R1A11.Name = "R1A11";
			// R2A11=REF(A11,2)
			FormulaData R2A11=REF(A11, 2);
			R2A11.Name = "R2A11";
			// R1A12=REF(A12,1)
			FormulaData R1A12=REF(A12, 1);
			R1A12.Name = "R1A12";
			// R2A12=REF(A12,2)
			FormulaData R2A12=REF(A12, 2);
			R2A12.Name = "R2A12";
			// R1A13=REF(A13,1)
			FormulaData R1A13=REF(A13, 1);
			R1A13.Name = "R1A13";
			// R2A13=REF(A13,2)
			FormulaData R2A13=REF(A13, 2);
			R2A13.Name = "R2A13";
			// R1A14=REF(A14,1)
			FormulaData R1A14=REF(A14, 1);
			R1A14.Name = "R1A14";
			// R2A14=REF(A14,2)
			FormulaData R2A14=REF(A14, 2);
			R2A14.Name = "R2A14";
			// R1A15=REF(A15,1)
			FormulaData R1A15=REF(A15, 1);
			R1A15.Name = "R1A15";
			// R2A15=REF(A15,2)
			FormulaData R2A15=REF(A15, 2);
			R2A15.Name = "R2A15";
			// R1A16=REF(A16,1)
			FormulaData R1A16=REF(A16, 1);
			R1A16.Name = "R1A16";
			// R2A16=REF(A16,2)
			FormulaData R2A16=REF(A16, 2);
			R2A16.Name = "R2A16";
			// R1A17=REF(A17,1)
			FormulaData R1A17=REF(A17, 1);
			R1A17.Name = "R1A17";
			// R2A17=REF(A17,2)
			FormulaData R2A17=REF(A17, 2);
			R2A17.Name = "R2A17";
			// R1A18=REF(A18,1)
			FormulaData R1A18=REF(A18, 1);
			R1A18.Name = "R1A18";
			// R2A18=REF(A18,2)
			FormulaData R2A18=REF(A18, 2);
			R2A18.Name = "R2A18";
			// R1A19=REF(A19,1)
			FormulaData R1A19=REF(A19, 1);
			R1A19.Name = "R1A19";
			// R2A19=REF(A19,2)
			FormulaData R2A19=REF(A19, 2);
			R2A19.Name = "R2A19";
			// R1A20=REF(A20,1)
			FormulaData R1A20=REF(A20, 1);
			R1A20.Name = "R1A20";
			// R2A20=REF(A20,2)
			FormulaData R2A20=REF(A20, 2);
			R2A20.Name = "R2A20";

			// The package lists 82 series in this order: A1 to A20, then Total and TotalA, then
			// A1Sig to A20Sig, then R1An and R2An for each band in turn. Any reader that picks
			// series by position depends on that order. The E and S series are not included, so
			// they serve only as inputs to the flags.
			return new FormulaPackage(new FormulaData[] {
				A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, A13, A14, A15, A16, A17, A18, A19, A20,
				Total, TotalA,
				A1Sig, A2Sig, A3Sig, A4Sig, A5Sig, A6Sig, A7Sig, A8Sig, A9Sig, A10Sig, A11Sig, A12Sig, A13Sig, A14Sig, A15Sig, A16Sig, A17Sig, A18Sig, A19Sig, A20Sig,
				R1A1, R2A1, R1A2, R2A2, R1A3, R2A3, R1A4, R2A4, R1A5, R2A5, R1A6, R2A6, R1A7, R2A7, R1A8, R2A8, R1A9, R2A9, R1A10, R2A10, R1A11, R2A11, R1A12, R2A12, R1A13, R2A13, R1A14, R2A14, R1A15, R2A15, R1A16, R2A16, R1A17, R2A17, R1A18, R2A18, R1A19, R2A19, R1A20, R2A20
			}, "");
        }

        public override string LongName {
            // Returns the fixed text Template, whatever data Run was given.
            get { return "Template"; }
        }
        
        public override string Description {
            // Returns an empty string, so the formula carries no description text.
            get { return ""; }
        }
    }
}
