/*
 * Scores the ordering of four smoothed price lines on each bar and plots the score with shaded
 * bands. The bar's average price is smoothed by WMA over the periods N1 to N4, giving SMA1 to
 * SMA4. Each strict ordering of those four lines is tested by its own IF and given a fixed score
 * between -5 and 5. Every score sits in one of ten groups (P5 to P1, M5 to M1), the groups add up
 * to Total, and each group also drives one fill band.
 */
using System;
using uint32 = System.UInt32;
using uchar = System.Byte;
using real = System.Double;

using JalveVel;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_4_Wilders_MA_Rank:FormulaBase
	{
		/// <summary>
		/// Run reads N1 to N4 as the WMA periods for SMA1 to SMA4. Nothing orders them, so if N1 is
		/// set above N2 the score ranks the lines in that given order and not by length.
		/// </summary>
		public double N1;
		public double N2;
		public double N3;
		public double N4;
		
		public HK_4_Wilders_MA_Rank()
		{
			// Registers the parameter that backs the field of the same name, with the values 5, 2
			// and 200 for N1; the next three lines do the same for N2 to N4.
			AddParam("N1","5","2","200","");
			AddParam("N2","20","4","250","");
			AddParam("N3","60","8","300","");
			AddParam("N4","120","10","350","");
		}
		
		public override string LongName { get { return "Rank"; } }

		public override string Description { get {return ""; } }
	
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
		
			// Averages the four bar prices, e.g. O=10, H=12, L=8, C=10 gives 10.
			FormulaData Price = (O + H + L + C) / 4;	Price.Name = "Price";
			
			FormulaData SMA1 =  WMA(Price, N1);			SMA1.Name = "SMA1";
			FormulaData SMA2 =  WMA(Price, N2);			SMA2.Name = "SMA2";
			FormulaData SMA3 =  WMA(Price, N3);			SMA3.Name = "SMA3";
			FormulaData SMA4 =  WMA(Price, N4);			SMA4.Name = "SMA4";
			
			// Full order from shortest to longest period scores 5, and the exact reverse on M5
			// scores -5.
			FormulaData P5	= IF (SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4,5, 0);	P5.Name = "P5";		P5.SetAttrs("Width2,PointDot,ColorGreen");	
			
			// All conditions test strict orderings of the same four lines, so at most one of them
			// holds on a bar and a sum such as P4 is only ever 0 or the group's score.
			FormulaData Con4A = IF (SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3,4, 0);	Con4A.Name = "Con4A";		
			FormulaData Con4B =	IF (SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4,4, 0);	Con4B.Name = "Con4B";		
			FormulaData Con4C =	IF (SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4,4, 0);	Con4C.Name = "Con4C";		
			FormulaData P4 = Con4A + Con4B +Con4C;	P4.Name = "P4";		P4.SetAttrs("Width2,PointDot,ColorGreen");	
						
			FormulaData P3 =	IF (SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3,3, 0);		P3.Name = "P3";		P3.SetAttrs("Width2,PointDot,ColorGreen");	
			
			FormulaData Con2A =	IF (SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2,2, 0);	Con2A.Name = "Con2A";		
			FormulaData Con2B =	IF (SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3,2, 0);	Con2B.Name = "Con2B";		
			FormulaData Con2C =	IF (SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4,2, 0);	Con2C.Name = "Con2C";		
			FormulaData Con2D =	IF (SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4,2, 0);	Con2D.Name = "Con2D";		
			FormulaData P2 = Con2A + Con2B + Con2C + Con2D;	P2.Name = "P2";		P2.SetAttrs("Width2,PointDot,ColorGreen");	

			FormulaData Con1A =	IF (SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2,1, 0);	Con1A.Name = "Con1A";		
			FormulaData Con1B =	IF (SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4,1, 0);	Con1B.Name = "Con1B";		
			FormulaData P1 = Con1A + Con1B;	P1.Name = "P1";		P1.SetAttrs("Width2,PointDot,ColorGreen");	
			
			// Each M group mirrors its P group: reversing an ordering that scores +k gives one
			// that scores -k.
			FormulaData M5 =	IF (SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1,-5, 0);	M5.Name = "M5";	M5.SetAttrs("Width2,PointDot,ColorRed");	
			
			FormulaData ConM4A =	IF (SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1,-4, 0);	ConM4A.Name = "ConM4A";		
			FormulaData ConM4B =	IF (SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1,-4, 0);	ConM4B.Name = "ConM4B";		
			FormulaData ConM4C =	IF (SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2,-4, 0);	ConM4C.Name = "ConM4C";		
			FormulaData M4 = ConM4A + ConM4B +ConM4C;	M4.Name = "M4";	M4.SetAttrs("Width2,PointDot,ColorRed");	
						
			FormulaData M3 =	IF (SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2,-3, 0);	M3.Name = "M3";		M3.SetAttrs("Width2,PointDot,ColorRed");	
			
			FormulaData ConM2A =	IF (SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1,-2, 0);	ConM2A.Name = "ConM2A";		
			FormulaData ConM2B =	IF (SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1,-2, 0);	ConM2B.Name = "ConM2B";		
			FormulaData ConM2C =	IF (SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2,-2, 0);	ConM2C.Name = "ConM2C";		
			FormulaData ConM2D =	IF (SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3,-2, 0);	ConM2D.Name = "ConM2D";		
			FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D;	M2.Name = "M2";		M2.SetAttrs("Width2,PointDot,ColorRed");	

			FormulaData ConM1A =	IF (SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1,-1, 0);	ConM1A.Name = "ConM1A";		
			FormulaData ConM1B =	IF (SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3,-1, 0);	ConM1B.Name = "ConM1B";		
			FormulaData M1 = ConM1A + ConM1B;	M1.Name = "M1";		M1.SetAttrs("Width2,PointDot,ColorRed");	

			// Total holds the one score that matched, in -5..5. Ties, SMA2>SMA4>SMA1>SMA3 and
			// SMA3>SMA1>SMA4>SMA2 match no condition and leave Total at 0.
			FormulaData Total = P5 + P4 + P3+ P2+ P1+ M5+ M4+ M3+ M2+ M1;	Total.Name = "Total";	Total.SetAttrs("ColorBlack");	
			
			// Shades from 0 up to the group's level on bars where that group scored, so a taller
			// band marks a higher score.
			FormulaData PlotUp1 = FILLRGN(P1> 0, 0, 1);	PlotUp1.Name = "PlotUp1";		PlotUp1.SetAttrs("ExtendLR,Brush#80ADFF2F");	
			FormulaData PlotUp2 = FILLRGN(P2> 0, 0, 2);	PlotUp2.Name = "PlotUp2";		PlotUp2.SetAttrs("ExtendLR,Brush#8000FF7F");	
			FormulaData PlotUp3 = FILLRGN(P3> 0, 0, 3);	PlotUp3.Name = "PlotUp3";		PlotUp3.SetAttrs("ExtendLR,Brush#8000FF00");	
			FormulaData PlotUp4 = FILLRGN(P4> 0, 0, 4);	PlotUp4.Name = "PlotUp4";		PlotUp4.SetAttrs("ExtendLR,Brush#803CB371");	
			FormulaData PlotUp5 = FILLRGN(P5> 0, 0, 5);	PlotUp5.Name = "PlotUp5";		PlotUp5.SetAttrs("ExtendLR,Brush#80006400");	
			
			// Down bands run from the negative level up to 0, the mirror of the up bands.
			FormulaData PlotDn1 = FILLRGN(M1< 0, -1, 0);	PlotDn1.Name = "PlotDn1";	PlotDn1.SetAttrs("ExtendLR,Brush#80FFA500");	
			FormulaData PlotDn2 = FILLRGN(M2< 0, -2, 0);	PlotDn2.Name = "PlotDn2";	PlotDn2.SetAttrs("ExtendLR,Brush#80FF69B4");	
			FormulaData PlotDn3 = FILLRGN(M3< 0, -3, 0);	PlotDn3.Name = "PlotDn3";	PlotDn3.SetAttrs("ExtendLR,Brush#80FA8072");	
			FormulaData PlotDn4 = FILLRGN(M4< 0, -4, 0);	PlotDn4.Name = "PlotDn4";	PlotDn4.SetAttrs("ExtendLR,Brush#80FF0000");	
			FormulaData PlotDn5 = FILLRGN(M5< 0, -5, 0);	PlotDn5.Name = "PlotDn5";	PlotDn5.SetAttrs("ExtendLR,Brush#908B008B");	
			
			// Only Total and the ten bands are output; the SMA lines and the single conditions
			// stay internal.
			return new FormulaPackage(new FormulaData[]{Total,PlotUp1,PlotUp2,PlotUp3,PlotUp4,PlotUp5,PlotDn1,PlotDn2,PlotDn3,PlotDn4,PlotDn5});
					
		} 
	}
}
