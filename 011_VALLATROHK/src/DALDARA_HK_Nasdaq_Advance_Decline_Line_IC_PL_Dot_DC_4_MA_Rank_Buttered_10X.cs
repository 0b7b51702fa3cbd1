/*
 * Computes a set of chart series from the bars given to Run and returns them as one
 * FormulaPackage. The series are a 60-bar channel from prior-bar highs and lows,
 * Tenkan/Kijun/Senkou midlines with shaded fills, two typical-price averages, and 32 colored-bar
 * series. Run works in one forward pass, each Res variable feeding later ones, and RankCondition
 * is its only helper. Twenty-two Butterworth filters of (open + close) / 2 are regrouped into ten
 * sliding sets of short and long lengths. RankCondition scores how each set is ordered, and the
 * scores become the 0/1 flags A1 to A12. DALDARA then picks which flag, price band or breadth-line
 * comparison decides the color of each up and down bar.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

#pragma warning disable 1591


using JalveVel.Edge;
namespace VALLATRO.HK {
    [JalveVel.Edge.UserCategoryAttribute("HK")]
	public class DALDARA_HK_Nasdaq_Advance_Decline_Line_IC_PL_Dot_DC_4_MA_Rank_Buttered_10X : FormulaBase {
		/// <summary>
		/// N1 and N2 are the averaging lengths applied to ADL in Run: N1 gives ADLA, which mode 15
		/// compares with ADL, and N2 gives ADLA2, which mode 16 compares with ADLA.
		/// </summary>
		public double N1;
		public double N2;
		/// <summary>
		/// Run compares DALDARA with the exact doubles 1 through 16, one coloring mode each; any
		/// other value matches none of the mode tests.
		/// </summary>
		public double DALDARA;
		/// <summary>
		/// SYM1 and SYM2 are handed to FML with "C" in Run, and the two resulting series are
		/// subtracted bar by bar to build ADL.
		/// </summary>
		public string SYM1 = "";
		public string SYM2 = "";
		
		
		/// <summary>
		/// Parameter defaults and bounds are registered here. N1 defaults to 10 within 2..200, N2
		/// to 60 within 4..300, and DALDARA to 3 within 0..16. Sym1 and Sym2 are the two breadth
		/// symbols whose closes form the advance/decline line.
		/// </summary>
		public DALDARA_HK_Nasdaq_Advance_Decline_Line_IC_PL_Dot_DC_4_MA_Rank_Buttered_10X () {
			// N1 and N2 are registered as PERIOD parameters because they serve as moving-average
			// lengths over ADL.
			AddParam("N1", "10", "2", "200", "", FormulaParamType.PERIOD);
			AddParam("N2", "60", "4", "300", "", FormulaParamType.PERIOD);
			// The string parameters carry no bounds; their text names the two symbols whose closes
			// Run subtracts.
			AddParam("Sym1", "$ADVQ", "", "", "", FormulaParamType.STRING);
			AddParam("Sym2", "$DECQ", "", "", "", FormulaParamType.STRING);
			// DALDARA selects the bar-coloring mode. Every coloring condition below tests DALDARA against
			// one value from 1 to 16, so DALDARA 0 colors no bars and leaves only the lines and fills.
			AddParam("DALDARA", "3", "0", "16", "", FormulaParamType.PERIOD);
		}
		
    /// <summary>
    /// Builds every series in one top-down pass and returns only the display series. The
    /// Butterworth lines, rank scores, flags, Height and the ADL lines are left out of the final
    /// array and serve only as inputs to later steps. Each Res variable is assigned before it is
    /// read, so moving a block above the results it uses would break the chain.
    /// </summary>
    public override FormulaPackage Run( JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
    {
		// The provider is stored on the base class before any price series such as HIGH, LOW, OPEN
		// or CLOSE is touched below.
		DataProvider = DP;
		// There is one local per derived series, numbered in the order in which it is assigned
		// further down.
		FormulaData Res000001;
		FormulaData Res000002;
		FormulaData Res000003;
		FormulaData Res000004;
		FormulaData Res000005;
		FormulaData Res000006;
		FormulaData Res000007;
		FormulaData Res000008;
		FormulaData Res000009;
		FormulaData Res000010;
		FormulaData Res000011;
		FormulaData Res000012;
		FormulaData Res000013;
		FormulaData Res000014;
		FormulaData Res000015;
		FormulaData Res000016;
		FormulaData Res000017;
		FormulaData Res000018;
		FormulaData Res000019;
		FormulaData Res000020;
		FormulaData Res000021;
		FormulaData Res000022;
		FormulaData Res000023;
		FormulaData Res000024;
		FormulaData Res000025;
		FormulaData Res000026;
		FormulaData Res000027;
		FormulaData Res000028;
		FormulaData Res000029;
		FormulaData Res000030;
		FormulaData Res000031;
		FormulaData Res000032;
		FormulaData Res000033;
		FormulaData Res000034;
		FormulaData Res000035;
		FormulaData Res000036;
		FormulaData Res000037;
		FormulaData Res000038;
		FormulaData Res000039;
		FormulaData Res000040;
		FormulaData Res000041;
		FormulaData Res000042;
		FormulaData Res000043;
		FormulaData Res000044;
		FormulaData Res000045;
		FormulaData Res000046;
		FormulaData Res000047;
		FormulaData Res000048;
		FormulaData Res000049;
		FormulaData Res000050;
		FormulaData Res000051;
		FormulaData Res000052;
		FormulaData Res000053;
		FormulaData Res000054;
		FormulaData Res000055;
		FormulaData Res000056;
		FormulaData Res000057;
		FormulaData Res000058;
		FormulaData Res000059;
		FormulaData Res000060;
		FormulaData Res000061;
		FormulaData Res000062;
		FormulaData Res000063;
		FormulaData Res000064;
		FormulaData Res000065;
		FormulaData Res000066;
		FormulaData Res000067;
		FormulaData Res000068;
		FormulaData Res000069;
		FormulaData Res000070;
		FormulaData Res000071;
		FormulaData Res000072;
		FormulaData Res000073;
		FormulaData Res000074;
		FormulaData Res000075;
		FormulaData Res000076;
		FormulaData Res000077;
		FormulaData Res000078;
		FormulaData Res000079;
		FormulaData Res000080;
		FormulaData Res000081;
		FormulaData Res000082;
		FormulaData Res000083;
		FormulaData Res000084;
		FormulaData Res000085;
		FormulaData Res000086;
		FormulaData Res000087;
		FormulaData Res000088;
		FormulaData Res000089;
		FormulaData Res000090;
		FormulaData Res000091;
		FormulaData Res000092;
		FormulaData Res000093;
		FormulaData Res000094;
		FormulaData Res000095;
		FormulaData Res000096;
		FormulaData Res000097;
		FormulaData Res000098;
		FormulaData Res000099;
		FormulaData Res000100;
		FormulaData Res000101;
		FormulaData Res000102;
		FormulaData Res000103;
		FormulaData Res000104;
		FormulaData Res000105;
		FormulaData Res000106;
		FormulaData Res000107;
		FormulaData Res000108;
		FormulaData Res000109;
		FormulaData Res000110;
		FormulaData Res000111;
		FormulaData Res000112;
		FormulaData Res000113;
		FormulaData Res000114;
		FormulaData Res000115;
		FormulaData Res000116;
		FormulaData Res000117;
		FormulaData Res000118;
		FormulaData Res000119;
		FormulaData Res000120;
		FormulaData Res000121;
		FormulaData Res000122;
		FormulaData Res000123;
		FormulaData Res000124;
		FormulaData Res000125;
		FormulaData Res000126;
		FormulaData Res000127;
		FormulaData Res000128;
		FormulaData Res000129;
		FormulaData Res000130;
		FormulaData Res000131;
		FormulaData Res000132;
		FormulaData Res000133;
		FormulaData Res000134;
		FormulaData Res000135;
		FormulaData Res000136;
		FormulaData Res000137;
		FormulaData Res000138;
		FormulaData Res000139;
		FormulaData Res000140;
		FormulaData Res000141;
		FormulaData Res000142;
		FormulaData Res000143;
		FormulaData Res000144;
		FormulaData Res000145;
		FormulaData Res000146;
		FormulaData Res000147;
		FormulaData Res000148;
		FormulaData Res000149;
		FormulaData Res000150;
		FormulaData Res000151;
		FormulaData Res000152;
		FormulaData Res000153;
		FormulaData Res000154;
		FormulaData Res000155;
		FormulaData Res000156;
		FormulaData Res000157;
		FormulaData Res000158;
		FormulaData Res000159;
		FormulaData Res000160;
		FormulaData Res000161;
		FormulaData Res000162;
		FormulaData Res000163;
		FormulaData Res000164;
		FormulaData Res000165;
		FormulaData Res000166;
		FormulaData Res000167;
		FormulaData Res000168;
		FormulaData Res000169;
		FormulaData Res000170;
		FormulaData Res000171;
		FormulaData Res000172;
		FormulaData Res000173;
		FormulaData Res000174;
		FormulaData Res000175;
		FormulaData Res000176;
		FormulaData Res000177;
		FormulaData Res000178;
		FormulaData Res000179;
		FormulaData Res000180;
		FormulaData Res000181;
		FormulaData Res000182;
		FormulaData Res000183;
		FormulaData Res000184;
		FormulaData Res000185;
		FormulaData Res000186;
		FormulaData Res000187;
		FormulaData Res000188;
		FormulaData Res000189;
		FormulaData Res000190;
		FormulaData Res000191;
		FormulaData Res000192;
		FormulaData Res000193;
		FormulaData Res000194;
		FormulaData Res000195;
		FormulaData Res000196;
		FormulaData Res000197;
		FormulaData Res000198;
		FormulaData Res000199;
		FormulaData Res000200;
		FormulaData Res000201;
		FormulaData Res000202;
		FormulaData Res000203;
		FormulaData Res000204;
		FormulaData Res000205;
		FormulaData Res000206;
		FormulaData Res000207;
		FormulaData Res000208;
		FormulaData Res000209;
		FormulaData Res000210;
		FormulaData Res000211;
		FormulaData Res000212;
		FormulaData Res000213;
		FormulaData Res000214;
		FormulaData Res000215;
		FormulaData Res000216;
		FormulaData Res000217;
		FormulaData Res000218;
		FormulaData Res000219;
		FormulaData Res000220;
		FormulaData Res000221;
		FormulaData Res000222;
		FormulaData Res000223;
		FormulaData Res000224;
		FormulaData Res000225;
		FormulaData Res000226;
		FormulaData Res000227;
		FormulaData Res000228;
		FormulaData Res000229;
		FormulaData Res000230;
		FormulaData Res000231;
		FormulaData Res000232;
		FormulaData Res000233;
		FormulaData Res000234;
		FormulaData Res000235;
		FormulaData Res000236;
		FormulaData Res000237;
		FormulaData Res000238;
		FormulaData Res000239;
		FormulaData Res000240;
		FormulaData Res000241;
		FormulaData Res000242;
		FormulaData Res000243;
		FormulaData Res000244;
		FormulaData Res000245;
		FormulaData Res000246;
		FormulaData Res000247;
		FormulaData Res000248;
		FormulaData Res000249;
		FormulaData Res000250;
		FormulaData Res000251;
		FormulaData Res000252;
		FormulaData Res000253;
		FormulaData Res000254;
		FormulaData Res000255;
		FormulaData Res000256;
		FormulaData Res000257;
		FormulaData Res000258;
		FormulaData Res000259;
		FormulaData Res000260;
		FormulaData Res000261;
		FormulaData Res000262;
		FormulaData Res000263;
		FormulaData Res000264;
		FormulaData Res000265;
		FormulaData Res000266;
		FormulaData Res000267;
		FormulaData Res000268;
		FormulaData Res000269;
		FormulaData Res000270;
		FormulaData Res000271;
		FormulaData Res000272;
		FormulaData Res000273;
		FormulaData Res000274;
		FormulaData Res000275;
		FormulaData Res000276;
		FormulaData Res000277;
		FormulaData Res000278;
		FormulaData Res000279;
		FormulaData Res000280;
		FormulaData Res000281;
		FormulaData Res000282;
		FormulaData Res000283;
		FormulaData Res000284;
		FormulaData Res000285;
		FormulaData Res000286;
		FormulaData Res000287;
		FormulaData Res000288;
		FormulaData Res000289;
		FormulaData Res000290;
		FormulaData Res000291;
		FormulaData Res000292;
		FormulaData Res000293;
		FormulaData Res000294;
		FormulaData Res000295;
		FormulaData Res000296;
		FormulaData Res000297;
		FormulaData Res000298;
		FormulaData Res000299;
		FormulaData Res000300;
		FormulaData Res000301;
		FormulaData Res000302;
		FormulaData Res000303;
		FormulaData Res000304;
		FormulaData Res000305;
		FormulaData Res000306;
		FormulaData Res000307;
		FormulaData Res000308;
		FormulaData Res000309;
		FormulaData Res000310;
		FormulaData Res000311;
		FormulaData Res000312;
		FormulaData Res000313;
		FormulaData Res000314;
		FormulaData Res000315;
		FormulaData Res000316;
		FormulaData Res000317;
		FormulaData Res000318;
		FormulaData Res000319;
		FormulaData Res000320;
		FormulaData Res000321;
		FormulaData Res000322;
		FormulaData Res000323;
		FormulaData Res000324;
		FormulaData Res000325;
		FormulaData Res000326;
		FormulaData Res000327;
		FormulaData Res000328;
		FormulaData Res000329;
		FormulaData Res000330;
		FormulaData Res000331;
		FormulaData Res000332;
		FormulaData Res000333;
		FormulaData Res000334;
		FormulaData Res000335;
		FormulaData Res000336;
		FormulaData Res000337;
		FormulaData Res000338;
		FormulaData Res000339;
		FormulaData Res000340;
		FormulaData Res000341;
		FormulaData Res000342;
		FormulaData Res000343;
		FormulaData Res000344;
		FormulaData Res000345;
		FormulaData Res000346;
		FormulaData Res000347;
		FormulaData Res000348;
		FormulaData Res000349;
		FormulaData Res000350;
		FormulaData Res000351;
		FormulaData Res000352;
		FormulaData Res000353;
		FormulaData Res000354;
		FormulaData Res000355;
		FormulaData Res000356;
		FormulaData Res000357;
		FormulaData Res000358;
		FormulaData Res000359;
		FormulaData Res000360;
		FormulaData Res000361;
		FormulaData Res000362;
		FormulaData Res000363;
		FormulaData Res000364;
		FormulaData Res000365;
		FormulaData Res000366;
		FormulaData Res000367;
		FormulaData Res000368;
		FormulaData Res000369;
		FormulaData Res000370;
		FormulaData Res000371;
		FormulaData Res000372;
		FormulaData Res000373;
		FormulaData Res000374;
		FormulaData Res000375;
		FormulaData Res000376;
		FormulaData Res000377;
		FormulaData Res000378;
		FormulaData Res000379;
		FormulaData Res000380;
		FormulaData Res000381;
		// Shifting by one bar means the 60-bar extremes below are taken over prior bars, so the
		// current bar's own high and low never move the channel.
		Res000001 = REF(HIGH,1);

		// hh is the highest prior high over 60 bars. The next three blocks give hl, the highest
		// prior low; lh, the lowest prior high; and ll, the lowest prior low. The fixed 60 is
		// independent of N1 and N2.
		Res000002 = HHV(Res000001,60);
		Res000002.Name = "hh";
		Res000002.SetAttrs("Width2,ColorBlack");


		Res000003 = REF(LOW,1);

		Res000004 = HHV(Res000003,60);
		Res000004.Name = "hl";
		Res000004.SetAttrs("Width2,ColorBlack");


		Res000005 = REF(HIGH,1);

		Res000006 = LLV(Res000005,60);
		Res000006.Name = "lh";
		Res000006.SetAttrs("Width2,ColorBlack");


		Res000007 = REF(LOW,1);

		Res000008 = LLV(Res000007,60);
		Res000008.Name = "ll";
		Res000008.SetAttrs("Width2,ColorBlack");


		// Height is hl minus lh and may be negative when those two cross. DCA2 equals lh + Height
		// × 0.5 = (hl + lh) / 2 either way. For example, hl 110 and lh 90 give Height 20 and DCA2
		// 100.
		Res000009 = Res000004 - Res000006;

		Res000009.Name = "Height";

		Res000010 = Res000006 + Res000009 * 0.5D;
		Res000010.Name = "DCA2";
		Res000010.SetAttrs("Width2,ColorBlue");

		// A constant condition of 1 shades every bar: this fill covers the upper zone between hh
		// and hl, and the next one covers the lower zone between lh and ll, each with its own
		// brush.
		Res000011 = FILLRGN(1D,Res000002,Res000004);
		Res000011.SetAttrs("ExtendLR,Brush#40FF0000");

		Res000012 = FILLRGN(1D,Res000006,Res000008);
		Res000012.SetAttrs("ExtendLR,Brush#4098FB98");

		// The channel lines keep their width and color attributes, but their text is switched off.
		SETTEXTVISIBLE(Res000002,false);

		SETTEXTVISIBLE(Res000008,false);

		SETTEXTVISIBLE(Res000004,false);

		SETTEXTVISIBLE(Res000006,false);

		SETTEXTVISIBLE(Res000010,false);

		Res000013 = HHV(H,9);

		Res000014 = LLV(L,9);

		// Tenkan is the midpoint of the 9-bar high/low range, and Kijun is the same over 26 bars.
		// For example, a 9-bar high of 120 and low of 100 give Tenkan 110.
		Res000015 = (Res000013 + Res000014)/2D;

		Res000015.Name = "Tenkan";
		Res000015.SetAttrs("ColorCyan");

		Res000016 = HHV(H,26);

		Res000017 = LLV(L,26);

		Res000018 = (Res000016 + Res000017)/2D;

		Res000018.Name = "Kijun";
		Res000018.SetAttrs("ColorMagenta");

		// MnTK and MxTK hold the lower and the upper of Tenkan and Kijun on each bar. They bound
		// the fills below and the price zones of mode 14.
		Res000019 = MIN(Res000015,Res000018);

		Res000019.Name = "MnTK";

		Res000020 = MAX(Res000015,Res000018);

		Res000020.Name = "MxTK";

		(Res000015 >= Res000018).Name = "BLTK";

		(Res000015 < Res000018).Name = "BRTK";

		// SenkouA averages Tenkan and Kijun. REF by 26 then makes each bar show the value computed
		// 26 bars earlier.
		Res000021 = Res000015 + Res000018;

		Res000022 = Res000021 / 2D;

		Res000023 = REF(Res000022,26);

		Res000023.Name = "SenkouA";
		Res000023.SetAttrs("colorBlue");

		// SenkouB is the midpoint of the 52-bar range, shifted back 26 bars in the same way as
		// SenkouA.
		Res000024 = HHV(H,52);

		Res000025 = LLV(L,52);

		Res000026 = (Res000024 + Res000025)/2D;

		Res000027 = REF(Res000026,26);

		Res000027.Name = "SenkouB";
		Res000027.SetAttrs("Colorred");

		// MnSAB and MxSAB bracket the two Senkou lines so that the fills below can test whole-pair
		// separation.
		Res000028 = MIN(Res000023,Res000027);

		Res000028.Name = "MnSAB";

		Res000029 = MAX(Res000023,Res000027);

		Res000029.Name = "MxSAB";

		(Res000023 >= Res000027).Name = "BLSAB";

		(Res000023 < Res000027).Name = "BRSAB";

		// These two fills shade only when Tenkan and Kijun both lie wholly above the Senkou pair
		// (MnTK > MxSAB) or wholly below it (MxTK < MnSAB). When the pairs overlap on a bar,
		// neither fill is drawn there.
		Res000030 = FILLRGN(Res000019 > Res000029,Res000019,Res000029);
		Res000030.SetAttrs("Brush#307FFF00");

		Res000031 = FILLRGN(Res000020 < Res000028,Res000020,Res000028);
		Res000031.SetAttrs("Brush#30F4A460");

		// Each fill pair splits on which line is higher, so the two brushes of a pair never shade
		// the same bar; where the lines are equal, neither shades.
		Res000032 = FILLRGN(Res000023 > Res000027,Res000023,Res000027);
		Res000032.SetAttrs("Brush#300000FF");

		Res000033 = FILLRGN(Res000027 > Res000023,Res000023,Res000027);
		Res000033.SetAttrs("Brush#30FF0000");

		Res000034 = FILLRGN(Res000015 > Res000018,Res000015,Res000018);
		Res000034.SetAttrs("Brush#3500FFFF");

		Res000035 = FILLRGN(Res000018 > Res000015,Res000015,Res000018);
		Res000035.SetAttrs("Brush#30FF00FF");

		SETTEXTVISIBLE(Res000015,false);

		SETTEXTVISIBLE(Res000018,false);

		SETTEXTVISIBLE(Res000023,false);

		SETTEXTVISIBLE(Res000027,false);

		// The typical price (H + L + C) / 3 is averaged over 3 bars. REF by 1 makes DD the prior
		// bar's average, and DD1R shifts it one bar further.
		Res000036 = H + L + C;

		Res000037 = Res000036 / 3D;

		Res000038 = MA(Res000037,3);

		Res000039 = REF(Res000038,1);

		Res000039.Name = "DD";
		Res000039.SetAttrs("Width2,ColorDarkGreen");

		Res000040 = REF(Res000039,1);

		Res000040.Name = "DD1R";
		Res000040.SetAttrs("Width2,ColorDarkGreen");

		// The same typical price is averaged over 15 bars and shifted by one bar to form WD, which
		// is drawn thicker than DD.
		Res000041 = H + L + C;

		Res000042 = Res000041 / 3D;

		Res000043 = MA(Res000042,15);

		Res000044 = REF(Res000043,1);

		Res000044.Name = "WD";
		Res000044.SetAttrs("Width3,ColorRed");

		// PLmx and PLmn are the larger and the smaller of DD and DD1R; mode 13 places the close
		// against them.
		Res000045 = MAX(Res000039,Res000040);

		Res000045.Name = "PLmx";

		Res000046 = MIN(Res000039,Res000040);

		Res000046.Name = "PLmn";

		SETTEXTVISIBLE(Res000039,false);

		SETTEXTVISIBLE(Res000040,false);

		SETTEXTVISIBLE(Res000044,false);

		// The fill between DD and DD1R takes one brush when DD is above DD1R and the other when it
		// is below; equal values shade neither.
		Res000047 = FILLRGN(Res000039 > Res000040,Res000039,Res000040);
		Res000047.SetAttrs("Brush#5000FF00");

		Res000048 = FILLRGN(Res000039 < Res000040,Res000039,Res000040);
		Res000048.SetAttrs("Brush#80008000");

		// Each block rebuilds (open + close) / 2 and runs a two-pole Butterworth filter of a
		// different length. Butt1 to Butt22 use 3, 5, 8, 10, 12, 15, 20, 25, 30, 35, 40, 45, 50,
		// 60, 75, 100, 125, 150, 175, 200, 225 and 250.
		Res000049 = OPEN + CLOSE;

		Res000050 = Res000049 / 2D;

		Res000051 = BUTTERWORTHFILTER_2POLE(Res000050,3);

		Res000051.Name = "Butt1";

		Res000052 = OPEN + CLOSE;

		Res000053 = Res000052 / 2D;

		Res000054 = BUTTERWORTHFILTER_2POLE(Res000053,5);

		Res000054.Name = "Butt2";

		Res000055 = OPEN + CLOSE;

		Res000056 = Res000055 / 2D;

		Res000057 = BUTTERWORTHFILTER_2POLE(Res000056,8);

		Res000057.Name = "Butt3";

		Res000058 = OPEN + CLOSE;

		Res000059 = Res000058 / 2D;

		Res000060 = BUTTERWORTHFILTER_2POLE(Res000059,10);

		Res000060.Name = "Butt4";

		Res000061 = OPEN + CLOSE;

		Res000062 = Res000061 / 2D;

		Res000063 = BUTTERWORTHFILTER_2POLE(Res000062,12);

		Res000063.Name = "Butt5";

		Res000064 = OPEN + CLOSE;

		Res000065 = Res000064 / 2D;

		Res000066 = BUTTERWORTHFILTER_2POLE(Res000065,15);

		Res000066.Name = "Butt6";

		Res000067 = OPEN + CLOSE;

		Res000068 = Res000067 / 2D;

		Res000069 = BUTTERWORTHFILTER_2POLE(Res000068,20);

		Res000069.Name = "Butt7";

		Res000070 = OPEN + CLOSE;

		Res000071 = Res000070 / 2D;

		Res000072 = BUTTERWORTHFILTER_2POLE(Res000071,25);

		Res000072.Name = "Butt8";

		Res000073 = OPEN + CLOSE;

		Res000074 = Res000073 / 2D;

		Res000075 = BUTTERWORTHFILTER_2POLE(Res000074,30);

		Res000075.Name = "Butt9";

		Res000076 = OPEN + CLOSE;

		Res000077 = Res000076 / 2D;

		Res000078 = BUTTERWORTHFILTER_2POLE(Res000077,35);

		Res000078.Name = "Butt10";

		Res000079 = OPEN + CLOSE;

		Res000080 = Res000079 / 2D;

		Res000081 = BUTTERWORTHFILTER_2POLE(Res000080,40);

		Res000081.Name = "Butt11";

		Res000082 = OPEN + CLOSE;

		Res000083 = Res000082 / 2D;

		Res000084 = BUTTERWORTHFILTER_2POLE(Res000083,45);

		Res000084.Name = "Butt12";

		Res000085 = OPEN + CLOSE;

		Res000086 = Res000085 / 2D;

		Res000087 = BUTTERWORTHFILTER_2POLE(Res000086,50);

		Res000087.Name = "Butt13";

		Res000088 = OPEN + CLOSE;

		Res000089 = Res000088 / 2D;

		Res000090 = BUTTERWORTHFILTER_2POLE(Res000089,60);

		Res000090.Name = "Butt14";

		Res000091 = OPEN + CLOSE;

		Res000092 = Res000091 / 2D;

		Res000093 = BUTTERWORTHFILTER_2POLE(Res000092,75);

		Res000093.Name = "Butt15";

		Res000094 = OPEN + CLOSE;

		Res000095 = Res000094 / 2D;

		Res000096 = BUTTERWORTHFILTER_2POLE(Res000095,100);

		Res000096.Name = "Butt16";

		Res000097 = OPEN + CLOSE;

		Res000098 = Res000097 / 2D;

		Res000099 = BUTTERWORTHFILTER_2POLE(Res000098,125);

		Res000099.Name = "Butt17";

		Res000100 = OPEN + CLOSE;

		Res000101 = Res000100 / 2D;

		Res000102 = BUTTERWORTHFILTER_2POLE(Res000101,150);

		Res000102.Name = "Butt18";

		Res000103 = OPEN + CLOSE;

		Res000104 = Res000103 / 2D;

		Res000105 = BUTTERWORTHFILTER_2POLE(Res000104,175);

		Res000105.Name = "Butt19";

		Res000106 = OPEN + CLOSE;

		Res000107 = Res000106 / 2D;

		Res000108 = BUTTERWORTHFILTER_2POLE(Res000107,200);

		Res000108.Name = "Butt20";

		Res000109 = OPEN + CLOSE;

		Res000110 = Res000109 / 2D;

		Res000111 = BUTTERWORTHFILTER_2POLE(Res000110,225);

		Res000111.Name = "Butt21";

		Res000112 = OPEN + CLOSE;

		Res000113 = Res000112 / 2D;

		Res000114 = BUTTERWORTHFILTER_2POLE(Res000113,250);

		Res000114.Name = "Butt22";


		// The clones regroup the filters into ten sets, named D and then B through J. Each set has
		// four short lines and four long lines. D uses lengths 3, 5, 8, 10 and 15, 25, 40, 50.
		// Each later set drops its shortest length from both lists and adds the next longer one,
		// so B uses 5, 8, 10, 12 and 25, 40, 50, 60. J ends at 35, 40, 45, 50 and 175, 200, 225,
		// 250.
		Res000115 = Res000051.Clone();
		Res000115.Name = "D1";

		Res000116 = Res000066.Clone();
		Res000116.Name = "W1";

		Res000117 = Res000054.Clone();
		Res000117.Name = "D2";

		Res000118 = Res000072.Clone();
		Res000118.Name = "W2";

		Res000119 = Res000057.Clone();
		Res000119.Name = "D3";

		Res000120 = Res000081.Clone();
		Res000120.Name = "W3";

		Res000121 = Res000060.Clone();
		Res000121.Name = "D4";

		Res000122 = Res000087.Clone();
		Res000122.Name = "W4";

		Res000123 = Res000054.Clone();
		Res000123.Name = "BD1";

		Res000124 = Res000072.Clone();
		Res000124.Name = "BW1";

		Res000125 = Res000057.Clone();
		Res000125.Name = "BD2";

		Res000126 = Res000081.Clone();
		Res000126.Name = "BW2";

		Res000127 = Res000060.Clone();
		Res000127.Name = "BD3";

		Res000128 = Res000087.Clone();
		Res000128.Name = "BW3";

		Res000129 = Res000063.Clone();
		Res000129.Name = "BD4";

		Res000130 = Res000090.Clone();
		Res000130.Name = "BW4";

		Res000131 = Res000057.Clone();
		Res000131.Name = "CD1";

		Res000132 = Res000081.Clone();
		Res000132.Name = "CW1";

		Res000133 = Res000060.Clone();
		Res000133.Name = "CD2";

		Res000134 = Res000087.Clone();
		Res000134.Name = "CW2";

		Res000135 = Res000063.Clone();
		Res000135.Name = "CD3";

		Res000136 = Res000090.Clone();
		Res000136.Name = "CW3";

		Res000137 = Res000066.Clone();
		Res000137.Name = "CD4";

		Res000138 = Res000093.Clone();
		Res000138.Name = "CW4";

		Res000139 = Res000060.Clone();
		Res000139.Name = "DD1";

		Res000140 = Res000087.Clone();
		Res000140.Name = "DW1";

		Res000141 = Res000063.Clone();
		Res000141.Name = "DD2";

		Res000142 = Res000090.Clone();
		Res000142.Name = "DW2";

		Res000143 = Res000066.Clone();
		Res000143.Name = "DD3";

		Res000144 = Res000093.Clone();
		Res000144.Name = "DW3";

		Res000145 = Res000069.Clone();
		Res000145.Name = "DD4";

		Res000146 = Res000096.Clone();
		Res000146.Name = "DW4";

		Res000147 = Res000063.Clone();
		Res000147.Name = "ED1";

		Res000148 = Res000090.Clone();
		Res000148.Name = "EW1";

		Res000149 = Res000066.Clone();
		Res000149.Name = "ED2";

		Res000150 = Res000093.Clone();
		Res000150.Name = "EW2";

		Res000151 = Res000069.Clone();
		Res000151.Name = "ED3";

		Res000152 = Res000096.Clone();
		Res000152.Name = "EW3";

		Res000153 = Res000072.Clone();
		Res000153.Name = "ED4";

		Res000154 = Res000099.Clone();
		Res000154.Name = "EW4";

		Res000155 = Res000066.Clone();
		Res000155.Name = "FD1";

		Res000156 = Res000093.Clone();
		Res000156.Name = "FW1";

		Res000157 = Res000069.Clone();
		Res000157.Name = "FD2";

		Res000158 = Res000096.Clone();
		Res000158.Name = "FW2";

		Res000159 = Res000072.Clone();
		Res000159.Name = "FD3";

		Res000160 = Res000099.Clone();
		Res000160.Name = "FW3";

		Res000161 = Res000075.Clone();
		Res000161.Name = "FD4";

		Res000162 = Res000102.Clone();
		Res000162.Name = "FW4";

		Res000163 = Res000069.Clone();
		Res000163.Name = "GD1";

		Res000164 = Res000096.Clone();
		Res000164.Name = "GW1";

		Res000165 = Res000072.Clone();
		Res000165.Name = "GD2";

		Res000166 = Res000099.Clone();
		Res000166.Name = "GW2";

		Res000167 = Res000075.Clone();
		Res000167.Name = "GD3";

		Res000168 = Res000102.Clone();
		Res000168.Name = "GW3";

		Res000169 = Res000078.Clone();
		Res000169.Name = "GD4";

		Res000170 = Res000105.Clone();
		Res000170.Name = "GW4";

		Res000171 = Res000072.Clone();
		Res000171.Name = "HD1";

		Res000172 = Res000099.Clone();
		Res000172.Name = "HW1";

		Res000173 = Res000075.Clone();
		Res000173.Name = "HD2";

		Res000174 = Res000102.Clone();
		Res000174.Name = "HW2";

		Res000175 = Res000078.Clone();
		Res000175.Name = "HD3";

		Res000176 = Res000105.Clone();
		Res000176.Name = "HW3";

		Res000177 = Res000081.Clone();
		Res000177.Name = "HD4";

		Res000178 = Res000108.Clone();
		Res000178.Name = "HW4";

		Res000179 = Res000075.Clone();
		Res000179.Name = "ID1";

		Res000180 = Res000102.Clone();
		Res000180.Name = "IW1";

		Res000181 = Res000078.Clone();
		Res000181.Name = "ID2";

		Res000182 = Res000105.Clone();
		Res000182.Name = "IW2";

		Res000183 = Res000081.Clone();
		Res000183.Name = "ID3";

		Res000184 = Res000108.Clone();
		Res000184.Name = "IW3";

		Res000185 = Res000084.Clone();
		Res000185.Name = "ID4";

		Res000186 = Res000111.Clone();
		Res000186.Name = "IW4";

		Res000187 = Res000078.Clone();
		Res000187.Name = "JD1";

		Res000188 = Res000105.Clone();
		Res000188.Name = "JW1";

		Res000189 = Res000081.Clone();
		Res000189.Name = "JD2";

		Res000190 = Res000108.Clone();
		Res000190.Name = "JW2";

		Res000191 = Res000084.Clone();
		Res000191.Name = "JD3";

		Res000192 = Res000111.Clone();
		Res000192.Name = "JW3";

		Res000193 = Res000087.Clone();
		Res000193.Name = "JD4";

		Res000194 = Res000114.Clone();
		Res000194.Name = "JW4";

		// Condition1 receives a set's lines shortest first with a positive step, and Condition2
		// receives them longest first with the negated step. If D1 > D2 > D3 > D4, DCondition1 is
		// 5 and DCondition2 is 0. If the lines are stacked the other way, the results are 0 and
		// −5.
		Res000195 = RankCondition(Res000115, Res000117, Res000119, Res000121, 1D);
		Res000195.Name = "DCondition1";

		Res000196 = RankCondition(Res000121, Res000119, Res000117, Res000115, -1D);
		Res000196.Name = "DCondition2";

		// The long lines use step 10, so any nonzero long score outweighs every short score. The
		// largest short magnitude, 5, is below the smallest nonzero long magnitude, 10.
		Res000197 = RankCondition(Res000116, Res000118, Res000120, Res000122, 10D);
		Res000197.Name = "WCondition1";

		Res000198 = RankCondition(Res000122, Res000120, Res000118, Res000116, -10D);
		Res000198.Name = "WCondition2";

		Res000199 = RankCondition(Res000123, Res000125, Res000127, Res000129, 1D);
		Res000199.Name = "BDCondition1";

		Res000200 = RankCondition(Res000129, Res000127, Res000125, Res000123, -1D);
		Res000200.Name = "BDCondition2";

		Res000201 = RankCondition(Res000124, Res000126, Res000128, Res000130, 10D);
		Res000201.Name = "BWCondition1";

		Res000202 = RankCondition(Res000130, Res000128, Res000126, Res000124, -10D);
		Res000202.Name = "BWCondition2";

		Res000203 = RankCondition(Res000131, Res000133, Res000135, Res000137, 1D);
		Res000203.Name = "CDCondition1";

		Res000204 = RankCondition(Res000137, Res000135, Res000133, Res000131, -1D);
		Res000204.Name = "CDCondition2";

		Res000205 = RankCondition(Res000132, Res000134, Res000136, Res000138, 10D);
		Res000205.Name = "CWCondition1";

		Res000206 = RankCondition(Res000138, Res000136, Res000134, Res000132, -10D);
		Res000206.Name = "CWCondition2";

		Res000207 = RankCondition(Res000139, Res000141, Res000143, Res000145, 1D);
		Res000207.Name = "DDCondition1";

		Res000208 = RankCondition(Res000145, Res000143, Res000141, Res000139, -1D);
		Res000208.Name = "DDCondition2";

		Res000209 = RankCondition(Res000140, Res000142, Res000144, Res000146, 10D);
		Res000209.Name = "DWCondition1";

		Res000210 = RankCondition(Res000146, Res000144, Res000142, Res000140, -10D);
		Res000210.Name = "DWCondition2";

		Res000211 = RankCondition(Res000147, Res000149, Res000151, Res000153, 1D);
		Res000211.Name = "EDCondition1";

		Res000212 = RankCondition(Res000153, Res000151, Res000149, Res000147, -1D);
		Res000212.Name = "EDCondition2";

		Res000213 = RankCondition(Res000148, Res000150, Res000152, Res000154, 10D);
		Res000213.Name = "EWCondition1";

		Res000214 = RankCondition(Res000154, Res000152, Res000150, Res000148, -10D);
		Res000214.Name = "EWCondition2";

		Res000215 = RankCondition(Res000155, Res000157, Res000159, Res000161, 1D);
		Res000215.Name = "FDCondition1";

		Res000216 = RankCondition(Res000161, Res000159, Res000157, Res000155, -1D);
		Res000216.Name = "FDCondition2";

		Res000217 = RankCondition(Res000156, Res000158, Res000160, Res000162, 10D);
		Res000217.Name = "FWCondition1";

		Res000218 = RankCondition(Res000162, Res000160, Res000158, Res000156, -10D);
		Res000218.Name = "FWCondition2";

		Res000219 = RankCondition(Res000163, Res000165, Res000167, Res000169, 1D);
		Res000219.Name = "GDCondition1";

		Res000220 = RankCondition(Res000169, Res000167, Res000165, Res000163, -1D);
		Res000220.Name = "GDCondition2";

		Res000221 = RankCondition(Res000164, Res000166, Res000168, Res000170, 10D);
		Res000221.Name = "GWCondition1";

		Res000222 = RankCondition(Res000170, Res000168, Res000166, Res000164, -10D);
		Res000222.Name = "GWCondition2";

		Res000223 = RankCondition(Res000171, Res000173, Res000175, Res000177, 1D);
		Res000223.Name = "HDCondition1";

		Res000224 = RankCondition(Res000177, Res000175, Res000173, Res000171, -1D);
		Res000224.Name = "HDCondition2";

		Res000225 = RankCondition(Res000172, Res000174, Res000176, Res000178, 10D);
		Res000225.Name = "HWCondition1";

		Res000226 = RankCondition(Res000178, Res000176, Res000174, Res000172, -10D);
		Res000226.Name = "HWCondition2";

		Res000227 = RankCondition(Res000179, Res000181, Res000183, Res000185, 1D);
		Res000227.Name = "IDCondition1";

		Res000228 = RankCondition(Res000185, Res000183, Res000181, Res000179, -1D);
		Res000228.Name = "IDCondition2";

		Res000229 = RankCondition(Res000180, Res000182, Res000184, Res000186, 10D);
		Res000229.Name = "IWCondition1";

		Res000230 = RankCondition(Res000186, Res000184, Res000182, Res000180, -10D);
		Res000230.Name = "IWCondition2";

		Res000231 = RankCondition(Res000187, Res000189, Res000191, Res000193, 1D);
		Res000231.Name = "JDCondition1";

		Res000232 = RankCondition(Res000193, Res000191, Res000189, Res000187, -1D);
		Res000232.Name = "JDCondition2";

		Res000233 = RankCondition(Res000188, Res000190, Res000192, Res000194, 10D);
		Res000233.Name = "JWCondition1";

		Res000234 = RankCondition(Res000194, Res000192, Res000190, Res000188, -10D);
		Res000234.Name = "JWCondition2";

		// The orders that score in RankCondition never score when passed reversed, so at most one
		// score of each Condition1/Condition2 pair is nonzero. As a result, WT ranges from −50 to
		// 50 and TT from −55 to 55.
		Res000235 = Res000197 + Res000198;

		Res000235.Name = "WT";

		// TT adds the set's two short scores to WT. For example, DCondition1 2 and WCondition2
		// −40, with the others 0, give WT −40 and TT −38.
		Res000236 = Res000197 + Res000198 + Res000195 + Res000196;

		Res000236.Name = "TT";

		Res000237 = Res000201 + Res000202;

		Res000237.Name = "BWT";

		Res000238 = Res000201 + Res000202 + Res000199 + Res000200;

		Res000238.Name = "BTT";

		Res000239 = Res000205 + Res000206;

		Res000239.Name = "CWT";

		Res000240 = Res000205 + Res000206 + Res000203 + Res000204;

		Res000240.Name = "CTT";

		Res000241 = Res000209 + Res000210;

		Res000241.Name = "DWT";

		Res000242 = Res000209 + Res000210 + Res000207 + Res000208;

		Res000242.Name = "DTT";

		Res000243 = Res000213 + Res000214;

		Res000243.Name = "EWT";

		Res000244 = Res000213 + Res000214 + Res000211 + Res000212;

		Res000244.Name = "ETT";

		Res000245 = Res000217 + Res000218;

		Res000245.Name = "FWT";

		Res000246 = Res000217 + Res000218 + Res000215 + Res000216;

		Res000246.Name = "FTT";

		Res000247 = Res000221 + Res000222;

		Res000247.Name = "GWT";

		Res000248 = Res000221 + Res000222 + Res000219 + Res000220;

		Res000248.Name = "GTT";

		Res000249 = Res000225 + Res000226;

		Res000249.Name = "HWT";

		Res000250 = Res000225 + Res000226 + Res000223 + Res000224;

		Res000250.Name = "HTT";

		Res000251 = Res000229 + Res000230;

		Res000251.Name = "IWT";

		Res000252 = Res000229 + Res000230 + Res000227 + Res000228;

		Res000252.Name = "ITT";

		Res000253 = Res000233 + Res000234;

		Res000253.Name = "JWT";

		Res000254 = Res000233 + Res000234 + Res000231 + Res000232;

		Res000254.Name = "JTT";

		// TTTotal and WTTotal are plain averages of the ten TT values and the ten WT values.
		Res000255 = (Res000236 + Res000238 + Res000240 + Res000242 + Res000244 + Res000246 + Res000248 + Res000250 + Res000252 + Res000254) / 10D;

		Res000255.Name = "TTTotal";

		Res000256 = (Res000235 + Res000237 + Res000239 + Res000241 + Res000243 + Res000245 + Res000247 + Res000249 + Res000251 + Res000253) / 10D;

		Res000256.Name = "WTTotal";

		// The weighted forms give set D weight 10 down to set J weight 1, and 10 + 9 + … + 1 = 55
		// is the divisor. If only set D scores, with TT 5, then TTTotalW is 50 / 55 ≈ 0.91, while
		// TTTotal is 0.5.
		Res000257 = (10D * Res000236 + 9D * Res000238 + 8D * Res000240 + 7D * Res000242 + 6D * Res000244 + 5D * Res000246 + 4D * Res000248 + 3D * Res000250 + 2D * Res000252 + 1D * Res000254)/55D;

		Res000257.Name = "TTTotalW";

		Res000258 = (10D * Res000235 + 9D * Res000237 + 8D * Res000239 + 7D * Res000241 + 6D * Res000243 + 5D * Res000245 + 4D * Res000247 + 3D * Res000249 + 2D * Res000251 + 1D * Res000253)/55D;

		Res000258.Name = "WTTotalW";

		// TT minus WT is just the set's two short scores, so A1 is 1 exactly when DCondition1 +
		// DCondition2 ≥ 0, including a bar where neither scores. A2 to A10 apply the same test to
		// sets B through J.
		Res000259 = IF(Res000236 >= Res000235, 1D, 0D);

		Res000259.Name = "A1";

		Res000260 = IF(Res000238 >= Res000237, 1D, 0D);

		Res000260.Name = "A2";

		Res000261 = IF(Res000240 >= Res000239, 1D, 0D);

		Res000261.Name = "A3";

		Res000262 = IF(Res000242 >= Res000241, 1D, 0D);

		Res000262.Name = "A4";

		Res000263 = IF(Res000244 >= Res000243, 1D, 0D);

		Res000263.Name = "A5";

		Res000264 = IF(Res000246 >= Res000245, 1D, 0D);

		Res000264.Name = "A6";

		Res000265 = IF(Res000248 >= Res000247, 1D, 0D);

		Res000265.Name = "A7";

		Res000266 = IF(Res000250 >= Res000249, 1D, 0D);

		Res000266.Name = "A8";

		Res000267 = IF(Res000252 >= Res000251, 1D, 0D);

		Res000267.Name = "A9";

		Res000268 = IF(Res000254 >= Res000253, 1D, 0D);

		Res000268.Name = "A10";

		// TTTotal − WTTotal is the average short score over all ten sets, so A11 is 1 when that
		// average is zero or more. A12 applies the same test with the 10-to-1 weights. Mode 2
		// reads A11 and mode 1 reads A12.
		Res000269 = IF(Res000255 >= Res000256, 1D, 0D);

		Res000269.Name = "A11";

		Res000270 = IF(Res000257 >= Res000258, 1D, 0D);

		Res000270.Name = "A12";

		// AA and AD are the C series of the symbols held in SYM1 and SYM2; their per-bar
		// difference is what SUM receives for ADL.
		Res000271 = FML(SYM1,"C");

		Res000271.Name = "AA";

		Res000272 = FML(SYM2,"C");

		Res000272.Name = "AD";

		Res000273 = SUM(Res000271 - Res000272);

		Res000273.Name = "ADL";
		// ADL, ADLA and ADLA2 receive line attributes but are absent from the returned array, so
		// their only effect is through modes 15 and 16.
		Res000273.SetAttrs("Width2,ColorBlack");


		// ADLA averages ADL over N1 bars, 10 by default, and ADLA2 over N2 bars, 60 by default.
		Res000274 = MA(Res000273,N1);

		Res000274.Name = "ADLA";
		Res000274.SetAttrs("width2,ColorBlue");


		Res000275 = MA(Res000273,N2);

		Res000275.Name = "ADLA2";
		Res000275.SetAttrs("Width2,ColorRed");


		Res000276 = MAX(Res000273,Res000274);

		Res000276.Name = "MaxX";

		Res000277 = MIN(Res000273,Res000274);

		Res000277.Name = "MinX";

		// Closeup is a close at or above the prior close, so an unchanged close counts as up;
		// CloseDn is a close strictly below it. Every mode uses Closeup for its white-bodied
		// series and CloseDn for its filled series.
		Res000278 = REF(CLOSE, 1D);

		Res000279 = CLOSE >= Res000278;
		Res000279.Name = "Closeup";

		Res000280 = REF(CLOSE, 1D);

		Res000281 = CLOSE < Res000280;
		Res000281.Name = "CloseDn";

		// == and < bind tighter than & in C#, so each line is an AND of the mode test, the flag
		// test and the close direction. Because DALDARA holds a single value, at most one of the
		// two mode lines can be true on a bar.
		Res000282 = (DALDARA == 1D) & Res000270 == 0D & Res000279;

		Res000283 = (DALDARA == 2D) & Res000269 == 0D & Res000279;

		// IF yields STOCK where a condition holds and NaN elsewhere, so each AA series carries
		// only the bars of its own case.
		Res000284 = IF(Res000282, STOCK, IF(Res000283, STOCK, double.NaN));

		Res000284.Name = "AA1";
		// Flag-0 series are outlined DarkRed, and flag-1 series Green in modes 1 and 2 and Blue in
		// later modes. Up bars get a white body, and down bars a body matching the outline.
		Res000284.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

		Res000285 = (DALDARA == 1D) & Res000270 == 0D & Res000281;

		Res000286 = (DALDARA == 2D) & Res000269 == 0D & Res000281;

		Res000287 = IF(Res000285, STOCK, IF(Res000286, STOCK, double.NaN));

		Res000287.Name = "AA2";
		Res000287.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

		// The flag-1 branches mirror the flag-0 ones above: AA3 takes up bars and AA4 takes down
		// bars when the selected A12 or A11 equals 1.
		Res000288 = (DALDARA == 1D) & Res000270 == 1D & Res000279;

		Res000289 = (DALDARA == 2D) & Res000269 == 1D & Res000279;

		Res000290 = IF(Res000288, STOCK, IF(Res000289, STOCK, double.NaN));

		Res000290.Name = "AA3";
		Res000290.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");

		Res000291 = (DALDARA == 1D) & Res000270 == 1D & Res000281;

		Res000292 = (DALDARA == 2D) & Res000269 == 1D & Res000281;

		Res000293 = IF(Res000291, STOCK, IF(Res000292, STOCK, double.NaN));

		Res000293.Name = "AA4";
		Res000293.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");

		// Modes 3 through 7 read A1 through A5 in order. Each nested IF returns the bar only for
		// the one mode that matches DALDARA, so at most one branch is active.
		Res000294 = (DALDARA == 3D) & Res000259 == 0D & Res000279;

		Res000295 = (DALDARA == 4D) & Res000260 == 0D & Res000279;

		Res000296 = (DALDARA == 5D) & Res000261 == 0D & Res000279;

		Res000297 = (DALDARA == 6D) & Res000262 == 0D & Res000279;

		Res000298 = (DALDARA == 7D) & Res000263 == 0D & Res000279;

		// For example, with DALDARA 5, A3 at 0 and a close above the prior one, only Res000296 is
		// true, so AA5 carries the bar with a white body and a DarkRed outline.
		Res000299 = IF(Res000294, STOCK, IF(Res000295, STOCK, IF(Res000296, STOCK, IF(Res000297, STOCK, IF(Res000298, STOCK, double.NaN)))));

		Res000299.Name = "AA5";
		Res000299.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

		Res000300 = (DALDARA == 3D) & Res000259 == 0D & Res000281;

		Res000301 = (DALDARA == 4D) & Res000260 == 0D & Res000281;

		Res000302 = (DALDARA == 5D) & Res000261 == 0D & Res000281;

		Res000303 = (DALDARA == 6D) & Res000262 == 0D & Res000281;

		Res000304 = (DALDARA == 7D) & Res000263 == 0D & Res000281;

		Res000305 = IF(Res000300, STOCK, IF(Res000301, STOCK, IF(Res000302, STOCK, IF(Res000303, STOCK, IF(Res000304, STOCK, double.NaN)))));

		Res000305.Name = "AA6";
		Res000305.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

		// AA7 and AA8 take the same modes when the chosen flag is 1, coloring the bars Blue
		// instead of DarkRed.
		Res000306 = (DALDARA == 3D) & Res000259 == 1D & Res000279;

		Res000307 = (DALDARA == 4D) & Res000260 == 1D & Res000279;

		Res000308 = (DALDARA == 5D) & Res000261 == 1D & Res000279;

		Res000309 = (DALDARA == 6D) & Res000262 == 1D & Res000279;

		Res000310 = (DALDARA == 7D) & Res000263 == 1D & Res000279;

		Res000311 = IF(Res000306, STOCK, IF(Res000307, STOCK, IF(Res000308, STOCK, IF(Res000309, STOCK, IF(Res000310, STOCK, double.NaN)))));

		Res000311.Name = "AA7";
		Res000311.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

		Res000312 = (DALDARA == 3D) & Res000259 == 1D & Res000281;

		Res000313 = (DALDARA == 4D) & Res000260 == 1D & Res000281;

		Res000314 = (DALDARA == 5D) & Res000261 == 1D & Res000281;

		Res000315 = (DALDARA == 6D) & Res000262 == 1D & Res000281;

		Res000316 = (DALDARA == 7D) & Res000263 == 1D & Res000281;

		Res000317 = IF(Res000312, STOCK, IF(Res000313, STOCK, IF(Res000314, STOCK, IF(Res000315, STOCK, IF(Res000316, STOCK, double.NaN)))));

		Res000317.Name = "AA8";
		Res000317.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

		// Modes 8 to 12 follow the same four-series pattern with flags A6 to A10, which come from
		// sets F through J.
		Res000318 = (DALDARA == 8D) & Res000264 == 0D & Res000279;

		Res000319 = (DALDARA == 9D) & Res000265 == 0D & Res000279;

		Res000320 = (DALDARA == 10D) & Res000266 == 0D & Res000279;

		Res000321 = (DALDARA == 11D) & Res000267 == 0D & Res000279;

		Res000322 = (DALDARA == 12D) & Res000268 == 0D & Res000279;

		Res000323 = IF(Res000318, STOCK, IF(Res000319, STOCK, IF(Res000320, STOCK, IF(Res000321, STOCK, IF(Res000322, STOCK, double.NaN)))));

		Res000323.Name = "AA9";
		Res000323.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

		Res000324 = (DALDARA == 8D) & Res000264 == 0D & Res000281;

		Res000325 = (DALDARA == 9D) & Res000265 == 0D & Res000281;

		Res000326 = (DALDARA == 10D) & Res000266 == 0D & Res000281;

		Res000327 = (DALDARA == 11D) & Res000267 == 0D & Res000281;

		Res000328 = (DALDARA == 12D) & Res000268 == 0D & Res000281;

		Res000329 = IF(Res000324, STOCK, IF(Res000325, STOCK, IF(Res000326, STOCK, IF(Res000327, STOCK, IF(Res000328, STOCK, double.NaN)))));

		Res000329.Name = "AA10";
		Res000329.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

		Res000330 = (DALDARA == 8D) & Res000264 == 1D & Res000279;

		Res000331 = (DALDARA == 9D) & Res000265 == 1D & Res000279;

		Res000332 = (DALDARA == 10D) & Res000266 == 1D & Res000279;

		Res000333 = (DALDARA == 11D) & Res000267 == 1D & Res000279;

		Res000334 = (DALDARA == 12D) & Res000268 == 1D & Res000279;

		Res000335 = IF(Res000330, STOCK, IF(Res000331, STOCK, IF(Res000332, STOCK, IF(Res000333, STOCK, IF(Res000334, STOCK, double.NaN)))));

		Res000335.Name = "AA11";
		Res000335.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

		Res000336 = (DALDARA == 8D) & Res000264 == 1D & Res000281;

		Res000337 = (DALDARA == 9D) & Res000265 == 1D & Res000281;

		Res000338 = (DALDARA == 10D) & Res000266 == 1D & Res000281;

		Res000339 = (DALDARA == 11D) & Res000267 == 1D & Res000281;

		Res000340 = (DALDARA == 12D) & Res000268 == 1D & Res000281;

		Res000341 = IF(Res000336, STOCK, IF(Res000337, STOCK, IF(Res000338, STOCK, IF(Res000339, STOCK, IF(Res000340, STOCK, double.NaN)))));

		Res000341.Name = "AA12";
		Res000341.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

		// Mode 13 places the close in one of three zones: below PLmn is DarkRed, at or above PLmx
		// is Blue, and strictly between the two is Gold. A close exactly equal to PLmn, while PLmn
		// is below PLmx, passes none of the tests, so that bar gets no color.
		Res000342 = (DALDARA == 13D) & CLOSE < Res000046 & Res000279;

		Res000343 = IF(Res000342, STOCK, double.NaN);

		Res000343.Name = "AA13";
		Res000343.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

		Res000344 = (DALDARA == 13D) & CLOSE < Res000046 & Res000281;

		Res000345 = IF(Res000344, STOCK, double.NaN);

		Res000345.Name = "AA14";
		Res000345.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

		// Because the PLmx test is at-or-above, a bar where DD equals DD1R and the close sits on
		// that value lands in Blue.
		Res000346 = (DALDARA == 13D) & CLOSE >= Res000045 & Res000279;

		Res000347 = IF(Res000346, STOCK, double.NaN);

		Res000347.Name = "AA15";
		Res000347.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

		Res000348 = (DALDARA == 13D) & CLOSE >= Res000045 & Res000281;

		Res000349 = IF(Res000348, STOCK, double.NaN);

		Res000349.Name = "AA16";
		Res000349.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

		// The Gold zone requires PLmn < close < PLmx, so it is empty on any bar where DD equals
		// DD1R.
		Res000350 = (DALDARA == 13D) & CLOSE > Res000046 & CLOSE < Res000045 & Res000279;

		Res000351 = IF(Res000350, STOCK, double.NaN);

		Res000351.Name = "AA17";
		Res000351.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

		Res000352 = (DALDARA == 13D) & CLOSE > Res000046 & CLOSE < Res000045 & Res000281;

		Res000353 = IF(Res000352, STOCK, double.NaN);

		Res000353.Name = "AA18";
		Res000353.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

		// Mode 14 uses the same three zones with MnTK and MxTK, so a close equal to MnTK, while
		// MnTK is below MxTK, likewise gets no color.
		Res000354 = (DALDARA == 14D) & CLOSE < Res000019 & Res000279;

		Res000355 = IF(Res000354, STOCK, double.NaN);

		Res000355.Name = "AA19";
		Res000355.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

		Res000356 = (DALDARA == 14D) & CLOSE < Res000019 & Res000281;

		Res000357 = IF(Res000356, STOCK, double.NaN);

		Res000357.Name = "AA20";
		Res000357.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

		Res000358 = (DALDARA == 14D) & CLOSE >= Res000020 & Res000279;

		Res000359 = IF(Res000358, STOCK, double.NaN);

		Res000359.Name = "AA21";
		Res000359.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

		Res000360 = (DALDARA == 14D) & CLOSE >= Res000020 & Res000281;

		Res000361 = IF(Res000360, STOCK, double.NaN);

		Res000361.Name = "AA22";
		Res000361.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

		Res000362 = (DALDARA == 14D) & CLOSE > Res000019 & CLOSE < Res000020 & Res000279;

		Res000363 = IF(Res000362, STOCK, double.NaN);

		Res000363.Name = "AA23";
		Res000363.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

		Res000364 = (DALDARA == 14D) & CLOSE > Res000019 & CLOSE < Res000020 & Res000281;

		Res000365 = IF(Res000364, STOCK, double.NaN);

		Res000365.Name = "AA24";
		Res000365.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

		// Mode 15 has only two zones, ADL below ADLA or at or above it, so equality falls on the
		// Blue side rather than leaving the bar uncolored.
		Res000366 = (DALDARA == 15D) & Res000273 < Res000274 & Res000279;

		Res000367 = IF(Res000366, STOCK, double.NaN);

		Res000367.Name = "AA25";
		Res000367.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

		Res000368 = (DALDARA == 15D) & Res000273 < Res000274 & Res000281;

		Res000369 = IF(Res000368, STOCK, double.NaN);

		Res000369.Name = "AA26";
		Res000369.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

		Res000370 = (DALDARA == 15D) & Res000273 >= Res000274 & Res000279;

		Res000371 = IF(Res000370, STOCK, double.NaN);

		Res000371.Name = "AA27";
		Res000371.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

		Res000372 = (DALDARA == 15D) & Res000273 >= Res000274 & Res000281;

		Res000373 = IF(Res000372, STOCK, double.NaN);

		Res000373.Name = "AA28";
		Res000373.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

		// Mode 16 compares the N1 average with the N2 average. With the defaults 10 and 60, bars
		// are Blue while ADLA is at or above ADLA2.
		Res000374 = (DALDARA == 16D) & Res000274 < Res000275 & Res000279;

		Res000375 = IF(Res000374, STOCK, double.NaN);

		Res000375.Name = "AA29";
		Res000375.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

		Res000376 = (DALDARA == 16D) & Res000274 < Res000275 & Res000281;

		Res000377 = IF(Res000376, STOCK, double.NaN);

		Res000377.Name = "AA30";
		Res000377.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

		Res000378 = (DALDARA == 16D) & Res000274 >= Res000275 & Res000279;

		Res000379 = IF(Res000378, STOCK, double.NaN);

		Res000379.Name = "AA31";
		Res000379.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

		Res000380 = (DALDARA == 16D) & Res000274 >= Res000275 & Res000281;

		Res000381 = IF(Res000380, STOCK, double.NaN);

		Res000381.Name = "AA32";
		Res000381.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

		// Text is turned off for every colored-bar series, leaving only the bars themselves drawn.
		SETTEXTVISIBLE(Res000284,false);

		SETTEXTVISIBLE(Res000287,false);

		SETTEXTVISIBLE(Res000290,false);

		SETTEXTVISIBLE(Res000293,false);

		SETTEXTVISIBLE(Res000299,false);

		SETTEXTVISIBLE(Res000305,false);

		SETTEXTVISIBLE(Res000311,false);

		SETTEXTVISIBLE(Res000317,false);

		SETTEXTVISIBLE(Res000323,false);

		SETTEXTVISIBLE(Res000329,false);

		SETTEXTVISIBLE(Res000335,false);

		SETTEXTVISIBLE(Res000341,false);

		SETTEXTVISIBLE(Res000343,false);

		SETTEXTVISIBLE(Res000345,false);

		SETTEXTVISIBLE(Res000347,false);

		SETTEXTVISIBLE(Res000349,false);

		SETTEXTVISIBLE(Res000351,false);

		SETTEXTVISIBLE(Res000353,false);

		SETTEXTVISIBLE(Res000355,false);

		SETTEXTVISIBLE(Res000357,false);

		SETTEXTVISIBLE(Res000359,false);

		SETTEXTVISIBLE(Res000361,false);

		SETTEXTVISIBLE(Res000363,false);

		SETTEXTVISIBLE(Res000365,false);

		SETTEXTVISIBLE(Res000367,false);

		SETTEXTVISIBLE(Res000369,false);

		SETTEXTVISIBLE(Res000371,false);

		SETTEXTVISIBLE(Res000373,false);

		SETTEXTVISIBLE(Res000375,false);

		SETTEXTVISIBLE(Res000377,false);

		SETTEXTVISIBLE(Res000379,false);

		SETTEXTVISIBLE(Res000381,false);

		// The array holds the channel lines and fills, the midlines and their fills, DD, DD1R, WD
		// and their fills, then AA1 to AA32. Anything not listed here is not drawn.
		return new FormulaPackage(new FormulaData[]{Res000002, Res000004, Res000006, Res000008, Res000010, Res000011, Res000012, Res000015, Res000018, Res000023, Res000027, Res000030, Res000031, Res000032, Res000033, Res000034, Res000035, Res000039, Res000040, Res000044, Res000047, Res000048, Res000284, Res000287, Res000290, Res000293, Res000299, Res000305, Res000311, Res000317, Res000323, Res000329, Res000335, Res000341, Res000343, Res000345, Res000347, Res000349, Res000351, Res000353, Res000355, Res000357, Res000359, Res000361, Res000363, Res000365, Res000367, Res000369, Res000371, Res000373, Res000375, Res000377, Res000379, Res000381}, "");
    }

		/// <summary>
		/// Scores how four series are ordered on each bar, as a multiple of step. Writing each
		/// order as argument positions from highest to lowest, 1234 gives 5, and 1243, 1324 or 2134
		/// give 4. 2143 gives 3. 1342, 1423, 2314 or 3124 give 2, and 1432 or 3214 give 1. The
		/// other 13 orders give 0, and because every test is strict, so does any tie.
		/// </summary>
		private static FormulaData RankCondition(FormulaData first, FormulaData second, FormulaData third, FormulaData fourth, double step) {
			// & binds tighter than | in C#, so each | joins complete three-comparison chains, and
			// the first IF level whose chain holds decides the score.
			return IF(first > second & second > third & third > fourth, 5D * step,
				IF(first > second & second > fourth & fourth > third | first > third & third > second & second > fourth | second > first & first > third & third > fourth, 4D * step,
				IF(second > first & first > fourth & fourth > third, 3D * step,
				IF(first > third & third > fourth & fourth > second | first > fourth & fourth > second & second > third | second > third & third > first & first > fourth | third > first & first > second & second > fourth, 2D * step,
				IF(first > fourth & fourth > third & third > second | third > second & second > first & first > fourth, 1D * step, 0D)))));
		}

		/// <summary>
		/// Returns the fixed display name "Osc"; Description below returns an empty string.
		/// </summary>
		public override string LongName {
			get {
				return "Osc";
			}
		}
		public override string Description {
			get {
				return "";
			}
		}
	}
}
