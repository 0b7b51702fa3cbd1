/*
 * Builds a chart overlay from price bars in one pass of Run. It draws a lagged typical-price band
 * with two deviation envelopes, a trend score from comparing 50- and 200-bar close averages, and
 * seven volatility levels whose side flips with that score. It also draws the Ichimoku lines with
 * filled regions, a short typical-price ribbon, and candles split by score sign and close
 * direction. The score Total feeds both the level choice and the candle split, so changing its
 * scale affects both.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
/// <summary>
/// Extends FormulaBase, whose series functions such as MA, REF, HHV and FILLRGN are called
/// unqualified in Run once DataProvider is assigned.
/// </summary>
[JalveVel.Edge.UserCategory("HK")]
    public class Color_HK_Ichimoku_Clouds_w_Trend_Advisor_Diamond_Phase: FormulaBase
    {

        /// <summary>
        /// Window length, in bars, for the Tenkan midpoint of highest high and lowest low.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Window and shift for Kijun: SenkouA and SenkouB are shifted by it, SenkouB's range uses
        /// twice it, and Chikou uses its negation.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Zero makes Chikou an all-NaN series; any other value plots the shifted close.
        /// </summary>
        public double CHIKOU_PLT;

        /// <summary>
        /// Window for both the lagged typical-price average and the close deviation that set the
        /// MID band.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Deviation multiplier for the inner HL/LL band.
        /// </summary>
        public double P1;
        /// <summary>
        /// Deviation multiplier for the outer HL2/LL2 band, which lies outside the inner band only
        /// while it exceeds P1.
        /// </summary>
        public double P2;
        
        /// <summary>
        /// Registers six parameters, each given as name, default, minimum, maximum, an empty string
        /// and an integer type; the names match the fields above.
        /// </summary>
        public Color_HK_Ichimoku_Clouds_w_Trend_Advisor_Diamond_Phase()
        {
            
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Int);
            AddParam("KijunPeriod", "26", "0", "200", "", FormulaParamType.Int);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Int);
            AddParam("BBN", "60", "20", "100", "", FormulaParamType.Int);
            AddParam("P1", "1", ".8", "2", "", FormulaParamType.Int);
            AddParam("P2", "2", "1.8", "3", "", FormulaParamType.Int);
        }

        /// <summary>
        /// DataProvider must be assigned first, because H, L, C, CLOSE and STOCK are read from it.
        /// ML1, ML2, Total and the BLV/BrV levels are never returned and serve only as inputs to
        /// later series.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            
			//------default clouds ------------
			DataProvider     = DP;
			// REF with count 1 takes the previous bar's value, so the band centre ignores the
			// current bar. Example with P1 1 and P2 2: a mid of 100 and a deviation of 2 give HL
			// 102, LL 98, HL2 104 and LL2 96.
			FormulaData mid    = REF(MA((H+L+C)/3, BBN),1);        mid.Name    = "MID";         mid.SetAttrs("Width3,ColorBlue");
			FormulaData hl     = mid+P1*STDP(CLOSE,BBN);           hl.Name     = "HL";          hl.SetAttrs("Width2,ColorBlack");
			FormulaData ll     = mid-P1*STDP(CLOSE,BBN);           ll.Name     = "LL";          ll.SetAttrs("Width2,ColorBlack");
			FormulaData hl2    = mid+P2*STDP(CLOSE, BBN);          hl2.Name    = "HL2";         hl2.SetAttrs("Width2,ColorBlack");
			FormulaData ll2    = mid-P2*STDP(CLOSE, BBN);          ll2.Name    = "LL2";         ll2.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(mid,                false);         SETTEXTVISIBLE(hl,        false);        SETTEXTVISIBLE(ll,   false);   SETTEXTVISIBLE(hl2,       false);   SETTEXTVISIBLE(ll2,   false);




            //------- additional clouds ------------
			FormulaData ML1   = MA(CLOSE,50);               ML1.Name      = "ML1";
			// At most one phase is nonzero on any bar. When ML1 is below ML2, a close above ML2
			// but below ML1 is impossible, and the reverse holds when ML1 is above ML2. That
			// leaves three exclusive cases per ordering, and any tie makes every phase 0.
			FormulaData ML2   = MA(CLOSE,200);              ML2.Name      = "ML2";
			FormulaData RecP  = IF(ML1<ML2 & CLOSE<ML2 & CLOSE>ML1, 1, 0);      RecP.Name = "RecP";      RecP.SetAttrs("ColorLightGreen");
			FormulaData WarnP = IF(ML1>ML2 & CLOSE>ML2 & CLOSE<ML1, -1, 0);     WarnP.Name= "WarnP";     WarnP.SetAttrs("ColorOrange");
			FormulaData AcumP = IF(ML1<ML2 & CLOSE>ML2 & CLOSE>ML1, 2, 0);      AcumP.Name= "AcumP";     AcumP.SetAttrs("ColorGreen");
			FormulaData DispP = IF(ML1>ML2 & CLOSE<ML2 & CLOSE<ML1, -2, 0);     DispP.Name= "DispP";     DispP.SetAttrs("ColorRed");
			FormulaData BullP = IF(ML1>ML2 & CLOSE>ML2 & CLOSE>ML1, 3, 0);      BullP.Name= "BullP";     BullP.SetAttrs("ColorDarkGreen");
			FormulaData BearP = IF(ML1<ML2 & CLOSE<ML2 & CLOSE<ML1, -3, 0);     BearP.Name= "BearP";     BearP.SetAttrs("ColorDarkRed");
			// Total is therefore the single active phase value, in the range -3 to 3. Example: ML1
			// 100, ML2 110 and a close of 105 set only RecP, so Total is 1.
			FormulaData Total = RecP+WarnP+AcumP+DispP+BullP+BearP;             Total.Name= "Total";     Total.SetAttrs("Width2,ColorBlack");  


            //--------FillRgn --------
			FormulaData AVTR = MA(HHV(H,2)-LLV(L,2), 20);                                      AVTR.Name = "AVTR";
			// AVTR and SD are the 20-bar mean and STD of the two-bar range, which is the highest
			// high minus the lowest low over the current and previous bar.
			FormulaData SD   = STD(HHV(H,2)-LLV(L,2), 20);                                     SD.Name   = "SD";
			// Each BLV is a 20-bar highest of the high shifted by -AVTR plus a multiple of SD, and
			// each BrV is the mirrored lowest of the low. With SD at or above zero, BLV7 is the
			// lowest BLV and BrV7 the highest BrV.
			FormulaData BLV7 = HHV(H-AVTR-3*SD, 20);                                           BLV7.Name = "BLV7";
			FormulaData BrV7 = LLV(L+AVTR+3*SD, 20);                                           BrV7.Name = "BrV7";
			FormulaData BLV6 = HHV(H-AVTR-2*SD, 20);                                           BLV6.Name = "BLV6";
			FormulaData BrV6 = LLV(L+AVTR+2*SD, 20);                                           BrV6.Name = "BrV6";
			FormulaData BLV5 = HHV(H-AVTR-SD, 20);                                             BLV5.Name = "BLV5";
			FormulaData BrV5 = LLV(L+AVTR+SD, 20);                                             BrV5.Name = "BrV5";
			FormulaData BLV4 = HHV(H-AVTR, 20);                                                BLV4.Name = "BLV4";
			FormulaData BrV4 = LLV(L+AVTR, 20);                                                BrV4.Name = "BrV4";
			FormulaData BLV3 = HHV(H-AVTR+SD, 20);                                             BLV3.Name = "BLV3";
			FormulaData BrV3 = LLV(L+AVTR-SD, 20);                                             BrV3.Name = "BrV3";
			FormulaData BLV2 = HHV(H-AVTR+2*SD, 20);                                           BLV2.Name = "BLV2";
			FormulaData BrV2 = LLV(L+AVTR-2*SD, 20);                                           BrV2.Name = "BrV2";
			FormulaData BLV1 = HHV(H-AVTR+3*SD, 20);                                           BLV1.Name = "BLV1";
			FormulaData BrV1 = LLV(L+AVTR-3*SD, 20);                                           BrV1.Name = "BrV1";



			// A positive Total picks the BLV set, and a zero or negative Total picks BrV, so all
			// seven levels switch sides together. In either set Val1 through Val7 stay ordered, so
			// adjacent fills do not overlap.
			FormulaData Val7 = IF((Total > 0),BLV7,BrV7);                                      Val7.Name = "Val7";   Val7.SetAttrs("ColorBlack");
			FormulaData Val6 = IF((Total > 0),BLV6,BrV6);                                      Val6.Name = "Val6";   Val6.SetAttrs("ColorBlue");
			FormulaData Val5 = IF((Total > 0),BLV5,BrV5);                                      Val5.Name = "Val5";   Val5.SetAttrs("ColorCyan");
			FormulaData Val4 = IF((Total > 0),BLV4,BrV4);                                      Val4.Name = "Val4";   Val4.SetAttrs("ColorRed");
			FormulaData Val3 = IF((Total > 0),BLV3,BrV3);                                      Val3.Name = "Val3";   Val3.SetAttrs("ColorGreen");
			FormulaData Val2 = IF((Total > 0),BLV2,BrV2);                                      Val2.Name = "Val2";   Val2.SetAttrs("ColorLime");
			FormulaData Val1 = IF((Total > 0),BLV1,BrV1);                                      Val1.Name = "Val1";   Val1.SetAttrs("ColorGold");

			// A condition of 1 fills every bar; F1 to F6 cover the six gaps from Val1 to Val7.
			FormulaData F1 = FILLRGN(1, Val1, Val2);                                           F1.SetAttrs("Brush#45FFD700");
			FormulaData F2 = FILLRGN(1, Val2, Val3);                                           F2.SetAttrs("Brush#55ADFF2F");
			FormulaData F3 = FILLRGN(1, Val3, Val4);                                           F3.SetAttrs("Brush#35008000");
			FormulaData F4 = FILLRGN(1, Val4, Val5);                                           F4.SetAttrs("Brush#30FF0000");
			FormulaData F5 = FILLRGN(1, Val5, Val6);                                           F5.SetAttrs("Brush#2000FFFF");
			FormulaData F6 = FILLRGN(1, Val6, Val7);                                           F6.SetAttrs("Brush#30D3D3D3");


            //-------Fillrgn ends------------------
         
            //------ Ichimoku KIJUN TEN ---------------
			FormulaData Tenkan = (HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2;   Tenkan.Name="Tenkan"; Tenkan.SetAttrs("ColorCyan");
			// Each line is the midpoint of the window's highest high and lowest low; a high of 110
			// and a low of 90 give 100.
			FormulaData Kijun =  (HHV(H,KIJUNPERIOD ) +LLV(L,KIJUNPERIOD ))/2;  Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");
			// The negative count shifts the close opposite to the Senkou lines; the parameter test
			// is made once for the whole series.
			FormulaData Chikou = IF(CHIKOU_PLT==0,NaN,REF(C,-KIJUNPERIOD));     Chikou.Name="Chikou"; Chikou.SetAttrs("ColorBlack");

			//------ TKs ------------------------------
			FormulaData MnTK = MIN(new FormulaData[] {Tenkan, Kijun});          MnTK.Name="MnTK";
			// MnTK and MxTK give the lower and upper of Tenkan and Kijun on each bar, so the fills
			// below can test the whole span against the cloud.
			FormulaData MxTK = MAX(new FormulaData[] {Tenkan, Kijun});          MxTK.Name="MxTK";
			FormulaData BLTK = Tenkan>=Kijun;                                   BLTK.Name="BLTK";
			FormulaData BRTK = Tenkan <Kijun;                                   BRTK.Name="BRTK";
            //-------SENKOU A/B --------------------
			FormulaData SenkouA = REF((Tenkan+Kijun)/2,KIJUNPERIOD);            SenkouA.Name="SenkouA";  SenkouA.SetAttrs("colorBlue");
			// Both Senkou lines take values from KIJUNPERIOD bars earlier; with the default of 26,
			// SenkouB's range spans 52 bars.
			FormulaData SenkouB = REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD);  SenkouB.Name="SenkouB";  SenkouB.SetAttrs("Colorred");

			// MnSAB and MxSAB bound the cloud on each bar.
			FormulaData MnSAB = MIN(new FormulaData[] {SenkouA, SenkouB});      MnSAB.Name="MnSAB";
			FormulaData MxSAB = MAX(new FormulaData[] {SenkouA, SenkouB});      MxSAB.Name="MxSAB";
			FormulaData BLSAB = SenkouA>=SenkouB;                               BLSAB.Name="BLSAB";
			FormulaData BRSAB = SenkouA<SenkouB;                                BRSAB.Name="BRSAB";

			// GreenSAB fills only when the whole Tenkan-Kijun span is above the cloud, and TK only
			// when it is below; where the span touches or enters the cloud, neither fills.
			FormulaData GreenSAB = FILLRGN(MnTK>MxSAB,            MnTK,  MxSAB);    GreenSAB.SetAttrs("Brush#307FFF00");
			FormulaData TK       = FILLRGN(MxTK<MnSAB,            MxTK,  MnSAB);    TK.SetAttrs("Brush#30F4A460");
			// Each pair shares the same edges under opposite conditions, so the brush shows which
			// line is on top; where the lines are equal, neither fills.
			FormulaData TKcloud  = FILLRGN(SenkouA>SenkouB,   SenkouA,  SenkouB);   TKcloud.SetAttrs("Brush#300000FF");
			FormulaData TKdown   = FILLRGN(SenkouB>SenkouA,   SenkouA,  SenkouB);   TKdown.SetAttrs("Brush#30FF0000");
			FormulaData TK1      = FILLRGN(Tenkan>Kijun,      Tenkan,   Kijun);     TK1.SetAttrs("Brush#3500FFFF");
			FormulaData TK2      = FILLRGN(Kijun>Tenkan,      Tenkan,   Kijun);     TK2.SetAttrs("Brush#30FF00FF");

            SETTEXTVISIBLE(Tenkan,false);    SETTEXTVISIBLE(Kijun,false);
            SETTEXTVISIBLE(Chikou,false);    SETTEXTVISIBLE(SenkouA,false);
            SETTEXTVISIBLE(SenkouB,false);

            //---- Diamond Spinning Tops -----------
			FormulaData RDD  = REF(MA((H+L+C)/3,3),1);           RDD.Name= "DD";       RDD.SetAttrs("Width2,ColorDarkGreen"); 
			// RDD is the 3-bar typical-price average as of the previous bar, and DD1 is RDD one
			// bar further back, so their gap is the latest change; WD applies the same lag to a
			// 15-bar average.
			FormulaData DD1  = REF(RDD,1);                       DD1.Name= "DD1";      DD1.SetAttrs("Width2,ColorDarkGreen");
			FormulaData WD   = REF(MA((H+L+C)/3,15),1);          WD.Name = "WD";       WD.SetAttrs("Width3,ColorRed");

         SETTEXTVISIBLE(RDD,false);       SETTEXTVISIBLE(DD1,false);       SETTEXTVISIBLE(WD,false);

		 //--- ColorGreen and ColorRed ---------
		 FormulaData RDDGreen1 = FILLRGN(RDD>DD1,     RDD,   DD1);            RDDGreen1.SetAttrs("Brush#5000FF00");
		 // The conditions are opposite, so a rising RDD and a falling RDD get different brushes,
		 // and an unchanged one gets none.
		 FormulaData RDDRed1   = FILLRGN(RDD<DD1,     RDD,   DD1);            RDDRed1.SetAttrs("Brush#80008000");

   //--------CHECK PRICE CHANGES--------
		 FormulaData Closeup     =  CLOSE>=REF(CLOSE,1);                  Closeup.Name = "Closeup";
		 // Closeup counts an unchanged close as up, so every bar that has a previous close falls
		 // into exactly one of the two series.
		 FormulaData CloseDn     =  CLOSE<REF(CLOSE,1);                   CloseDn.Name = "CloseDn";
		 // Each series copies STOCK only where Total has the given sign and the close moved the
		 // given way, and is NaN elsewhere; bars with Total 0 appear in none of the four.
		 FormulaData NP1         =  IF(Total<0 & Closeup, STOCK, NaN);      NP1.Name   = "AA1"; NP1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
		 FormulaData NP2         =  IF(Total<0 & CloseDn, STOCK, NaN);      NP2.Name   = "AA2"; NP2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
		 FormulaData PP1         =  IF(Total>0 & Closeup, STOCK, NaN);      PP1.Name   = "AA3"; PP1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
		 FormulaData PP2         =  IF(Total>0 & CloseDn, STOCK, NaN);      PP2.Name   = "AA4"; PP2.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
		 
 SETTEXTVISIBLE(NP1,false); SETTEXTVISIBLE(NP2,false); SETTEXTVISIBLE(PP1,false); SETTEXTVISIBLE(PP2,false);
 SETTEXTVISIBLE(Val7,false);SETTEXTVISIBLE(Val6,false);SETTEXTVISIBLE(Val5,false);SETTEXTVISIBLE(Val4,false);SETTEXTVISIBLE(Val3,false);
 SETTEXTVISIBLE(Val2,false);SETTEXTVISIBLE(Val1,false);
   




            // Returns all 38 output series, lines and fills together, with an empty second
            // argument.
            return new FormulaPackage
            (
                new FormulaData[] {
                    mid,        hl,        ll,       hl2,        ll2,        Val7,    Val6,    Val5,     Val4,      Val3,    
				  	Val2,       Val1,      F1,       F2,         F3,         F4,       F5,      F6,     Tenkan,     Kijun,
				    Chikou,     SenkouA,   SenkouB,  GreenSAB,   TK,         TKcloud,  TKdown , TK1,    TK2,        RDD,                DD1,
					WD,          RDDGreen1,  RDDRed1,  NP1,      NP2,        PP1,      PP2   
				},
				""
			);


        }

		public override string LongName
        {
            get { return "Clouds"; }
        }

        /// <summary>
        /// The text covers only the Ichimoku method, not the bands, phases or levels computed in
        /// Run.
        /// </summary>
        public override string Description
        {
            get
            {
                return "Indicator developed in the late 1930s by Goichi Hosoda who used to be known as Ichimoku Sanjin. He spent 30 years perfecting the technique before releasing his findings to the public in the late 1960s.\n\nIchimoku Kinko Hyo translates to 'one glance equilibrium chart' and is sometimes referred to as 'one glance cloud chart'.";
            }
        }
    }
}
