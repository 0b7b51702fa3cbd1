/*
 * Builds one chart overlay from price bars: a moving-average band with two standard-deviation
 * envelopes, an Ichimoku set with shaded regions, two short shifted averages with a fill between
 * them, and price bars recoloured by one of four schemes. Run reads the public parameter fields,
 * derives every series from the high, low, open and close prices, and returns them together in a
 * single package. The DALDARA field picks the recolouring scheme: all 24 bar series are built on
 * every run, but only rows whose mode number equals DALDARA hold values, and the rest are NaN
 * throughout.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    /// <summary>
    /// A single Run method computes the whole overlay; LongName and Description only supply display
    /// text.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class DALDARA_HK_TTM_Waves_Buttered_w_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Window length for both the typical-price average behind MID and the close standard
        /// deviation that widens the bands.
        /// </summary>
        public double BBN;
        public double TENKANPERIOD;
        /// <summary>
        /// Kijun window, also used as the forward shift for both Senkou lines, as the Chikou offset
        /// and, doubled, as the Senkou B window.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Zero turns the Chikou series into NaN on every bar; any other value plots it.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Standard-deviation multiplier for the inner band HL/LL; PZ2 does the same for the outer
        /// band HL2/LL2.
        /// </summary>
        public double PZ1;
        public double PZ2;
        /// <summary>
        /// Butterworth lengths: N1 for the fast filter and N2 for both the slow filter and the
        /// filter applied to their difference.
        /// </summary>
        public double N1;
        public double N2;
        /// <summary>
        /// Bar-colouring mode, compared for exact equality with 1, 2, 3 and 4, so any other value,
        /// fractions included, colours no bars.
        /// </summary>
        public double DALDARA;

                                                  
        public DALDARA_HK_TTM_Waves_Buttered_w_IC_BB60_PL_Dots() : base()
        {
            
            base.AddParam("BBN", "60", "10", "100", "", FormulaParamType.TextBox);
            
            base.AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.TextBox);
            
            base.AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.TextBox);
            
            base.AddParam("Chikou_Plt", "0", "0", "100", "", FormulaParamType.TextBox);
            
            base.AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.TextBox);
            
            base.AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.TextBox);
            
            base.AddParam("N1", "8", "0", "100", "", FormulaParamType.TextBox);
            
            base.AddParam("N2", "34", "0", "200", "", FormulaParamType.TextBox);
            
            // DALDARA is registered with the values 1, 0 and 4, so the first scheme is the one
            // active unless the parameter is changed.
            base.AddParam("DALDARA", "1", "0", "4", "", FormulaParamType.TextBox);
            
        }

        /// <summary>
        /// Builds every series in dependency order, since later conditions read earlier series such
        /// as MnTK, PLmn and Hist, then hands back only the plotted ones.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            
            // Set first, before any of the price series H, L, C and OPEN below are read.
            base.DataProvider = DP;

    var Raw_HLC = (H + L + C) / 3;
	// MID is the BBN-bar mean of (H+L+C)/3 taken from the previous bar, so the current bar's
	// prices do not move it.
	var MID  = REF(MA(Raw_HLC,BBN),1);
                          MID.Name = "MID";
                          MID.SetAttrs("Width3,ColorBlue");
	// Example: MID 100, STDP 2, PZ1 1 gives HL 102 and LL 98; with PZ2 2 the outer lines sit at
	// 104 and 96.
	var HL = MID + PZ1 * STDP(CLOSE,BBN);
                          HL.Name = "HL";
                          HL.SetAttrs("Width2,ColorBlack");
	var LL = MID - PZ1 * STDP(CLOSE,BBN);
                          LL.Name = "LL";
                          LL.SetAttrs("Width2,ColorBlack");

	var HL2 = MID + PZ2 * STDP(CLOSE,BBN);
                          HL2.Name = "HL2";
                          HL2.SetAttrs("Width2,ColorBlack");
	var LL2 = MID - PZ2 * STDP(CLOSE,BBN);
                          LL2.Name = "LL2";
                          LL2.SetAttrs("Width2,ColorBlack");

	SETTEXTVISIBLE(MID,false);
	SETTEXTVISIBLE(HL,false);
	SETTEXTVISIBLE(LL,false);
	SETTEXTVISIBLE(HL2,false);	
	SETTEXTVISIBLE(LL2,false);
	
// Ichimoku definitions:
	var Tenkan  = (HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2;
                               Tenkan.Name = "Tenkan";
                               Tenkan.SetAttrs("ColorCyan");
	// Tenkan and Kijun are each the midpoint of the highest high and lowest low over their own
	// window, e.g. high 110 and low 100 give 105.
	var Kijun   = (HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2;
                               Kijun.Name = "Kijun";
                               Kijun.SetAttrs("ColorMagenta");

	// REF with a negative offset shifts the close the opposite way from the REF(x,1) calls used
	// elsewhere, by KIJUNPERIOD bars.
	var Chikou  = IF(CHIKOU_PLT == 0,double.NaN,REF(C,-KIJUNPERIOD));      
                               Chikou.Name = "Chikou";
                               Chikou.SetAttrs("ColorBlack");

                                     
	// MnTK and MxTK bound the Tenkan–Kijun pair. The region fills and the DALDARA 4 bar colouring
	// compare against these bounds, not against the two lines directly.
	var MnTK  = MIN(Tenkan,Kijun);
                          MnTK.Name = "MnTK";
	var MxTK  = MAX(Tenkan,Kijun);                                            
                          MxTK.Name = "MxTK";
	var BLTK   = Tenkan>=Kijun; // Bull line 
                               BLTK.Name = "BLTK";
	var BRTK  = Tenkan<Kijun;  // Bear line 
                               BRTK.Name = "BRTK"; 

			    
	// Senkou A is the Tenkan–Kijun average moved KIJUNPERIOD bars by REF, the same shift used for
	// Senkou B.
	var SenkouA = REF((Tenkan+Kijun)/2,KIJUNPERIOD);
                               SenkouA.Name = "SenkouA";
                               SenkouA.SetAttrs("colorBlue");
	// With KIJUNPERIOD 26, Senkou B uses a 52-bar high/low midpoint and then the same 26-bar
	// shift.
	var SenkouB = REF((HHV(H,(2*KIJUNPERIOD))+LLV(L,(2*KIJUNPERIOD)))/2,KIJUNPERIOD);
                               SenkouB.Name = "SenkouB";
                               SenkouB.SetAttrs("Colorred");
	var MnSAB  = MIN(SenkouA,SenkouB);
                          MnSAB.Name = "MnSAB";
	var MxSAB  = MAX(SenkouA,SenkouB);
                          MxSAB.Name = "MxSAB";
	var BLSAB  = SenkouA>=SenkouB; // Bull line
                               BLSAB.Name = "BLSAB";
	var BRSAB  = SenkouA<SenkouB;	 // Bear line
                               BRSAB.Name = "BRSAB";

	// Green only where the lower of Tenkan and Kijun is above the top of the cloud, filling the
	// gap between them.
	var TrendMarker  = FILLRGN((MnTK>MxSAB),MnTK,MxSAB);  
                                    TrendMarker.SetAttrs("Brush#307FFF00"); // Semi transparent lightgreen fill
	// Sand only where the higher of Tenkan and Kijun is below the cloud bottom; bars touching the
	// cloud get neither fill.
	var CloudUndertow  = FILLRGN((MxTK<MnSAB),MxTK,MnSAB);  
                                     CloudUndertow.SetAttrs("Brush#30F4A460"); // Semi transparent sand fill
			    
	// The strict comparisons mean a bar with Senkou A equal to Senkou B gets neither cloud colour.
	var BullCloud  = FILLRGN((SenkouA>SenkouB),SenkouA,SenkouB);
                                  BullCloud.SetAttrs("Brush#300000FF");
	var BearCloud  = FILLRGN((SenkouB>SenkouA),SenkouA,SenkouB);
                                  BearCloud.SetAttrs("Brush#30FF0000");
			    
	// As with the cloud, equal Tenkan and Kijun values leave that bar unfilled.
	var Bull  = FILLRGN((Tenkan>Kijun),Tenkan,Kijun);
                          Bull.SetAttrs("Brush#3500FFFF");
	var Bear  = FILLRGN((Kijun>Tenkan),Tenkan,Kijun);
                          Bear.SetAttrs("Brush#30FF00FF"); // Semi transparent magenta fill

	SETTEXTVISIBLE(Tenkan,false);
	SETTEXTVISIBLE(Kijun,false);
	SETTEXTVISIBLE(Chikou,false);
	SETTEXTVISIBLE(SenkouA,false);
	SETTEXTVISIBLE(SenkouB,false);
//---------------------------------------------	

	
/////////////////////////////////////////////////////////////////////////////////////////
                                     
                                     
   	var HL_price = (H + L +C)/3;    
        // AA is the three-bar typical-price mean from the previous bar, and BB is that same value
        // one bar further back.
        var AA = REF(MA(HL_price,3),1);
	            AA.Name = "DD";
	            AA.SetAttrs("Width2,ColorDarkGreen");
        var BB = REF(AA,1);
                    BB.Name = "DD1";
                    BB.SetAttrs("Width2,ColorDarkGreen");
        // CC uses a 15-bar window with the same one-bar shift, giving a slower line next to AA and
        // BB.
        var CC = REF(MA(HL_price,15),1);
                    CC.Name = "WD";
                    CC.SetAttrs("Width3,ColorDarkRed");
        // PLmx and PLmn give the band between the two short lines. DALDARA 3 colours bars above it
        // blue, below it red, and strictly inside it gold.
        var PLmx = MAX(AA,BB);
                    PLmx.Name = "PLmx";
        var PLmn = MIN(AA,BB);
                    PLmn.Name = "PLmn";

	SETTEXTVISIBLE(AA,false);
	SETTEXTVISIBLE(BB,false);
	SETTEXTVISIBLE(CC,false);
        // The fills switch with the sign of AA minus BB; bars where the two are equal get neither
        // colour.
        var PLUp = FILLRGN((AA>BB),AA,BB);
        var PLDn = FILLRGN((AA<BB),AA,BB);
                     PLUp.SetAttrs("Brush#5000FF00"); // Semi transparent lightgreen fill
                     PLDn.SetAttrs("Brush#80008000");
    
/////////////////////////////////////////////////////////////////////////////////////////

   	var A1  = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,N1);
                                 A1.Name = "A1";
     // A1 and A2 smooth the open–close midpoint with two-pole Butterworth filters of lengths N1
     // and N2.
     var A2  = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,N2);
                                 A2.Name = "A2";
     // Os1 is fast minus slow, positive while the N1 filter sits above the N2 filter.
     var Os1 = A1 - A2;                             
                            Os1.Name = "Os1";
     // Hist measures Os1 against its own N2 Butterworth smoothing, e.g. Os1 0.8 and A3 0.5 give
     // Hist 0.3.
     var A3 =  BUTTERWORTHFILTER_2POLE(Os1,N2);
                            A3.Name = "A3";
     var Hist =Os1-A3;
                          Hist.Name = "Hist";
                          Hist.SetAttrs("ColorBlue");

     var RHist = REF(Hist,1);
                            RHist.Name = "RHist";
                            RHist.SetAttrs("ColorRed");
     // The four states split Hist by sign and by change from the prior bar; a Hist of zero counts
     // as bullish and an unchanged Hist counts as rising. Each state is 1 on matching bars and NaN
     // otherwise, which is why the rows below test ==1.
     var BullRise = IF(Hist>=0 & Hist>=REF(Hist,1), 1, double.NaN);
                           BullRise.Name = "BullRise";
     var BullFall = IF(Hist>=0 & Hist<REF(Hist,1), 1, double.NaN);
                           BullFall.Name = "BullFall";
     var BearRise = IF(Hist< 0 & Hist>=REF(Hist,1), 1, double.NaN);
                          BearRise.Name = "BearRise";
     var BearFall = IF(Hist<0 & Hist< REF(Hist,1) ,1, double.NaN);   
                           BearFall.Name = "BearFall";                                   
     
     // Closeup takes equal closes, CloseDn only strictly lower ones, so a bar with both closes
     // defined falls in exactly one.
     var Closeup  = CLOSE >= REF(CLOSE,1); 
                           Closeup.Name = "Closeup";    
     var CloseDn  = CLOSE <   REF(CLOSE,1);
                           CloseDn.Name = "CloseDn";       
                                   
   // Waves
	var AA1  = IF((FormulaData)(DALDARA==1) & Hist<RHist & Closeup,  STOCK, double.NaN);  
                                 AA1.Name = "AA1";
                                 AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed"); // MONOSTOCK BearWeak

	var AA2  = IF((FormulaData)(DALDARA==1) & Hist<RHist & CloseDn,  STOCK, double.NaN);  
                                 AA2.Name = "AA2";
                                 AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");// BearWeak

	var AA3  = IF((FormulaData)(DALDARA==1) & Hist>RHist & Closeup,  STOCK, double.NaN);  
                                 AA3.Name = "AA3";
                                 AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue"); // BullWeak

	var AA4  = IF((FormulaData)(DALDARA==1) & Hist>RHist & CloseDn,  STOCK, double.NaN);  
                                 AA4.Name = "AA4";
                                 AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue"); // BullWeak

    // Butter
	var AA5  = IF((FormulaData)(DALDARA==2) & BullRise==1 & Closeup,  STOCK, double.NaN);  
                                 AA5.Name = "AA5";
                                 AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLightGreen"); // Light Green BullStrong
	var AA6  = IF((FormulaData)(DALDARA==2) & BullRise==1 & CloseDn,  STOCK, double.NaN);  
                                 AA6.Name = "AA6";
                                 AA6.SetAttrs("width2,MONOSTOCK,BRUSHLightGreen,COLORLightGreen"); // Light Green BullStrong

	var AA7  = IF((FormulaData)(DALDARA==2) & BullFall==1 & Closeup,  STOCK, double.NaN);  
                                 AA7.Name = "AA7";
                                 AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen"); // Dark Green BullWeak
	var AA8  = IF((FormulaData)(DALDARA==2) & BullFall==1 & CloseDn,  STOCK, double.NaN);  
                                 AA8.Name = "AA8";
                                 AA8.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen"); // Dark Green BullWeak

	var AA9  = IF((FormulaData)(DALDARA==2) & BearFall==1 & Closeup,  STOCK, double.NaN);  
                                 AA9.Name = "AA9";
                                 AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed"); // DarkRed BearStrong
	var AA10  = IF((FormulaData)(DALDARA==2) & BearFall==1 & CloseDn,  STOCK, double.NaN);  
                                    AA10.Name = "AA10";
                                    AA10.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed"); // DarkRed BearStrong

	var AA11  = IF((FormulaData)(DALDARA==2) & BearRise==1 & Closeup,  STOCK, double.NaN);  
                                    AA11.Name = "AA11";
                                    AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed"); // BearWeak
	var AA12  = IF((FormulaData)(DALDARA==2) & BearRise==1 & CloseDn,  STOCK, double.NaN);  
                                   AA12.Name = "AA12";
                                   AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed"); // BearWeak

	// Mode 3 colours by where the close sits against the AA/BB band: with AA 101 and BB 100, a
	// close of 100.5 above the prior close is gold with a white brush.
	var AA13  = IF((FormulaData)(DALDARA==3) & CLOSE< PLmn & Closeup,  STOCK, double.NaN);  
                                    AA13.Name = "AA13";
                                    AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed"); // BearWeak
	var AA14  = IF((FormulaData)(DALDARA==3) & CLOSE< PLmn & CloseDn,  STOCK, double.NaN);  
                                   AA14.Name = "AA14";
                                   AA14.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed"); // BearWeak

	// The >= here and the strict < on the gold rows leave no gap: a close equal to PLmx is blue. A
	// close exactly on PLmn, below PLmx, is gold. Mode 4 handles MnTK the same way.
	var AA15  = IF((FormulaData)(DALDARA==3) & CLOSE>= PLmx & Closeup,  STOCK, double.NaN);  
                                   AA15.Name = "AA15";
                                   AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue"); // BullWeak
	var AA16  = IF((FormulaData)(DALDARA==3) & CLOSE>= PLmx & CloseDn,  STOCK, double.NaN);  
                                    AA16.Name = "AA16";
                                    AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue"); // BullWeak

	var AA17  = IF((FormulaData)(DALDARA==3) & CLOSE>=PLmn & CLOSE< PLmx & Closeup,  STOCK, double.NaN);  
                                    AA17.Name = "AA17";
                                    AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
	var AA18  = IF((FormulaData)(DALDARA==3) & CLOSE>=PLmn & CLOSE< PLmx & CloseDn,  STOCK, double.NaN);  
                                    AA18.Name = "AA18";
                                    AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

	// Mode 4 repeats the mode 3 scheme with the Tenkan–Kijun bounds MnTK and MxTK in place of PLmn
	// and PLmx.
	var AA19  = IF((FormulaData)(DALDARA==4) & CLOSE< MnTK & Closeup,  STOCK, double.NaN);  

                                    AA19.Name = "AA19";
                                    AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed"); // BearWeak
	var AA20  = IF((FormulaData)(DALDARA==4) & CLOSE< MnTK & CloseDn,  STOCK, double.NaN);  
                                    AA20.Name = "AA20";
                                    AA20.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed"); // BearWeak
 
	var AA21  = IF((FormulaData)(DALDARA==4) & CLOSE>= MxTK & Closeup,  STOCK, double.NaN);  
                                    AA21.Name = "AA21";
                                    AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue"); // BullWeak
       
	var AA22  = IF((FormulaData)(DALDARA==4) & CLOSE>= MxTK & CloseDn,  STOCK, double.NaN);  
                                    AA22.Name = "AA22";
                                    AA22.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue"); // BullWeak

	var AA23  = IF((FormulaData)(DALDARA==4) & CLOSE>=MnTK & CLOSE<MxTK & Closeup,  STOCK, double.NaN);  
                                    AA23.Name = "AA23";
                                    AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
	var AA24  = IF((FormulaData)(DALDARA==4) & CLOSE>=MnTK & CLOSE<MxTK & CloseDn,  STOCK, double.NaN);  
                                    AA24.Name = "AA24";
                                    AA24.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
   
   	// Each coloured bar series is passed to SETTEXTVISIBLE with false, as the bands and Ichimoku
   	// lines were above.
   	SETTEXTVISIBLE(AA1,false);	SETTEXTVISIBLE(AA2,false);	SETTEXTVISIBLE(AA3,false);	SETTEXTVISIBLE(AA4,false);
   	SETTEXTVISIBLE(AA5,false);	SETTEXTVISIBLE(AA6,false);	SETTEXTVISIBLE(AA7,false);	SETTEXTVISIBLE(AA8,false);
   	SETTEXTVISIBLE(AA9,false);	SETTEXTVISIBLE(AA10,false);	SETTEXTVISIBLE(AA11,false);	SETTEXTVISIBLE(AA12,false);
   	SETTEXTVISIBLE(AA13,false);	SETTEXTVISIBLE(AA14,false);	SETTEXTVISIBLE(AA15,false);	SETTEXTVISIBLE(AA16,false);
   	SETTEXTVISIBLE(AA17,false);	SETTEXTVISIBLE(AA18,false);	SETTEXTVISIBLE(AA19,false);	SETTEXTVISIBLE(AA20,false);
   	SETTEXTVISIBLE(AA21,false);	SETTEXTVISIBLE(AA22,false);	SETTEXTVISIBLE(AA23,false);	SETTEXTVISIBLE(AA24,false);  
	   
            // Intermediate series such as Hist, PLmx and MnTK reach the chart only through the
            // fills and coloured bars built from them.
            return new FormulaPackage(new FormulaData[]{MID,HL,LL,HL2,LL2,
                                      Tenkan,Kijun,Chikou,SenkouA,SenkouB,
                                      TrendMarker,CloudUndertow,BullCloud,BearCloud,Bull,Bear,
                                      AA,BB,CC,
                                      PLUp,PLDn,
                                      AA1,AA2,AA3,AA4,
                                      AA5,AA6,AA7,AA8,
                                      AA9,AA10,AA11,AA12,
                                      AA13,AA14,AA15,AA16,
                                      AA17,AA18,AA19,AA20,
                                      AA21,AA22,AA23,AA24}
                                      , "");
        }

        /// <summary>
        /// Fixed display name "Bands", the same for every parameter setting.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }

        
    }
}
