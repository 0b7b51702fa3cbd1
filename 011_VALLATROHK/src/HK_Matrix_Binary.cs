/*
 * Draws a stack of ten two-line strips on a fixed scale, each coloured by whether a smoothed,
 * normalized price deviation sits at or above its own EMA for one look-back period. Run builds one
 * weighted price series. For each period from 5 to 50 in steps of 5, it turns the price's distance
 * from its EMA into a standard-deviation score and smooths that score three more times, keeping
 * the last two EMAs as an up and a down series. Each strip compares one such pair: its two track
 * lines trade places, and one of two fills applies. The longest period sits in the top strip and
 * the shortest at the bottom, and only the track lines and fills are returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Tags the class with the category "HK"; it keeps no fields of its own, so every series below
	/// is rebuilt inside each Run call.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Matrix_Binary : FormulaBase
	{
		public HK_Matrix_Binary() { }

		public override FormulaPackage Run(IDataProvider DP)
		{
			// Stored first, before any series is built from HIGH, LOW and CLOSE.
			DataProvider = DP;

			// Weighted price that counts the close twice: high 12, low 8 and close 10 give (12 + 8
			// + 20) / 4 = 10.
			FormulaData YS1 = (HIGH + LOW + CLOSE * 2) / 4; YS1.Name = "ys1";
			FormulaData RK3 = EMA(YS1, 5); RK3.Name = "rk3";
			FormulaData RK4 = STD(YS1, 5); RK4.Name = "rk4";
			// Deviation from the 5-bar EMA in units of the 5-bar standard deviation, times 200:
			// YS1 102, EMA 100 and STD 4 give 2 * 200 / 4 = 100. When the deviation is zero or
			// less, as on a perfectly flat window, the score is forced to 0 so no division by zero
			// occurs.
			FormulaData RK5 = IF(RK4 <= 0, 0, (YS1 - RK3) * 200 / RK4); RK5.Name = "rk5";
			// The score is smoothed once more at the same period before the up/down pair is built
			// from it.
			FormulaData RK6 = EMA(RK5, 5); RK6.Name = "rk6";

			// UP is a further EMA of the smoothed score, and DOWN is an EMA of UP, so DOWN trails
			// UP; UP >= DOWN is the only test a strip makes.
			FormulaData UP = EMA(RK6, 5); UP.Name = "up";
			FormulaData DOWN = EMA(UP, 5); DOWN.Name = "down";

			// The same chain repeats for periods 10, 15, ... 50, changing only the period and the
			// name suffix; each suffix's UP/DOWN pair drives exactly one strip below.
			FormulaData RK3A = EMA(YS1, 10); RK3A.Name = "rk3a";
			FormulaData RK4A = STD(YS1, 10); RK4A.Name = "rk4a";
			FormulaData RK5A = IF(RK4A <= 0, 0, (YS1 - RK3A) * 200 / RK4A); RK5A.Name = "rk5a";
			FormulaData RK6A = EMA(RK5A, 10); RK6A.Name = "rk6a";

			FormulaData UPA = EMA(RK6A, 10); UPA.Name = "upa";
			FormulaData DOWNA = EMA(UPA, 10); DOWNA.Name = "downa";

			FormulaData RK3B = EMA(YS1, 15); RK3B.Name = "rk3b";
			FormulaData RK4B = STD(YS1, 15); RK4B.Name = "rk4b";
			FormulaData RK5B = IF(RK4B <= 0, 0, (YS1 - RK3B) * 200 / RK4B); RK5B.Name = "rk5b";
			FormulaData RK6B = EMA(RK5B, 15); RK6B.Name = "rk6b";

			FormulaData UPB = EMA(RK6B, 15); UPB.Name = "upb";
			FormulaData DOWNB = EMA(UPB, 15); DOWNB.Name = "downb";

			FormulaData RK3C = EMA(YS1, 20); RK3C.Name = "rk3c";
			FormulaData RK4C = STD(YS1, 20); RK4C.Name = "rk4c";
			FormulaData RK5C = IF(RK4C <= 0, 0, (YS1 - RK3C) * 200 / RK4C); RK5C.Name = "rk5c";
			FormulaData RK6C = EMA(RK5C, 20); RK6C.Name = "rk6c";

			FormulaData UPC = EMA(RK6C, 20); UPC.Name = "upc";
			FormulaData DOWNC = EMA(UPC, 20); DOWNC.Name = "downc";

			FormulaData RK3D = EMA(YS1, 25); RK3D.Name = "rk3d";
			FormulaData RK4D = STD(YS1, 25); RK4D.Name = "rk4d";
			FormulaData RK5D = IF(RK4D <= 0, 0, (YS1 - RK3D) * 200 / RK4D); RK5D.Name = "rk5d";
			FormulaData RK6D = EMA(RK5D, 25); RK6D.Name = "rk6d";

			FormulaData UPD = EMA(RK6D, 25); UPD.Name = "upd";
			FormulaData DOWND = EMA(UPD, 25); DOWND.Name = "downd";
			
			FormulaData RK3E = EMA(YS1, 30); RK3E.Name = "rk3e";
			FormulaData RK4E = STD(YS1, 30); RK4E.Name = "rk4e";
			FormulaData RK5E = IF(RK4E <= 0, 0, (YS1 - RK3E) * 200 / RK4E); RK5E.Name = "rk5e";
			FormulaData RK6E = EMA(RK5E, 30); RK6E.Name = "rk6e";

			FormulaData UPE = EMA(RK6E, 30); UPE.Name = "upe";
			FormulaData DOWNE = EMA(UPE, 30); DOWNE.Name = "downe";
			
			FormulaData RK3F = EMA(YS1, 35); RK3F.Name = "rk3f";
			FormulaData RK4F = STD(YS1, 35); RK4F.Name = "rk4f";
			FormulaData RK5F = IF(RK4F <= 0, 0, (YS1 - RK3F) * 200 / RK4F); RK5F.Name = "rk5f";
			FormulaData RK6F = EMA(RK5F, 35); RK6F.Name = "rk6f";

			FormulaData UPF = EMA(RK6F, 35); UPF.Name = "upf";
			FormulaData DOWNF = EMA(UPF, 35);  DOWNF.Name = "downf";
			
			FormulaData RK3G = EMA(YS1, 40); RK3G.Name = "rk3g";
			FormulaData RK4G = STD(YS1, 40); RK4G.Name = "rk4g";
			FormulaData RK5G = IF(RK4G <= 0, 0, (YS1 - RK3G) * 200 / RK4G); RK5G.Name = "rk5g";
			FormulaData RK6G = EMA(RK5G, 40); RK6G.Name = "rk6g";

			FormulaData UPG = EMA(RK6G, 40); UPG.Name = "upg";
			FormulaData DOWNG = EMA(UPG, 40); DOWNG.Name = "downg";
			
			FormulaData RK3H = EMA(YS1, 45); RK3H.Name = "rk3h";
			FormulaData RK4H = STD(YS1, 45); RK4H.Name = "rk4h";
			FormulaData RK5H = IF(RK4H <= 0, 0, (YS1 - RK3H) * 200 / RK4H); RK5H.Name = "rk5h";
			FormulaData RK6H = EMA(RK5H, 45); RK6H.Name = "rk6h";

			FormulaData UPH = EMA(RK6H, 45); UPH.Name = "uph";
			FormulaData DOWNH = EMA(UPH, 45); DOWNH.Name = "downh";
			
			FormulaData RK3I = EMA(YS1, 50); RK3I.Name = "rk3i";
			FormulaData RK4I = STD(YS1, 50); RK4I.Name = "rk4i";
			FormulaData RK5I = IF(RK4I <= 0, 0, (YS1 - RK3I) * 200 / RK4I); RK5I.Name = "rk5i";
			FormulaData RK6I = EMA(RK5I, 50); RK6I.Name = "rk6i";

			FormulaData UPI = EMA(RK6I, 50); UPI.Name = "upi";
			FormulaData DOWNI = EMA(UPI, 50); DOWNI.Name = "downi";
			
			// The scale is made of constant series: the range 0 to 20 is split into 10 steps.
			FormulaData width = 10;  width.Name = "width"; 
			FormulaData lowest = 0; lowest.Name = "lowest";
			FormulaData highest = 20; highest.Name = "highest";

			// (20 - 0) / 10 = 2, the height of every strip.
			FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
			
			// Levels step down from the top by BandWidth: band1 = 18, band2 = 16, and so on to
			// band10 = 0.
			FormulaData band1 = highest - BandWidth;band1.Name = "band1";
			FormulaData band2 = band1 - BandWidth; band2.Name = "band2";
			FormulaData band3 = band2 - BandWidth; band3.Name = "band3";
			FormulaData band4 = band3 - BandWidth; band4.Name = "band4";
			FormulaData band5 = band4 - BandWidth; band5.Name = "band5";
			FormulaData band6 = band5 - BandWidth; band6.Name = "band6";
			FormulaData band7 = band6 - BandWidth;  band7.Name = "band7"; 
			FormulaData band8 = band7 - BandWidth;  band8.Name = "band8"; 
			FormulaData band9 = band8 - BandWidth;  band9.Name = "band9"; 
			FormulaData band10 = band9 - BandWidth;  band10.Name = "band10";
			// band11 = 0 - 2 = -2, so the bottom strip spans 0 to -2 and the ten strips together
			// cover 18 down to -2.
			FormulaData band11 = band10 - BandWidth;  band11.Name = "band11";
			// Strip 1, the top, is driven by the 50-period pair. While UPI >= DOWNI, track1 takes
			// the upper level 18 and track2 the lower level 16, and they swap when it is below.
			// Both lines therefore always lie on the same two levels, and only their order carries
			// the state.
			FormulaData track1_BR1 = IF(UPI >= DOWNI, band1, band2); track1_BR1.Name = "track1_BR1"; track1_BR1.SetAttrs("Width2,ColorBlack");
			FormulaData track2_BR1 = IF(UPI >= DOWNI, band2, band1); track2_BR1.Name = "track2_BR1"; track2_BR1.SetAttrs("Width2,ColorBlack");
			// Text for both track lines is switched off through SETTEXTVISIBLE; the lines
			// themselves are still returned and styled.
			SETTEXTVISIBLE(track1_BR1, false);
			SETTEXTVISIBLE(track2_BR1, false);
			// The two fill conditions are complements, so on any bar exactly one of them holds;
			// each fills between the same pair of track lines with its own brush string.
			FormulaData FBUP1 = FILLRGN(UPI >= DOWNI, track1_BR1, track2_BR1); FBUP1.SetAttrs("Brush#FF0000FF");
			FormulaData FBDwon1 = FILLRGN(UPI < DOWNI, track1_BR1, track2_BR1);FBDwon1.SetAttrs("Brush#FFFF0000");
			// Strip 2 repeats the pattern one step down (16 to 14) with the 45-period pair; strips
			// 3 to 10 continue the same way with periods 40 down to 5.
			FormulaData track1_BR2 = IF(UPH >= DOWNH, band2, band3); track1_BR2.Name = "track1_BR2"; track1_BR2.SetAttrs("Width2,ColorBlack");
			FormulaData track2_BR2 = IF(UPH >= DOWNH, band3, band2); track2_BR2.Name = "track2_BR2";track2_BR2.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR2, false);
			SETTEXTVISIBLE(track2_BR2, false);
			FormulaData FBUP2 = FILLRGN(UPH >= DOWNH, track1_BR2, track2_BR2);FBUP2.SetAttrs("Brush#FF0000FF");
			FormulaData FBDwon2 = FILLRGN(UPH < DOWNH, track1_BR2, track2_BR2);FBDwon2.SetAttrs("Brush#FFFF0000");
			FormulaData track1_BR3 = IF(UPG >= DOWNG, band3, band4);track1_BR3.Name = "track1_BR3";track1_BR3.SetAttrs("Width2,ColorBlack");
			FormulaData track2_BR3 = IF(UPG >= DOWNG, band4, band3); track2_BR3.Name = "track2_BR3";track2_BR3.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR3, false);
			SETTEXTVISIBLE(track2_BR3, false);
			FormulaData FBUP3 = FILLRGN(UPG >= DOWNG, track1_BR3, track2_BR3);FBUP3.SetAttrs("Brush#FF0000FF");
			FormulaData FBDwon3 = FILLRGN(UPG < DOWNG, track1_BR3, track2_BR3);FBDwon3.SetAttrs("Brush#FFFF0000");
			FormulaData track1_BR4 = IF(UPF >= DOWNF, band4, band5);track1_BR4.Name = "track1_BR4";track1_BR4.SetAttrs("Width2,ColorBlack");
			FormulaData track2_BR4 = IF(UPF >= DOWNF, band5, band4); track2_BR4.Name = "track2_BR4";track2_BR4.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR4, false);
			SETTEXTVISIBLE(track2_BR4, false);
			FormulaData FBUP4 = FILLRGN(UPF >= DOWNF, track1_BR4, track2_BR4);FBUP4.SetAttrs("Brush#FF0000FF");
			FormulaData FBDwon4 = FILLRGN(UPF < DOWNF, track1_BR4, track2_BR4);FBDwon4.SetAttrs("Brush#FFFF0000");
			FormulaData track1_BR5 = IF(UPE >= DOWNE, band5, band6); track1_BR5.Name = "track1_BR5";track1_BR5.SetAttrs("Width2,ColorBlack");
			FormulaData track2_BR5 = IF(UPE >= DOWNE, band6, band5); track2_BR5.Name = "track2_BR5";track2_BR5.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR5, false);
			SETTEXTVISIBLE(track2_BR5, false);
			FormulaData FBUP5 = FILLRGN(UPE >= DOWNE, track1_BR5, track2_BR5);FBUP5.SetAttrs("Brush#FF0000FF");
			FormulaData FBDwon5 = FILLRGN(UPE < DOWNE, track1_BR5, track2_BR5);FBDwon5.SetAttrs("Brush#FFFF0000");
			// From strip 6, the 25-period pair, onward the fills use a second pair of brush
			// strings, so the upper five and lower five strips are drawn with different brushes.
			FormulaData track1_BR6 = IF(UPD >= DOWND, band6, band7);track1_BR6.Name = "track1_BR6";track1_BR6.SetAttrs("Width2,ColorBlack");
			FormulaData track2_BR6 = IF(UPD >= DOWND, band7, band6);track2_BR6.Name = "track2_BR6";track2_BR6.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR6, false);
			SETTEXTVISIBLE(track2_BR6, false);
			FormulaData FBUP6 = FILLRGN(UPD >= DOWND, track1_BR6, track2_BR6);FBUP6.SetAttrs("Brush#FF00FFFF");
			FormulaData FBDwon6 = FILLRGN(UPD < DOWND, track1_BR6, track2_BR6);FBDwon6.SetAttrs("Brush#FFFF00FF");
			FormulaData track1_BR7 = IF(UPC >= DOWNC, band7, band8); track1_BR7.Name = "track1_BR7"; track1_BR7.SetAttrs("Width2,ColorBlack"); 
			FormulaData track2_BR7 = IF(UPC >= DOWNC, band8, band7);track2_BR7.Name = "track2_BR7";track2_BR7.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR7, false);
			SETTEXTVISIBLE(track2_BR7, false);
			FormulaData FBUP7 = FILLRGN(UPC >= DOWNC, track1_BR7, track2_BR7);FBUP7.SetAttrs("Brush#FF00FFFF");
			FormulaData FBDwon7 = FILLRGN(UPC < DOWNC, track1_BR7, track2_BR7);FBDwon7.SetAttrs("Brush#FFFF00FF");
			FormulaData track1_BR8 = IF(UPB >= DOWNB, band8, band9); track1_BR8.Name = "track1_BR8"; track1_BR8.SetAttrs("Width2,ColorBlack");
			FormulaData track2_BR8 = IF(UPB >= DOWNB, band9, band8); track2_BR8.Name = "track2_BR8"; track2_BR8.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR8, false);
			SETTEXTVISIBLE(track2_BR8, false);
			FormulaData FBUP8 = FILLRGN(UPB >= DOWNB, track1_BR8, track2_BR8);FBUP8.SetAttrs("Brush#FF00FFFF");
			FormulaData FBDwon8 = FILLRGN(UPB < DOWNB, track1_BR8, track2_BR8);FBDwon8.SetAttrs("Brush#FFFF00FF");
			FormulaData track1_BR9 = IF(UPA >= DOWNA, band9, band10); track1_BR9.Name = "track1_BR9"; track1_BR9.SetAttrs("Width2,ColorBlack");
			FormulaData track2_BR9 = IF(UPA >= DOWNA, band10, band9); track2_BR9.Name = "track2_BR9"; track2_BR9.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR9, false);
			SETTEXTVISIBLE(track2_BR9, false);
			FormulaData FBUP9 = FILLRGN(UPA >= DOWNA, track1_BR9, track2_BR9);FBUP9.SetAttrs("Brush#FF00FFFF");
			FormulaData FBDwon9 = FILLRGN(UPA < DOWNA, track1_BR9, track2_BR9);FBDwon9.SetAttrs("Brush#FFFF00FF");
			// Strip 10, the bottom, uses the 5-period pair and the levels 0 and -2.
			FormulaData track1_BR10 = IF(UP >= DOWN, band10, band11); track1_BR10.Name = "track1_BR10"; track1_BR10.SetAttrs("Width2,ColorBlack");
			FormulaData track2_BR10 = IF(UP >= DOWN, band11, band10); track2_BR10.Name = "track2_BR10"; track2_BR10.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR10, false);
			SETTEXTVISIBLE(track2_BR10, false);
			FormulaData FBUP10 = FILLRGN(UP >= DOWN, track1_BR10, track2_BR10);FBUP10.SetAttrs("Brush#FF00FFFF");
			FormulaData FBDwon10 = FILLRGN(UP < DOWN, track1_BR10, track2_BR10);FBDwon10.SetAttrs("Brush#FFFF00FF");
						
			// Only the 40 drawing series are returned, four per strip in top-to-bottom order; the
			// intermediate scores and band levels stay local, and the second argument is an empty
			// string.
			return new FormulaPackage(new FormulaData[]  { 
				track1_BR1, track2_BR1, FBUP1, FBDwon1,
			    track1_BR2, track2_BR2, FBUP2, FBDwon2,
			    track1_BR3, track2_BR3, FBUP3, FBDwon3,
			    track1_BR4, track2_BR4, FBUP4, FBDwon4,
			    track1_BR5, track2_BR5, FBUP5, FBDwon5,
				track1_BR6, track2_BR6, FBUP6, FBDwon6,
			    track1_BR7, track2_BR7, FBUP7, FBDwon7,
			    track1_BR8, track2_BR8, FBUP8, FBDwon8,
			    track1_BR9, track2_BR9, FBUP9, FBDwon9,
			    track1_BR10, track2_BR10, FBUP10, FBDwon10
			}, "");

		}

		/// <summary>
		/// Name the host shows for this formula.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Binary";
			}
		}
		/// <summary>
		/// The description is empty.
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
