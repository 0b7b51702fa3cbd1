/*
 * Draws trend and channel bands on a price chart and colours the bars. It takes the 10, 20, 50,
 * 100 and 200 bar moving averages of the close and shades the gap between each neighbouring pair.
 * It builds four channel lines from the prior bars' highs and lows over PER bars, places three
 * levels inside them and fills the zones between them. The DALDARA value then picks one of four
 * bar-colouring rule sets. Every series is built on each run and returned together in one package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class DALDARA_HK_5_MA_Basic_Donchain_Channel_20_80 : FormulaBase
	{
		/// <summary>
		/// Picks the bar-colouring rule set, 1 to 4, that is compared in the AA conditions.
		/// </summary>
		public double DALDARA;
		/// <summary>
		/// Lookback in bars for the HHV and LLV channel lines.
		/// </summary>
		public double PER;
		
		public DALDARA_HK_5_MA_Basic_Donchain_Channel_20_80() : base()
		{
			AddParam("DALDARA","1","0","4","");
			AddParam("per","60","0","100","");
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned before CLOSE, HIGH or LOW is read below.
			DataProvider = DP;
			FormulaData M1 = MA(CLOSE,10);
			M1.Name = "M1";
			M1.SetAttrs("Width2,ColorGreen");
			
			FormulaData M2 = MA(CLOSE,20);
			M2.Name = "M2";
			M2.SetAttrs("Width2,ColorRed");
			
			FormulaData M3 = MA(CLOSE,50);
			M3.Name = "M3";
			M3.SetAttrs("Width2,ColorBlue");
			
			FormulaData M4 = MA(CLOSE,100);
			M4.Name = "M4";
			M4.SetAttrs("Width2,ColorOrange");
			
			FormulaData M5 = MA(CLOSE,200);
			M5.Name = "M5";
			M5.SetAttrs("Width2,ColorBlack");
			
			// Mx and Mn are the per-bar upper and lower of M1 and M2, used only by the DALDARA=3 rule.
			FormulaData Mx = MAX(new FormulaData[] {M1,M2});
			Mx.Name ="Mx";
			
			FormulaData Mn = MIN(new FormulaData[] {M1,M2});
			Mn.Name = "Mn";
			
			SETTEXTVISIBLE(M1,false);
			SETTEXTVISIBLE(M2,false);
			SETTEXTVISIBLE(M3,false);
			SETTEXTVISIBLE(M4,false);
			SETTEXTVISIBLE(M5,false);
			
			// Each pair of fills covers one gap between neighbouring averages. The A fill differs
			// only in the first hex pair of its brush, so a gap where the shorter average is below
			// the longer one gets a different shade.
			FormulaData BK1 = FILLRGN((M1>M2),M1,M2);
			BK1.SetAttrs("Brush#20008000");
			FormulaData BK1A = FILLRGN((M1<M2),M1,M2);
			BK1A.SetAttrs("Brush#50008000");
			
			FormulaData BK2 = FILLRGN((M2>M3),M2,M3);
			BK2.SetAttrs("Brush#20FF0000");
			FormulaData BK2A = FILLRGN((M2<M3),M2,M3);
			BK2A.SetAttrs("Brush#50FF0000");
			
			FormulaData BK3 = FILLRGN((M3>M4),M3,M4);
			BK3.SetAttrs("Brush#200000FF");
			FormulaData BK3A = FILLRGN((M3<M4),M3,M4);
			BK3A.SetAttrs("Brush#500000FF");
			
			FormulaData BK4 = FILLRGN((M4>M5),M4,M5);
			BK4.SetAttrs("Brush#20FF8000");
			FormulaData BK4A = FILLRGN((M4<M5),M4,M5);
			BK4A.SetAttrs("Brush#50FF8000");
						
//######################################################################
            //DonChain Lines
//#######################################################################
            FormulaData hh = HHV(REF(HIGH, 1), PER);
            // REF(...,1) leaves the current bar out, so the close can break outside the channel.
            // Since each high is at least its low, hl never exceeds hh and lh never falls below
            // ll. For example, with PER=3, prior highs 10, 12, 11 and lows 8, 9, 7, the lines are
            // hh=12, hl=9, lh=10 and ll=7.
            FormulaData hl = HHV(REF(LOW, 1), PER);
            FormulaData lh = LLV(REF(HIGH, 1), PER);
            FormulaData ll = LLV(REF(LOW, 1), PER);   			
			hh.Name ="hh";
			hh.SetAttrs("Width2,ColorBlack");
			
			hl.Name ="hl";
			hl.SetAttrs("Width2,ColorBlack");
			
			lh.Name ="lh";
			lh.SetAttrs("Width2,ColorBlack");
			
			ll.Name ="ll";
			ll.SetAttrs("Width2,ColorBlack");
			
            // With the example values, Height is 5, so DCA1=8, DCA2=9.5 and DCA3=11. A flat range
            // gives Height 0, which puts all three levels on ll.
            FormulaData Height = (hh - ll);
            Height.Name = "Height";
            
            FormulaData DCA1= ll + Height*0.2;
            FormulaData DCA2 = ll + Height*0.5;
            FormulaData DCA3 = ll + Height*0.8;
            DCA1.Name = "DCA1";
            DCA1.SetAttrs ("Width2,ColorRed");
            DCA2.Name = "DCA2";
            DCA2.SetAttrs("Width2,ColorBlue"); 
            DCA3.Name = "DCA3";
            DCA3.SetAttrs("Width2,ColorGreen"); 
			 
			 // Zones in the example run from top to bottom: FD 12–9, FA 9–11, FB 11–8, FC 8–10 and
			 // FE 10–7. Because the bounds come from different lines, FA, FB and FC can overlap or
			 // swap sides.
			 FormulaData FA =  FILLRGN(1, hl ,DCA3);
			FA.SetAttrs("ExtendLR,Brush#20008000");
			
			 FormulaData FB =  FILLRGN(1,DCA3,DCA1);
			FB.SetAttrs("ExtendLR,Brush#30FFFF00");
			 
			 FormulaData FC =  FILLRGN(1,DCA1 ,lh);
			FC.SetAttrs("ExtendLR,Brush#20FF0000");
			
			 FormulaData FD = FILLRGN(1,hh ,hl);
			FD.SetAttrs("ExtendLR,Brush#40FF0000");
			
			FormulaData FE = FILLRGN(1,lh ,ll);
			FE.SetAttrs("ExtendLR,Brush#4098FB98");
			SETTEXTVISIBLE(hh,false);
			SETTEXTVISIBLE(ll,false);
			SETTEXTVISIBLE(hl,false);
			SETTEXTVISIBLE(lh,false);
			
			SETTEXTVISIBLE(DCA1,false);
			SETTEXTVISIBLE(DCA2,false);
			SETTEXTVISIBLE(DCA3,false);
			
//#####################################################################
			
			FormulaData Closeup = (CLOSE >= REF(CLOSE,1));
			Closeup.Name ="Closeup";
			FormulaData CloseDn = (CLOSE < REF(CLOSE,1));
			CloseDn.Name ="CloseDn";

			// DALDARA picks one of four rule sets, and every AA series is built on each run. Any
			// series whose DALDARA value doesn't match is NaN on every bar and draws nothing. DALDARA=0 is
			// allowed by its range and colours no bars.
			FormulaData AA1 = IF( (DALDARA == 1) & (CLOSE >= M1) & (Closeup),STOCK,double.NaN);
			FormulaData AA2 = IF( (DALDARA == 1) & (CLOSE >= M1) & (CloseDn),STOCK,double.NaN);
			FormulaData AA3 = IF( (DALDARA == 1) & (CLOSE < M1) & (Closeup),STOCK,double.NaN);
			FormulaData AA4 = IF( (DALDARA == 1) & (CLOSE < M1) & (CloseDn),STOCK,double.NaN);
			AA1.Name="AA1";			
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			AA2.Name="AA2";	
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			AA3.Name="AA3";	
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");;
			AA4.Name="AA4";	
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
//#####################################
			FormulaData AA5 = IF( (DALDARA == 2) & (CLOSE >= M2) & (Closeup),STOCK,double.NaN);
			FormulaData AA6 = IF( (DALDARA == 2) & (CLOSE >= M2) & (CloseDn),STOCK,double.NaN);
			FormulaData AA7 = IF( (DALDARA == 2) & (CLOSE < M2) & (Closeup),STOCK,double.NaN);
			FormulaData AA8 = IF( (DALDARA == 2) & (CLOSE < M2) & (CloseDn),STOCK,double.NaN);
			AA5.Name="AA5";			
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			AA6.Name="AA6";	
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			AA7.Name="AA7";	
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");;
			AA8.Name="AA8";	
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
//#####################################
			FormulaData AA9 = IF( (DALDARA == 3) & (CLOSE >= Mx) & (Closeup),STOCK,double.NaN);
			FormulaData AA10 = IF( (DALDARA == 3) & (CLOSE >= Mx) & (CloseDn),STOCK,double.NaN);
			FormulaData AA11 = IF( (DALDARA == 3) & (CLOSE < Mn) & (Closeup),STOCK,double.NaN);
			FormulaData AA12 = IF( (DALDARA == 3) & (CLOSE < Mn) & (CloseDn),STOCK,double.NaN);
			FormulaData AA13 = IF( (DALDARA == 3) & (CLOSE < Mx) & (CLOSE >=Mn) & (Closeup),STOCK,double.NaN);
			FormulaData AA14 = IF( (DALDARA == 3) & (CLOSE < Mx) & (CLOSE >=Mn) & (CloseDn),STOCK,double.NaN);
			AA9.Name="AA9";			
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			AA10.Name="AA10";	
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			AA11.Name="AA11";	
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");;
			AA12.Name="AA12";	
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			AA13.Name="AA13";	
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			AA14.Name="AA14";	
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
	
//#####################################
	
			FormulaData AA15 = IF( (DALDARA == 4) & (M1 >= M2) & (Closeup),STOCK,double.NaN);
			FormulaData AA16 = IF( (DALDARA == 4) & (M1 >= M2) & (CloseDn),STOCK,double.NaN);
			FormulaData AA17 = IF( (DALDARA == 4) & (M1 < M2) & (Closeup),STOCK,double.NaN);
			FormulaData AA18 = IF( (DALDARA == 4) & (M1 < M2) & (CloseDn),STOCK,double.NaN);
			AA15.Name="AA15";			
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			AA16.Name="AA16";	
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			AA17.Name="AA17";	
			AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");;
			AA18.Name="AA18";	
			AA18.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
	
//#####################################
	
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
									
			
			// Height, Mx, Mn, DCA1 and DCA3 feed the other series but are not returned, which
			// leaves DCA2 as the only level line in the package.
			return new FormulaPackage(new FormulaData[] {M1,M2,M3,M4,M5,BK1,BK1A,BK2,BK2A,BK3,BK3A,BK4,BK4A,hh,hl,lh,ll,DCA2,FA,FB,FC,FD,FE,
			AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16,AA17,AA18},"");
		}
		
		public override string LongName {
			get { return "Bands"; }
		}
		
		public override string Description {
			get { return ""; }
		}
	}
}
