/*
 * Builds a chart indicator from the close, high and low series. Run draws two sets of
 * standard-deviation bands around moving averages of the close, one over N1 bars and one over N2
 * bars, and shades three zones inside each set. It draws 5- and 9-bar EMAs, with the gap between
 * them shaded by which one is higher. It also draws price bars coloured in the single mode that
 * DALDARA selects. Modes 1 to 10 compare buyer and seller pressure, and modes 11 to 13 use a
 * three-state signal taken from the EMAs or the band levels. The parameter fields are the only
 * state outside Run, and Run reads them without writing them.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
  [UserCategory("HK")]
  public class DALDARA_HK_Dual_BB_Welvalio_Colors_w_5_9_EMAs_Market_Energy_Buyers_Sellers : FormulaBase
  {
    /// <summary>
    /// Period of MID, and of the STDP that widens HH, LL, HH2 and LL2, so it drives Sys3 and modes
    /// 13's colours.
    /// </summary>
    public double N1;
    /// <summary>
    /// Period of MIDb and of the STDP behind HH2b and LL2b, so it drives A3b, A7b and Sys2.
    /// </summary>
    public double N2;
    /// <summary>
    /// Multiplier on the N1 standard deviation for the inner pair HH and LL only. Those lines are
    /// drawn but feed no signal.
    /// </summary>
    public double PZ;
    /// <summary>
    /// Multiplier on the standard deviation for both outer pairs, HH2/LL2 and HH2b/LL2b. All zone
    /// levels A3 to A7b are fractions of those band widths.
    /// </summary>
    public double PZ2;
    /// <summary>
    /// Colour mode. A value of n from 1 to 10 selects the 5*n-bar pressure comparison, 11 to 13
    /// select Sys1, Sys2 or Sys3, and any other value, 1.5 included, colours no bars.
    /// </summary>
    public double DALDARA;
    /// <summary>
    /// A value of 1 measures pressure from the close against the n-bar extreme. Any other value
    /// measures the current low or high against the previous bar's n-bar extreme.
    /// </summary>
    public double TYPE;
    /// <summary>
    /// Averaging length applied to every VBuy and VSell series before the percentages are
    /// normalised.
    /// </summary>
    public double LENGTH;

    /// <summary>
    /// Each AddParam call gets a display name, three numeric strings (for example 60, 0 and 100 for
    /// N1) and FormulaParamType.DEFAULT.
    /// </summary>
    public DALDARA_HK_Dual_BB_Welvalio_Colors_w_5_9_EMAs_Market_Energy_Buyers_Sellers()
	{
		AddParam("N1", "60", "0", "100", "", FormulaParamType.DEFAULT);
		AddParam("N2", "20", "0", "100", "", FormulaParamType.DEFAULT);
		AddParam("Pz", "1", ".8", "3", "", FormulaParamType.DEFAULT);
		AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.DEFAULT);
		AddParam("DALDARA", "1", "0", "13", "", FormulaParamType.DEFAULT);
		AddParam("Type", "1", "0", "1", "", FormulaParamType.DEFAULT);
		AddParam("Length", "150", "100", "200", "", FormulaParamType.DEFAULT);
    }
    
    /// <summary>
    /// Returns a package holding 44 series, namely the band lines, zone levels, fills, both EMAs,
    /// their fills and AA1 to AA22. Intermediates such as MID, Height, Sys1 and every pressure
    /// series are computed here but not returned.
    /// </summary>
    public override FormulaPackage Run(IDataProvider DP)
    {
      // Set before any series below is built from CLOSE, HIGH or LOW.
      DataProvider = DP;

      ///Bands///
      FormulaData MID=MA(CLOSE,N1);
	  MID.Name="MID";
      // With MID 100, STDP 2 and PZ 1, HH is 102 and LL is 98.
      FormulaData HH=MID+PZ*STDP(CLOSE,N1);
	  HH.Name="HH";
	  HH.SetAttrs("width3,colorBlack");
      FormulaData LL=MID-PZ*STDP(CLOSE,N1);
	  LL.Name="LL";
	  LL.SetAttrs("width3,colorBlack");
      // With the same MID 100 and STDP 2, PZ2 of 2 gives HH2 104 and LL2 96.
      FormulaData HH2=MID+PZ2*STDP(CLOSE,N1);
	  HH2.Name="HH2";
	  HH2.SetAttrs("width3,colorBlack");
      FormulaData LL2=MID-PZ2*STDP(CLOSE,N1);
	  LL2.Name="LL2";
	  LL2.SetAttrs("width3,colorBlack");
	  
      // This is the second, shorter band set. Only its outer pair is built, and it uses PZ2 just
      // as HH2 does.
      FormulaData MIDb=MA(CLOSE,N2);
	  MIDb.Name="MIDb";
      FormulaData HH2b=MIDb+PZ2*STDP(CLOSE,N2);
	  HH2b.Name="HH2b";
	  HH2b.SetAttrs("width3,colorBlue");
      FormulaData LL2b=MIDb-PZ2*STDP(CLOSE,N2);
	  LL2b.Name="LL2b";
	  LL2b.SetAttrs("width3,colorBlue");
	  
      // Height equals 2*PZ2*STDP, so it is zero when the last N1 closes are all equal, and then
      // every A level collapses onto MID.
      FormulaData Height=HH2-LL2;
	  Height.Name="Height";
      // With LL2 96 and Height 8, A3 is 98.4, A5 is 100 and A7 is 101.6. A5 therefore sits on MID,
      // because LL2 plus half of Height is MID.
      FormulaData A3=LL2+Height*0.3;
	  A3.Name="A3";
	  A3.SetAttrs("Width2,ColorRed");
      FormulaData A5=LL2+Height*0.5;
	  A5.Name="A5";
	  A5.SetAttrs("Width3,ColorBlack");
      FormulaData A7=LL2+Height*0.7;
	  A7.Name="A7";
	  A7.SetAttrs("Width2,ColorGreen");
	  
      // The same 30/50/70 percent split is applied to the N2 band. A3b and A7b are the thresholds
      // of Sys2.
      FormulaData Heightb=HH2b-LL2b;
	  Heightb.Name="Heightb";
      FormulaData    A3b=LL2b+Heightb*0.3;
	  A3b.Name="A3b";
	  A3b.SetAttrs("Width2,ColorRed");
      FormulaData    A5b=LL2b+Heightb*0.5;
	  A5b.Name="A5b";
	  A5b.SetAttrs("Width3,ColorBlue");
      FormulaData    A7b=LL2b+Heightb*0.7;
	  A7b.Name="A7b";
	  A7b.SetAttrs("Width2,ColorGreen");
      
      // A condition of 1 fills on every bar. The three fills cover HH2 to A7, A7 to A3 and A3 to
      // LL2, so together they span the whole outer band.
      FormulaData FILL1=FILLRGN(1,HH2,A7);
	  FILL1.SetAttrs("ExtendLR,Brush#157FFF00");
      FormulaData FILL2=FILLRGN(1,A3,A7);
	  FILL2.SetAttrs("ExtendLR,Brush#15FFFF00");
      FormulaData FILL3=FILLRGN(1,A3,LL2);
	  FILL3.SetAttrs("ExtendLR,Brush#15FF0000");
	  
      // Same three zones for the N2 band, using their own brush strings.
      FormulaData FILL4=FILLRGN(1,HH2b,A7b);
	  FILL4.SetAttrs("ExtendLR,Brush#357FFF00");
      FormulaData FILL5=FILLRGN(1,A3b,A7b);
	  FILL5.SetAttrs("ExtendLR,Brush#35FFFF00");
      FormulaData FILL6=FILLRGN(1,A3b,LL2b);
	  FILL6.SetAttrs("ExtendLR,Brush#35FF0000");
	  
      // Text is switched off for all twelve band and zone lines. The fill series are not passed
      // here.
      SETTEXTVISIBLE(HH,false);
      SETTEXTVISIBLE(LL,false);
      SETTEXTVISIBLE(HH2,false);
      SETTEXTVISIBLE(LL2,false);
      SETTEXTVISIBLE(A3,false);
      SETTEXTVISIBLE(A5,false);
      SETTEXTVISIBLE(A7,false);
      SETTEXTVISIBLE(HH2b,false);
      SETTEXTVISIBLE(LL2b,false);
      SETTEXTVISIBLE(A3b,false);
      SETTEXTVISIBLE(A5b,false);
      SETTEXTVISIBLE(A7b,false);
	  
	  //EMA
      FormulaData MA1=EMA(CLOSE,5);
	  MA1.Name="MA1";
	  MA1.SetAttrs("Width2,ColorBlue");
      FormulaData MA2=EMA(CLOSE,9);
	  MA2.Name="MA2";
	  MA2.SetAttrs("Width2,ColorRed");
	  
      // MAmx and MAmn are per-bar upper and lower EMA values, used only by Sys1 and not returned.
      FormulaData MAmx=MAX(MA1,MA2);
	  MAmx.Name="MAmx";
      FormulaData MAmn=MIN(MA1,MA2);
	  MAmn.Name="MAmn";
      // The two fills use opposite strict conditions, so at most one fills on a bar, and neither
      // fills where MA1 equals MA2.
      FormulaData FILL9=FILLRGN(MA1>MA2,MA1,MA2);
	  FILL9.SetAttrs("Brush#500000FF");
      FormulaData FILL11=FILLRGN(MA2>MA1,MA2,MA1);
	  FILL11.SetAttrs("Brush#50FF0000");
	  
      SETTEXTVISIBLE(MA1,false);
      SETTEXTVISIBLE(MA2,false);
      
      //Systems
      FormulaData Sys1=IF(CLOSE>=MAmx,1,IF(CLOSE<MAmn,-1,0));
	  Sys1.Name="Sys1";
      // Sys2 applies the same test against A7b and A3b. On a zero-width N2 band A3b equals A7b, so
      // Sys2 is then only 1 or -1.
      FormulaData Sys2=IF(CLOSE>=A7b,1,IF(CLOSE<A3b,-1,0));
	  Sys2.Name="Sys2";
      // Sys3 applies the same test against the N1 levels A7 and A3. Only modes 11, 12 and 13 read
      // Sys1, Sys2 and Sys3.
      FormulaData Sys3=IF(CLOSE>=A7,1,IF(CLOSE<A3,-1,0));
	  Sys3.Name="Sys3";
      
      //Marke_Energy''Buyer'//
      FormulaData VBuy1=IF(TYPE==1,(CLOSE-LLV(LOW,5)),(LOW-REF(LLV(LOW,5),1)));
	  VBuy1.Name="VBuy1";
      FormulaData VBuy2=IF(TYPE==1,(CLOSE-LLV(LOW,10)),(LOW-REF(LLV(LOW,10),1)));
	  VBuy2.Name="VBuy2";
      FormulaData VBuy3=IF(TYPE==1,(CLOSE-LLV(LOW,15)),(LOW-REF(LLV(LOW,15),1)));
	  VBuy3.Name="VBuy3";
      FormulaData VBuy4=IF(TYPE==1,(CLOSE-LLV(LOW,20)),(LOW-REF(LLV(LOW,20),1)));
	  VBuy4.Name="VBuy4";
      FormulaData VBuy5=IF(TYPE==1,(CLOSE-LLV(LOW,25)),(LOW-REF(LLV(LOW,25),1)));
	  VBuy5.Name="VBuy5";
      FormulaData VBuy6=IF(TYPE==1,(CLOSE-LLV(LOW,30)),(LOW-REF(LLV(LOW,30),1)));
	  VBuy6.Name="VBuy6";
      FormulaData VBuy7=IF(TYPE==1,(CLOSE-LLV(LOW,35)),(LOW-REF(LLV(LOW,35),1)));
	  VBuy7.Name="VBuy7";
      FormulaData VBuy8=IF(TYPE==1,(CLOSE-LLV(LOW,40)),(LOW-REF(LLV(LOW,40),1)));
	  VBuy8.Name="VBuy8";
      FormulaData VBuy9=IF(TYPE==1,(CLOSE-LLV(LOW,45)),(LOW-REF(LLV(LOW,45),1)));
	  VBuy9.Name="VBuy9";
      FormulaData VBuy10=IF(TYPE==1,(CLOSE-LLV(LOW,50)),(LOW-REF(LLV(LOW,50),1)));
	  VBuy10.Name="VBuy10";
	  
	  //Average_Buy
      FormulaData AvgBP1=SMA(VBuy1,LENGTH);
	  AvgBP1.Name="AvgBP1";
      FormulaData AvgBP2=SMA(VBuy2,LENGTH);
	  AvgBP2.Name="AvgBP2";
      FormulaData AvgBP3=SMA(VBuy3,LENGTH);
	  AvgBP3.Name="AvgBP3";
      FormulaData AvgBP4=SMA(VBuy4,LENGTH);
	  AvgBP4.Name="AvgBP4";
      FormulaData AvgBP5=SMA(VBuy5,LENGTH);
	  AvgBP5.Name="AvgBP5";
      FormulaData AvgBP6=SMA(VBuy6,LENGTH);
	  AvgBP6.Name="AvgBP6";
      FormulaData AvgBP7=SMA(VBuy7,LENGTH);
	  AvgBP7.Name="AvgBP7";
      FormulaData AvgBP8=SMA(VBuy8,LENGTH);
	  AvgBP8.Name="AvgBP8";
      FormulaData AvgBP9=SMA(VBuy9,LENGTH);
	  AvgBP9.Name="AvgBP9";
      FormulaData AvgBP10=SMA(VBuy10,LENGTH);
	  AvgBP10.Name="AvgBP10";
  
      // Doubling the average and replacing a zero result with 1 keeps the division in BuyPCT
      // defined on flat data.
      FormulaData VarZB1=IF(2*AvgBP1==0,1,2*AvgBP1);
	  VarZB1.Name="VarZB1";
      FormulaData VarZB2=IF(2*AvgBP2==0,1,2*AvgBP2);
	  VarZB2.Name="VarZB2";
      FormulaData VarZB3=IF(2*AvgBP3==0,1,2*AvgBP3);
	  VarZB3.Name="VarZB3";
      FormulaData VarZB4=IF(2*AvgBP4==0,1,2*AvgBP4);
	  VarZB4.Name="VarZB4";
      FormulaData VarZB5=IF(2*AvgBP5==0,1,2*AvgBP5);
	  VarZB5.Name="VarZB5";
      FormulaData VarZB6=IF(2*AvgBP6==0,1,2*AvgBP6);
	  VarZB6.Name="VarZB6";
      FormulaData VarZB7=IF(2*AvgBP7==0,1,2*AvgBP7);
	  VarZB7.Name="VarZB7";
      FormulaData VarZB8=IF(2*AvgBP8==0,1,2*AvgBP8);
	  VarZB8.Name="VarZB8";
      FormulaData VarZB9=IF(2*AvgBP9==0,1,2*AvgBP9);
	  VarZB9.Name="VarZB9";
      FormulaData VarZB10=IF(2*AvgBP10==0,1,2*AvgBP10);
	  VarZB10.Name="VarZB10";
	  
      // A value equal to its average gives 50, so VBuy 5 over an average of 5 is 5/10*100. When
      // the average is zero the divisor is 1, and BuyPCT becomes VBuy*100.
      FormulaData BuyPCT1=(VBuy1/VarZB1)*100;
	  BuyPCT1.Name="BuyPCT1";
      FormulaData BuyPCT2=(VBuy2/VarZB2)*100;
	  BuyPCT2.Name="BuyPCT2";
      FormulaData BuyPCT3=(VBuy3/VarZB3)*100;
	  BuyPCT3.Name="BuyPCT3";
      FormulaData BuyPCT4=(VBuy4/VarZB4)*100;
	  BuyPCT4.Name="BuyPCT4";
      FormulaData BuyPCT5=(VBuy5/VarZB5)*100;
	  BuyPCT5.Name="BuyPCT5";
      FormulaData BuyPCT6=(VBuy6/VarZB6)*100;
	  BuyPCT6.Name="BuyPCT6";
      FormulaData BuyPCT7=(VBuy7/VarZB7)*100;
	  BuyPCT7.Name="BuyPCT7";
      FormulaData BuyPCT8=(VBuy8/VarZB8)*100;
	  BuyPCT8.Name="BuyPCT8";
      FormulaData BuyPCT9=(VBuy9/VarZB9)*100;
	  BuyPCT9.Name="BuyPCT9";
      FormulaData BuyPCT10=(VBuy10/VarZB10)*100;
	  BuyPCT10.Name="BuyPCT10";
      
      //Marke_Energy''seller''
      FormulaData VSell1=IF(TYPE==1,(HHV(HIGH,5)-CLOSE),(REF(HHV(HIGH,5),1)-HIGH));
	  VSell1.Name="VSell1";
      FormulaData VSell2=IF(TYPE==1,(HHV(HIGH,10)-CLOSE),(REF(HHV(HIGH,10),1)-HIGH));
	  VSell2.Name="VSell2";
      FormulaData VSell3=IF(TYPE==1,(HHV(HIGH,15)-CLOSE),(REF(HHV(HIGH,15),1)-HIGH));
	  VSell3.Name="VSell3";
      FormulaData VSell4=IF(TYPE==1,(HHV(HIGH,20)-CLOSE),(REF(HHV(HIGH,20),1)-HIGH));
	  VSell4.Name="VSell4";
      FormulaData VSell5=IF(TYPE==1,(HHV(HIGH,25)-CLOSE),(REF(HHV(HIGH,25),1)-HIGH));
	  VSell5.Name="VSell5";
      FormulaData VSell6=IF(TYPE==1,(HHV(HIGH,30)-CLOSE),(REF(HHV(HIGH,30),1)-HIGH));
	  VSell6.Name="VSell6";
      FormulaData VSell7=IF(TYPE==1,(HHV(HIGH,35)-CLOSE),(REF(HHV(HIGH,35),1)-HIGH));
	  VSell7.Name="VSell7";
      FormulaData VSell8=IF(TYPE==1,(HHV(HIGH,40)-CLOSE),(REF(HHV(HIGH,40),1)-HIGH));
	  VSell8.Name="VSell8";
      FormulaData VSell9=IF(TYPE==1,(HHV(HIGH,45)-CLOSE),(REF(HHV(HIGH,45),1)-HIGH));
	  VSell9.Name="VSell9";
      FormulaData VSell10=IF(TYPE==1,(HHV(HIGH,50)-CLOSE),(REF(HHV(HIGH,50),1)-HIGH));
	  VSell10.Name="VSell10";
	  
	  //Average_Sell
      FormulaData AvgSP1=SMA(VSell1,LENGTH);
	  AvgSP1.Name="AvgSP1";
      FormulaData AvgSP2=SMA(VSell2,LENGTH);
	  AvgSP2.Name="AvgSP2";
      FormulaData AvgSP3=SMA(VSell3,LENGTH);
	  AvgSP3.Name="AvgSP3";
      FormulaData AvgSP4=SMA(VSell4,LENGTH);
	  AvgSP4.Name="AvgSP4";
      FormulaData AvgSP5=SMA(VSell5,LENGTH);
	  AvgSP5.Name="AvgSP5";
      FormulaData AvgSP6=SMA(VSell6,LENGTH);
	  AvgSP6.Name="AvgSP6";
      FormulaData AvgSP7=SMA(VSell7,LENGTH);
	  AvgSP7.Name="AvgSP7";
      FormulaData AvgSP8=SMA(VSell8,LENGTH);
	  AvgSP8.Name="AvgSP8";
      FormulaData AvgSP9=SMA(VSell9,LENGTH);
	  AvgSP9.Name="AvgSP9";
      FormulaData AvgSP10=SMA(VSell10,LENGTH);
	  AvgSP10.Name="AvgSP10";
	  
      // The same zero guard is applied as for the buyer side.
      FormulaData VarZS1=IF(2*AvgSP1==0,1,2*AvgSP1);
	  VarZS1.Name="VarZS1";
      FormulaData VarZS2=IF(2*AvgSP2==0,1,2*AvgSP2);
	  VarZS2.Name="VarZS2";
      FormulaData VarZS3=IF(2*AvgSP3==0,1,2*AvgSP3);
	  VarZS3.Name="VarZS3";
      FormulaData VarZS4=IF(2*AvgSP4==0,1,2*AvgSP4);
	  VarZS4.Name="VarZS4";
      FormulaData VarZS5=IF(2*AvgSP5==0,1,2*AvgSP5);
	  VarZS5.Name="VarZS5";
      FormulaData VarZS6=IF(2*AvgSP6==0,1,2*AvgSP6);
	  VarZS6.Name="VarZS6";
      FormulaData VarZS7=IF(2*AvgSP7==0,1,2*AvgSP7);
	  VarZS7.Name="VarZS7";
      FormulaData VarZS8=IF(2*AvgSP8==0,1,2*AvgSP8);
	  VarZS8.Name="VarZS8";
      FormulaData VarZS9=IF(2*AvgSP9==0,1,2*AvgSP9);
	  VarZS9.Name="VarZS9";
      FormulaData VarZS10=IF(2*AvgSP10==0,1,2*AvgSP10);
	  VarZS10.Name="VarZS10";
	  
      // These are normalised the same way as BuyPCT. The colouring compares each SellPCT n only
      // with BuyPCT n of the same lookback.
      FormulaData SellPCT1=(VSell1/VarZS1)*100;
	  SellPCT1.Name="SellPCT1";
      FormulaData SellPCT2=(VSell2/VarZS2)*100;
	  SellPCT2.Name="SellPCT2";
      FormulaData SellPCT3=(VSell3/VarZS3)*100;
	  SellPCT3.Name="SellPCT3";
      FormulaData SellPCT4=(VSell4/VarZS4)*100;
	  SellPCT4.Name="SellPCT4";
      FormulaData SellPCT5=(VSell5/VarZS5)*100;
	  SellPCT5.Name="SellPCT5";
      FormulaData SellPCT6=(VSell6/VarZS6)*100;
	  SellPCT6.Name="SellPCT6";
      FormulaData SellPCT7=(VSell7/VarZS7)*100;
	  SellPCT7.Name="SellPCT7";
      FormulaData SellPCT8=(VSell8/VarZS8)*100;
	  SellPCT8.Name="SellPCT8";
      FormulaData SellPCT9=(VSell9/VarZS9)*100;
	  SellPCT9.Name="SellPCT9";
      FormulaData SellPCT10=(VSell10/VarZS10)*100;
	  SellPCT10.Name="SellPCT10";
      //AA_color//
      FormulaData Closeup=CLOSE>=REF(CLOSE,1);
	  Closeup.Name="Closeup";
      FormulaData CloseDn=CLOSE<REF(CLOSE,1);
	  CloseDn.Name="CloseDn";
      // For DALDARA values 1 to 10, DALDARA n picks the lookback of 5 * n bars, so DALDARA 4 compares BuyPCT4
      // with SellPCT4 over 20 bars. AA1 to AA4 split those bars by seller dominance (Buy < Sell)
      // against buyer dominance (Buy >= Sell) and by up or down close. At most one of the four is
      // non-NaN per bar. DALDARA 0 matches no branch here or below, so no bars are coloured.
      FormulaData AA1=IF(DALDARA==1 & (BuyPCT1<SellPCT1) &(Closeup),STOCK,IF(DALDARA==2 & (BuyPCT2<SellPCT2) &(Closeup),STOCK,IF(DALDARA==3 & (BuyPCT3<SellPCT3) &(Closeup),STOCK,IF(DALDARA==4 & (BuyPCT4<SellPCT4) &(Closeup),STOCK,IF(DALDARA==5 & (BuyPCT5<SellPCT5) &(Closeup),STOCK,IF(DALDARA==6 & (BuyPCT6<SellPCT6) &(Closeup),STOCK,IF(DALDARA==7 & (BuyPCT7<SellPCT7) &(Closeup),STOCK,IF(DALDARA==8 & (BuyPCT8<SellPCT8) &(Closeup),STOCK,IF(DALDARA==9 & (BuyPCT9<SellPCT9) &(Closeup),STOCK,IF(DALDARA==10 & (BuyPCT10<SellPCT10) &(Closeup),STOCK,double.NaN))))))))));
	  AA1.Name="AA1";
	  AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
      // Seller-dominant bars with a down close. These match AA1's conditions except that CloseDn
      // replaces Closeup, and the brush is filled in the line colour instead of white.
      FormulaData AA2=IF(DALDARA==1 & (BuyPCT1<SellPCT1) &(CloseDn),STOCK,IF(DALDARA==2 & (BuyPCT2<SellPCT2) &(CloseDn),STOCK,IF(DALDARA==3 & (BuyPCT3<SellPCT3) &(CloseDn),STOCK,IF(DALDARA==4 & (BuyPCT4<SellPCT4) &(CloseDn),STOCK,IF(DALDARA==5 & (BuyPCT5<SellPCT5) &(CloseDn),STOCK,IF(DALDARA==6 & (BuyPCT6<SellPCT6) &(CloseDn),STOCK,IF(DALDARA==7 & (BuyPCT7<SellPCT7) &(CloseDn),STOCK,IF(DALDARA==8 & (BuyPCT8<SellPCT8) &(CloseDn),STOCK,IF(DALDARA==9 & (BuyPCT9<SellPCT9) &(CloseDn),STOCK,IF(DALDARA==10 & (BuyPCT10<SellPCT10) &(CloseDn),STOCK,double.NaN))))))))));
	  AA2.Name="AA2";
	  AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
      // Buyer-dominant bars use >=, so a bar where the two percentages tie is coloured as
      // buyer-dominant.
      FormulaData AA3=IF(DALDARA==1 & (BuyPCT1>=SellPCT1) & (Closeup),STOCK,IF(DALDARA==2 & (BuyPCT2>=SellPCT2)&(Closeup),STOCK,IF(DALDARA==3 & (BuyPCT3>=SellPCT3)&(Closeup),STOCK,IF(DALDARA==4 & (BuyPCT4>=SellPCT4)&(Closeup),STOCK,IF(DALDARA==5 & (BuyPCT5>=SellPCT5)&(Closeup),STOCK,IF(DALDARA==6 & (BuyPCT6>=SellPCT6)&(Closeup),STOCK,IF(DALDARA==7 & (BuyPCT7>=SellPCT7)&(Closeup),STOCK,IF(DALDARA==8 & (BuyPCT8>=SellPCT8)&(Closeup),STOCK,IF(DALDARA==9 & (BuyPCT9>=SellPCT9)&(Closeup),STOCK,IF(DALDARA==10 & (BuyPCT10>=SellPCT10)&(Closeup),STOCK,double.NaN))))))))));
	  AA3.Name="AA3";
	  AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
      // Buyer-dominant bars with a down close, drawn with a filled brush in the same colour as
      // AA3's line.
      FormulaData AA4=IF(DALDARA==1 & (BuyPCT1>=SellPCT1) & (CloseDn),STOCK,IF(DALDARA==2 & (BuyPCT2>=SellPCT2)&(CloseDn),STOCK,IF(DALDARA==3 & (BuyPCT3>=SellPCT3)&(CloseDn),STOCK,IF(DALDARA==4 & (BuyPCT4>=SellPCT4)&(CloseDn),STOCK,IF(DALDARA==5 & (BuyPCT5>=SellPCT5)&(CloseDn),STOCK,IF(DALDARA==6 & (BuyPCT6>=SellPCT6)&(CloseDn),STOCK,IF(DALDARA==7 & (BuyPCT7>=SellPCT7)&(CloseDn),STOCK,IF(DALDARA==8 & (BuyPCT8>=SellPCT8)&(CloseDn),STOCK,IF(DALDARA==9 & (BuyPCT9>=SellPCT9)&(CloseDn),STOCK,IF(DALDARA==10 & (BuyPCT10>=SellPCT10)&(CloseDn),STOCK,double.NaN))))))))));
	  AA4.Name="AA4";
	  AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
	  
      // DALDARA 11 colours by Sys1, the EMA system. The six series cover the states -1, 1 and 0, each
      // split by up or down close, so at most one of them is non-NaN per bar.
      FormulaData AA5=IF(DALDARA==11 & (Sys1==-1)&(Closeup),STOCK,double.NaN);
	  AA5.Name="AA5";
	  AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
      FormulaData AA6=IF(DALDARA==11 & (Sys1==-1)&(CloseDn),STOCK,double.NaN);
	  AA6.Name="AA6";
	  AA6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
      FormulaData AA7=IF(DALDARA==11 & (Sys1==1)&(Closeup),STOCK,double.NaN);
	  AA7.Name="AA7";
	  AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
      FormulaData AA8=IF(DALDARA==11 & (Sys1==1)&(CloseDn),STOCK,double.NaN);
	  AA8.Name="AA8";
	  AA8.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
      // In C#, == binds tighter than &, so this condition still reads as DALDARA==11 and Sys1==0
      // and Closeup without extra parentheses.
      FormulaData AA9=IF(DALDARA==11 & Sys1==0&(Closeup),STOCK,double.NaN);
	  AA9.Name="AA9";
	  AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
      FormulaData AA10=IF(DALDARA==11 & Sys1==0&(CloseDn),STOCK,double.NaN);
	  AA10.Name="AA10";
	  AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
	  
      // DALDARA 12 uses the same six-way split, driven by Sys2 on the N2 band levels.
      FormulaData AA11=IF((DALDARA==12 & (Sys2==-1)&(Closeup)),STOCK,double.NaN);
	  AA11.Name="AA11";
	  AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
      FormulaData AA12=IF((DALDARA==12 & (Sys2==-1)&(CloseDn)),STOCK,double.NaN);
	  AA12.Name="AA12";
	  AA12.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
      FormulaData AA13=IF((DALDARA==12 & (Sys2==1)&(Closeup)),STOCK,double.NaN);
	  AA13.Name="AA13";
	  AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
      FormulaData AA14=IF((DALDARA==12 & (Sys2==1)&(CloseDn)),STOCK,double.NaN);
	  AA14.Name="AA14";
	  AA14.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
      FormulaData AA15=IF(DALDARA==12 & Sys2==0&(Closeup),STOCK,double.NaN);
	  AA15.Name="AA15";
	  AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
      FormulaData AA16=IF(DALDARA==12 & Sys2==0&(CloseDn),STOCK,double.NaN);
	  AA16.Name="AA16";
	  AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
	  
      // DALDARA 13 uses the same six-way split, driven by Sys3 on the N1 band levels.
      FormulaData AA17=IF(DALDARA==13 & (Sys3==-1)&(Closeup),STOCK,double.NaN);
	  AA17.Name="AA17";
	  AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
      FormulaData AA18=IF(DALDARA==13 & (Sys3==-1)&(CloseDn),STOCK,double.NaN);
	  AA18.Name="AA18";
	  AA18.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
      FormulaData AA19=IF(DALDARA==13 & (Sys3==1)&(Closeup),STOCK,double.NaN);
	  AA19.Name="AA19";
	  AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
      FormulaData AA20=IF(DALDARA==13 & (Sys3==1)&(CloseDn),STOCK,double.NaN);
	  AA20.Name="AA20";
	  AA20.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
      FormulaData AA21=IF(DALDARA==13 & Sys3==0&(Closeup),STOCK,double.NaN);
	  AA21.Name="AA21";
	  AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
      FormulaData AA22=IF(DALDARA==13 & Sys3==0&(CloseDn),STOCK,double.NaN);
	  AA22.Name="AA22";
	  AA22.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
      // Text is switched off for every coloured-bar series, matching the band and EMA lines.
      SETTEXTVISIBLE(AA1,false);
      SETTEXTVISIBLE(AA2,false);
      SETTEXTVISIBLE(AA3,false);
      SETTEXTVISIBLE(AA4,false);
      SETTEXTVISIBLE(AA5,false);
      SETTEXTVISIBLE(AA6,false);
      SETTEXTVISIBLE(AA7,false);
      SETTEXTVISIBLE(AA8,false);
      SETTEXTVISIBLE(AA9,false);
      SETTEXTVISIBLE(AA10,false);
      SETTEXTVISIBLE(AA11,false);
      SETTEXTVISIBLE(AA12,false);
      SETTEXTVISIBLE(AA13,false);
      SETTEXTVISIBLE(AA14,false);
      SETTEXTVISIBLE(AA15,false);
      SETTEXTVISIBLE(AA16,false);
      SETTEXTVISIBLE(AA17,false);
      SETTEXTVISIBLE(AA18,false);
      SETTEXTVISIBLE(AA19,false);
      SETTEXTVISIBLE(AA20,false);
      SETTEXTVISIBLE(AA21,false);
      SETTEXTVISIBLE(AA22,false);
      
      // The series are listed as band lines, zone levels, band fills, EMAs and their fills, and
      // then AA1 to AA22.
      return new FormulaPackage(new FormulaData[]{
HH, LL, HH2, LL2, HH2b, LL2b, A3, A5, A7, A3b, A5b, A7b,
 FILL1, FILL2, FILL3, FILL4, FILL5, FILL6, MA1, MA2, FILL9, FILL11, AA1, AA2, AA3, AA4,
 AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20,
 AA21, AA22}, "");
    }
    
    /// <summary>
    /// Name returned for the indicator, regardless of the parameter values.
    /// </summary>
    public override string LongName
    {
      get
      {
        return "Bands";
      }
    }
    
    /// <summary>
    /// An empty description is returned.
    /// </summary>
    public override string Description
    {
      get
      {
        return "";
      }
    }
  }
}
