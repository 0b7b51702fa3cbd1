/*
 * Seven chart indicators in the "HK" category, each a FormulaBase subclass that reads the "C"
 * series of two to four symbols, combines them into one line named ADL, smooths ADL with two
 * moving-average windows and returns the three lines plus four shaded regions. The classes share
 * no state. Each constructor registers its inputs with AddParam, and each Run binds the data
 * provider, fetches the series, derives the lines and fills in a fixed order, and packs seven
 * series for drawing. The classes differ in the symbols read, the parameter defaults and the
 * formula for ADL; the smoothing, shading and output steps are the same in each.
 */
using System;
using System.Drawing;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
	/// <summary>
	/// Turns the running sum of differences between two symbols' series into a rolling change over
	/// R1 bars, then smooths and shades it.
	/// </summary>
	[UserCategoryAttribute("HK")]
	public class HK_Nasdaq_Advance_Decline_Line_Osc : FormulaBase
	{
		/// <summary>
		/// Window lengths and lag are doubles to match the FormulaParamType.Double entries
		/// registered in the constructor; Run passes them straight to MA and REF.
		/// </summary>
		public double N1;  //MA1
		public double N2;  //MA2 
		public double R1;  //REF
		/// <summary>
		/// Symbol fields start empty and are read by Run as the sources of the two input series.
		/// </summary>
		public string SYM1 = ""; //plot
		public string SYM2 = ""; //plot
		
		
		/// <summary>
		/// Each AddParam call gives a parameter name, a default written as a string, two further
		/// numeric strings and a type; the Sym entries use FormulaParamType.Symbol.
		/// </summary>
		public HK_Nasdaq_Advance_Decline_Line_Osc()
		{	
			 AddParam("N1","10","2","200","",FormulaParamType.Double);
			 AddParam("N2","34","4","300","",FormulaParamType.Double);
			 AddParam("R1","10","0","100","",FormulaParamType.Double);
			 AddParam("Sym1","$ADVQ","","","",FormulaParamType.Symbol);
			 AddParam("Sym2","$DECQ","","","",FormulaParamType.Symbol);  
		}
		
		
		
		override public FormulaPackage Run(IDataProvider DP)
		{
			// Bound first because every FML, MA and fill call below works on series drawn through
			// this provider.
			DataProvider = DP; //provided our data
			FormulaData AA,AD,ADL,ADLA,ADLA2,MAXx,MINx,ADLMAX,ADLMIN,FLX1,FLX2;
			
			AA = FML(SYM1,"C"); 
			AA.Name = "AA";
			
			AD = FML(SYM2,"C");
			AD.Name = "AD";
			
			// The cumulative total of AA minus AD, less the same total R1 bars earlier, leaves the
			// net of the last R1 differences. Example with R1 = 2 and per-bar differences 5, -2,
			// 4: running sums are 5, 3, 7, so the third bar gives 7 - 5 = 2, which equals -2 + 4.
			ADL = SUM(AA-AD)-REF(SUM(AA-AD),R1);
			ADL.Name = "ADL";
			ADL.SetAttrs("Width2,ColorBlack");
			
			ADLA = MA(ADL,N1);
			ADLA.Name = "ADLA";
			ADLA.SetAttrs("width2,ColorBlue");
			
			
			ADLA2 = MA(ADL,N2);
			ADLA2.Name = "ADLA2";
			ADLA2.SetAttrs("Width2,ColorRed");
			
			// Two fills cover the gap between ADL and its short average: FLX1 where ADL is above,
			// FLX2 where it is below, with the upper series passed first each time. On bars where
			// the two are equal neither condition holds.
			FLX1 = FILLRGN(ADL > ADLA,ADL,ADLA);
			FLX1.SetAttrs("Brush#5000FFFF");
			
			FLX2 = FILLRGN(ADL<ADLA,ADLA,ADL);
			FLX2.SetAttrs("Brush#504169E1");
		
			// MAXx and MINx are the upper and lower of ADL and ADLA on each bar; they are not
			// returned and serve only as edges for the two fills against ADLA2.
			MAXx = MAX(new FormulaData[]{ADL,ADLA});
			MAXx.Name = "MaxX";
			
			MINx = MIN(new FormulaData[]{ADL,ADLA});
			MINx.Name = "MinX";
			
			// Shaded only when both ADL and ADLA sit above the long average ADLA2, running from
			// the lower of the two down to ADLA2. Example: ADL 5, ADLA 3, ADLA2 2 gives MINx 3 >
			// 2, a band from 3 to 2; with ADLA2 at 4 neither this fill nor ADLMIN applies, since 3
			// is not above 4 and 5 is not below it.
			ADLMAX = FILLRGN(MINx > ADLA2,MINx,ADLA2);
			ADLMAX.SetAttrs("Brush#4098FB98");
			
			// Mirror case: shaded when both short lines are below ADLA2, from their upper one up
			// to ADLA2.
			ADLMIN = FILLRGN(MAXx < ADLA2,MAXx,ADLA2);
			ADLMIN.SetAttrs("Brush#20FF0000");
			
			// Text display is switched off for the three lines only; the fills get no such call.
			SETTEXTVISIBLE(ADL,false);
			SETTEXTVISIBLE(ADLA,false);
			SETTEXTVISIBLE(ADLA2,false);
			
			
			// The array order is the order of the returned series: three lines, then the two inner
			// fills, then the two outer fills; AA, AD, MAXx and MINx stay internal.
			return new FormulaPackage(new FormulaData[]{ADL,ADLA,ADLA2,FLX1,FLX2,ADLMAX,ADLMIN},"");
		}
			
		
		

		// required
		override public string LongName
		{ get { return "Osc"; } }
		
		// optional
		override public string Description
		{ get { return ""; } }
		
	}
	
	
	/// <summary>
	/// Share of AA in the AA plus AD total, averaged and scaled by 100, then given the same
	/// averages and fills as the oscillator above.
	/// </summary>
	[UserCategoryAttribute("HK")]
	public class HK_Nasdaq_Breadth_Thrust : FormulaBase
	{

		public double N1;  //MA1
		public double N2;  //MA2
		public double N3;  //MA3
		public string SYM1 = ""; //plot
		public string SYM2 = ""; //plot
		
		
		public HK_Nasdaq_Breadth_Thrust()
		{	
			 AddParam("N1","10","2","200","",FormulaParamType.Double);
			 AddParam("N2","4","4","300","",FormulaParamType.Double);
			 AddParam("N3","34","6","300","",FormulaParamType.Double);
			 AddParam("Sym1","$ADVQ","","","",FormulaParamType.Symbol);
			 AddParam("Sym2","$DECQ","","","",FormulaParamType.Symbol);  
		}
		
		override public FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP; //provided our data
			FormulaData AA,AD,ADL,ADLA,ADLA2,MAXx,MINx,ADLMAX,ADLMIN,FLX1,FLX2;
			
			AA = FML(SYM1,"C"); 
			AA.Name = "AA";
			
			AD = FML(SYM2,"C");
			AD.Name = "AD";
			
			// The ratio is taken per bar before averaging over N1, then multiplied by 100.
			// Example: AA 300 and AD 200 give 300 / 500 = 0.6; if every bar in the window is the
			// same, ADL is 60.
			ADL = MA(AA/(AA+AD),N1)*100;
			ADL.Name = "ADL";
			ADL.SetAttrs("Width2,ColorBlack");
			
			// N2 sets the short average and N3 the long one that decides the outer fills; N1 is
			// already used inside ADL.
			ADLA = MA(ADL,N2);
			ADLA.Name = "ADLA";
			ADLA.SetAttrs("width2,ColorBlue");
			
			
			ADLA2 = MA(ADL,N3);
			ADLA2.Name = "ADLA2";
			ADLA2.SetAttrs("Width2,ColorRed");
			
			FLX1 = FILLRGN(ADL > ADLA,ADL,ADLA);
			FLX1.SetAttrs("Brush#5000FFFF");
			
			FLX2 = FILLRGN(ADL<ADLA,ADLA,ADL);
			FLX2.SetAttrs("Brush#504169E1");
		
			MAXx = MAX(new FormulaData[]{ADL,ADLA});
			MAXx.Name = "MaxX";
			
			MINx = MIN(new FormulaData[]{ADL,ADLA});
			MINx.Name = "MinX";
			
			ADLMAX = FILLRGN(MINx > ADLA2,MINx,ADLA2);
			ADLMAX.SetAttrs("Brush#4098FB98");
			
			ADLMIN = FILLRGN(MAXx < ADLA2,MAXx,ADLA2);
			ADLMIN.SetAttrs("Brush#20FF0000");
			
			SETTEXTVISIBLE(ADL,false);
			SETTEXTVISIBLE(ADLA,false);
			SETTEXTVISIBLE(ADLA2,false);
			
			
			return new FormulaPackage(new FormulaData[]{ADL,ADLA,ADLA2,FLX1,FLX2,ADLMAX,ADLMIN},"");
		}
			
		
		

		// required
		override public string LongName
		{ get { return "Osc"; } }
		
		// optional
		override public string Description
		{ get { return ""; } }
	}
	
	
	/// <summary>
	/// Plain cumulative line of AA minus AD with no lag subtraction, so unlike the oscillator
	/// variants every value carries the whole loaded history.
	/// </summary>
	[UserCategoryAttribute("HK")]
	public class HK_Nasdaq_New_High_vs_New_Low_Line : FormulaBase
	{
		public double N1;  //MA1
		public double N2;  //MA2 
		public string SYM1 = ""; //plot
		public string SYM2 = ""; //plot
		
		
		/// <summary>
		/// No R1 is registered here because ADL takes no lagged term.
		/// </summary>
		public HK_Nasdaq_New_High_vs_New_Low_Line()
		{	
			 AddParam("N1","10","2","200","",FormulaParamType.Double);
			 AddParam("N2","34","4","300","",FormulaParamType.Double);
			 AddParam("Sym1","$HIGQ","","","",FormulaParamType.Symbol);
			 AddParam("Sym2","$LOWQ","","","",FormulaParamType.Symbol);  
		}
		
		
		override public FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP; //provided our data
			FormulaData AA,AD,ADL,ADLA,ADLA2,MAXx,MINx,ADLMAX,ADLMIN,FLX1,FLX2;
			
			AA = FML(SYM1,"C"); 
			AA.Name = "AA";
			
			AD = FML(SYM2,"C");
			AD.Name = "AD";
			
			// Running total from the first bar loaded. Example: differences 5, -2, 4 give 5, 3, 7.
			ADL = SUM(AA-AD);
			ADL.Name = "ADL";
			ADL.SetAttrs("Width2,ColorBlack");
			
			ADLA = MA(ADL,N1);
			ADLA.Name = "ADLA";
			ADLA.SetAttrs("width2,ColorBlue");
			
			
			ADLA2 = MA(ADL,N2);
			ADLA2.Name = "ADLA2";
			ADLA2.SetAttrs("Width2,ColorRed");
			
			FLX1 = FILLRGN(ADL > ADLA,ADL,ADLA);
			FLX1.SetAttrs("Brush#5000FFFF");
			
			FLX2 = FILLRGN(ADL<ADLA,ADLA,ADL);
			FLX2.SetAttrs("Brush#504169E1");
		
			MAXx = MAX(new FormulaData[]{ADL,ADLA});
			MAXx.Name = "MaxX";
			
			MINx = MIN(new FormulaData[]{ADL,ADLA});
			MINx.Name = "MinX";
			
			ADLMAX = FILLRGN(MINx > ADLA2,MINx,ADLA2);
			ADLMAX.SetAttrs("Brush#4098FB98");
			
			ADLMIN = FILLRGN(MAXx < ADLA2,MAXx,ADLA2);
			ADLMIN.SetAttrs("Brush#20FF0000");
			
			SETTEXTVISIBLE(ADL,false);
			SETTEXTVISIBLE(ADLA,false);
			SETTEXTVISIBLE(ADLA2,false);
			
			
			return new FormulaPackage(new FormulaData[]{ADL,ADLA,ADLA2,FLX1,FLX2,ADLMAX,ADLMIN},"");
		}
			
		
		

		// required
		override public string LongName
		{ get { return "Osc"; } }
		
		// optional
		override public string Description
		{ get { return ""; } }	
	}
	
	
	
	/// <summary>
	/// Same computation as the first oscillator, registered with different default symbols.
	/// </summary>
	[UserCategoryAttribute("HK")]
	public class HK_Nasdaq_New_High_vs_New_Low_Osc : FormulaBase
	{

		public double N1;  //MA1
		public double N2;  //MA2
		public double R1;  //REF
		public string SYM1 = ""; //plot
		public string SYM2 = ""; //plot
		
		
		public HK_Nasdaq_New_High_vs_New_Low_Osc()
		{	
			 AddParam("N1","10","2","200","",FormulaParamType.Double);
			 AddParam("N2","34","4","300","",FormulaParamType.Double);
			 AddParam("R1","10","0","100","",FormulaParamType.Double);
			 AddParam("Sym1","$HIGQ","","","",FormulaParamType.Symbol);
			 AddParam("Sym2","$LOWQ","","","",FormulaParamType.Symbol);  
		}
		
		
		
		override public FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP; //provided our data
			FormulaData AA,AD,ADL,ADLA,ADLA2,MAXx,MINx,ADLMAX,ADLMIN,FLX1,FLX2;
			
			AA = FML(SYM1,"C"); 
			AA.Name = "AA";
			
			AD = FML(SYM2,"C");
			AD.Name = "AD";
			
			// Net of the last R1 per-bar differences, computed as a cumulative sum minus itself R1
			// bars back.
			ADL = SUM(AA-AD)-REF(SUM(AA-AD),R1);
			ADL.Name = "ADL";
			ADL.SetAttrs("Width2,ColorBlack");
			
			ADLA = MA(ADL,N1);
			ADLA.Name = "ADLA";
			ADLA.SetAttrs("width2,ColorBlue");
			
			
			ADLA2 = MA(ADL,N2);
			ADLA2.Name = "ADLA2";
			ADLA2.SetAttrs("Width2,ColorRed");
			
			FLX1 = FILLRGN(ADL > ADLA,ADL,ADLA);
			FLX1.SetAttrs("Brush#5000FFFF");
			
			FLX2 = FILLRGN(ADL<ADLA,ADLA,ADL);
			FLX2.SetAttrs("Brush#504169E1");
		
			MAXx = MAX(new FormulaData[]{ADL,ADLA});
			MAXx.Name = "MaxX";
			
			MINx = MIN(new FormulaData[]{ADL,ADLA});
			MINx.Name = "MinX";
			
			ADLMAX = FILLRGN(MINx > ADLA2,MINx,ADLA2);
			ADLMAX.SetAttrs("Brush#4098FB98");
			
			ADLMIN = FILLRGN(MAXx < ADLA2,MAXx,ADLA2);
			ADLMIN.SetAttrs("Brush#20FF0000");
			
			SETTEXTVISIBLE(ADL,false);
			SETTEXTVISIBLE(ADLA,false);
			SETTEXTVISIBLE(ADLA2,false);
			
			
			return new FormulaPackage(new FormulaData[]{ADL,ADLA,ADLA2,FLX1,FLX2,ADLMAX,ADLMIN},"");
		}
			
		
		

		// required
		override public string LongName
		{ get { return "Osc"; } }
		
		// optional
		override public string Description
		{ get { return ""; } }	
	}
	
	
	/// <summary>
	/// Absolute gap between the two series, averaged over N1, so ADL does not depend on which side
	/// leads.
	/// </summary>
	[UserCategoryAttribute("HK")]
	public class HK_Nasdaq_Plurality_Index : FormulaBase
	{

		public double N1;  //MA1
		public double N2;  //MA2
		public double N3;  //MA3
		public string SYM1 = ""; //plot
		public string SYM2 = ""; //plot
		
		public HK_Nasdaq_Plurality_Index()
		{	
			 AddParam("N1","21","2","200","",FormulaParamType.Double);
			 AddParam("N2","4","4","300","",FormulaParamType.Double);
			 AddParam("N3","34","0","100","",FormulaParamType.Double);
			 AddParam("Sym1","$ADVQ","","","",FormulaParamType.Symbol);
			 AddParam("Sym2","$DECQ","","","",FormulaParamType.Symbol);  
		}
		
		
		
		override public FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP; //provided our data
			FormulaData AA,AD,ADL,ADLA,ADLA2,MAXx,MINx,ADLMAX,ADLMIN,FLX1,FLX2;
			
			AA = FML(SYM1,"C"); 
			AA.Name = "AA";
			
			AD = FML(SYM2,"C");
			AD.Name = "AD";
			
			// Example: AA 300 with AD 200, or AA 200 with AD 300, both give 100 per bar, and a
			// window of 100s averages to 100.
			ADL = MA(ABS(AA-AD),N1);
			ADL.Name = "ADL";
			ADL.SetAttrs("Width2,ColorBlack");
			
			ADLA = MA(ADL,N2);
			ADLA.Name = "ADLA";
			ADLA.SetAttrs("width2,ColorBlue");
			
			
			// The long average ADLA2 uses N3 and decides the outer fills.
			ADLA2 = MA(ADL,N3);
			ADLA2.Name = "ADLA2";
			ADLA2.SetAttrs("Width2,ColorRed");
			
			FLX1 = FILLRGN(ADL > ADLA,ADL,ADLA);
			FLX1.SetAttrs("Brush#5000FFFF");
			
			FLX2 = FILLRGN(ADL<ADLA,ADLA,ADL);
			FLX2.SetAttrs("Brush#504169E1");
		
			MAXx = MAX(new FormulaData[]{ADL,ADLA});
			MAXx.Name = "MaxX";
			
			MINx = MIN(new FormulaData[]{ADL,ADLA});
			MINx.Name = "MinX";
			
			ADLMAX = FILLRGN(MINx > ADLA2,MINx,ADLA2);
			ADLMAX.SetAttrs("Brush#4098FB98");
			
			ADLMIN = FILLRGN(MAXx < ADLA2,MAXx,ADLA2);
			ADLMIN.SetAttrs("Brush#20FF0000");
			
			SETTEXTVISIBLE(ADL,false);
			SETTEXTVISIBLE(ADLA,false);
			SETTEXTVISIBLE(ADLA2,false);
			
			
			return new FormulaPackage(new FormulaData[]{ADL,ADLA,ADLA2,FLX1,FLX2,ADLMAX,ADLMIN},"");
		}
		
		

		// required
		override public string LongName
		{ get { return "Osc"; } }
		
		// optional
		override public string Description
		{ get { return ""; } }	
	}
	
	
	/// <summary>
	/// Four-symbol ratio line built from the per-bar values; its averages and shading follow the
	/// same layout as the other classes.
	/// </summary>
	[UserCategoryAttribute("HK")]
	public class HK_Nasdaq_Trin_Inverted : FormulaBase
	{
		public double N1;  //MA1
		public double N2;  //MA2
		public double N3;  //MA3
		public string SYM1 = ""; //plot
		public string SYM2 = ""; //plot
		public string SYM3 = ""; //plot
		public string SYM4 = ""; //plot

		/// <summary>
		/// Four symbol parameters are registered here, in the order SYM1 to SYM4 are read in Run.
		/// </summary>
		public HK_Nasdaq_Trin_Inverted()
		{	
			 AddParam("N1","21","0","200","",FormulaParamType.Double);
			 AddParam("N2","4","0","100","",FormulaParamType.Double);
			 AddParam("N3","34","0","200","",FormulaParamType.Double);
			 AddParam("Sym1","$ADVQ","","","",FormulaParamType.Symbol);
			 AddParam("Sym2","$DECQ","","","",FormulaParamType.Symbol); 
			 AddParam("Sym3","$AVVQ","","","",FormulaParamType.Symbol); 
			 AddParam("Sym4","$DVCQ","","","",FormulaParamType.Symbol); 
		}
		
		override public FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP; //provided our data
			FormulaData AA,AD,AV,AC,ADL,ADLA,ADLA2,MAXx,MINx,ADLMAX,ADLMIN,FLX1,FLX2;
			
			AA = FML(SYM1,"C");
			AA.Name = "AA";
			
			AD = FML(SYM2,"C");
			AD.Name = "AD";
			
			AV = FML(SYM3,"C"); //sym=$AVVQ
			AV.Name = "AV";
			
			AC = FML(SYM4,"C"); //sym=$DVCQ
			AC.Name = "AX";
			
			// Example: AA 300, AD 200, AV 600, AC 300 gives AA/AD = 1.5 and AV/AC*100 = 200, so
			// the inner value is 1.5 / 200 = 0.0075 and ADL = 1 / 0.0075, about 133.3. The factor
			// of 100 sits in the inner divisor, so it scales ADL up by 100.
			ADL = 1/(AA/AD/(AV/AC*100));
			ADL.Name = "ADL";
			ADL.SetAttrs("Width2,ColorBlack");
			
			// The short average uses N2 and the long one N3.
			ADLA = MA(ADL,N2); 
			ADLA.Name = "ADLA";
			ADLA.SetAttrs("width2,ColorBlue");
			
			
			ADLA2 = MA(ADL,N3);
			ADLA2.Name = "ADLA2";
			ADLA2.SetAttrs("Width2,ColorRed");
			
			FLX1 = FILLRGN(ADL > ADLA,ADL,ADLA);
			FLX1.SetAttrs("Brush#5000FFFF");
			
			FLX2 = FILLRGN(ADL<ADLA,ADLA,ADL);
			FLX2.SetAttrs("Brush#504169E1");
		
			MAXx = MAX(new FormulaData[]{ADL,ADLA});
			MAXx.Name = "MaxX";
			
			MINx = MIN(new FormulaData[]{ADL,ADLA});
			MINx.Name = "MinX";
			
			ADLMAX = FILLRGN(MINx > ADLA2,MINx,ADLA2);
			ADLMAX.SetAttrs("Brush#4098FB98");
			
			ADLMIN = FILLRGN(MAXx < ADLA2,MAXx,ADLA2);
			ADLMIN.SetAttrs("Brush#20FF0000");
			
			SETTEXTVISIBLE(ADL,false);
			SETTEXTVISIBLE(ADLA,false);
			SETTEXTVISIBLE(ADLA2,false);
			
			
			return new FormulaPackage(new FormulaData[]{ADL,ADLA,ADLA2,FLX1,FLX2,ADLMAX,ADLMIN},"");
		}
		
		// required
		override public string LongName
		{ get { return "Osc"; } }
		
		// optional
		override public string Description
		{ get { return ""; } }
		
	}
	
	
	
	/// <summary>
	/// Same four-symbol ratio as the class above, but each input is averaged over N1 before the
	/// ratio is taken, and there is no factor of 100.
	/// </summary>
	[UserCategoryAttribute("HK")]
	public class HK_Nasdaq_Trin_Open_Inverted : FormulaBase
	{
		public double N1;  //MA1
		public double N2;  //MA2
		public double N3;  //MA3
		public string SYM1 = ""; //plot
		public string SYM2 = ""; //plot
		public string SYM3 = ""; //plot
		public string SYM4 = ""; //plot

		
		public HK_Nasdaq_Trin_Open_Inverted()
		{	
			 AddParam("N1","21","0","200","",FormulaParamType.Double);
			 AddParam("N2","4","0","100","",FormulaParamType.Double);
			 AddParam("N3","34","0","200","",FormulaParamType.Double);
			 AddParam("Sym1","$ADVQ","","","",FormulaParamType.Symbol);
			 AddParam("Sym2","$DECQ","","","",FormulaParamType.Symbol); 
			 AddParam("Sym3","$AVVQ","","","",FormulaParamType.Symbol); 
			 AddParam("Sym4","$DVCQ","","","",FormulaParamType.Symbol); 
		}
		
		override public FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP; //provided our data
			FormulaData AA,AD,AV,AC,ADL,ADLA,ADLA2,MAXx,MINx,ADLMAX,ADLMIN,FLX1,FLX2;
			
			AA = FML(SYM1,"C");
			AA.Name = "AA";
			
			AD = FML(SYM2,"C");
			AD.Name = "AD";
			
			AV = FML(SYM3,"C"); //sym=$AVVQ
			AV.Name = "AV";
			
			AC = FML(SYM4,"C"); //sym=$DVCQ
			AC.Name = "AX";
			
			// This reduces to MA(AV) times MA(AD) over MA(AC) times MA(AA). Example with averages
			// AA 300, AD 200, AV 600, AC 300: (600 * 200) / (300 * 300) = 120000 / 90000, about
			// 1.333.
			ADL = 1/(MA(AA,N1)/MA(AD,N1)/(MA(AV,N1)/MA(AC,N1)));
			ADL.Name = "ADL";
			ADL.SetAttrs("Width2,ColorBlack");
			
			// ADL is smoothed twice: once inside by N1 on each input, then here by N2 and N3 for
			// the two drawn averages.
			ADLA = MA(ADL,N2); 
			ADLA.Name = "ADLA";
			ADLA.SetAttrs("width2,ColorBlue");
			
			
			ADLA2 = MA(ADL,N3);
			ADLA2.Name = "ADLA2";
			ADLA2.SetAttrs("Width2,ColorRed");
			
			FLX1 = FILLRGN(ADL > ADLA,ADL,ADLA);
			FLX1.SetAttrs("Brush#5000FFFF");
			
			FLX2 = FILLRGN(ADL<ADLA,ADLA,ADL);
			FLX2.SetAttrs("Brush#504169E1");
		
			MAXx = MAX(new FormulaData[]{ADL,ADLA});
			MAXx.Name = "MaxX";
			
			MINx = MIN(new FormulaData[]{ADL,ADLA});
			MINx.Name = "MinX";
			
			ADLMAX = FILLRGN(MINx > ADLA2,MINx,ADLA2);
			ADLMAX.SetAttrs("Brush#4098FB98");
			
			ADLMIN = FILLRGN(MAXx < ADLA2,MAXx,ADLA2);
			ADLMIN.SetAttrs("Brush#20FF0000");
			
			SETTEXTVISIBLE(ADL,false);
			SETTEXTVISIBLE(ADLA,false);
			SETTEXTVISIBLE(ADLA2,false);
			
			
			return new FormulaPackage(new FormulaData[]{ADL,ADLA,ADLA2,FLX1,FLX2,ADLMAX,ADLMIN},"");
		}
		
		// required
		override public string LongName
		{ get { return "Osc"; } }
		
		// optional
		override public string Description
		{ get { return ""; } }	
	}
	
	
	
	/// <summary>
	/// Three-symbol index: AA plus half of AU, as a percentage of the total of all three, averaged
	/// over N1 and shifted down by 50 so the even split reads as zero.
	/// </summary>
	[UserCategoryAttribute("HK")]
	public class HK_Nasdaq_Velocity_Index : FormulaBase
	{
		public double N1;  //MA1
		public double N2;  //MA2
		public double N3;  //MA3
		public string SYM1 = ""; //plot
		public string SYM2 = ""; //plot
		public string SYM3 = ""; //plot
		
		public HK_Nasdaq_Velocity_Index() 
		{ 
			AddParam( "N1","10","0","200","",FormulaParamType.Double);
			AddParam( "N2","4","0","100","",FormulaParamType.Double);
			AddParam( "N3","34","0","200","",FormulaParamType.Double);
			AddParam( "Sym1","$ADVQ","","","",FormulaParamType.Symbol);
			AddParam( "Sym2","$DECQ","","","",FormulaParamType.Symbol); 
			// The third symbol feeds AU, which Run splits evenly between the two sides.
			AddParam( "Sym3","$UNCQ","","","",FormulaParamType.Symbol); 
		}

		override public FormulaPackage Run( IDataProvider DP ) 
		{
			 
			DataProvider = DP;
			
			FormulaData AA,AD,AU,ADL,ADLA,ADLA2,MAXx,MINx,ADLMAX,ADLMIN,FLX1,FLX2;
			
			AA = FML(SYM1,"C"); 
			AA.Name = "AA";
			
			AD = FML(SYM2,"C");
			AD.Name = "AD";
			
			AU = FML(SYM3,"C");
			AU.Name = "AU";
			
			// Example: AA 300, AD 100, AU 100 give (50 + 300) / 500 * 100 = 70, minus 50 is 20.
			// Equal AA and AD give 50 before the shift, and so 0 after it, whatever AU is.
			ADL = MA((AU/2+AA)/(AA+AD+AU)*100,N1)-50;
			ADL.Name = "ADL";
			ADL.SetAttrs("Width2,ColorBlack");
			
			ADLA = MA(ADL,N2);
			ADLA.Name = "ADLA";
			ADLA.SetAttrs("width2,ColorBlue");
			
			
			ADLA2 = MA(ADL,N3);
			ADLA2.Name = "ADLA2";
			ADLA2.SetAttrs("Width2,ColorRed");
			
			FLX1 = FILLRGN(ADL > ADLA,ADL,ADLA);
			FLX1.SetAttrs("Brush#5000FFFF");
			
			FLX2 = FILLRGN(ADL<ADLA,ADLA,ADL);
			FLX2.SetAttrs("Brush#504169E1");
		
			MAXx = MAX(new FormulaData[]{ADL,ADLA});
			MAXx.Name = "MaxX";
			
			MINx = MIN(new FormulaData[]{ADL,ADLA});
			MINx.Name = "MinX";
			
			// The outer fills against the N3 average use the same MINx and MAXx edges as the other
			// classes.
			ADLMAX = FILLRGN(MINx > ADLA2,MINx,ADLA2);
			ADLMAX.SetAttrs("Brush#4098FB98");
			
			ADLMIN = FILLRGN(MAXx < ADLA2,MAXx,ADLA2);
			ADLMIN.SetAttrs("Brush#20FF0000");
			
			SETTEXTVISIBLE(ADL,false);
			SETTEXTVISIBLE(ADLA,false);
			SETTEXTVISIBLE(ADLA2,false);
			
			// The same seven-series package as every class, in the same order.
			return new FormulaPackage(new FormulaData[]{ADL,ADLA,ADLA2,FLX1,FLX2,ADLMAX,ADLMIN},"");
		}
			

		// required
		override public string LongName
		{ get { return "Osc"; } }
		
		// optional
		override public string Description
		{ get { return ""; } }
	}

}
