/*
 * Builds a fixed set of 102 named series from the data provider given to Run and returns them
 * together in one FormulaPackage. Twenty parallel groups use a lag and window n of 4, 8, up to 80,
 * and each group yields a ratio series B and a series A made by IF from the test B >= 50 with the
 * literals 1 and 0. The twenty A series are added into Total, and Total feeds TotalA. Each A also
 * feeds a Sig series and two REF series. Every series is a local of Run, so nothing carries over
 * between calls.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_BRALEMEX_RSI_4_Thru_80_Template : JalveVel.Edge.Scripting.FormulaBase
    {
        public HK_Oracle_Bands_20_BRALEMEX_RSI_4_Thru_80_Template()
        {
        }

        /// <summary>
        /// Sets DataProvider before any series expression in this method is built. Then builds the
        /// groups, the totals, the Sig series and the REF series in that order, because each stage
        /// reads series from the one before it.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        { DataProvider = DP;
// Group k, for k = 1 to 20, uses n = 4k in three places: the REF lag in D, and both the multiplier
// and the MA length in E. Group 1 uses 4 and group 20 uses 80, so each new group adds 4.
FormulaData D1v = C-REF(C,4);
D1v.Name = "D1";
// The difference between C and REF(C,1) goes through ABS and is scaled by the same n as the MA
// length. Changing one of these two numbers without the other breaks the pattern the later groups
// follow.
FormulaData E1v = MA(ABS(C-REF(C,1))*4,4);
E1v.Name = "E1";
// B is (D/E + 1) * 50. For example, D = 3 and E = 6 give (0.5 + 1) * 50 = 75, D = -6 and E = 6
// give 0, and D = 0 gives exactly 50. B >= 50 therefore holds exactly when D/E >= 0, which is the
// test the A series use later.
FormulaData B1v = (D1v/E1v+1)*50;
B1v.Name = "B1";
FormulaData D2v = C-REF(C,8);
D2v.Name = "D2";
FormulaData E2v = MA(ABS(C-REF(C,1))*8,8);
E2v.Name = "E2";
FormulaData B2v = (D2v/E2v+1)*50;
B2v.Name = "B2";
FormulaData D3v = C-REF(C,12);
D3v.Name = "D3";
FormulaData E3v = MA(ABS(C-REF(C,1))*12,12);
E3v.Name = "E3";
FormulaData B3v = (D3v/E3v+1)*50;
B3v.Name = "B3";
FormulaData D4v = C-REF(C,16);
D4v.Name = "D4";
FormulaData E4v = MA(ABS(C-REF(C,1))*16,16);
E4v.Name = "E4";
FormulaData B4v = (D4v/E4v+1)*50;
B4v.Name = "B4";
FormulaData D5v = C-REF(C,20);
D5v.Name = "D5";
FormulaData E5v = MA(ABS(C-REF(C,1))*20,20);
E5v.Name = "E5";
FormulaData B5v = (D5v/E5v+1)*50;
B5v.Name = "B5";
FormulaData D6v = C-REF(C,24);
D6v.Name = "D6";
FormulaData E6v = MA(ABS(C-REF(C,1))*24,24);
E6v.Name = "E6";
FormulaData B6v = (D6v/E6v+1)*50;
B6v.Name = "B6";
FormulaData D7v = C-REF(C,28);
D7v.Name = "D7";
FormulaData E7v = MA(ABS(C-REF(C,1))*28,28);
E7v.Name = "E7";
FormulaData B7v = (D7v/E7v+1)*50;
B7v.Name = "B7";
FormulaData D8v = C-REF(C,32);
D8v.Name = "D8";
FormulaData E8v = MA(ABS(C-REF(C,1))*32,32);
E8v.Name = "E8";
FormulaData B8v = (D8v/E8v+1)*50;
B8v.Name = "B8";
FormulaData D9v = C-REF(C,36);
D9v.Name = "D9";
FormulaData E9v = MA(ABS(C-REF(C,1))*36,36);
E9v.Name = "E9";
FormulaData B9v = (D9v/E9v+1)*50;
B9v.Name = "B9";
FormulaData D10v = C-REF(C,40);
D10v.Name = "D10";
FormulaData E10v = MA(ABS(C-REF(C,1))*40,40);
E10v.Name = "E10";
FormulaData B10v = (D10v/E10v+1)*50;
B10v.Name = "B10";
FormulaData D11v = C-REF(C,44);
D11v.Name = "D11";
FormulaData E11v = MA(ABS(C-REF(C,1))*44,44);
E11v.Name = "E11";
FormulaData B11v = (D11v/E11v+1)*50;
B11v.Name = "B11";
FormulaData D12v = C-REF(C,48);
D12v.Name = "D12";
FormulaData E12v = MA(ABS(C-REF(C,1))*48,48);
E12v.Name = "E12";
FormulaData B12v = (D12v/E12v+1)*50;
B12v.Name = "B12";
FormulaData D13v = C-REF(C,52);
D13v.Name = "D13";
FormulaData E13v = MA(ABS(C-REF(C,1))*52,52);
E13v.Name = "E13";
FormulaData B13v = (D13v/E13v+1)*50;
B13v.Name = "B13";
FormulaData D14v = C-REF(C,56);
D14v.Name = "D14";
FormulaData E14v = MA(ABS(C-REF(C,1))*56,56);
E14v.Name = "E14";
FormulaData B14v = (D14v/E14v+1)*50;
B14v.Name = "B14";
FormulaData D15v = C-REF(C,60);
D15v.Name = "D15";
FormulaData E15v = MA(ABS(C-REF(C,1))*60,60);
E15v.Name = "E15";
FormulaData B15v = (D15v/E15v+1)*50;
B15v.Name = "B15";
FormulaData D16v = C-REF(C,64);
D16v.Name = "D16";
FormulaData E16v = MA(ABS(C-REF(C,1))*64,64);
E16v.Name = "E16";
FormulaData B16v = (D16v/E16v+1)*50;
B16v.Name = "B16";
FormulaData D17v = C-REF(C,68);
D17v.Name = "D17";
FormulaData E17v = MA(ABS(C-REF(C,1))*68,68);
E17v.Name = "E17";
FormulaData B17v = (D17v/E17v+1)*50;
B17v.Name = "B17";
FormulaData D18v = C-REF(C,72);
D18v.Name = "D18";
FormulaData E18v = MA(ABS(C-REF(C,1))*72,72);
E18v.Name = "E18";
FormulaData B18v = (D18v/E18v+1)*50;
B18v.Name = "B18";
FormulaData D19v = C-REF(C,76);
D19v.Name = "D19";
FormulaData E19v = MA(ABS(C-REF(C,1))*76,76);
E19v.Name = "E19";
FormulaData B19v = (D19v/E19v+1)*50;
B19v.Name = "B19";
// The last group uses n = 80. Adding or removing a group means editing the matching A, Sig and REF
// lines, the Total sum and the returned array, because all of them list the groups by hand.
FormulaData D20v = C-REF(C,80);
D20v.Name = "D20";
FormulaData E20v = MA(ABS(C-REF(C,1))*80,80);
E20v.Name = "E20";
FormulaData B20v = (D20v/E20v+1)*50;
B20v.Name = "B20";
// Each A series passes the test B >= 50 to IF with 1 and 0 as its other two arguments. A B value
// of exactly 50, which comes from D = 0, falls on the >= side.
FormulaData A1v = IF(B1v>=50,1,0);
A1v.Name = "A1";
FormulaData A2v = IF(B2v>=50,1,0);
A2v.Name = "A2";
FormulaData A3v = IF(B3v>=50,1,0);
A3v.Name = "A3";
FormulaData A4v = IF(B4v>=50,1,0);
A4v.Name = "A4";
FormulaData A5v = IF(B5v>=50,1,0);
A5v.Name = "A5";
FormulaData A6v = IF(B6v>=50,1,0);
A6v.Name = "A6";
FormulaData A7v = IF(B7v>=50,1,0);
A7v.Name = "A7";
FormulaData A8v = IF(B8v>=50,1,0);
A8v.Name = "A8";
FormulaData A9v = IF(B9v>=50,1,0);
A9v.Name = "A9";
FormulaData A10v = IF(B10v>=50,1,0);
A10v.Name = "A10";
FormulaData A11v = IF(B11v>=50,1,0);
A11v.Name = "A11";
FormulaData A12v = IF(B12v>=50,1,0);
A12v.Name = "A12";
FormulaData A13v = IF(B13v>=50,1,0);
A13v.Name = "A13";
FormulaData A14v = IF(B14v>=50,1,0);
A14v.Name = "A14";
FormulaData A15v = IF(B15v>=50,1,0);
A15v.Name = "A15";
FormulaData A16v = IF(B16v>=50,1,0);
A16v.Name = "A16";
FormulaData A17v = IF(B17v>=50,1,0);
A17v.Name = "A17";
FormulaData A18v = IF(B18v>=50,1,0);
A18v.Name = "A18";
FormulaData A19v = IF(B19v>=50,1,0);
A19v.Name = "A19";
FormulaData A20v = IF(B20v>=50,1,0);
A20v.Name = "A20";
// Total is the sum of all twenty A series. If each A holds only 1 or 0, Total ranges from 0 to 20
// and counts how many groups pass their test on a bar.
FormulaData Totalv = A1v+A2v+A3v+A4v+A5v+A6v+A7v+A8v+A9v+A10v+A11v+A12v+A13v+A14v+A15v+A16v+A17v+A18v+A19v+A20v;
Totalv.Name = "Total";
// Total and TotalA are the only series given attributes. Each attribute string lists its settings
// separated by commas and is passed to SetAttrs unchanged.
Totalv.SetAttrs("Width3,ColorBlack");
// TotalA applies MA with a length of 5 to Total, so it depends on Total having been built first.
FormulaData TotalAv = MA(Totalv,5);
TotalAv.Name = "TotalA";
TotalAv.SetAttrs("Width3,ColorRed");
// The outer IF gives 1 when A is 1 now and REF(A,1) is 0. Otherwise the inner IF gives -1 when A
// is 0 now and REF(A,1) is 1, and 0 in every other case. For example, A values of 0 then 1 give 1,
// values of 1 then 0 give -1, and 1 then 1 gives 0. The conditions are joined with the overloaded
// & operator on the comparison results.
FormulaData A1Sigv = IF(A1v==1 & REF(A1v,1)==0,1,IF(A1v==0 & REF(A1v,1)==1,-1,0));
A1Sigv.Name = "A1Sig";
FormulaData A2Sigv = IF(A2v==1 & REF(A2v,1)==0,1,IF(A2v==0 & REF(A2v,1)==1,-1,0));
A2Sigv.Name = "A2Sig";
FormulaData A3Sigv = IF(A3v==1 & REF(A3v,1)==0,1,IF(A3v==0 & REF(A3v,1)==1,-1,0));
A3Sigv.Name = "A3Sig";
FormulaData A4Sigv = IF(A4v==1 & REF(A4v,1)==0,1,IF(A4v==0 & REF(A4v,1)==1,-1,0));
A4Sigv.Name = "A4Sig";
FormulaData A5Sigv = IF(A5v==1 & REF(A5v,1)==0,1,IF(A5v==0 & REF(A5v,1)==1,-1,0));
A5Sigv.Name = "A5Sig";
FormulaData A6Sigv = IF(A6v==1 & REF(A6v,1)==0,1,IF(A6v==0 & REF(A6v,1)==1,-1,0));
A6Sigv.Name = "A6Sig";
FormulaData A7Sigv = IF(A7v==1 & REF(A7v,1)==0,1,IF(A7v==0 & REF(A7v,1)==1,-1,0));
A7Sigv.Name = "A7Sig";
FormulaData A8Sigv = IF(A8v==1 & REF(A8v,1)==0,1,IF(A8v==0 & REF(A8v,1)==1,-1,0));
A8Sigv.Name = "A8Sig";
FormulaData A9Sigv = IF(A9v==1 & REF(A9v,1)==0,1,IF(A9v==0 & REF(A9v,1)==1,-1,0));
A9Sigv.Name = "A9Sig";
FormulaData A10Sigv = IF(A10v==1 & REF(A10v,1)==0,1,IF(A10v==0 & REF(A10v,1)==1,-1,0));
A10Sigv.Name = "A10Sig";
FormulaData A11Sigv = IF(A11v==1 & REF(A11v,1)==0,1,IF(A11v==0 & REF(A11v,1)==1,-1,0));
A11Sigv.Name = "A11Sig";
FormulaData A12Sigv = IF(A12v==1 & REF(A12v,1)==0,1,IF(A12v==0 & REF(A12v,1)==1,-1,0));
A12Sigv.Name = "A12Sig";
FormulaData A13Sigv = IF(A13v==1 & REF(A13v,1)==0,1,IF(A13v==0 & REF(A13v,1)==1,-1,0));
A13Sigv.Name = "A13Sig";
FormulaData A14Sigv = IF(A14v==1 & REF(A14v,1)==0,1,IF(A14v==0 & REF(A14v,1)==1,-1,0));
A14Sigv.Name = "A14Sig";
FormulaData A15Sigv = IF(A15v==1 & REF(A15v,1)==0,1,IF(A15v==0 & REF(A15v,1)==1,-1,0));
A15Sigv.Name = "A15Sig";
FormulaData A16Sigv = IF(A16v==1 & REF(A16v,1)==0,1,IF(A16v==0 & REF(A16v,1)==1,-1,0));
A16Sigv.Name = "A16Sig";
FormulaData A17Sigv = IF(A17v==1 & REF(A17v,1)==0,1,IF(A17v==0 & REF(A17v,1)==1,-1,0));
A17Sigv.Name = "A17Sig";
FormulaData A18Sigv = IF(A18v==1 & REF(A18v,1)==0,1,IF(A18v==0 & REF(A18v,1)==1,-1,0));
A18Sigv.Name = "A18Sig";
FormulaData A19Sigv = IF(A19v==1 & REF(A19v,1)==0,1,IF(A19v==0 & REF(A19v,1)==1,-1,0));
A19Sigv.Name = "A19Sig";
FormulaData A20Sigv = IF(A20v==1 & REF(A20v,1)==0,1,IF(A20v==0 & REF(A20v,1)==1,-1,0));
A20Sigv.Name = "A20Sig";
// Each A gets two REF series, with offsets 1 and 2, that are returned as separate outputs. R1A for
// a group uses the same expression that its Sig series already compares against.
FormulaData R1A1v = REF(A1v,1);
R1A1v.Name = "R1A1";
FormulaData R2A1v = REF(A1v,2);
R2A1v.Name = "R2A1";
FormulaData R1A2v = REF(A2v,1);
R1A2v.Name = "R1A2";
FormulaData R2A2v = REF(A2v,2);
R2A2v.Name = "R2A2";
FormulaData R1A3v = REF(A3v,1);
R1A3v.Name = "R1A3";
FormulaData R2A3v = REF(A3v,2);
R2A3v.Name = "R2A3";
FormulaData R1A4v = REF(A4v,1);
R1A4v.Name = "R1A4";
FormulaData R2A4v = REF(A4v,2);
R2A4v.Name = "R2A4";
FormulaData R1A5v = REF(A5v,1);
R1A5v.Name = "R1A5";
FormulaData R2A5v = REF(A5v,2);
R2A5v.Name = "R2A5";
FormulaData R1A6v = REF(A6v,1);
R1A6v.Name = "R1A6";
FormulaData R2A6v = REF(A6v,2);
R2A6v.Name = "R2A6";
FormulaData R1A7v = REF(A7v,1);
R1A7v.Name = "R1A7";
FormulaData R2A7v = REF(A7v,2);
R2A7v.Name = "R2A7";
FormulaData R1A8v = REF(A8v,1);
R1A8v.Name = "R1A8";
FormulaData R2A8v = REF(A8v,2);
R2A8v.Name = "R2A8";
FormulaData R1A9v = REF(A9v,1);
R1A9v.Name = "R1A9";
FormulaData R2A9v = REF(A9v,2);
R2A9v.Name = "R2A9";
FormulaData R1A10v = REF(A10v,1);
R1A10v.Name = "R1A10";
FormulaData R2A10v = REF(A10v,2);
R2A10v.Name = "R2A10";
FormulaData R1A11v = REF(A11v,1);
R1A11v.Name = "R1A11";
FormulaData R2A11v = REF(A11v,2);
R2A11v.Name = "R2A11";
FormulaData R1A12v = REF(A12v,1);
R1A12v.Name = "R1A12";
FormulaData R2A12v = REF(A12v,2);
R2A12v.Name = "R2A12";
FormulaData R1A13v = REF(A13v,1);
R1A13v.Name = "R1A13";
FormulaData R2A13v = REF(A13v,2);
R2A13v.Name = "R2A13";
FormulaData R1A14v = REF(A14v,1);
R1A14v.Name = "R1A14";
FormulaData R2A14v = REF(A14v,2);
R2A14v.Name = "R2A14";
FormulaData R1A15v = REF(A15v,1);
R1A15v.Name = "R1A15";
FormulaData R2A15v = REF(A15v,2);
R2A15v.Name = "R2A15";
FormulaData R1A16v = REF(A16v,1);
R1A16v.Name = "R1A16";
FormulaData R2A16v = REF(A16v,2);
R2A16v.Name = "R2A16";
FormulaData R1A17v = REF(A17v,1);
R1A17v.Name = "R1A17";
FormulaData R2A17v = REF(A17v,2);
R2A17v.Name = "R2A17";
FormulaData R1A18v = REF(A18v,1);
R1A18v.Name = "R1A18";
FormulaData R2A18v = REF(A18v,2);
R2A18v.Name = "R2A18";
FormulaData R1A19v = REF(A19v,1);
R1A19v.Name = "R1A19";
FormulaData R2A19v = REF(A19v,2);
R2A19v.Name = "R2A19";
FormulaData R1A20v = REF(A20v,1);
R1A20v.Name = "R1A20";
FormulaData R2A20v = REF(A20v,2);
R2A20v.Name = "R2A20";
// The array holds 102 series in this order: B1 to B20, A1 to A20, Total, TotalA, A1Sig to A20Sig,
// then R1A and R2A in pairs for each group. The position in this array is the only order the
// package receives, so reordering it reorders the outputs.
return new FormulaPackage(new FormulaData[] {B1v,B2v,B3v,B4v,B5v,B6v,B7v,B8v,B9v,B10v,B11v,B12v,B13v,B14v,B15v,B16v,B17v,B18v,B19v,B20v,A1v,A2v,A3v,A4v,A5v,A6v,A7v,A8v,A9v,A10v,A11v,A12v,A13v,A14v,A15v,A16v,A17v,A18v,A19v,A20v,Totalv,TotalAv,A1Sigv,A2Sigv,A3Sigv,A4Sigv,A5Sigv,A6Sigv,A7Sigv,A8Sigv,A9Sigv,A10Sigv,A11Sigv,A12Sigv,A13Sigv,A14Sigv,A15Sigv,A16Sigv,A17Sigv,A18Sigv,A19Sigv,A20Sigv,R1A1v,R2A1v,R1A2v,R2A2v,R1A3v,R2A3v,R1A4v,R2A4v,R1A5v,R2A5v,R1A6v,R2A6v,R1A7v,R2A7v,R1A8v,R2A8v,R1A9v,R2A9v,R1A10v,R2A10v,R1A11v,R2A11v,R1A12v,R2A12v,R1A13v,R2A13v,R1A14v,R2A14v,R1A15v,R2A15v,R1A16v,R2A16v,R1A17v,R2A17v,R1A18v,R2A18v,R1A19v,R2A19v,R1A20v,R2A20v }, ""); }

        public override string LongName
        {
            // Returns a fixed text rather than the class name, so every instance reports the same
            // LongName.
            get { return "Template"; }
        }

        public override string Description
        {
            get { return "";}
        }
    }
}
