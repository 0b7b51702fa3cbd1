/*
 * For each bar, computes how far the close sits from its moving average over twenty window
 * lengths, 4 to 80 bars in steps of 4. Each of these percentage gaps becomes a 0/1 flag that is 1
 * when the close is at or above that average. From each flag the code derives one- and two-bar
 * lagged copies and a crossing signal. The flags are summed and scaled into a 0–400 breadth score,
 * which a 3-bar average then smooths. Run is the single entry point: it stores the data provider
 * first, then builds and returns every intermediate series together with the score.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO.HK
{
    /// <summary>
    /// This attribute puts the formula in the LANDERA category that the engine shows.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_Bias_4_Thru_80_Template : FormulaBase
    {
        /// <summary>
        /// LongName and Description are fixed strings with no logic; Description is left empty.
        /// </summary>
        public override string LongName { get { return "Template"; } }
        public override string Description { get { return ""; } }
        /// <summary>
        /// Nothing is set up here; the data the formula works on arrives only through Run.
        /// </summary>
        public HK_Oracle_Bands_20_Bias_4_Thru_80_Template()
        {
        }

        /// <summary>
        /// Each call rebuilds every series from scratch from the provider it is given. The only
        /// state it writes outside its locals is DataProvider.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // This must come before any series expression, because CLOSE, MA, IF and REF all read
            // from the current provider. Moving it lower would make them use whatever provider was
            // set earlier.
            DataProvider = DP;
            // BIASk is the percent deviation of the close from its moving average over 4k bars, so
            // BIAS1 uses 4 bars and BIAS20 uses 80. For example, a close of 105 against a 4-bar
            // average of 100 gives (105-100)/100*100 = 5, and a close of 96 gives -4. Setting Name
            // labels the series in the returned package.
            FormulaData BIAS1=(CLOSE-MA(CLOSE,4))/MA(CLOSE,4)*100; BIAS1.Name="BIAS1";
            FormulaData BIAS2=(CLOSE-MA(CLOSE,8))/MA(CLOSE,8)*100; BIAS2.Name="BIAS2";
            FormulaData BIAS3=(CLOSE-MA(CLOSE,12))/MA(CLOSE,12)*100; BIAS3.Name="BIAS3";
            FormulaData BIAS4=(CLOSE-MA(CLOSE,16))/MA(CLOSE,16)*100; BIAS4.Name="BIAS4";
            FormulaData BIAS5=(CLOSE-MA(CLOSE,20))/MA(CLOSE,20)*100; BIAS5.Name="BIAS5";
            FormulaData BIAS6=(CLOSE-MA(CLOSE,24))/MA(CLOSE,24)*100; BIAS6.Name="BIAS6";
            FormulaData BIAS7=(CLOSE-MA(CLOSE,28))/MA(CLOSE,28)*100; BIAS7.Name="BIAS7";
            FormulaData BIAS8=(CLOSE-MA(CLOSE,32))/MA(CLOSE,32)*100; BIAS8.Name="BIAS8";
            FormulaData BIAS9=(CLOSE-MA(CLOSE,36))/MA(CLOSE,36)*100; BIAS9.Name="BIAS9";
            FormulaData BIAS10=(CLOSE-MA(CLOSE,40))/MA(CLOSE,40)*100; BIAS10.Name="BIAS10";
            FormulaData BIAS11=(CLOSE-MA(CLOSE,44))/MA(CLOSE,44)*100; BIAS11.Name="BIAS11";
            FormulaData BIAS12=(CLOSE-MA(CLOSE,48))/MA(CLOSE,48)*100; BIAS12.Name="BIAS12";
            FormulaData BIAS13=(CLOSE-MA(CLOSE,52))/MA(CLOSE,52)*100; BIAS13.Name="BIAS13";
            FormulaData BIAS14=(CLOSE-MA(CLOSE,56))/MA(CLOSE,56)*100; BIAS14.Name="BIAS14";
            FormulaData BIAS15=(CLOSE-MA(CLOSE,60))/MA(CLOSE,60)*100; BIAS15.Name="BIAS15";
            FormulaData BIAS16=(CLOSE-MA(CLOSE,64))/MA(CLOSE,64)*100; BIAS16.Name="BIAS16";
            FormulaData BIAS17=(CLOSE-MA(CLOSE,68))/MA(CLOSE,68)*100; BIAS17.Name="BIAS17";
            FormulaData BIAS18=(CLOSE-MA(CLOSE,72))/MA(CLOSE,72)*100; BIAS18.Name="BIAS18";
            FormulaData BIAS19=(CLOSE-MA(CLOSE,76))/MA(CLOSE,76)*100; BIAS19.Name="BIAS19";
            // This is the longest window, 80 closes. It sets how much history is needed before all
            // twenty averages are taken over their full length.
            FormulaData BIAS20=(CLOSE-MA(CLOSE,80))/MA(CLOSE,80)*100; BIAS20.Name="BIAS20";
            // Ak is 1 when BIASk >= 0 and 0 otherwise, so a close exactly on the average counts as
            // above. BIAS values of 5, 0 and -4 map to 1, 1 and 0.
            FormulaData A1=IF(BIAS1>=0,1,0); A1.Name="A1";
            FormulaData A2=IF(BIAS2>=0,1,0); A2.Name="A2";
            FormulaData A3=IF(BIAS3>=0,1,0); A3.Name="A3";
            FormulaData A4=IF(BIAS4>=0,1,0); A4.Name="A4";
            FormulaData A5=IF(BIAS5>=0,1,0); A5.Name="A5";
            FormulaData A6=IF(BIAS6>=0,1,0); A6.Name="A6";
            FormulaData A7=IF(BIAS7>=0,1,0); A7.Name="A7";
            FormulaData A8=IF(BIAS8>=0,1,0); A8.Name="A8";
            FormulaData A9=IF(BIAS9>=0,1,0); A9.Name="A9";
            FormulaData A10=IF(BIAS10>=0,1,0); A10.Name="A10";
            FormulaData A11=IF(BIAS11>=0,1,0); A11.Name="A11";
            FormulaData A12=IF(BIAS12>=0,1,0); A12.Name="A12";
            FormulaData A13=IF(BIAS13>=0,1,0); A13.Name="A13";
            FormulaData A14=IF(BIAS14>=0,1,0); A14.Name="A14";
            FormulaData A15=IF(BIAS15>=0,1,0); A15.Name="A15";
            FormulaData A16=IF(BIAS16>=0,1,0); A16.Name="A16";
            FormulaData A17=IF(BIAS17>=0,1,0); A17.Name="A17";
            FormulaData A18=IF(BIAS18>=0,1,0); A18.Name="A18";
            FormulaData A19=IF(BIAS19>=0,1,0); A19.Name="A19";
            FormulaData A20=IF(BIAS20>=0,1,0); A20.Name="A20";
            // R1Ak and R2Ak shift Ak back by one and two bars, holding the flag from the previous
            // bar and from the bar before that. They are only returned as outputs; the signals
            // below compute their own REF instead of reading these.
            FormulaData R1A1=REF(A1,1); R1A1.Name="R1A1";
            FormulaData R2A1=REF(A1,2); R2A1.Name="R2A1";
            FormulaData R1A2=REF(A2,1); R1A2.Name="R1A2";
            FormulaData R2A2=REF(A2,2); R2A2.Name="R2A2";
            FormulaData R1A3=REF(A3,1); R1A3.Name="R1A3";
            FormulaData R2A3=REF(A3,2); R2A3.Name="R2A3";
            FormulaData R1A4=REF(A4,1); R1A4.Name="R1A4";
            FormulaData R2A4=REF(A4,2); R2A4.Name="R2A4";
            FormulaData R1A5=REF(A5,1); R1A5.Name="R1A5";
            FormulaData R2A5=REF(A5,2); R2A5.Name="R2A5";
            FormulaData R1A6=REF(A6,1); R1A6.Name="R1A6";
            FormulaData R2A6=REF(A6,2); R2A6.Name="R2A6";
            FormulaData R1A7=REF(A7,1); R1A7.Name="R1A7";
            FormulaData R2A7=REF(A7,2); R2A7.Name="R2A7";
            FormulaData R1A8=REF(A8,1); R1A8.Name="R1A8";
            FormulaData R2A8=REF(A8,2); R2A8.Name="R2A8";
            FormulaData R1A9=REF(A9,1); R1A9.Name="R1A9";
            FormulaData R2A9=REF(A9,2); R2A9.Name="R2A9";
            FormulaData R1A10=REF(A10,1); R1A10.Name="R1A10";
            FormulaData R2A10=REF(A10,2); R2A10.Name="R2A10";
            FormulaData R1A11=REF(A11,1); R1A11.Name="R1A11";
            FormulaData R2A11=REF(A11,2); R2A11.Name="R2A11";
            FormulaData R1A12=REF(A12,1); R1A12.Name="R1A12";
            FormulaData R2A12=REF(A12,2); R2A12.Name="R2A12";
            FormulaData R1A13=REF(A13,1); R1A13.Name="R1A13";
            FormulaData R2A13=REF(A13,2); R2A13.Name="R2A13";
            FormulaData R1A14=REF(A14,1); R1A14.Name="R1A14";
            FormulaData R2A14=REF(A14,2); R2A14.Name="R2A14";
            FormulaData R1A15=REF(A15,1); R1A15.Name="R1A15";
            FormulaData R2A15=REF(A15,2); R2A15.Name="R2A15";
            FormulaData R1A16=REF(A16,1); R1A16.Name="R1A16";
            FormulaData R2A16=REF(A16,2); R2A16.Name="R2A16";
            FormulaData R1A17=REF(A17,1); R1A17.Name="R1A17";
            FormulaData R2A17=REF(A17,2); R2A17.Name="R2A17";
            FormulaData R1A18=REF(A18,1); R1A18.Name="R1A18";
            FormulaData R2A18=REF(A18,2); R2A18.Name="R2A18";
            FormulaData R1A19=REF(A19,1); R1A19.Name="R1A19";
            FormulaData R2A19=REF(A19,2); R2A19.Name="R2A19";
            FormulaData R1A20=REF(A20,1); R1A20.Name="R1A20";
            FormulaData R2A20=REF(A20,2); R2A20.Name="R2A20";
            // AkSig marks flips of Ak: +1 when the flag was 0 on the prior bar and is 1 now, -1
            // when it goes from 1 to 0, and 0 when it is unchanged. For example, flags 1,1,0,0,1
            // give signals 0,-1,0,1 from the second bar on. Because REF(Ak,1) is written out again
            // here, changing R1Ak does not affect these signals.
            FormulaData A1Sig=IF((A1==1)&(REF(A1,1)==0),1,IF((A1==0)&(REF(A1,1)==1),-1,0)); A1Sig.Name="A1Sig";
            FormulaData A2Sig=IF((A2==1)&(REF(A2,1)==0),1,IF((A2==0)&(REF(A2,1)==1),-1,0)); A2Sig.Name="A2Sig";
            FormulaData A3Sig=IF((A3==1)&(REF(A3,1)==0),1,IF((A3==0)&(REF(A3,1)==1),-1,0)); A3Sig.Name="A3Sig";
            FormulaData A4Sig=IF((A4==1)&(REF(A4,1)==0),1,IF((A4==0)&(REF(A4,1)==1),-1,0)); A4Sig.Name="A4Sig";
            FormulaData A5Sig=IF((A5==1)&(REF(A5,1)==0),1,IF((A5==0)&(REF(A5,1)==1),-1,0)); A5Sig.Name="A5Sig";
            FormulaData A6Sig=IF((A6==1)&(REF(A6,1)==0),1,IF((A6==0)&(REF(A6,1)==1),-1,0)); A6Sig.Name="A6Sig";
            FormulaData A7Sig=IF((A7==1)&(REF(A7,1)==0),1,IF((A7==0)&(REF(A7,1)==1),-1,0)); A7Sig.Name="A7Sig";
            FormulaData A8Sig=IF((A8==1)&(REF(A8,1)==0),1,IF((A8==0)&(REF(A8,1)==1),-1,0)); A8Sig.Name="A8Sig";
            FormulaData A9Sig=IF((A9==1)&(REF(A9,1)==0),1,IF((A9==0)&(REF(A9,1)==1),-1,0)); A9Sig.Name="A9Sig";
            FormulaData A10Sig=IF((A10==1)&(REF(A10,1)==0),1,IF((A10==0)&(REF(A10,1)==1),-1,0)); A10Sig.Name="A10Sig";
            FormulaData A11Sig=IF((A11==1)&(REF(A11,1)==0),1,IF((A11==0)&(REF(A11,1)==1),-1,0)); A11Sig.Name="A11Sig";
            FormulaData A12Sig=IF((A12==1)&(REF(A12,1)==0),1,IF((A12==0)&(REF(A12,1)==1),-1,0)); A12Sig.Name="A12Sig";
            FormulaData A13Sig=IF((A13==1)&(REF(A13,1)==0),1,IF((A13==0)&(REF(A13,1)==1),-1,0)); A13Sig.Name="A13Sig";
            FormulaData A14Sig=IF((A14==1)&(REF(A14,1)==0),1,IF((A14==0)&(REF(A14,1)==1),-1,0)); A14Sig.Name="A14Sig";
            FormulaData A15Sig=IF((A15==1)&(REF(A15,1)==0),1,IF((A15==0)&(REF(A15,1)==1),-1,0)); A15Sig.Name="A15Sig";
            FormulaData A16Sig=IF((A16==1)&(REF(A16,1)==0),1,IF((A16==0)&(REF(A16,1)==1),-1,0)); A16Sig.Name="A16Sig";
            FormulaData A17Sig=IF((A17==1)&(REF(A17,1)==0),1,IF((A17==0)&(REF(A17,1)==1),-1,0)); A17Sig.Name="A17Sig";
            FormulaData A18Sig=IF((A18==1)&(REF(A18,1)==0),1,IF((A18==0)&(REF(A18,1)==1),-1,0)); A18Sig.Name="A18Sig";
            FormulaData A19Sig=IF((A19==1)&(REF(A19,1)==0),1,IF((A19==0)&(REF(A19,1)==1),-1,0)); A19Sig.Name="A19Sig";
            FormulaData A20Sig=IF((A20==1)&(REF(A20,1)==0),1,IF((A20==0)&(REF(A20,1)==1),-1,0)); A20Sig.Name="A20Sig";
            // Total counts how many of the twenty flags are 1 and multiplies by 20, so it ranges
            // from 0 to 400 in steps of 20. If the close is at or above 13 of the averages, Total
            // is 13*20 = 260; all twenty gives 400.
            FormulaData Total=(A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20)*20;Total.Name="Total";
            // SetAttrs takes a comma-separated style string, here width 2 and black, which sets
            // how Total is drawn.
            Total.SetAttrs("width2,ColorBlack");
            // TotalA is the 3-bar moving average of Total. Scores of 240, 260 and 340 average to
            // 280, so it trails Total and damps single-bar jumps of the 20-point steps.
            FormulaData TotalA=MA(Total,3);TotalA.Name="TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // The package holds 102 series in a fixed order: 20 BIAS, 20 flags, 40 lagged flags
            // with R1 before R2 for each k, 20 signals, then Total and TotalA. Inserting or
            // reordering entries here shifts the position at which every later series is returned.
            return new FormulaPackage(new FormulaData[]{BIAS1,BIAS2,BIAS3,BIAS4,BIAS5,BIAS6,BIAS7,BIAS8,BIAS9,BIAS10,BIAS11,BIAS12,BIAS13,BIAS14,BIAS15,BIAS16,BIAS17,BIAS18,BIAS19,BIAS20,A1,A2,A3,A4,A5,A6,A7,A8,A9,A10,A11,A12,A13,A14,A15,A16,A17,A18,A19,A20,R1A1,R2A1,R1A2,R2A2,R1A3,R2A3,R1A4,R2A4,R1A5,R2A5,R1A6,R2A6,R1A7,R2A7,R1A8,R2A8,R1A9,R2A9,R1A10,R2A10,R1A11,R2A11,R1A12,R2A12,R1A13,R2A13,R1A14,R2A14,R1A15,R2A15,R1A16,R2A16,R1A17,R2A17,R1A18,R2A18,R1A19,R2A19,R1A20,R2A20,A1Sig,A2Sig,A3Sig,A4Sig,A5Sig,A6Sig,A7Sig,A8Sig,A9Sig,A10Sig,A11Sig,A12Sig,A13Sig,A14Sig,A15Sig,A16Sig,A17Sig,A18Sig,A19Sig,A20Sig,Total,TotalA},"");
        }

    }

}
