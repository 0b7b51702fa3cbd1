/*
 * Computes a breadth score across twenty midpoint bands built from lookbacks of 5, 10, … 100 bars.
 * For each length, the average high and the average low over that many bars are averaged into a
 * midpoint, and a 0/1 flag records whether the close is above that midpoint. The flags are summed
 * and scaled into a 0–100 score, which is then smoothed by a 5-bar moving average. Each flag also
 * yields a flip signal (+1 upward, −1 downward, 0 otherwise) and copies of itself one and two bars
 * back. All work happens inside Run, which stores the data provider before building any series and
 * returns every result in one package.
 */
using System.Runtime.CompilerServices;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

#pragma warning disable

namespace VALLATRO.HK
{
    /// <summary>
    /// Registered under the "HK" user category; the series functions it calls (SUM, MA, IF, REF)
    /// and the HIGH, LOW and CLOSE series come from FormulaBase, and the class overrides only Run
    /// and the two name properties.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_Flip_It_F_5_Thru_100_Template

: FormulaBase
    {
        /// <summary>
        /// Takes no settings; every length and scale factor used by the calculation is fixed inside
        /// Run.
        /// </summary>
        public HK_Oracle_Bands_20_Flip_It_F_5_Thru_100_Template() : base()
        {
        }
        
        /// <summary>
        /// Builds every series from the given provider and returns them. There are no input
        /// parameters, so changing a band length means editing the D and E lines of that band
        /// together, because the F midpoint and everything after it depend on them.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set ahead of every series line below, so the base-class calls they make work from
            // the provider passed to this call.
            DataProvider = DP;
           // Band 1, length 5: the 5-bar sum of highs divided by 5 is the average high, and E1
           // does the same for lows. The divisor has to match the SUM length, or the value is no
           // longer an average.
           FormulaData D1 =SUM(HIGH,5)/(FormulaData)5; D1.Name="D1";
           FormulaData E1 =SUM(LOW,5)/(FormulaData)5; E1.Name="E1";
           // Midpoint of the two averages; for example, an average high of 12 and an average low
           // of 10 give F1 = 11.
           FormulaData F1 =(D1+E1)/(FormulaData)2; F1.Name="F1";
           // Bands 2 to 20 repeat the same three steps with the length growing by 5 each time, so
           // band k uses 5·k bars.
           FormulaData D2 =SUM(HIGH,10)/(FormulaData)10; D2.Name="D2";
           FormulaData E2 =SUM(LOW,10)/(FormulaData)10; E2.Name="E2";
           FormulaData F2 =(D2+E2)/(FormulaData)2; F2.Name="F2";
           FormulaData D3 =SUM(HIGH,15)/(FormulaData)15; D3.Name="D3";
           FormulaData E3 =SUM(LOW,15)/(FormulaData)15; E3.Name="E3";
           FormulaData F3 =(D3+E3)/(FormulaData)2; F3.Name="F3";
           FormulaData D4 =SUM(HIGH,20)/(FormulaData)20; D4.Name="D4";
           FormulaData E4 =SUM(LOW,20)/(FormulaData)20; E4.Name="E4";
           FormulaData F4 =(D4+E4)/(FormulaData)2; F4.Name="F4";
           FormulaData D5 =SUM(HIGH,25)/(FormulaData)25; D5.Name="D5";
           FormulaData E5 =SUM(LOW,25)/(FormulaData)25; E5.Name="E5";
           FormulaData F5 =(D5+E5)/(FormulaData)2; F5.Name="F5";
           FormulaData D6 =SUM(HIGH,30)/(FormulaData)30; D6.Name="D6";
           FormulaData E6 =SUM(LOW,30)/(FormulaData)30; E6.Name="E6";
           FormulaData F6 =(D6+E6)/(FormulaData)2; F6.Name="F6";
           FormulaData D7 =SUM(HIGH,35)/(FormulaData)35; D7.Name="D7";
           FormulaData E7 =SUM(LOW,35)/(FormulaData)35; E7.Name="E7";
           FormulaData F7 =(D7+E7)/(FormulaData)2; F7.Name="F7";
           FormulaData D8 =SUM(HIGH,40)/(FormulaData)40; D8.Name="D8";
           FormulaData E8 =SUM(LOW,40)/(FormulaData)40; E8.Name="E8";
           FormulaData F8 =(D8+E8)/(FormulaData)2; F8.Name="F8";
           FormulaData D9 =SUM(HIGH,45)/(FormulaData)45; D9.Name="D9";
           FormulaData E9 =SUM(LOW,45)/(FormulaData)45; E9.Name="E9";
           FormulaData F9 =(D9+E9)/(FormulaData)2; F9.Name="F9";
           // Band 10, length 50, sits halfway through the range; each band's three lines read only
           // the price series and never another band, so one band can be edited without touching
           // the others.
           FormulaData D10 =SUM(HIGH,50)/(FormulaData)50; D10.Name="D10";
           FormulaData E10 =SUM(LOW,50)/(FormulaData)50; E10.Name="E10";
           FormulaData F10 =(D10+E10)/(FormulaData)2; F10.Name="F10";
           FormulaData D11 =SUM(HIGH,55)/(FormulaData)55; D11.Name="D11";
           FormulaData E11 =SUM(LOW,55)/(FormulaData)55; E11.Name="E11";
           FormulaData F11 =(D11+E11)/(FormulaData)2; F11.Name="F11";
           FormulaData D12 =SUM(HIGH,60)/(FormulaData)60; D12.Name="D12";
           FormulaData E12 =SUM(LOW,60)/(FormulaData)60; E12.Name="E12";
           FormulaData F12 =(D12+E12)/(FormulaData)2; F12.Name="F12";
           FormulaData D13 =SUM(HIGH,65)/(FormulaData)65; D13.Name="D13";
           FormulaData E13 =SUM(LOW,65)/(FormulaData)65; E13.Name="E13";
           FormulaData F13 =(D13+E13)/(FormulaData)2; F13.Name="F13";
           FormulaData D14 =SUM(HIGH,70)/(FormulaData)70; D14.Name="D14";
           FormulaData E14 =SUM(LOW,70)/(FormulaData)70; E14.Name="E14";
           FormulaData F14 =(D14+E14)/(FormulaData)2; F14.Name="F14";
           FormulaData D15 =SUM(HIGH,75)/(FormulaData)75; D15.Name="D15";
           FormulaData E15 =SUM(LOW,75)/(FormulaData)75; E15.Name="E15";
           FormulaData F15 =(D15+E15)/(FormulaData)2; F15.Name="F15";
           FormulaData D16 =SUM(HIGH,80)/(FormulaData)80; D16.Name="D16";
           FormulaData E16 =SUM(LOW,80)/(FormulaData)80; E16.Name="E16";
           FormulaData F16 =(D16+E16)/(FormulaData)2; F16.Name="F16";
           FormulaData D17 =SUM(HIGH,85)/(FormulaData)85; D17.Name="D17";
           FormulaData E17 =SUM(LOW,85)/(FormulaData)85; E17.Name="E17";
           FormulaData F17 =(D17+E17)/(FormulaData)2; F17.Name="F17";
           FormulaData D18 =SUM(HIGH,90)/(FormulaData)90; D18.Name="D18";
           FormulaData E18 =SUM(LOW,90)/(FormulaData)90; E18.Name="E18";
           FormulaData F18 =(D18+E18)/(FormulaData)2; F18.Name="F18";
           FormulaData D19 =SUM(HIGH,95)/(FormulaData)95; D19.Name="D19";
           FormulaData E19 =SUM(LOW,95)/(FormulaData)95; E19.Name="E19";
           FormulaData F19 =(D19+E19)/(FormulaData)2; F19.Name="F19";
           // Band 20 uses 100 bars, the longest lookback here, so its midpoint averages the most
           // history and moves the least from bar to bar.
           FormulaData D20 =SUM(HIGH,100)/(FormulaData)100; D20.Name="D20";
           FormulaData E20 =SUM(LOW,100)/(FormulaData)100; E20.Name="E20";
           FormulaData F20 =(D20+E20)/(FormulaData)2; F20.Name="F20";
           // The flag is 1 only when the close is strictly above the midpoint; a close equal to it
           // counts as 0. With F1 = 11, a close of 11.5 gives 1 and a close of 11 gives 0.
           FormulaData A1 =IF(F1<CLOSE,(FormulaData)1,(FormulaData)0); A1.Name="A1";
           // Flags for bands 2–20 use the same strict comparison, each against its own midpoint
           // only.
           FormulaData A2 =IF(F2<CLOSE,(FormulaData)1,(FormulaData)0); A2.Name="A2";
           FormulaData A3 =IF(F3<CLOSE,(FormulaData)1,(FormulaData)0); A3.Name="A3";
           FormulaData A4 =IF(F4<CLOSE,(FormulaData)1,(FormulaData)0); A4.Name="A4";
           FormulaData A5 =IF(F5<CLOSE,(FormulaData)1,(FormulaData)0); A5.Name="A5";
           FormulaData A6 =IF(F6<CLOSE,(FormulaData)1,(FormulaData)0); A6.Name="A6";
           FormulaData A7 =IF(F7<CLOSE,(FormulaData)1,(FormulaData)0); A7.Name="A7";
           FormulaData A8 =IF(F8<CLOSE,(FormulaData)1,(FormulaData)0); A8.Name="A8";
           FormulaData A9 =IF(F9<CLOSE,(FormulaData)1,(FormulaData)0); A9.Name="A9";
           FormulaData A10 =IF(F10<CLOSE,(FormulaData)1,(FormulaData)0); A10.Name="A10";
           FormulaData A11 =IF(F11<CLOSE,(FormulaData)1,(FormulaData)0); A11.Name="A11";
           FormulaData A12 =IF(F12<CLOSE,(FormulaData)1,(FormulaData)0); A12.Name="A12";
           FormulaData A13 =IF(F13<CLOSE,(FormulaData)1,(FormulaData)0); A13.Name="A13";
           FormulaData A14 =IF(F14<CLOSE,(FormulaData)1,(FormulaData)0); A14.Name="A14";
           FormulaData A15 =IF(F15<CLOSE,(FormulaData)1,(FormulaData)0); A15.Name="A15";
           FormulaData A16 =IF(F16<CLOSE,(FormulaData)1,(FormulaData)0); A16.Name="A16";
           FormulaData A17 =IF(F17<CLOSE,(FormulaData)1,(FormulaData)0); A17.Name="A17";
           FormulaData A18 =IF(F18<CLOSE,(FormulaData)1,(FormulaData)0); A18.Name="A18";
           FormulaData A19 =IF(F19<CLOSE,(FormulaData)1,(FormulaData)0); A19.Name="A19";
           FormulaData A20 =IF(F20<CLOSE,(FormulaData)1,(FormulaData)0); A20.Name="A20";
           // Adds the twenty flags and multiplies by 5, so the score moves in steps of 5 from 0
           // (close at or below every midpoint) to 100 (above all twenty); for example, 13 flags
           // set gives 65. The factor 5 is 100 divided by the band count, so it has to change if
           // bands are added or removed. The attribute string requests a width-2 black line.
           FormulaData Total =(A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20)*(FormulaData)5; Total.Name="Total";; Total.SetAttrs("Width2,ColorBlack");
           // Five-bar moving average of the score, drawn as a width-2 red line; for example,
           // scores of 60, 65, 70, 65 and 80 average to 68.
           FormulaData TotalA =MA(Total,5); TotalA.Name="TotalA";; TotalA.SetAttrs("Width2,ColorRed");
           // Flip signal for band 1, comparing the flag with its value one bar back. A change from
           // 0 to 1 gives +1, a change from 1 to 0 gives −1, and an unchanged flag gives 0.
           // Because the flag is only ever 0 or 1, the two conditions cannot both hold on the same
           // bar. Every Sig line below repeats this pattern for its own band.
           FormulaData A1Sig =IF(A1==(FormulaData)1 & REF(A1,1)==(FormulaData)0 , (FormulaData)1,IF(A1==(FormulaData)0 & REF(A1,1)==(FormulaData)1 , (FormulaData)(-1), (FormulaData)0)); A1Sig.Name="A1Sig"; 
           FormulaData A2Sig =IF(A2==(FormulaData)1 & REF(A2,1)==(FormulaData)0 , (FormulaData)1,IF(A2==(FormulaData)0 & REF(A2,1)==(FormulaData)1 , (FormulaData)(-1), (FormulaData)0)); A2Sig.Name="A2Sig"; 
           FormulaData A3Sig =IF(A3==(FormulaData)1 & REF(A3,1)==(FormulaData)0 , (FormulaData)1,IF(A3==(FormulaData)0 & REF(A3,1)==(FormulaData)1 , (FormulaData)(-1), (FormulaData)0)); A3Sig.Name="A3Sig"; 
           FormulaData A4Sig =IF(A4==(FormulaData)1 & REF(A4,1)==(FormulaData)0 , (FormulaData)1,IF(A4==(FormulaData)0 & REF(A4,1)==(FormulaData)1 , (FormulaData)(-1), (FormulaData)0)); A4Sig.Name="A4Sig"; 
           FormulaData A5Sig =IF(A5==(FormulaData)1 & REF(A5,1)==(FormulaData)0 , (FormulaData)1,IF(A5==(FormulaData)0 & REF(A5,1)==(FormulaData)1 , (FormulaData)(-1), (FormulaData)0)); A5Sig.Name="A5Sig"; 
           FormulaData A6Sig =IF(A6==(FormulaData)1 & REF(A6,1)==(FormulaData)0 , (FormulaData)1,IF(A6==(FormulaData)0 & REF(A6,1)==(FormulaData)1 , (FormulaData)(-1), (FormulaData)0)); A6Sig.Name="A6Sig"; 
           FormulaData A7Sig =IF(A7==(FormulaData)1 & REF(A7,1)==(FormulaData)0 , (FormulaData)1,IF(A7==(FormulaData)0 & REF(A7,1)==(FormulaData)1 , (FormulaData)(-1), (FormulaData)0)); A7Sig.Name="A7Sig"; 
           FormulaData A8Sig =IF(A8==(FormulaData)1 & REF(A8,1)==(FormulaData)0 , (FormulaData)1,IF(A8==(FormulaData)0 & REF(A8,1)==(FormulaData)1 , (FormulaData)(-1), (FormulaData)0)); A8Sig.Name="A8Sig"; 
           FormulaData A9Sig =IF(A9==(FormulaData)1 & REF(A9,1)==(FormulaData)0 , (FormulaData)1,IF(A9==(FormulaData)0 & REF(A9,1)==(FormulaData)1 , (FormulaData)(-1), (FormulaData)0)); A9Sig.Name="A9Sig"; 
           FormulaData A10Sig =IF(A10==(FormulaData)1 & REF(A10,1)==(FormulaData)0 , (FormulaData)1,IF(A10==(FormulaData)0 & REF(A10,1)==(FormulaData)1 , (FormulaData)(-1), (FormulaData)0)); A10Sig.Name="A10Sig"; 
           FormulaData A11Sig =IF(A11==(FormulaData)1 & REF(A11,1)==(FormulaData)0 , (FormulaData)1,IF(A11==(FormulaData)0 & REF(A11,1)==(FormulaData)1 , (FormulaData)(-1), (FormulaData)0)); A11Sig.Name="A11Sig"; 
           FormulaData A12Sig =IF(A12==(FormulaData)1 & REF(A12,1)==(FormulaData)0 , (FormulaData)1,IF(A12==(FormulaData)0 & REF(A12,1)==(FormulaData)1 , (FormulaData)(-1), (FormulaData)0)); A12Sig.Name="A12Sig"; 
           FormulaData A13Sig =IF(A13==(FormulaData)1 & REF(A13,1)==(FormulaData)0 , (FormulaData)1,IF(A13==(FormulaData)0 & REF(A13,1)==(FormulaData)1 , (FormulaData)(-1), (FormulaData)0)); A13Sig.Name="A13Sig"; 
           FormulaData A14Sig =IF(A14==(FormulaData)1 & REF(A14,1)==(FormulaData)0 , (FormulaData)1,IF(A14==(FormulaData)0 & REF(A14,1)==(FormulaData)1 , (FormulaData)(-1), (FormulaData)0)); A14Sig.Name="A14Sig"; 
           FormulaData A15Sig =IF(A15==(FormulaData)1 & REF(A15,1)==(FormulaData)0 , (FormulaData)1,IF(A15==(FormulaData)0 & REF(A15,1)==(FormulaData)1 , (FormulaData)(-1), (FormulaData)0)); A15Sig.Name="A15Sig"; 
           FormulaData A16Sig =IF(A16==(FormulaData)1 & REF(A16,1)==(FormulaData)0 , (FormulaData)1,IF(A16==(FormulaData)0 & REF(A16,1)==(FormulaData)1 , (FormulaData)(-1), (FormulaData)0)); A16Sig.Name="A16Sig"; 
           FormulaData A17Sig =IF(A17==(FormulaData)1 & REF(A17,1)==(FormulaData)0 , (FormulaData)1,IF(A17==(FormulaData)0 & REF(A17,1)==(FormulaData)1 , (FormulaData)(-1), (FormulaData)0)); A17Sig.Name="A17Sig"; 
           FormulaData A18Sig =IF(A18==(FormulaData)1 & REF(A18,1)==(FormulaData)0 , (FormulaData)1,IF(A18==(FormulaData)0 & REF(A18,1)==(FormulaData)1 , (FormulaData)(-1), (FormulaData)0)); A18Sig.Name="A18Sig"; 
           FormulaData A19Sig =IF(A19==(FormulaData)1 & REF(A19,1)==(FormulaData)0 , (FormulaData)1,IF(A19==(FormulaData)0 & REF(A19,1)==(FormulaData)1 , (FormulaData)(-1), (FormulaData)0)); A19Sig.Name="A19Sig"; 
           FormulaData A20Sig =IF(A20==(FormulaData)1 & REF(A20,1)==(FormulaData)0 , (FormulaData)1,IF(A20==(FormulaData)0 & REF(A20,1)==(FormulaData)1 , (FormulaData)(-1), (FormulaData)0)); A20Sig.Name="A20Sig"; 
           // Band 1's flag one bar back and two bars back, which together with the current flag
           // show its last three states. For example, R2A1 = 0, R1A1 = 1 and A1 = 1 means the
           // close moved above the midpoint one bar ago and has stayed there. Each band gets the
           // same pair.
           FormulaData R1A1 =REF(A1,1); R1A1.Name="R1A1";
           FormulaData R2A1 =REF(A1,2); R2A1.Name="R2A1";
           FormulaData R1A2 =REF(A2,1); R1A2.Name="R1A2";
           FormulaData R2A2 =REF(A2,2); R2A2.Name="R2A2";
           FormulaData R1A3 =REF(A3,1); R1A3.Name="R1A3";
           FormulaData R2A3 =REF(A3,2); R2A3.Name="R2A3";
           FormulaData R1A4 =REF(A4,1); R1A4.Name="R1A4";
           FormulaData R2A4 =REF(A4,2); R2A4.Name="R2A4";
           FormulaData R1A5 =REF(A5,1); R1A5.Name="R1A5";
           FormulaData R2A5 =REF(A5,2); R2A5.Name="R2A5";
           FormulaData R1A6 =REF(A6,1); R1A6.Name="R1A6";
           FormulaData R2A6 =REF(A6,2); R2A6.Name="R2A6";
           FormulaData R1A7 =REF(A7,1); R1A7.Name="R1A7";
           FormulaData R2A7 =REF(A7,2); R2A7.Name="R2A7";
           FormulaData R1A8 =REF(A8,1); R1A8.Name="R1A8";
           FormulaData R2A8 =REF(A8,2); R2A8.Name="R2A8";
           FormulaData R1A9 =REF(A9,1); R1A9.Name="R1A9";
           FormulaData R2A9 =REF(A9,2); R2A9.Name="R2A9";
           FormulaData R1A10 =REF(A10,1); R1A10.Name="R1A10";
           FormulaData R2A10 =REF(A10,2); R2A10.Name="R2A10";
           FormulaData R1A11 =REF(A11,1); R1A11.Name="R1A11";
           FormulaData R2A11 =REF(A11,2); R2A11.Name="R2A11";
           FormulaData R1A12 =REF(A12,1); R1A12.Name="R1A12";
           FormulaData R2A12 =REF(A12,2); R2A12.Name="R2A12";
           FormulaData R1A13 =REF(A13,1); R1A13.Name="R1A13";
           FormulaData R2A13 =REF(A13,2); R2A13.Name="R2A13";
           FormulaData R1A14 =REF(A14,1); R1A14.Name="R1A14";
           FormulaData R2A14 =REF(A14,2); R2A14.Name="R2A14";
           FormulaData R1A15 =REF(A15,1); R1A15.Name="R1A15";
           FormulaData R2A15 =REF(A15,2); R2A15.Name="R2A15";
           FormulaData R1A16 =REF(A16,1); R1A16.Name="R1A16";
           FormulaData R2A16 =REF(A16,2); R2A16.Name="R2A16";
           FormulaData R1A17 =REF(A17,1); R1A17.Name="R1A17";
           FormulaData R2A17 =REF(A17,2); R2A17.Name="R2A17";
           FormulaData R1A18 =REF(A18,1); R1A18.Name="R1A18";
           FormulaData R2A18 =REF(A18,2); R2A18.Name="R2A18";
           FormulaData R1A19 =REF(A19,1); R1A19.Name="R1A19";
           FormulaData R2A19 =REF(A19,2); R2A19.Name="R2A19";
           FormulaData R1A20 =REF(A20,1); R1A20.Name="R1A20";
           // Last pair. The flags A1–A20 themselves and the D, E and F series are not returned;
           // only these lagged copies, the signals and the two score lines are.
           FormulaData R2A20 =REF(A20,2); R2A20.Name="R2A20";
            
            // Returns 62 series in a fixed order: the score, its moving average, the twenty flip
            // signals, then the lagged flags in pairs band by band. The second argument is an
            // empty string.
            return new FormulaPackage(new FormulaData[]{
                Total,
                TotalA,
                A1Sig,
                A2Sig,
                A3Sig,
                A4Sig,
                A5Sig,
                A6Sig,
                A7Sig,
                A8Sig,
                A9Sig,
                A10Sig,
                A11Sig,
                A12Sig,
                A13Sig,
                A14Sig,
                A15Sig,
                A16Sig,
                A17Sig,
                A18Sig,
                A19Sig,
                A20Sig,
                R1A1,
                R2A1,
                R1A2,
                R2A2,
                R1A3,
                R2A3,
                R1A4,
                R2A4,
                R1A5,
                R2A5,
                R1A6,
                R2A6,
                R1A7,
                R2A7,
                R1A8,
                R2A8,
                R1A9,
                R2A9,
                R1A10,
                R2A10,
                R1A11,
                R2A11,
                R1A12,
                R2A12,
                R1A13,
                R2A13,
                R1A14,
                R2A14,
                R1A15,
                R2A15,
                R1A16,
                R2A16,
                R1A17,
                R2A17,
                R1A18,
                R2A18,
                R1A19,
                R2A19,
                R1A20,
                R2A20}, "");
        
        }
        
         /// <summary>
         /// The display name returned is the fixed text "Template", not the class name.
         /// </summary>
         public override string LongName
         {
             get{ return "Template"; }
         }
         /// <summary>
         /// The description is always an empty string.
         /// </summary>
         public override string Description
         {
             get { return ""; }
         }      
        
    }
}
