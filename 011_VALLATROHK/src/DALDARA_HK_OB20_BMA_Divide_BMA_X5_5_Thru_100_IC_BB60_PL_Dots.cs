/*
 * Draws an overlay made of three groups of lines. The first is two pairs of deviation bands around
 * a lagged average of (H+L+C)/3. The second is Tenkan, Kijun, Chikou and two Senkou lines, with
 * shaded fills between them. The third is a pair of short lagged averages with their own fill. Run
 * also builds thirty two-pole Butterworth filters of the open-close midpoint, pairs them into
 * twenty 0-or-1 flags and sums them into Total. The DALDARA parameter then picks one rule that
 * colours each bar through sixteen series, AA1 to AA16. Each of those holds STOCK where its test
 * passes and NaN elsewhere, and all drawable series come back in one FormulaPackage.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class DALDARA_HK_OB20_BMA_Divide_BMA_X5_5_Thru_100_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Lookback in bars for both the average behind MID and the population deviation that sizes
        /// the four bands.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Inner band width in deviations. With MID at 100 and a deviation of 2, the default of 1
        /// puts HL at 102 and LL at 98.
        /// </summary>
        public double P1;
        /// <summary>
        /// Outer band width in deviations. With the same numbers, the default of 2 puts HL2 at 104
        /// and LL2 at 96.
        /// </summary>
        public double P2;
        /// <summary>
        /// Lookback for the highest high and lowest low whose midpoint is Tenkan.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Used in four ways: as the Kijun lookback, the Chikou forward read, the Senkou shift, and
        /// half the SenkouB lookback. With the default 26, SenkouB spans 52 bars and is shifted by
        /// 26.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Only zero hides Chikou, by making it NaN on every bar. Any other value, not just 1,
        /// draws it.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Compared with == against whole numbers in every colour test, so a fractional value such
        /// as 2.5 matches none of them and leaves every bar uncoloured.
        /// </summary>
        public double DALDARA;


        /// <summary>
        /// Registers seven parameters whose names match the fields above apart from letter case,
        /// for example TenkanPeriod for TENKANPERIOD.
        /// </summary>
        public DALDARA_HK_OB20_BMA_Divide_BMA_X5_5_Thru_100_IC_BB60_PL_Dots()
        {
            // The arguments are name, default, minimum and maximum. DALDARA ranges from 0 to 23.
            // Values 1 to 21 select a filter comparison, 22 selects the short averages, 23 selects
            // Tenkan and Kijun, and 0 colours no bars.
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.General);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.General);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.General);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.General);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.General);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.General);
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.General);
         }

        /// <summary>
        /// Run writes no fields. Every series is a local, so each call rebuilds the whole set from
        /// DP and the current field values.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
         // The provider is assigned before any series is built, because everything below draws on
         // H, L, C, OPEN and CLOSE.
         DataProvider = DP;
         {
             // REF(...,1) shifts the average back one bar. With BBN at 60, bar i gets the mean
             // typical price of bars i-60 to i-1, so the current bar never feeds its own centre
             // line.
             FormulaData MID   = REF(MA((H+L+C)/3,BBN),1); ;
             MID.Name = ("MID");
             MID.SetAttrs ("Width3,ColorBlue");
             // The deviation is STDP of CLOSE over BBN bars ending at the current bar and is not
             // shifted. The bands are centred on the previous bar's average but sized by the
             // current window.
             FormulaData HL    = MID+P1* STDP(CLOSE,BBN); ;
             HL.Name = ("HL");
             HL.SetAttrs ("Width2,ColorBlack");
             FormulaData LL    = MID-P1* STDP(CLOSE,BBN); ;
             LL.Name = ("LL");
             LL.SetAttrs ("Width2,ColorBlack");
             FormulaData HL2   = MID+P2* STDP(CLOSE,BBN); ;
             HL2.Name = ("HL2");
             HL2.SetAttrs ("Width2,ColorBlack");
             FormulaData LL2   = MID-P2* STDP(CLOSE,BBN); ;
             LL2.Name = ("LL2");
             LL2.SetAttrs ("Width2,ColorBlack");

             SETTEXTVISIBLE (MID, false);
             SETTEXTVISIBLE (HL, false);
             SETTEXTVISIBLE (LL, false);
             SETTEXTVISIBLE (HL2, false);
             SETTEXTVISIBLE (LL2, false);

             // Midpoint of the range. If the highest high over TENKANPERIOD bars is 110 and the
             // lowest low is 100, Tenkan is 105.
             FormulaData Tenkan
                  =(HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2; ;
             Tenkan.Name = ("Tenkan");
             Tenkan.SetAttrs ("ColorCyan");
             FormulaData Kijun
                  =(HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2; ;
             Kijun.Name = ("Kijun");
             Kijun.SetAttrs ("ColorMagenta");
             FormulaData Chikou
                  =IF(CHIKOU_PLT==0,double.NaN,REF(C,-KIJUNPERIOD)); ;
             Chikou.Name = ("Chikou");
             Chikou.SetAttrs ("ColorBlack");
             FormulaData MnTK
                  =MIN(Tenkan,Kijun); ;
             MnTK.Name = ("MnTK");
             FormulaData MxTK
                  =MAX(Tenkan,Kijun); ;
             MxTK.Name = ("MxTK");
             FormulaData BLTK
                  =Tenkan>=Kijun; ;
             BLTK.Name = ("BLTK");
             FormulaData BRTK
                  =Tenkan<Kijun; ;
             BRTK.Name = ("BRTK");
             FormulaData SenkouA
                  =REF((Tenkan+Kijun)/2,KIJUNPERIOD); ;
             SenkouA.Name = ("SenkouA");
             SenkouA.SetAttrs ("colorBlue");
             FormulaData SenkouB
                  =REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD); ;
             SenkouB.Name = ("SenkouB");
             SenkouB.SetAttrs ("Colorred");
             FormulaData MnSAB
                  =MIN(SenkouA,SenkouB); ;
             MnSAB.Name = ("MnSAB");
             FormulaData MxSAB
                  =MAX(SenkouA,SenkouB); ;
             MxSAB.Name = ("MxSAB");
             FormulaData BLSAB
                  =SenkouA>=SenkouB; ;
             BLSAB.Name = ("BLSAB");
             FormulaData BRSAB
                  =SenkouA<SenkouB; ;
             BRSAB.Name = ("BRSAB");
             FormulaData FMnSAB
                  =FILLRGN(MnTK>MxSAB,MnTK,MxSAB); ;
             FMnSAB.SetAttrs ("Brush#307FFF00");
             FormulaData FMxSAB
                  =FILLRGN(MxTK<MnSAB,MxTK,MnSAB); ;
             FMxSAB.SetAttrs ("Brush#30F4A460");
             FormulaData FBLSAB
                  =FILLRGN(SenkouA>SenkouB,SenkouA,SenkouB); ;
             FBLSAB.SetAttrs ("Brush#300000FF");
             FormulaData FBRSAB
                  =FILLRGN(SenkouB>SenkouA,SenkouA,SenkouB); ;
             FBRSAB.SetAttrs ("Brush#30FF0000");
             FormulaData TKBL
                  =FILLRGN(Tenkan>Kijun,Tenkan,Kijun); ;
             TKBL.SetAttrs ("Brush#3500FFFF");
             FormulaData TKBR
                  =FILLRGN(Kijun>Tenkan,Tenkan,Kijun); ;
             TKBR.SetAttrs ("Brush#30FF00FF");

             SETTEXTVISIBLE ( Tenkan,false);
             SETTEXTVISIBLE ( Kijun,false);
             SETTEXTVISIBLE ( Chikou,false);
             SETTEXTVISIBLE ( SenkouA,false);
             SETTEXTVISIBLE ( SenkouB,false);

             FormulaData DD
                         =REF(MA((H+L+C)/3,3),1); ;
             DD.Name = ("DD");
             DD.SetAttrs ("Width2,ColorDarkGreen");
             FormulaData DD1
                         =REF(DD,1); ;
             DD1.Name = ("DD1");
             DD1.SetAttrs ("Width2,ColorDarkGreen");
             FormulaData WD
                         =REF(MA((H+L+C)/3,15),1); ;
             WD.Name = ("WD");
             WD.SetAttrs ("Width3,ColorRed");
             // PLmx and PLmn are the upper and lower of DD and DD1. They serve as the DALDARA 22 zone
             // bounds and are not drawn themselves.
             FormulaData PLmx
                         =MAX(DD,DD1); ;
             PLmx.Name = ("PLmx");
             FormulaData PLmn
                         =MIN(DD,DD1); ;
             PLmn.Name = ("PLmn");

             SETTEXTVISIBLE (DD, false);
             SETTEXTVISIBLE (DD1, false);
             SETTEXTVISIBLE (WD, false);
             // FU and FD split by the direction of DD against DD1. Equal values give neither fill.
             FormulaData FU   =FILLRGN(DD>DD1,DD,DD1); ;
             FU.SetAttrs ("Brush#5000FF00");
             FormulaData FD   =FILLRGN(DD<DD1,DD,DD1); ;
             FD.SetAttrs ("Brush#80008000");

             FormulaData B1
                   =BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,5); ;
             B1.Name = ("B1");
             FormulaData B2
                   =BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,10); ;
             B2.Name = ("B2");
             FormulaData B3
                   =BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,15); ;
             B3.Name = ("B3");
             FormulaData B4
                   =BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,20); ;
             B4.Name = ("B4");
             FormulaData B5
                   =BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,25); ;
             B5.Name = ("B5");
             FormulaData B6
                   =BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,30); ;
             B6.Name = ("B6");
             FormulaData B7
                   =BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,35); ;
             B7.Name = ("B7");
             FormulaData B8
                   =BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,40); ;
             B8.Name = ("B8");
             FormulaData B9
                   =BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,45); ;
             B9.Name = ("B9");
             FormulaData B10
                   =BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,50); ;
             B10.Name = ("B10");
             FormulaData B11
                   =BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,55); ;
             B11.Name = ("B11");
             FormulaData B12
                   =BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,60); ;
             B12.Name = ("B12");
             FormulaData B13
                   =BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,65); ;
             B13.Name = ("B13");
             FormulaData B14
                   =BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,70); ;
             B14.Name = ("B14");
             FormulaData B15
                   =BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,75); ;
             B15.Name = ("B15");
             FormulaData B16
                   =BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,80); ;
             B16.Name = ("B16");
             FormulaData B17
                   =BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,85); ;
             B17.Name = ("B17");
             FormulaData B18
                   =BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,90); ;
             B18.Name = ("B18");
             FormulaData B19
                   =BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,95); ;
             B19.Name = ("B19");
             FormulaData B20
                   =BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,100); ;
             B20.Name = ("B20");
             FormulaData B21
                   =BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,110); ;
             B21.Name = ("B21");
             FormulaData B22
                   =BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,120); ;
             B22.Name = ("B22");
             FormulaData B23
                   =BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,130); ;
             B23.Name = ("B23");
             FormulaData B24
                   =BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,140); ;
             B24.Name = ("B24");
             FormulaData B25
                   =BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,150); ;
             B25.Name = ("B25");
             FormulaData B26
                   =BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,160); ;
             B26.Name = ("B26");
             FormulaData B27
                   =BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,170); ;
             B27.Name = ("B27");
             FormulaData B28
                   =BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,180); ;
             B28.Name = ("B28");
             FormulaData B29
                   =BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,190); ;
             B29.Name = ("B29");
             FormulaData B30
                   =BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,200); ;
             B30.Name = ("B30");
             FormulaData A1
                   =IF(B1/B2>1,1,0); ;
             A1.Name = ("A1");
             FormulaData A2
                   =IF(B2/B4>1,1,0); ;
             A2.Name = ("A2");
             FormulaData A3
                   =IF(B3/B6>1,1,0); ;
             A3.Name = ("A3");
             FormulaData A4
                   =IF(B4/B8>1,1,0); ;
             A4.Name = ("A4");
             FormulaData A5
                   =IF(B5/B10>1,1,0); ;
             A5.Name = ("A5");
             FormulaData A6
                   =IF(B6/B12>1,1,0); ;
             A6.Name = ("A6");
             FormulaData A7
                   =IF(B7/B14>1,1,0); ;
             A7.Name = ("A7");
             FormulaData A8
                   =IF(B8/B16>1,1,0); ;
             A8.Name = ("A8");
             FormulaData A9
                   =IF(B9/B18>1,1,0); ;
             A9.Name = ("A9");
             FormulaData A10
                   =IF(B10/B20>1,1,0); ;
             A10.Name = ("A10");
             FormulaData A11
                   =IF(B11/B21>1,1,0); ;
             A11.Name = ("A11");
             FormulaData A12
                   =IF(B12/B22>1,1,0); ;
             A12.Name = ("A12");
             FormulaData A13
                   =IF(B13/B23>1,1,0); ;
             A13.Name = ("A13");
             FormulaData A14
                   =IF(B14/B24>1,1,0); ;
             A14.Name = ("A14");
             FormulaData A15
                   =IF(B15/B25>1,1,0); ;
             A15.Name = ("A15");
             FormulaData A16
                   =IF(B16/B26>1,1,0); ;
             A16.Name = ("A16");
             FormulaData A17
                   =IF(B17/B27>1,1,0); ;
             A17.Name = ("A17");
             FormulaData A18
                   =IF(B18/B28>1,1,0); ;
             A18.Name = ("A18");
             FormulaData A19
                   =IF(B19/B29>1,1,0); ;
             A19.Name = ("A19");
             FormulaData A20
                   =IF(B20/B30>1,1,0); ;
             A20.Name = ("A20");
             // Total counts how many of the 20 pairs have the shorter filter on top, so it runs
             // from 0 to 20. DALDARA 1 compares it with the previous bar, not with a fixed level.
             FormulaData Total
                   =A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20; ;
             Total.Name = ("Total");
             Total.SetAttrs ("Width3,ColorBlack");
             FormulaData TotalA
                        =MA(Total,5); ;
             TotalA.Name = ("TotalA");
             TotalA.SetAttrs ("Width3,ColorRed");
             FormulaData Closeup
                          =CLOSE>=REF(CLOSE,1); ;
             Closeup.Name = ("Closeup");
             FormulaData CloseDn
                          =CLOSE<REF(CLOSE,1); ;
             CloseDn.Name = ("CloseDn");

             // Only one of the 21 branches can match on a bar, because DALDARA selects it. DALDARA 1 tests
             // whether Total fell from the previous bar. DALDARA n from 2 to 21 tests A(n-1), so DALDARA 2
             // reads A1 and DALDARA 21 reads A20. Here the short filter is not above the long one. Any
             // other DALDARA value gives NaN and draws no bar.
             FormulaData AA1
             =IF( DALDARA==1 & Total< REF(Total,1) & Closeup,STOCK,
            IF( DALDARA==2 & A1==0 & Closeup,STOCK,
           IF( DALDARA==3 & A2==0 & Closeup,STOCK,
          IF( DALDARA==4 & A3==0 & Closeup,STOCK,
         IF( DALDARA==5 & A4==0 & Closeup,STOCK,
        IF( DALDARA==6 & A5==0 & Closeup,STOCK,
       IF( DALDARA==7 & A6==0 & Closeup,STOCK,
      IF( DALDARA==8 & A7==0 & Closeup,STOCK,
     IF( DALDARA==9 & A8==0 & Closeup,STOCK,
    IF( DALDARA==10 & A9==0 & Closeup,STOCK,
   IF( DALDARA==11 & A10==0 & Closeup,STOCK,
  IF( DALDARA==12 & A11==0 & Closeup,STOCK,
 IF( DALDARA==13 & A12==0 & Closeup,STOCK,
IF( DALDARA==14 & A13==0 & Closeup,STOCK,
IF( DALDARA==15 & A14==0 & Closeup,STOCK,
IF( DALDARA==16 & A15==0 & Closeup,STOCK,
IF( DALDARA==17 & A16==0 & Closeup,STOCK,
IF( DALDARA==18 & A17==0 & Closeup,STOCK,
IF( DALDARA==19 & A18==0 & Closeup,STOCK,
IF( DALDARA==20 & A19==0 & Closeup,STOCK,
IF( DALDARA==21 & A20==0 & Closeup,STOCK,double.NaN))))))))))))))))))))); ;
             AA1.Name = ("AA1");
             // AA1 and AA2 share the DarkRed colour and differ only in brush. White marks an up
             // close and DarkRed a down close, and the blue pair AA3 and AA4 follows the same
             // scheme.
             AA1.SetAttrs ("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

             // These are the same 21 tests as AA1 but gated by CloseDn, so on any bar at most one
             // of AA1 and AA2 holds STOCK. With DALDARA 5, A4 at 0 and a falling close, the bar
             // goes here.
             FormulaData AA2
             =IF( DALDARA==1 & Total<REF(Total,1) & CloseDn,STOCK,
            IF( DALDARA==2 & A1==0 & CloseDn,STOCK,
           IF( DALDARA==3 & A2==0 & CloseDn,STOCK,
          IF( DALDARA==4 & A3==0 & CloseDn,STOCK,
         IF( DALDARA==5 & A4==0 & CloseDn,STOCK,
        IF( DALDARA==6 & A5==0 & CloseDn,STOCK,
       IF( DALDARA==7 & A6==0 & CloseDn,STOCK,
      IF( DALDARA==8 & A7==0 & CloseDn,STOCK,
     IF( DALDARA==9 & A8==0 & CloseDn,STOCK,
    IF( DALDARA==10 & A9==0 & CloseDn,STOCK,
   IF ( DALDARA==11 & A10==0 & CloseDn,STOCK,
  IF( DALDARA==12 & A11==0 & CloseDn,STOCK,
 IF( DALDARA==13 & A12==0 & CloseDn,STOCK,
IF( DALDARA==14 & A13==0 & CloseDn,STOCK,
IF( DALDARA==15 & A14==0 & CloseDn,STOCK,
IF( DALDARA==16 & A15==0 & CloseDn,STOCK,
IF( DALDARA==17 & A16==0 & CloseDn,STOCK,
IF( DALDARA==18 & A17==0 & CloseDn,STOCK,
IF( DALDARA==19 & A18==0 & CloseDn,STOCK,
IF( DALDARA==20 & A19==0 & CloseDn,STOCK,
IF( DALDARA==21 & A20==0 & CloseDn,STOCK,double.NaN))))))))))))))))))))); ;
             AA2.Name = ("AA2");
             AA2.SetAttrs ("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

             // These are the complements of AA1 and AA2. Total held or rose, or A(n-1) is 1. So
             // for DALDARA 1 to 21, every bar with a valid previous close lands in exactly one of AA1
             // to AA4.
             FormulaData AA3
             =IF(DALDARA==1 & Total>=REF(Total,1) & Closeup,STOCK,
            IF( DALDARA==2 & A1==1 & Closeup,STOCK,
           IF( DALDARA==3 & A2==1 & Closeup,STOCK,
          IF( DALDARA==4 & A3==1 & Closeup,STOCK,
         IF( DALDARA==5 & A4==1 & Closeup,STOCK,
        IF( DALDARA==6 & A5==1 & Closeup,STOCK,
       IF( DALDARA==7 & A6==1 & Closeup,STOCK,
      IF( DALDARA==8 & A7==1 & Closeup,STOCK,
     IF( DALDARA==9 & A8==1 & Closeup,STOCK,
    IF( DALDARA==10 & A9==1 & Closeup,STOCK,
   IF( DALDARA==11 & A10==1 & Closeup,STOCK,
  IF ( DALDARA==12 & A11==1 & Closeup,STOCK,
 IF( DALDARA==13 & A12==1 & Closeup,STOCK,
IF( DALDARA==14 & A13==1 & Closeup,STOCK,
IF( DALDARA==15 & A14==1 & Closeup,STOCK,
IF( DALDARA==16 & A15==1 & Closeup,STOCK,
IF( DALDARA==17 & A16==1 & Closeup,STOCK,
IF( DALDARA==18 & A17==1 & Closeup,STOCK,
IF( DALDARA==19 & A18==1 & Closeup,STOCK,
IF( DALDARA==20 & A19==1 & Closeup,STOCK,
IF( DALDARA==21 & A20==1 & Closeup,STOCK,double.NaN))))))))))))))))))))); ;
             AA3.Name = ("AA3");
             AA3.SetAttrs ("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
             // With DALDARA 1, a Total of 12 after 11 and a lower close, the bar lands here. An
             // unchanged Total of 12 also counts, since the test is >=.
             FormulaData AA4
             =IF( DALDARA==1 & Total>=REF(Total,1) & CloseDn,STOCK,
            IF( DALDARA==2 & A1==1 & CloseDn,STOCK,
           IF( DALDARA==3 & A2==1 & CloseDn,STOCK,
          IF( DALDARA==4 & A3==1 & CloseDn,STOCK,
         IF( DALDARA==5 & A4==1 & CloseDn,STOCK,
        IF( DALDARA==6 & A5==1 & CloseDn,STOCK,
       IF( DALDARA==7 & A6==1 & CloseDn,STOCK,
      IF( DALDARA==8 & A7==1 & CloseDn,STOCK,
     IF( DALDARA==9 & A8==1 & CloseDn,STOCK,
    IF( DALDARA==10 & A9==1 & CloseDn,STOCK,
   IF( DALDARA==11 & A10==1 & CloseDn,STOCK,
  IF( DALDARA==12 & A11==1 & CloseDn,STOCK,
 IF( DALDARA==13 & A12==1 & CloseDn,STOCK,
IF( DALDARA==14 & A13==1 & CloseDn,STOCK,
IF( DALDARA==15 & A14==1 & CloseDn,STOCK,
IF( DALDARA==16 & A15==1 & CloseDn,STOCK,
IF( DALDARA==17 & A16==1 & CloseDn,STOCK,
IF( DALDARA==18 & A17==1 & CloseDn,STOCK,
IF( DALDARA==19 & A18==1 & CloseDn,STOCK,
IF( DALDARA==20 & A19==1 & CloseDn,STOCK,
IF( DALDARA==21 & A20==1 & CloseDn,STOCK,double.NaN))))))))))))))))))))); ;
             AA4.Name = ("AA4");
             AA4.SetAttrs ("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
             // DALDARA 22 places the close against the two latest short averages, PLmn and PLmx. Below
             // both is red, at or above the upper is blue, strictly between is gold. A close
             // exactly equal to PLmn while PLmn is below PLmx matches none of the three, so that
             // bar gets no colour.
             FormulaData AA5
            =IF(DALDARA==22 & CLOSE<PLmn & Closeup,STOCK,double.NaN); ;
             AA5.Name = ("AA5");
             AA5.SetAttrs ("width2,MONOSTOCK,BRUSHWhite,COLORRed");
             // AA5 and AA6 split the red zone by close direction, as the other pairs below split
             // the blue and gold zones.
             FormulaData AA6
            =IF(DALDARA==22 & CLOSE<PLmn & CloseDn,STOCK,double.NaN); ;
             AA6.Name = ("AA6");
             AA6.SetAttrs ("width2,MONOSTOCK,BRUSHRed,COLORRed");
             // The upper bound is inclusive, so a close exactly at PLmx is blue. When DD equals
             // DD1, the gold test cannot pass and every close is either red or blue.
             FormulaData AA7
            =IF(DALDARA==22 & CLOSE>=PLmx & Closeup,STOCK,double.NaN); ;
             AA7.Name = ("AA7");
             AA7.SetAttrs ("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
             FormulaData AA8
            =IF(DALDARA==22 & CLOSE>=PLmx & CloseDn,STOCK,double.NaN); ;
             AA8.Name = ("AA8");
             AA8.SetAttrs ("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
             // With DD 101 and DD1 99, PLmn is 99 and PLmx is 101. A close of 98 is red, 101 is
             // blue, and 99 or 100 is gold, because this test's lower bound is inclusive.
             FormulaData AA9
            =IF(DALDARA==22 & CLOSE>=PLmn & CLOSE<PLmx & Closeup,STOCK,double.NaN); ;
             AA9.Name = ("AA9");
             AA9.SetAttrs ("width2,MONOSTOCK,BRUSHWhite,COLORGold");
             FormulaData AA10
            =IF(DALDARA==22 & CLOSE>=PLmn & CLOSE<PLmx & CloseDn,STOCK,double.NaN); ;
             AA10.Name = ("AA10");
             AA10.SetAttrs ("width2,MONOSTOCK,BRUSHGold,COLORGold");
             // DALDARA 23 uses the same three zones, but the bounds are the lower and upper of Tenkan
             // and Kijun. The strict and inclusive comparisons match those of DALDARA 22.
             FormulaData AA11
            =IF(DALDARA==23 & CLOSE<MnTK & Closeup,STOCK,double.NaN); ;
             AA11.Name = ("AA11");
             AA11.SetAttrs ("width2,MONOSTOCK,BRUSHWhite,COLORRed");
             // Same split as AA6, with MnTK in place of PLmn.
             FormulaData AA12
            =IF(DALDARA==23 & CLOSE<MnTK & CloseDn,STOCK,double.NaN); ;
             AA12.Name = ("AA12");
             AA12.SetAttrs ("width2,MONOSTOCK,BRUSHRed,COLORRed");
             // With Tenkan equal to Kijun, MnTK equals MxTK and the gold tests of AA15 and AA16
             // cannot pass.
             FormulaData AA13
            =IF(DALDARA==23 & CLOSE>=MxTK & Closeup,STOCK,double.NaN); ;
             AA13.Name = ("AA13");
             AA13.SetAttrs ("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
             FormulaData AA14
            =IF(DALDARA==23 & CLOSE>=MxTK & CloseDn,STOCK,double.NaN); ;
             AA14.Name = ("AA14");
             AA14.SetAttrs ("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
             // With Tenkan 105 and Kijun 102, MnTK is 102 and MxTK is 105. A close of 101.5 is
             // red, 102 or 104 is gold, and 105 is blue.
             FormulaData AA15   =IF(DALDARA==23 & CLOSE>=MnTK & CLOSE<MxTK & Closeup,STOCK,double.NaN); ;
             AA15.Name = ("AA15");
             AA15.SetAttrs ("width2,MONOSTOCK,BRUSHWhite,COLORGold");
             FormulaData AA16   =IF(DALDARA==23 & CLOSE>=MnTK & CLOSE<MxTK & CloseDn,STOCK,double.NaN); ;
             AA16.Name = ("AA16");
             AA16.SetAttrs ("width2,MONOSTOCK,BRUSHGold,COLORGold");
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

             // Thirty-seven series go out in this order. The filters, A flags, Total and the zone
             // bounds feed the tests above but are not part of the package.
             return new FormulaPackage(new FormulaData[]{
                              MID,HL,LL,HL2,LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, FMnSAB, FMxSAB, FBLSAB,
                              FBRSAB, TKBL, TKBR, DD, DD1, WD, FU, FD, AA1,AA2,AA3,AA4,AA5,AA6,
                              AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16}, "");
         }
        }

        /// <summary>
        /// The display name this formula returns to the host.
        /// </summary>
        public override string LongName
        {
            get { return "Clouds"; }
        }

        public override string Description
        {
            // An empty description string.
            get { return ""; ; }
        }  

    }
}
