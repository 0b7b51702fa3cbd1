/*
 * Computes the midpoint of each bar's open and close, smooths it with fifteen EMA calls split into
 * three groups of five, and scores each group on every bar by the strict order its five lines
 * stand in. Each group's score is a sum of per-ordering IF series. The weights are 1 for the DP
 * group, 10 for WD and 100 for MP, so the groups can be added together. An ordering read backwards
 * scores the negative of the forward one. Run needs the data provider first, reads the period
 * fields paired with the constructor's parameters, and returns the MP total, two combined totals
 * and twenty bands keyed to MP sub-scores.
 */
using System.Xml.Serialization;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// The class holds no state besides the fifteen period fields. Run stores the provider on the
	/// base and otherwise works only on local series, so each call rebuilds every series from the
	/// fields.
	/// </summary>
	[UserCategory("HK")]
	public class HK_5_EMA_3_MTF_Rank : FormulaBase
	{
		/// <summary>
		/// Registers one text-box parameter per period field, each under its field's exact name.
		/// That shared name is the only link shown between a parameter and the field Run reads, so
		/// a renamed parameter or field stops matching its partner. The calls run N1, N10 to N15,
		/// then N2 to N9. That is the text sort order of the names, not the order Run uses them in.
		/// </summary>
		public HK_5_EMA_3_MTF_Rank() 
		{
			// N1 feeds DP1, the first line of the DP group. Every call has the same shape, and
			// only the name and the second and third strings differ from one parameter to the
			// next.
			this.AddParam("N1", "3", "2", "300", "", FormulaParamType.FROM_TEXTBOX);
			// N10 sits second only because of the text ordering of the names. It is the WD5
			// period, the last line of the WD group, not a DP period.
			this.AddParam("N10", "75", "24", "300", "", FormulaParamType.FROM_TEXTBOX);
			// N11 starts the MP group: N11 to N15 feed MP1 to MP5 in that order.
			this.AddParam("N11", "60", "30", "300", "", FormulaParamType.FROM_TEXTBOX);
			this.AddParam("N12", "120", "40", "300", "", FormulaParamType.FROM_TEXTBOX);
			this.AddParam("N13", "180", "60", "300", "", FormulaParamType.FROM_TEXTBOX);
			this.AddParam("N14", "240", "80", "300", "", FormulaParamType.FROM_TEXTBOX);
			// N15 feeds MP5, the last line of the MP group and the last one the M block ranks.
			this.AddParam("N15", "300", "100", "300", "", FormulaParamType.FROM_TEXTBOX);
			// N2 resumes the DP group: N2 to N5 feed DP2 to DP5.
			this.AddParam("N2", "6", "4", "300", "", FormulaParamType.FROM_TEXTBOX);
			this.AddParam("N3", "9", "6", "300", "", FormulaParamType.FROM_TEXTBOX);
			this.AddParam("N4", "12", "8", "300", "", FormulaParamType.FROM_TEXTBOX);
			this.AddParam("N5", "15", "10", "300", "", FormulaParamType.FROM_TEXTBOX);
			// N6 opens the WD group and carries the same second string as N5. Whenever the two
			// periods are equal, DP5 and WD1 are the same series. That ties nothing, because each
			// line is ranked only against the other lines of its own group.
			this.AddParam("N6", "15", "12", "300", "", FormulaParamType.FROM_TEXTBOX);
			this.AddParam("N7", "30", "15", "300", "", FormulaParamType.FROM_TEXTBOX);
			this.AddParam("N8", "45", "18", "300", "", FormulaParamType.FROM_TEXTBOX);
			// N9 feeds WD4 and carries the same second string as N11. Equal values make WD4 and
			// MP1 identical, which again crosses groups and leaves every ranking unaffected.
			this.AddParam("N9", "60", "21", "300", "", FormulaParamType.FROM_TEXTBOX);
		}
		
        /// <summary>
        /// Periods read by Run: N1–N5 drive DP1–DP5, N6–N10 drive WD1–WD5, and N11–N15 drive
        /// MP1–MP5. Within one group, two equal periods give two equal lines. Every IF of that
        /// group needs strict inequalities among all five lines, so each one then fails on every
        /// bar. For example, N1 = N2 makes TotalD 0 throughout.
        /// </summary>
        public double N1;		public double N10;		public double N11;		public double N12;		public double N13;		public double N14;		public double N15;		public double N2;		public double N3;		public double N4;		public double N5;		public double N6;		public double N7;		public double N8;		public double N9;
				
		/// <summary>
		/// Builds all series top to bottom in one pass, and each line combines only series declared
		/// above it. The three scoring blocks are independent of each other until the totals near
		/// the end. The returned package holds 23 series, listed at the return.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// The provider is stored before anything else because the next line reads O and C,
			// which this class does not declare. Every later series descends from that Price line.
			base.DataProvider = DP;
         // Per-bar midpoint of open and close: O = 100 and C = 104 give Price = 102. The cast
         // turns the literal 2 into a FormulaData, so the division is a series operation like the
         // + before it.
         FormulaData Price = (O + C)/(FormulaData)2;
                // Name labels the series with its variable name. Only some of the series named
                // here end up in the returned package.
                Price.Name = "Price";
                // DP1 takes period N1. When N1 is smaller than N2 to N5, DP1 reacts fastest to
                // Price. A steady rise then tends to stack DP1 on top down to DP5 at the bottom,
                // which is the order P10 rewards.
                FormulaData DP1 = FormulaBase.EMA(Price,N1);
                DP1.Name = "DP1";
                FormulaData DP2 = FormulaBase.EMA(Price,N2);
                DP2.Name = "DP2";
                FormulaData DP3 = FormulaBase.EMA(Price,N3);
                DP3.Name = "DP3";
                FormulaData DP4 = FormulaBase.EMA(Price,N4);
                DP4.Name = "DP4";
                // DP5 closes the DP group. The D block below compares DP1 to DP5 only with each
                // other, never with WD or MP lines.
                FormulaData DP5 = FormulaBase.EMA(Price,N5);
                DP5.Name = "DP5";
                // WD1 to WD5 form the second group on N6 to N10. The W block ranks them with
                // exactly the same orderings as the D block.
                FormulaData WD1 = FormulaBase.EMA(Price,N6);
                WD1.Name = "WD1";
                FormulaData WD2 = FormulaBase.EMA(Price,N7);
                WD2.Name = "WD2";
                FormulaData WD3 = FormulaBase.EMA(Price,N8);
                WD3.Name = "WD3";
                FormulaData WD4 = FormulaBase.EMA(Price,N9);
                WD4.Name = "WD4";
                FormulaData WD5 = FormulaBase.EMA(Price,N10);
                WD5.Name = "WD5";
                // MP1 to MP5 form the third group on N11 to N15. The M block scores them, and its
                // sub-sums also drive all twenty fill bands.
                FormulaData MP1 = FormulaBase.EMA(Price,N11);
                MP1.Name = "MP1";
                FormulaData MP2 = FormulaBase.EMA(Price,N12);
                MP2.Name = "MP2";
                FormulaData MP3 = FormulaBase.EMA(Price,N13);
                MP3.Name = "MP3";
                FormulaData MP4 = FormulaBase.EMA(Price,N14);
                MP4.Name = "MP4";
                FormulaData MP5 = FormulaBase.EMA(Price,N15);
                MP5.Name = "MP5";
                // Each IF chains four comparisons through shared middle terms, so a>b & b>c & c>d
                // & d>e fixes one complete strict order of all five lines. IF gives its second
                // argument on bars where that order holds and its third elsewhere. Here the order
                // is DP1 highest down to DP5 lowest: values 105, 104, 103, 102, 101 give 10 on
                // that bar.
                FormulaData P10 = FormulaBase.IF(DP1>DP2 & DP2>DP3 & DP3>DP4 & DP4>DP5,10,0);
                P10.Name = "P10";
                // The four 9-point orderings are the top order with one neighbouring pair swapped,
                // here DP4 and DP5. Values 105, 104, 103, 101, 102 give 9, while P10 gives 0
                // because DP4>DP5 fails.
                FormulaData Con9A = FormulaBase.IF(DP1>DP2 & DP2>DP3 & DP3>DP5 & DP5>DP4,9,0);
                Con9A.Name = "Con9A";
                // The top order with DP2 and DP3 swapped: DP1, DP3, DP2, DP4, DP5 from highest to
                // lowest.
                FormulaData Con9B = FormulaBase.IF(DP1>DP3 & DP3>DP2 & DP2>DP4 & DP4>DP5,9,0);
                Con9B.Name = "Con9B";
                // The top order with DP1 and DP2 swapped, so the second-fastest line leads.
                FormulaData Con9C = FormulaBase.IF(DP2>DP1 & DP1>DP3 & DP3>DP4 & DP4>DP5,9,0);
                Con9C.Name = "Con9C";
                // The top order with DP3 and DP4 swapped. Five lines have four neighbouring pairs,
                // and these four IFs cover one swap each.
                FormulaData Con9D = FormulaBase.IF(DP1>DP2 & DP2>DP4 & DP4>DP3 & DP3>DP5,9,0);
                Con9D.Name = "Con9D";
                // The five values on a bar satisfy only one strict ordering, and these four
                // orderings differ, so at most one term is nonzero and P9 is 9 or 0. Any tie
                // between two DP lines breaks every chain in the block. With a tie, x before y in
                // a chain forces x > y, so every term is 0.
                FormulaData P9 = Con9A + Con9B + Con9C + Con9D;
                P9.Name = "P9";
                // The 8-point orderings swap two separate neighbouring pairs of the top order.
                // Here DP2 trades with DP3 and DP4 with DP5, giving DP1, DP3, DP2, DP5, DP4.
                FormulaData Con8A = FormulaBase.IF(DP1>DP3 & DP3>DP2 & DP2>DP5 & DP5>DP4,8,0);
                Con8A.Name = "Con8A";
                // Swaps DP1 with DP2 and DP4 with DP5: DP2, DP1, DP3, DP5, DP4.
                FormulaData Con8B = FormulaBase.IF(DP2>DP1 & DP1>DP3 & DP3>DP5 & DP5>DP4,8,0);
                Con8B.Name = "Con8B";
                // Swaps DP1 with DP2 and DP3 with DP4. With the two cases above, this covers the
                // three ways to pick two non-overlapping neighbouring pairs among five lines.
                FormulaData Con8C = FormulaBase.IF(DP2>DP1 & DP1>DP4 & DP4>DP3 & DP3>DP5,8,0);
                Con8C.Name = "Con8C";
                // P8 is 8 on a bar matching one of the three double-swap orderings and 0
                // otherwise.
                FormulaData P8 = Con8A + Con8B + Con8C;
                P8.Name = "P8";
                // The 7-point set has no single swap pattern. Con7A moves DP5 up to third place:
                // DP1, DP2, DP5, DP3, DP4.
                FormulaData Con7A = FormulaBase.IF(DP1>DP2 & DP2>DP5 & DP5>DP3 & DP3>DP4,7,0);
                Con7A.Name = "Con7A";
                FormulaData Con7B = FormulaBase.IF(DP2>DP3 & DP3>DP1 & DP1>DP4 & DP4>DP5,7,0);
                Con7B.Name = "Con7B";
                // DP3 leads here, ahead of DP1 and DP2, while DP4 and DP5 stay in their top-order
                // places.
                FormulaData Con7C = FormulaBase.IF(DP3>DP1 & DP1>DP2 & DP2>DP4 & DP4>DP5,7,0);
                Con7C.Name = "Con7C";
                FormulaData Con7D = FormulaBase.IF(DP1>DP2 & DP2>DP4 & DP4>DP5 & DP5>DP3,7,0);
                Con7D.Name = "Con7D";
                FormulaData Con7E = FormulaBase.IF(DP1>DP3 & DP3>DP4 & DP4>DP2 & DP2>DP5,7,0);
                Con7E.Name = "Con7E";
                FormulaData Con7F = FormulaBase.IF(DP1>DP4 & DP4>DP2 & DP2>DP3 & DP3>DP5,7,0);
                Con7F.Name = "Con7F";
                // Six orderings share the 7-point score, so P7 is 7 on a bar matching any of them
                // and 0 elsewhere.
                FormulaData P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
                P7.Name = "P7";
                // First 6-point ordering: DP2, DP1, DP5, DP3, DP4 from highest to lowest.
                FormulaData Con6A = FormulaBase.IF(DP2>DP1 & DP1>DP5 & DP5>DP3 & DP3>DP4,6,0);
                Con6A.Name = "Con6A";
                FormulaData Con6B = FormulaBase.IF(DP2>DP3 & DP3>DP1 & DP1>DP5 & DP5>DP4,6,0);
                Con6B.Name = "Con6B";
                FormulaData Con6C = FormulaBase.IF(DP3>DP1 & DP1>DP2 & DP2>DP5 & DP5>DP4,6,0);
                Con6C.Name = "Con6C";
                // The three fastest lines fully reversed (DP3, DP2, DP1) over DP4 and DP5 in their
                // usual order.
                FormulaData Con6D = FormulaBase.IF(DP3>DP2 & DP2>DP1 & DP1>DP4 & DP4>DP5,6,0);
                Con6D.Name = "Con6D";
                FormulaData Con6E = FormulaBase.IF(DP1>DP2 & DP2>DP5 & DP5>DP4 & DP4>DP3,6,0);
                Con6E.Name = "Con6E";
                FormulaData Con6F = FormulaBase.IF(DP1>DP4 & DP4>DP3 & DP3>DP2 & DP2>DP5,6,0);
                Con6F.Name = "Con6F";
                FormulaData Con6G = FormulaBase.IF(DP2>DP1 & DP1>DP4 & DP4>DP5 & DP5>DP3,6,0);
                Con6G.Name = "Con6G";
                // Seven orderings score 6, the largest positive set besides the 3-point and
                // 1-point sets of ten.
                FormulaData P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
                P6.Name = "P6";
                // First 5-point ordering: DP1, DP3, DP5, DP2, DP4. The top line stays first while
                // the rest interleave.
                FormulaData Con5A = FormulaBase.IF(DP1>DP3 & DP3>DP5 & DP5>DP2 & DP2>DP4,5,0);
                Con5A.Name = "Con5A";
                FormulaData Con5B = FormulaBase.IF(DP3>DP2 & DP2>DP1 & DP1>DP5 & DP5>DP4,5,0);
                Con5B.Name = "Con5B";
                FormulaData Con5C = FormulaBase.IF(DP2>DP1 & DP1>DP5 & DP5>DP4 & DP4>DP3,5,0);
                Con5C.Name = "Con5C";
                FormulaData Con5D = FormulaBase.IF(DP3>DP1 & DP1>DP4 & DP4>DP2 & DP2>DP5,5,0);
                Con5D.Name = "Con5D";
                FormulaData Con5E = FormulaBase.IF(DP1>DP4 & DP4>DP2 & DP2>DP5 & DP5>DP3,5,0);
                Con5E.Name = "Con5E";
                FormulaData Con5F = FormulaBase.IF(DP2>DP4 & DP4>DP1 & DP1>DP3 & DP3>DP5,5,0);
                Con5F.Name = "Con5F";
                // P5 sums six orderings worth 5 each, giving 5 or 0 per bar.
                FormulaData P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
                P5.Name = "P5";
                // DP5 ranks second here, right under DP1, with DP2 to DP4 below in order.
                FormulaData Con4A = FormulaBase.IF(DP1>DP5 & DP5>DP2 & DP2>DP3 & DP3>DP4,4,0);
                Con4A.Name = "Con4A";
                FormulaData Con4B = FormulaBase.IF(DP1>DP3 & DP3>DP4 & DP4>DP5 & DP5>DP2,4,0);
                Con4B.Name = "Con4B";
                FormulaData Con4C = FormulaBase.IF(DP2>DP3 & DP3>DP4 & DP4>DP1 & DP1>DP5,4,0);
                Con4C.Name = "Con4C";
                // DP4 leads here, with the other four in their top-order places below it.
                FormulaData Con4D = FormulaBase.IF(DP4>DP1 & DP1>DP2 & DP2>DP3 & DP3>DP5,4,0);
                Con4D.Name = "Con4D";
                // P4 gathers four orderings worth 4.
                FormulaData P4 = Con4A + Con4B + Con4C + Con4D;
                P4.Name = "P4";
                // First of ten 3-point orderings: DP1, DP5, DP3, DP2, DP4.
                FormulaData Con3A = FormulaBase.IF(DP1>DP5 & DP5>DP3 & DP3>DP2 & DP2>DP4,3,0);
                Con3A.Name = "Con3A";
                FormulaData Con3B = FormulaBase.IF(DP3>DP1 & DP1>DP5 & DP5>DP2 & DP2>DP4,3,0);
                Con3B.Name = "Con3B";
                FormulaData Con3C = FormulaBase.IF(DP1>DP5 & DP5>DP2 & DP2>DP4 & DP4>DP3,3,0);
                Con3C.Name = "Con3C";
                FormulaData Con3D = FormulaBase.IF(DP1>DP3 & DP3>DP5 & DP5>DP4 & DP4>DP2,3,0);
                Con3D.Name = "Con3D";
                FormulaData Con3E = FormulaBase.IF(DP3>DP2 & DP2>DP4 & DP4>DP1 & DP1>DP5,3,0);
                Con3E.Name = "Con3E";
                FormulaData Con3F = FormulaBase.IF(DP1>DP4 & DP4>DP3 & DP3>DP5 & DP5>DP2,3,0);
                Con3F.Name = "Con3F";
                FormulaData Con3G = FormulaBase.IF(DP2>DP4 & DP4>DP1 & DP1>DP5 & DP5>DP3,3,0);
                Con3G.Name = "Con3G";
                FormulaData Con3H = FormulaBase.IF(DP2>DP4 & DP4>DP3 & DP3>DP1 & DP1>DP5,3,0);
                Con3H.Name = "Con3H";
                FormulaData Con3I = FormulaBase.IF(DP4>DP1 & DP1>DP3 & DP3>DP2 & DP2>DP5,3,0);
                Con3I.Name = "Con3I";
                FormulaData Con3J = FormulaBase.IF(DP4>DP2 & DP2>DP1 & DP1>DP3 & DP3>DP5,3,0);
                Con3J.Name = "Con3J";
                // Ten orderings feed P3, so on any bar the sum is 3 when one of them holds and 0
                // otherwise.
                FormulaData P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
                P3.Name = "P3";
                // First 2-point ordering: DP2, DP5, DP1, DP3, DP4.
                FormulaData Con2A = FormulaBase.IF(DP2>DP5 & DP5>DP1 & DP1>DP3 & DP3>DP4,2,0);
                Con2A.Name = "Con2A";
                FormulaData Con2B = FormulaBase.IF(DP2>DP3 & DP3>DP5 & DP5>DP1 & DP1>DP4,2,0);
                Con2B.Name = "Con2B";
                FormulaData Con2C = FormulaBase.IF(DP3>DP1 & DP1>DP4 & DP4>DP5 & DP5>DP2,2,0);
                Con2C.Name = "Con2C";
                FormulaData Con2D = FormulaBase.IF(DP1>DP4 & DP4>DP5 & DP5>DP2 & DP2>DP3,2,0);
                Con2D.Name = "Con2D";
                FormulaData Con2E = FormulaBase.IF(DP3>DP4 & DP4>DP1 & DP1>DP2 & DP2>DP5,2,0);
                Con2E.Name = "Con2E";
                FormulaData Con2F = FormulaBase.IF(DP4>DP1 & DP1>DP2 & DP2>DP5 & DP5>DP3,2,0);
                Con2F.Name = "Con2F";
                // P2 sums six orderings worth 2.
                FormulaData P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
                P2.Name = "P2";
                // First 1-point ordering: DP3, DP2, DP5, DP1, DP4.
                FormulaData Con1A = FormulaBase.IF(DP3>DP2 & DP2>DP5 & DP5>DP1 & DP1>DP4,1,0);
                Con1A.Name = "Con1A";
                FormulaData Con1B = FormulaBase.IF(DP1>DP5 & DP5>DP3 & DP3>DP4 & DP4>DP2,1,0);
                Con1B.Name = "Con1B";
                FormulaData Con1C = FormulaBase.IF(DP2>DP5 & DP5>DP1 & DP1>DP4 & DP4>DP3,1,0);
                Con1C.Name = "Con1C";
                FormulaData Con1D = FormulaBase.IF(DP3>DP1 & DP1>DP5 & DP5>DP4 & DP4>DP2,1,0);
                Con1D.Name = "Con1D";
                FormulaData Con1E = FormulaBase.IF(DP1>DP5 & DP5>DP4 & DP4>DP2 & DP2>DP3,1,0);
                Con1E.Name = "Con1E";
                FormulaData Con1F = FormulaBase.IF(DP1>DP4 & DP4>DP5 & DP5>DP3 & DP3>DP2,1,0);
                Con1F.Name = "Con1F";
                FormulaData Con1G = FormulaBase.IF(DP3>DP4 & DP4>DP2 & DP2>DP1 & DP1>DP5,1,0);
                Con1G.Name = "Con1G";
                FormulaData Con1H = FormulaBase.IF(DP4>DP2 & DP2>DP1 & DP1>DP5 & DP5>DP3,1,0);
                Con1H.Name = "Con1H";
                FormulaData Con1I = FormulaBase.IF(DP4>DP2 & DP2>DP3 & DP3>DP1 & DP1>DP5,1,0);
                Con1I.Name = "Con1I";
                FormulaData Con1J = FormulaBase.IF(DP4>DP3 & DP3>DP1 & DP1>DP2 & DP2>DP5,1,0);
                Con1J.Name = "Con1J";
                // Ten orderings score 1, the smallest positive value. No ordering in the block
                // scores 0, so a zero TotalD means a tie or an ordering with no IF.
                FormulaData P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
                P1.Name = "P1";
                // Negative scores start here, and each negative ordering is a positive one read
                // backwards with the sign flipped. ConM1A (DP5, DP1, DP3, DP2, DP4) reverses Con1I
                // (DP4, DP2, DP3, DP1, DP5). Turning the five lines upside down therefore turns +1
                // into -1, and likewise for every level down to M10.
                FormulaData ConM1A = FormulaBase.IF(DP5>DP1 & DP1>DP3 & DP3>DP2 & DP2>DP4,-1,0);
                ConM1A.Name = "ConM1A";
                FormulaData ConM1B = FormulaBase.IF(DP5>DP2 & DP2>DP1 & DP1>DP3 & DP3>DP4,-1,0);
                ConM1B.Name = "ConM1B";
                FormulaData ConM1C = FormulaBase.IF(DP3>DP5 & DP5>DP1 & DP1>DP2 & DP2>DP4,-1,0);
                ConM1C.Name = "ConM1C";
                FormulaData ConM1D = FormulaBase.IF(DP5>DP1 & DP1>DP2 & DP2>DP4 & DP4>DP3,-1,0);
                ConM1D.Name = "ConM1D";
                FormulaData ConM1E = FormulaBase.IF(DP2>DP3 & DP3>DP5 & DP5>DP4 & DP4>DP1,-1,0);
                ConM1E.Name = "ConM1E";
                FormulaData ConM1F = FormulaBase.IF(DP3>DP2 & DP2>DP4 & DP4>DP5 & DP5>DP1,-1,0);
                ConM1F.Name = "ConM1F";
                FormulaData ConM1G = FormulaBase.IF(DP2>DP4 & DP4>DP5 & DP5>DP1 & DP1>DP3,-1,0);
                ConM1G.Name = "ConM1G";
                FormulaData ConM1H = FormulaBase.IF(DP2>DP4 & DP4>DP3 & DP3>DP5 & DP5>DP1,-1,0);
                ConM1H.Name = "ConM1H";
                FormulaData ConM1I = FormulaBase.IF(DP3>DP4 & DP4>DP1 & DP1>DP5 & DP5>DP2,-1,0);
                ConM1I.Name = "ConM1I";
                FormulaData ConM1J = FormulaBase.IF(DP4>DP1 & DP1>DP5 & DP5>DP2 & DP2>DP3,-1,0);
                ConM1J.Name = "ConM1J";
                // M1 is -1 on a bar matching one of these ten orderings, the mirrors of the ten
                // that make P1.
                FormulaData M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
                M1.Name = "M1";
                // The -2 orderings mirror the 2-point ones: ConM2A (DP5, DP2, DP1, DP4, DP3)
                // reverses Con2E.
                FormulaData ConM2A = FormulaBase.IF(DP5>DP2 & DP2>DP1 & DP1>DP4 & DP4>DP3,-2,0);
                ConM2A.Name = "ConM2A";
                FormulaData ConM2B = FormulaBase.IF(DP3>DP5 & DP5>DP2 & DP2>DP1 & DP1>DP4,-2,0);
                ConM2B.Name = "ConM2B";
                FormulaData ConM2C = FormulaBase.IF(DP3>DP2 & DP2>DP5 & DP5>DP4 & DP4>DP1,-2,0);
                ConM2C.Name = "ConM2C";
                FormulaData ConM2D = FormulaBase.IF(DP2>DP5 & DP5>DP4 & DP4>DP1 & DP1>DP3,-2,0);
                ConM2D.Name = "ConM2D";
                FormulaData ConM2E = FormulaBase.IF(DP4>DP1 & DP1>DP5 & DP5>DP3 & DP3>DP2,-2,0);
                ConM2E.Name = "ConM2E";
                FormulaData ConM2F = FormulaBase.IF(DP4>DP3 & DP3>DP1 & DP1>DP5 & DP5>DP2,-2,0);
                ConM2F.Name = "ConM2F";
                FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
                M2.Name = "M2";
                // The -3 set mirrors the 3-point set: ConM3A (DP5, DP2, DP3, DP1, DP4) reverses
                // Con3I.
                FormulaData ConM3A = FormulaBase.IF(DP5>DP2 & DP2>DP3 & DP3>DP1 & DP1>DP4,-3,0);
                ConM3A.Name = "ConM3A";
                FormulaData ConM3B = FormulaBase.IF(DP5>DP3 & DP3>DP1 & DP1>DP2 & DP2>DP4,-3,0);
                ConM3B.Name = "ConM3B";
                FormulaData ConM3C = FormulaBase.IF(DP5>DP1 & DP1>DP3 & DP3>DP4 & DP4>DP2,-3,0);
                ConM3C.Name = "ConM3C";
                FormulaData ConM3D = FormulaBase.IF(DP2>DP5 & DP5>DP3 & DP3>DP4 & DP4>DP1,-3,0);
                ConM3D.Name = "ConM3D";
                FormulaData ConM3E = FormulaBase.IF(DP3>DP5 & DP5>DP1 & DP1>DP4 & DP4>DP2,-3,0);
                ConM3E.Name = "ConM3E";
                FormulaData ConM3F = FormulaBase.IF(DP5>DP1 & DP1>DP4 & DP4>DP2 & DP2>DP3,-3,0);
                ConM3F.Name = "ConM3F";
                FormulaData ConM3G = FormulaBase.IF(DP2>DP4 & DP4>DP5 & DP5>DP3 & DP3>DP1,-3,0);
                ConM3G.Name = "ConM3G";
                FormulaData ConM3H = FormulaBase.IF(DP3>DP4 & DP4>DP2 & DP2>DP5 & DP5>DP1,-3,0);
                ConM3H.Name = "ConM3H";
                FormulaData ConM3I = FormulaBase.IF(DP4>DP2 & DP2>DP5 & DP5>DP1 & DP1>DP3,-3,0);
                ConM3I.Name = "ConM3I";
                FormulaData ConM3J = FormulaBase.IF(DP4>DP2 & DP2>DP3 & DP3>DP5 & DP5>DP1,-3,0);
                ConM3J.Name = "ConM3J";
                // M3 sums ten orderings worth -3, the same count as P3.
                FormulaData M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
                M3.Name = "M3";
                // ConM4A (DP5, DP3, DP2, DP1, DP4) reverses Con4D, where DP4 led.
                FormulaData ConM4A = FormulaBase.IF(DP5>DP3 & DP3>DP2 & DP2>DP1 & DP1>DP4,-4,0);
                ConM4A.Name = "ConM4A";
                FormulaData ConM4B = FormulaBase.IF(DP5>DP1 & DP1>DP4 & DP4>DP3 & DP3>DP2,-4,0);
                ConM4B.Name = "ConM4B";
                FormulaData ConM4C = FormulaBase.IF(DP2>DP5 & DP5>DP4 & DP4>DP3 & DP3>DP1,-4,0);
                ConM4C.Name = "ConM4C";
                FormulaData ConM4D = FormulaBase.IF(DP4>DP3 & DP3>DP2 & DP2>DP5 & DP5>DP1,-4,0);
                ConM4D.Name = "ConM4D";
                FormulaData M4 = ConM4A + ConM4B + ConM4C + ConM4D;
                M4.Name = "M4";
                // ConM5A (DP5, DP3, DP1, DP4, DP2) reverses Con5F.
                FormulaData ConM5A = FormulaBase.IF(DP5>DP3 & DP3>DP1 & DP1>DP4 & DP4>DP2,-5,0);
                ConM5A.Name = "ConM5A";
                FormulaData ConM5B = FormulaBase.IF(DP3>DP5 & DP5>DP2 & DP2>DP4 & DP4>DP1,-5,0);
                ConM5B.Name = "ConM5B";
                FormulaData ConM5C = FormulaBase.IF(DP5>DP2 & DP2>DP4 & DP4>DP1 & DP1>DP3,-5,0);
                ConM5C.Name = "ConM5C";
                FormulaData ConM5D = FormulaBase.IF(DP3>DP4 & DP4>DP5 & DP5>DP1 & DP1>DP2,-5,0);
                ConM5D.Name = "ConM5D";
                FormulaData ConM5E = FormulaBase.IF(DP4>DP5 & DP5>DP1 & DP1>DP2 & DP2>DP3,-5,0);
                ConM5E.Name = "ConM5E";
                FormulaData ConM5F = FormulaBase.IF(DP4>DP2 & DP2>DP5 & DP5>DP3 & DP3>DP1,-5,0);
                ConM5F.Name = "ConM5F";
                FormulaData M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
                M5.Name = "M5";
                // ConM6A (DP5, DP2, DP3, DP4, DP1) reverses Con6F. M6 gathers seven orderings, as
                // P6 does.
                FormulaData ConM6A = FormulaBase.IF(DP5>DP2 & DP2>DP3 & DP3>DP4 & DP4>DP1,-6,0);
                ConM6A.Name = "ConM6A";
                FormulaData ConM6B = FormulaBase.IF(DP3>DP5 & DP5>DP4 & DP4>DP1 & DP1>DP2,-6,0);
                ConM6B.Name = "ConM6B";
                FormulaData ConM6C = FormulaBase.IF(DP3>DP4 & DP4>DP5 & DP5>DP2 & DP2>DP1,-6,0);
                ConM6C.Name = "ConM6C";
                FormulaData ConM6D = FormulaBase.IF(DP5>DP4 & DP4>DP1 & DP1>DP2 & DP2>DP3,-6,0);
                ConM6D.Name = "ConM6D";
                FormulaData ConM6E = FormulaBase.IF(DP4>DP5 & DP5>DP1 & DP1>DP3 & DP3>DP2,-6,0);
                ConM6E.Name = "ConM6E";
                FormulaData ConM6F = FormulaBase.IF(DP4>DP5 & DP5>DP2 & DP2>DP1 & DP1>DP3,-6,0);
                ConM6F.Name = "ConM6F";
                FormulaData ConM6G = FormulaBase.IF(DP4>DP3 & DP3>DP5 & DP5>DP1 & DP1>DP2,-6,0);
                ConM6G.Name = "ConM6G";
                FormulaData M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
                M6.Name = "M6";
                // ConM7A (DP5, DP3, DP2, DP4, DP1) reverses Con7F (DP1, DP4, DP2, DP3, DP5).
                FormulaData ConM7A = FormulaBase.IF(DP5>DP3 & DP3>DP2 & DP2>DP4 & DP4>DP1,-7,0);
                ConM7A.Name = "ConM7A";
                FormulaData ConM7B = FormulaBase.IF(DP5>DP2 & DP2>DP4 & DP4>DP3 & DP3>DP1,-7,0);
                ConM7B.Name = "ConM7B";
                FormulaData ConM7C = FormulaBase.IF(DP3>DP5 & DP5>DP4 & DP4>DP2 & DP2>DP1,-7,0);
                ConM7C.Name = "ConM7C";
                FormulaData ConM7D = FormulaBase.IF(DP5>DP4 & DP4>DP1 & DP1>DP3 & DP3>DP2,-7,0);
                ConM7D.Name = "ConM7D";
                FormulaData ConM7E = FormulaBase.IF(DP5>DP4 & DP4>DP2 & DP2>DP1 & DP1>DP3,-7,0);
                ConM7E.Name = "ConM7E";
                FormulaData ConM7F = FormulaBase.IF(DP4>DP3 & DP3>DP5 & DP5>DP2 & DP2>DP1,-7,0);
                ConM7F.Name = "ConM7F";
                FormulaData M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
                M7.Name = "M7";
                // The -8 orderings reverse the double-swap orderings. ConM8A (DP5, DP3, DP4, DP1,
                // DP2) reverses Con8C.
                FormulaData ConM8A = FormulaBase.IF(DP5>DP3 & DP3>DP4 & DP4>DP1 & DP1>DP2,-8,0);
                ConM8A.Name = "ConM8A";
                FormulaData ConM8B = FormulaBase.IF(DP4>DP5 & DP5>DP2 & DP2>DP3 & DP3>DP1,-8,0);
                ConM8B.Name = "ConM8B";
                FormulaData ConM8C = FormulaBase.IF(DP4>DP5 & DP5>DP3 & DP3>DP1 & DP1>DP2,-8,0);
                ConM8C.Name = "ConM8C";
                FormulaData M8 = ConM8A + ConM8B + ConM8C;
                M8.Name = "M8";
                // The -9 orderings reverse the single-swap orderings. ConM9A (DP5, DP3, DP4, DP2,
                // DP1) reverses Con9D, the DP3/DP4 swap.
                FormulaData ConM9A = FormulaBase.IF(DP5>DP3 & DP3>DP4 & DP4>DP2 & DP2>DP1,-9,0);
                ConM9A.Name = "ConM9A";
                FormulaData ConM9B = FormulaBase.IF(DP5>DP4 & DP4>DP2 & DP2>DP3 & DP3>DP1,-9,0);
                ConM9B.Name = "ConM9B";
                FormulaData ConM9C = FormulaBase.IF(DP5>DP4 & DP4>DP3 & DP3>DP1 & DP1>DP2,-9,0);
                ConM9C.Name = "ConM9C";
                FormulaData ConM9D = FormulaBase.IF(DP4>DP5 & DP5>DP3 & DP3>DP2 & DP2>DP1,-9,0);
                ConM9D.Name = "ConM9D";
                FormulaData M9 = ConM9A + ConM9B + ConM9C + ConM9D;
                M9.Name = "M9";
                // The full reverse of the P10 order: the slowest line on top and DP1 at the
                // bottom.
                FormulaData M10 = FormulaBase.IF(DP5>DP4 & DP4>DP3 & DP3>DP2 & DP2>DP1,-10,0);
                M10.Name = "M10";
                // On each bar only the IFs for the one ordering that holds can be nonzero.
                // Example: values 105, 104, 103, 101, 102 make Con9A 9 and every other term 0, so
                // TotalD = 9. TotalD is not returned on its own and reaches the output only inside
                // TotalC.
                FormulaData TotalD = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
                TotalD.Name= "TotalD";
                TotalD.SetAttrs("Width2,  ColorBlack");
                // The W block repeats the D block's orderings label for label on WD1 to WD5, with
                // every score multiplied by ten. This one gives 100 for WD1 highest down to WD5
                // lowest.
                FormulaData P10W = FormulaBase.IF(WD1>WD2 & WD2>WD3 & WD3>WD4 & WD4>WD5,100,0);
                P10W.Name = "P10W";
                // The same last-pair swap as Con9A, worth 90.
                FormulaData Con9AW = FormulaBase.IF(WD1>WD2 & WD2>WD3 & WD3>WD5 & WD5>WD4,90,0);
                Con9AW.Name = "Con9AW";
                FormulaData Con9BW = FormulaBase.IF(WD1>WD3 & WD3>WD2 & WD2>WD4 & WD4>WD5,90,0);
                Con9BW.Name = "Con9BW";
                FormulaData Con9CW = FormulaBase.IF(WD2>WD1 & WD1>WD3 & WD3>WD4 & WD4>WD5,90,0);
                Con9CW.Name = "Con9CW";
                FormulaData Con9DW = FormulaBase.IF(WD1>WD2 & WD2>WD4 & WD4>WD3 & WD3>WD5,90,0);
                Con9DW.Name = "Con9DW";
                // P9W is 90 or 0, for the same reason P9 is 9 or 0.
                FormulaData P9W = Con9AW + Con9BW + Con9CW + Con9DW;
                P9W.Name = "P9W";
                // Double swap of WD2/WD3 and WD4/WD5, worth 80.
                FormulaData Con8AW = FormulaBase.IF(WD1>WD3 & WD3>WD2 & WD2>WD5 & WD5>WD4,80,0);
                Con8AW.Name = "Con8AW";
                FormulaData Con8BW = FormulaBase.IF(WD2>WD1 & WD1>WD3 & WD3>WD5 & WD5>WD4,80,0);
                Con8BW.Name = "Con8BW";
                FormulaData Con8CW = FormulaBase.IF(WD2>WD1 & WD1>WD4 & WD4>WD3 & WD3>WD5,80,0);
                Con8CW.Name = "Con8CW";
                // P8W sums three orderings worth 80.
                FormulaData P8W = Con8AW + Con8BW + Con8CW;
                P8W.Name = "P8W";
                // Same ordering as Con7A, with WD5 moved up to third, worth 70.
                FormulaData Con7AW = FormulaBase.IF(WD1>WD2 & WD2>WD5 & WD5>WD3 & WD3>WD4,70,0);
                Con7AW.Name = "Con7AW";
                FormulaData Con7BW = FormulaBase.IF(WD2>WD3 & WD3>WD1 & WD1>WD4 & WD4>WD5,70,0);
                Con7BW.Name = "Con7BW";
                FormulaData Con7CW = FormulaBase.IF(WD3>WD1 & WD1>WD2 & WD2>WD4 & WD4>WD5,70,0);
                Con7CW.Name = "Con7CW";
                FormulaData Con7DW = FormulaBase.IF(WD1>WD2 & WD2>WD4 & WD4>WD5 & WD5>WD3,70,0);
                Con7DW.Name = "Con7DW";
                FormulaData Con7EW = FormulaBase.IF(WD1>WD3 & WD3>WD4 & WD4>WD2 & WD2>WD5,70,0);
                Con7EW.Name = "Con7EW";
                FormulaData Con7FW = FormulaBase.IF(WD1>WD4 & WD4>WD2 & WD2>WD3 & WD3>WD5,70,0);
                Con7FW.Name = "Con7FW";
                // P7W gathers six orderings worth 70.
                FormulaData P7W = Con7AW + Con7BW + Con7CW + Con7DW + Con7EW + Con7FW;
                P7W.Name = "P7W";
                // Same ordering as Con6A, worth 60.
                FormulaData Con6AW = FormulaBase.IF(WD2>WD1 & WD1>WD5 & WD5>WD3 & WD3>WD4,60,0);
                Con6AW.Name = "Con6AW";
                FormulaData Con6BW = FormulaBase.IF(WD2>WD3 & WD3>WD1 & WD1>WD5 & WD5>WD4,60,0);
                Con6BW.Name = "Con6BW";
                FormulaData Con6CW = FormulaBase.IF(WD3>WD1 & WD1>WD2 & WD2>WD5 & WD5>WD4,60,0);
                Con6CW.Name = "Con6CW";
                FormulaData Con6DW = FormulaBase.IF(WD3>WD2 & WD2>WD1 & WD1>WD4 & WD4>WD5,60,0);
                Con6DW.Name = "Con6DW";
                FormulaData Con6EW = FormulaBase.IF(WD1>WD2 & WD2>WD5 & WD5>WD4 & WD4>WD3,60,0);
                Con6EW.Name = "Con6EW";
                FormulaData Con6FW = FormulaBase.IF(WD1>WD4 & WD4>WD3 & WD3>WD2 & WD2>WD5,60,0);
                Con6FW.Name = "Con6FW";
                FormulaData Con6GW = FormulaBase.IF(WD2>WD1 & WD1>WD4 & WD4>WD5 & WD5>WD3,60,0);
                Con6GW.Name = "Con6GW";
                // P6W sums seven orderings worth 60.
                FormulaData P6W = Con6AW + Con6BW + Con6CW + Con6DW + Con6EW + Con6FW + Con6GW;
                P6W.Name = "P6W";
                // Same ordering as Con5A, worth 50.
                FormulaData Con5AW = FormulaBase.IF(WD1>WD3 & WD3>WD5 & WD5>WD2 & WD2>WD4,50,0);
                Con5AW.Name = "Con5AW";
                FormulaData Con5BW = FormulaBase.IF(WD3>WD2 & WD2>WD1 & WD1>WD5 & WD5>WD4,50,0);
                Con5BW.Name = "Con5BW";
                FormulaData Con5CW = FormulaBase.IF(WD2>WD1 & WD1>WD5 & WD5>WD4 & WD4>WD3,50,0);
                Con5CW.Name = "Con5CW";
                FormulaData Con5DW = FormulaBase.IF(WD3>WD1 & WD1>WD4 & WD4>WD2 & WD2>WD5,50,0);
                Con5DW.Name = "Con5DW";
                FormulaData Con5EW = FormulaBase.IF(WD1>WD4 & WD4>WD2 & WD2>WD5 & WD5>WD3,50,0);
                Con5EW.Name = "Con5EW";
                FormulaData Con5FW = FormulaBase.IF(WD2>WD4 & WD4>WD1 & WD1>WD3 & WD3>WD5,50,0);
                Con5FW.Name = "Con5FW";
                FormulaData P5W = Con5AW + Con5BW + Con5CW + Con5DW + Con5EW + Con5FW;
                P5W.Name = "P5W";
                // WD5 ranks second under WD1, as in Con4A, for 40.
                FormulaData Con4AW = FormulaBase.IF(WD1>WD5 & WD5>WD2 & WD2>WD3 & WD3>WD4,40,0);
                Con4AW.Name = "Con4AW";
                FormulaData Con4BW = FormulaBase.IF(WD1>WD3 & WD3>WD4 & WD4>WD5 & WD5>WD2,40,0);
                Con4BW.Name = "Con4BW";
                FormulaData Con4CW = FormulaBase.IF(WD2>WD3 & WD3>WD4 & WD4>WD1 & WD1>WD5,40,0);
                Con4CW.Name = "Con4CW";
                FormulaData Con4DW = FormulaBase.IF(WD4>WD1 & WD1>WD2 & WD2>WD3 & WD3>WD5,40,0);
                Con4DW.Name = "Con4DW";
                FormulaData P4W = Con4AW + Con4BW + Con4CW + Con4DW;
                P4W.Name = "P4W";
                // First of ten orderings worth 30, matching the D block's 3-point set.
                FormulaData Con3AW = FormulaBase.IF(WD1>WD5 & WD5>WD3 & WD3>WD2 & WD2>WD4,30,0);
                Con3AW.Name = "Con3AW";
                FormulaData Con3BW = FormulaBase.IF(WD3>WD1 & WD1>WD5 & WD5>WD2 & WD2>WD4,30,0);
                Con3BW.Name = "Con3BW";
                FormulaData Con3CW = FormulaBase.IF(WD1>WD5 & WD5>WD2 & WD2>WD4 & WD4>WD3,30,0);
                Con3CW.Name = "Con3CW";
                FormulaData Con3DW = FormulaBase.IF(WD1>WD3 & WD3>WD5 & WD5>WD4 & WD4>WD2,30,0);
                Con3DW.Name = "Con3DW";
                FormulaData Con3EW = FormulaBase.IF(WD3>WD2 & WD2>WD4 & WD4>WD1 & WD1>WD5,30,0);
                Con3EW.Name = "Con3EW";
                FormulaData Con3FW = FormulaBase.IF(WD1>WD4 & WD4>WD3 & WD3>WD5 & WD5>WD2,30,0);
                Con3FW.Name = "Con3FW";
                FormulaData Con3GW = FormulaBase.IF(WD2>WD4 & WD4>WD1 & WD1>WD5 & WD5>WD3,30,0);
                Con3GW.Name = "Con3GW";
                FormulaData Con3HW = FormulaBase.IF(WD2>WD4 & WD4>WD3 & WD3>WD1 & WD1>WD5,30,0);
                Con3HW.Name = "Con3HW";
                FormulaData Con3IW = FormulaBase.IF(WD4>WD1 & WD1>WD3 & WD3>WD2 & WD2>WD5,30,0);
                Con3IW.Name = "Con3IW";
                FormulaData Con3JW = FormulaBase.IF(WD4>WD2 & WD2>WD1 & WD1>WD3 & WD3>WD5,30,0);
                Con3JW.Name = "Con3JW";
                // P3W is 30 on a bar matching one of its ten orderings and 0 otherwise.
                FormulaData P3W = Con3AW + Con3BW + Con3CW + Con3DW + Con3EW + Con3FW + Con3GW + Con3HW + Con3IW + Con3JW;
                P3W.Name = "P3W";
                // Same ordering as Con2A, worth 20.
                FormulaData Con2AW = FormulaBase.IF(WD2>WD5 & WD5>WD1 & WD1>WD3 & WD3>WD4,20,0);
                Con2AW.Name = "Con2AW";
                FormulaData Con2BW = FormulaBase.IF(WD2>WD3 & WD3>WD5 & WD5>WD1 & WD1>WD4,20,0);
                Con2BW.Name = "Con2BW";
                FormulaData Con2CW = FormulaBase.IF(WD3>WD1 & WD1>WD4 & WD4>WD5 & WD5>WD2,20,0);
                Con2CW.Name = "Con2CW";
                FormulaData Con2DW = FormulaBase.IF(WD1>WD4 & WD4>WD5 & WD5>WD2 & WD2>WD3,20,0);
                Con2DW.Name = "Con2DW";
                FormulaData Con2EW = FormulaBase.IF(WD3>WD4 & WD4>WD1 & WD1>WD2 & WD2>WD5,20,0);
                Con2EW.Name = "Con2EW";
                FormulaData Con2FW = FormulaBase.IF(WD4>WD1 & WD1>WD2 & WD2>WD5 & WD5>WD3,20,0);
                Con2FW.Name = "Con2FW";
                FormulaData P2W = Con2AW + Con2BW + Con2CW + Con2DW + Con2EW + Con2FW;
                P2W.Name = "P2W";
                // First of ten orderings worth 10, the W block's smallest positive step.
                FormulaData Con1AW = FormulaBase.IF(WD3>WD2 & WD2>WD5 & WD5>WD1 & WD1>WD4,10,0);
                Con1AW.Name = "Con1AW";
                FormulaData Con1BW = FormulaBase.IF(WD1>WD5 & WD5>WD3 & WD3>WD4 & WD4>WD2,10,0);
                Con1BW.Name = "Con1BW";
                FormulaData Con1CW = FormulaBase.IF(WD2>WD5 & WD5>WD1 & WD1>WD4 & WD4>WD3,10,0);
                Con1CW.Name = "Con1CW";
                FormulaData Con1DW = FormulaBase.IF(WD3>WD1 & WD1>WD5 & WD5>WD4 & WD4>WD2,10,0);
                Con1DW.Name = "Con1DW";
                FormulaData Con1EW = FormulaBase.IF(WD1>WD5 & WD5>WD4 & WD4>WD2 & WD2>WD3,10,0);
                Con1EW.Name = "Con1EW";
                FormulaData Con1FW = FormulaBase.IF(WD1>WD4 & WD4>WD5 & WD5>WD3 & WD3>WD2,10,0);
                Con1FW.Name = "Con1FW";
                FormulaData Con1GW = FormulaBase.IF(WD3>WD4 & WD4>WD2 & WD2>WD1 & WD1>WD5,10,0);
                Con1GW.Name = "Con1GW";
                FormulaData Con1HW = FormulaBase.IF(WD4>WD2 & WD2>WD1 & WD1>WD5 & WD5>WD3,10,0);
                Con1HW.Name = "Con1HW";
                FormulaData Con1IW = FormulaBase.IF(WD4>WD2 & WD2>WD3 & WD3>WD1 & WD1>WD5,10,0);
                Con1IW.Name = "Con1IW";
                FormulaData Con1JW = FormulaBase.IF(WD4>WD3 & WD3>WD1 & WD1>WD2 & WD2>WD5,10,0);
                Con1JW.Name = "Con1JW";
                // P1W is 10 or 0. The W block, like the D block, never scores an ordering as 0.
                FormulaData P1W = Con1AW + Con1BW + Con1CW + Con1DW + Con1EW + Con1FW + Con1GW + Con1HW + Con1IW + Con1JW;
                P1W.Name = "P1W";
                // Negative W scores mirror the positive ones exactly as in the D block: ConM1AW
                // reverses Con1IW and gives -10.
                FormulaData ConM1AW = FormulaBase.IF(WD5>WD1 & WD1>WD3 & WD3>WD2 & WD2>WD4,-10,0);
                ConM1AW.Name = "ConM1AW";
                FormulaData ConM1BW = FormulaBase.IF(WD5>WD2 & WD2>WD1 & WD1>WD3 & WD3>WD4,-10,0);
                ConM1BW.Name = "ConM1BW";
                FormulaData ConM1CW = FormulaBase.IF(WD3>WD5 & WD5>WD1 & WD1>WD2 & WD2>WD4,-10,0);
                ConM1CW.Name = "ConM1CW";
                FormulaData ConM1DW = FormulaBase.IF(WD5>WD1 & WD1>WD2 & WD2>WD4 & WD4>WD3,-10,0);
                ConM1DW.Name = "ConM1DW";
                FormulaData ConM1EW = FormulaBase.IF(WD2>WD3 & WD3>WD5 & WD5>WD4 & WD4>WD1,-10,0);
                ConM1EW.Name = "ConM1EW";
                FormulaData ConM1FW = FormulaBase.IF(WD3>WD2 & WD2>WD4 & WD4>WD5 & WD5>WD1,-10,0);
                ConM1FW.Name = "ConM1FW";
                FormulaData ConM1GW = FormulaBase.IF(WD2>WD4 & WD4>WD5 & WD5>WD1 & WD1>WD3,-10,0);
                ConM1GW.Name = "ConM1GW";
                FormulaData ConM1HW = FormulaBase.IF(WD2>WD4 & WD4>WD3 & WD3>WD5 & WD5>WD1,-10,0);
                ConM1HW.Name = "ConM1HW";
                FormulaData ConM1IW = FormulaBase.IF(WD3>WD4 & WD4>WD1 & WD1>WD5 & WD5>WD2,-10,0);
                ConM1IW.Name = "ConM1IW";
                FormulaData ConM1JW = FormulaBase.IF(WD4>WD1 & WD1>WD5 & WD5>WD2 & WD2>WD3,-10,0);
                ConM1JW.Name = "ConM1JW";
                // M1W is -10 on a bar matching one of the ten reversed 10-point orderings.
                FormulaData M1W = ConM1AW + ConM1BW + ConM1CW + ConM1DW + ConM1EW + ConM1FW + ConM1GW + ConM1HW + ConM1IW + ConM1JW;
                M1W.Name = "M1W";
                FormulaData ConM2AW = FormulaBase.IF(WD5>WD2 & WD2>WD1 & WD1>WD4 & WD4>WD3,-20,0);
                ConM2AW.Name = "ConM2AW";
                FormulaData ConM2BW = FormulaBase.IF(WD3>WD5 & WD5>WD2 & WD2>WD1 & WD1>WD4,-20,0);
                ConM2BW.Name = "ConM2BW";
                FormulaData ConM2CW = FormulaBase.IF(WD3>WD2 & WD2>WD5 & WD5>WD4 & WD4>WD1,-20,0);
                ConM2CW.Name = "ConM2CW";
                FormulaData ConM2DW = FormulaBase.IF(WD2>WD5 & WD5>WD4 & WD4>WD1 & WD1>WD3,-20,0);
                ConM2DW.Name = "ConM2DW";
                FormulaData ConM2EW = FormulaBase.IF(WD4>WD1 & WD1>WD5 & WD5>WD3 & WD3>WD2,-20,0);
                ConM2EW.Name = "ConM2EW";
                FormulaData ConM2FW = FormulaBase.IF(WD4>WD3 & WD3>WD1 & WD1>WD5 & WD5>WD2,-20,0);
                ConM2FW.Name = "ConM2FW";
                // M2W sums six orderings worth -20.
                FormulaData M2W = ConM2AW + ConM2BW + ConM2CW + ConM2DW + ConM2EW + ConM2FW;
                M2W.Name = "M2W";
                FormulaData ConM3AW = FormulaBase.IF(WD5>WD2 & WD2>WD3 & WD3>WD1 & WD1>WD4,-30,0);
                ConM3AW.Name = "ConM3AW";
                FormulaData ConM3BW = FormulaBase.IF(WD5>WD3 & WD3>WD1 & WD1>WD2 & WD2>WD4,-30,0);
                ConM3BW.Name = "ConM3BW";
                FormulaData ConM3CW = FormulaBase.IF(WD5>WD1 & WD1>WD3 & WD3>WD4 & WD4>WD2,-30,0);
                ConM3CW.Name = "ConM3CW";
                FormulaData ConM3DW = FormulaBase.IF(WD2>WD5 & WD5>WD3 & WD3>WD4 & WD4>WD1,-30,0);
                ConM3DW.Name = "ConM3DW";
                FormulaData ConM3EW = FormulaBase.IF(WD3>WD5 & WD5>WD1 & WD1>WD4 & WD4>WD2,-30,0);
                ConM3EW.Name = "ConM3EW";
                FormulaData ConM3FW = FormulaBase.IF(WD5>WD1 & WD1>WD4 & WD4>WD2 & WD2>WD3,-30,0);
                ConM3FW.Name = "ConM3FW";
                FormulaData ConM3GW = FormulaBase.IF(WD2>WD4 & WD4>WD5 & WD5>WD3 & WD3>WD1,-30,0);
                ConM3GW.Name = "ConM3GW";
                FormulaData ConM3HW = FormulaBase.IF(WD3>WD4 & WD4>WD2 & WD2>WD5 & WD5>WD1,-30,0);
                ConM3HW.Name = "ConM3HW";
                FormulaData ConM3IW = FormulaBase.IF(WD4>WD2 & WD2>WD5 & WD5>WD1 & WD1>WD3,-30,0);
                ConM3IW.Name = "ConM3IW";
                FormulaData ConM3JW = FormulaBase.IF(WD4>WD2 & WD2>WD3 & WD3>WD5 & WD5>WD1,-30,0);
                ConM3JW.Name = "ConM3JW";
                // M3W sums ten orderings worth -30.
                FormulaData M3W = ConM3AW + ConM3BW + ConM3CW + ConM3DW + ConM3EW + ConM3FW + ConM3GW + ConM3HW + ConM3IW + ConM3JW;
                M3W.Name = "M3W";
                FormulaData ConM4AW = FormulaBase.IF(WD5>WD3 & WD3>WD2 & WD2>WD1 & WD1>WD4,-40,0);
                ConM4AW.Name = "ConM4AW";
                FormulaData ConM4BW = FormulaBase.IF(WD5>WD1 & WD1>WD4 & WD4>WD3 & WD3>WD2,-40,0);
                ConM4BW.Name = "ConM4BW";
                FormulaData ConM4CW = FormulaBase.IF(WD2>WD5 & WD5>WD4 & WD4>WD3 & WD3>WD1,-40,0);
                ConM4CW.Name = "ConM4CW";
                FormulaData ConM4DW = FormulaBase.IF(WD4>WD3 & WD3>WD2 & WD2>WD5 & WD5>WD1,-40,0);
                ConM4DW.Name = "ConM4DW";
                FormulaData M4W = ConM4AW + ConM4BW + ConM4CW + ConM4DW;
                M4W.Name = "M4W";
                FormulaData ConM5AW = FormulaBase.IF(WD5>WD3 & WD3>WD1 & WD1>WD4 & WD4>WD2,-50,0);
                ConM5AW.Name = "ConM5AW";
                FormulaData ConM5BW = FormulaBase.IF(WD3>WD5 & WD5>WD2 & WD2>WD4 & WD4>WD1,-50,0);
                ConM5BW.Name = "ConM5BW";
                FormulaData ConM5CW = FormulaBase.IF(WD5>WD2 & WD2>WD4 & WD4>WD1 & WD1>WD3,-50,0);
                ConM5CW.Name = "ConM5CW";
                FormulaData ConM5DW = FormulaBase.IF(WD3>WD4 & WD4>WD5 & WD5>WD1 & WD1>WD2,-50,0);
                ConM5DW.Name = "ConM5DW";
                FormulaData ConM5EW = FormulaBase.IF(WD4>WD5 & WD5>WD1 & WD1>WD2 & WD2>WD3,-50,0);
                ConM5EW.Name = "ConM5EW";
                FormulaData ConM5FW = FormulaBase.IF(WD4>WD2 & WD2>WD5 & WD5>WD3 & WD3>WD1,-50,0);
                ConM5FW.Name = "ConM5FW";
                // M5W sums six orderings worth -50.
                FormulaData M5W = ConM5AW + ConM5BW + ConM5CW + ConM5DW + ConM5EW + ConM5FW;
                M5W.Name = "M5W";
                FormulaData ConM6AW = FormulaBase.IF(WD5>WD2 & WD2>WD3 & WD3>WD4 & WD4>WD1,-60,0);
                ConM6AW.Name = "ConM6AW";
                FormulaData ConM6BW = FormulaBase.IF(WD3>WD5 & WD5>WD4 & WD4>WD1 & WD1>WD2,-60,0);
                ConM6BW.Name = "ConM6BW";
                FormulaData ConM6CW = FormulaBase.IF(WD3>WD4 & WD4>WD5 & WD5>WD2 & WD2>WD1,-60,0);
                ConM6CW.Name = "ConM6CW";
                FormulaData ConM6DW = FormulaBase.IF(WD5>WD4 & WD4>WD1 & WD1>WD2 & WD2>WD3,-60,0);
                ConM6DW.Name = "ConM6DW";
                FormulaData ConM6EW = FormulaBase.IF(WD4>WD5 & WD5>WD1 & WD1>WD3 & WD3>WD2,-60,0);
                ConM6EW.Name = "ConM6EW";
                FormulaData ConM6FW = FormulaBase.IF(WD4>WD5 & WD5>WD2 & WD2>WD1 & WD1>WD3,-60,0);
                ConM6FW.Name = "ConM6FW";
                FormulaData ConM6GW = FormulaBase.IF(WD4>WD3 & WD3>WD5 & WD5>WD1 & WD1>WD2,-60,0);
                ConM6GW.Name = "ConM6GW";
                // M6W sums seven orderings worth -60.
                FormulaData M6W = ConM6AW + ConM6BW + ConM6CW + ConM6DW + ConM6EW + ConM6FW + ConM6GW;
                M6W.Name = "M6W";
                FormulaData ConM7AW = FormulaBase.IF(WD5>WD3 & WD3>WD2 & WD2>WD4 & WD4>WD1,-70,0);
                ConM7AW.Name = "ConM7AW";
                FormulaData ConM7BW = FormulaBase.IF(WD5>WD2 & WD2>WD4 & WD4>WD3 & WD3>WD1,-70,0);
                ConM7BW.Name = "ConM7BW";
                FormulaData ConM7CW = FormulaBase.IF(WD3>WD5 & WD5>WD4 & WD4>WD2 & WD2>WD1,-70,0);
                ConM7CW.Name = "ConM7CW";
                FormulaData ConM7DW = FormulaBase.IF(WD5>WD4 & WD4>WD1 & WD1>WD3 & WD3>WD2,-70,0);
                ConM7DW.Name = "ConM7DW";
                FormulaData ConM7EW = FormulaBase.IF(WD5>WD4 & WD4>WD2 & WD2>WD1 & WD1>WD3,-70,0);
                ConM7EW.Name = "ConM7EW";
                FormulaData ConM7FW = FormulaBase.IF(WD4>WD3 & WD3>WD5 & WD5>WD2 & WD2>WD1,-70,0);
                ConM7FW.Name = "ConM7FW";
                FormulaData M7W = ConM7AW + ConM7BW + ConM7CW + ConM7DW + ConM7EW + ConM7FW;
                M7W.Name = "M7W";
                FormulaData ConM8AW = FormulaBase.IF(WD5>WD3 & WD3>WD4 & WD4>WD1 & WD1>WD2,-80,0);
                ConM8AW.Name = "ConM8AW";
                FormulaData ConM8BW = FormulaBase.IF(WD4>WD5 & WD5>WD2 & WD2>WD3 & WD3>WD1,-80,0);
                ConM8BW.Name = "ConM8BW";
                FormulaData ConM8CW = FormulaBase.IF(WD4>WD5 & WD5>WD3 & WD3>WD1 & WD1>WD2,-80,0);
                ConM8CW.Name = "ConM8CW";
                // M8W holds the three reversed double swaps, each worth -80.
                FormulaData M8W = ConM8AW + ConM8BW + ConM8CW;
                M8W.Name = "M8W";
                FormulaData ConM9AW = FormulaBase.IF(WD5>WD3 & WD3>WD4 & WD4>WD2 & WD2>WD1,-90,0);
                ConM9AW.Name = "ConM9AW";
                FormulaData ConM9BW = FormulaBase.IF(WD5>WD4 & WD4>WD2 & WD2>WD3 & WD3>WD1,-90,0);
                ConM9BW.Name = "ConM9BW";
                FormulaData ConM9CW = FormulaBase.IF(WD5>WD4 & WD4>WD3 & WD3>WD1 & WD1>WD2,-90,0);
                ConM9CW.Name = "ConM9CW";
                FormulaData ConM9DW = FormulaBase.IF(WD4>WD5 & WD5>WD3 & WD3>WD2 & WD2>WD1,-90,0);
                ConM9DW.Name = "ConM9DW";
                // M9W holds the four reversed single swaps, each worth -90.
                FormulaData M9W = ConM9AW + ConM9BW + ConM9CW + ConM9DW;
                M9W.Name = "M9W";
                // The full reverse of P10W, with WD5 highest down to WD1, gives -100.
                FormulaData M10W = FormulaBase.IF(WD5>WD4 & WD4>WD3 & WD3>WD2 & WD2>WD1,-100,0);
                M10W.Name = "M10W";
                // TotalW is a multiple of ten. Example: WD2, WD3, WD1, WD4, WD5 from highest to
                // lowest matches Con7BW alone, so TotalW = 70.
                FormulaData TotalW = P10W + P9W + P8W + P7W + P6W + P5W + P4W + P3W + P2W + P1W + M10W + M9W + M8W + M7W + M6W + M5W + M4W + M3W + M2W + M1W;
                TotalW.Name= "TotalW";
                TotalW.SetAttrs("Width2,  ColorBlack");
                // The M block uses the same orderings again on MP1 to MP5, with scores times one
                // hundred. This one is 1000 for MP1 highest down to MP5.
                FormulaData P10M = FormulaBase.IF(MP1>MP2 & MP2>MP3 & MP3>MP4 & MP4>MP5,1000,0);
                P10M.Name = "P10M";
                // A single neighbouring swap of MP4 and MP5, worth 900.
                FormulaData Con9AM = FormulaBase.IF(MP1>MP2 & MP2>MP3 & MP3>MP5 & MP5>MP4,900,0);
                Con9AM.Name = "Con9AM";
                FormulaData Con9BM = FormulaBase.IF(MP1>MP3 & MP3>MP2 & MP2>MP4 & MP4>MP5,900,0);
                Con9BM.Name = "Con9BM";
                FormulaData Con9CM = FormulaBase.IF(MP2>MP1 & MP1>MP3 & MP3>MP4 & MP4>MP5,900,0);
                Con9CM.Name = "Con9CM";
                FormulaData Con9DM = FormulaBase.IF(MP1>MP2 & MP2>MP4 & MP4>MP3 & MP3>MP5,900,0);
                Con9DM.Name = "Con9DM";
                // P9M is 900 or 0. The band whose condition is P9M==900 reads this sum directly.
                FormulaData P9M = Con9AM + Con9BM + Con9CM + Con9DM;
                P9M.Name = "P9M";
                // Double swap of MP2/MP3 and MP4/MP5, worth 800.
                FormulaData Con8AM = FormulaBase.IF(MP1>MP3 & MP3>MP2 & MP2>MP5 & MP5>MP4,800,0);
                Con8AM.Name = "Con8AM";
                FormulaData Con8BM = FormulaBase.IF(MP2>MP1 & MP1>MP3 & MP3>MP5 & MP5>MP4,800,0);
                Con8BM.Name = "Con8BM";
                FormulaData Con8CM = FormulaBase.IF(MP2>MP1 & MP1>MP4 & MP4>MP3 & MP3>MP5,800,0);
                Con8CM.Name = "Con8CM";
                // P8M holds three orderings worth 800 and drives the 800 band below.
                FormulaData P8M = Con8AM + Con8BM + Con8CM;
                P8M.Name = "P8M";
                // MP5 moved up to third, as in Con7A, for 700.
                FormulaData Con7AM = FormulaBase.IF(MP1>MP2 & MP2>MP5 & MP5>MP3 & MP3>MP4,700,0);
                Con7AM.Name = "Con7AM";
                FormulaData Con7BM = FormulaBase.IF(MP2>MP3 & MP3>MP1 & MP1>MP4 & MP4>MP5,700,0);
                Con7BM.Name = "Con7BM";
                FormulaData Con7CM = FormulaBase.IF(MP3>MP1 & MP1>MP2 & MP2>MP4 & MP4>MP5,700,0);
                Con7CM.Name = "Con7CM";
                FormulaData Con7DM = FormulaBase.IF(MP1>MP2 & MP2>MP4 & MP4>MP5 & MP5>MP3,700,0);
                Con7DM.Name = "Con7DM";
                FormulaData Con7EM = FormulaBase.IF(MP1>MP3 & MP3>MP4 & MP4>MP2 & MP2>MP5,700,0);
                Con7EM.Name = "Con7EM";
                FormulaData Con7FM = FormulaBase.IF(MP1>MP4 & MP4>MP2 & MP2>MP3 & MP3>MP5,700,0);
                Con7FM.Name = "Con7FM";
                // P7M holds six orderings worth 700 and drives the 700 band.
                FormulaData P7M = Con7AM + Con7BM + Con7CM + Con7DM + Con7EM + Con7FM;
                P7M.Name = "P7M";
                // Same ordering as Con6A, worth 600.
                FormulaData Con6AM = FormulaBase.IF(MP2>MP1 & MP1>MP5 & MP5>MP3 & MP3>MP4,600,0);
                Con6AM.Name = "Con6AM";
                FormulaData Con6BM = FormulaBase.IF(MP2>MP3 & MP3>MP1 & MP1>MP5 & MP5>MP4,600,0);
                Con6BM.Name = "Con6BM";
                FormulaData Con6CM = FormulaBase.IF(MP3>MP1 & MP1>MP2 & MP2>MP5 & MP5>MP4,600,0);
                Con6CM.Name = "Con6CM";
                FormulaData Con6DM = FormulaBase.IF(MP3>MP2 & MP2>MP1 & MP1>MP4 & MP4>MP5,600,0);
                Con6DM.Name = "Con6DM";
                FormulaData Con6EM = FormulaBase.IF(MP1>MP2 & MP2>MP5 & MP5>MP4 & MP4>MP3,600,0);
                Con6EM.Name = "Con6EM";
                FormulaData Con6FM = FormulaBase.IF(MP1>MP4 & MP4>MP3 & MP3>MP2 & MP2>MP5,600,0);
                Con6FM.Name = "Con6FM";
                FormulaData Con6GM = FormulaBase.IF(MP2>MP1 & MP1>MP4 & MP4>MP5 & MP5>MP3,600,0);
                Con6GM.Name = "Con6GM";
                // P6M holds seven orderings worth 600 and drives the 600 band.
                FormulaData P6M = Con6AM + Con6BM + Con6CM + Con6DM + Con6EM + Con6FM + Con6GM;
                P6M.Name = "P6M";
                // Same ordering as Con5A, worth 500.
                FormulaData Con5AM = FormulaBase.IF(MP1>MP3 & MP3>MP5 & MP5>MP2 & MP2>MP4,500,0);
                Con5AM.Name = "Con5AM";
                FormulaData Con5BM = FormulaBase.IF(MP3>MP2 & MP2>MP1 & MP1>MP5 & MP5>MP4,500,0);
                Con5BM.Name = "Con5BM";
                FormulaData Con5CM = FormulaBase.IF(MP2>MP1 & MP1>MP5 & MP5>MP4 & MP4>MP3,500,0);
                Con5CM.Name = "Con5CM";
                FormulaData Con5DM = FormulaBase.IF(MP3>MP1 & MP1>MP4 & MP4>MP2 & MP2>MP5,500,0);
                Con5DM.Name = "Con5DM";
                FormulaData Con5EM = FormulaBase.IF(MP1>MP4 & MP4>MP2 & MP2>MP5 & MP5>MP3,500,0);
                Con5EM.Name = "Con5EM";
                FormulaData Con5FM = FormulaBase.IF(MP2>MP4 & MP4>MP1 & MP1>MP3 & MP3>MP5,500,0);
                Con5FM.Name = "Con5FM";
                // P5M holds six orderings worth 500 and drives the 500 band.
                FormulaData P5M = Con5AM + Con5BM + Con5CM + Con5DM + Con5EM + Con5FM;
                P5M.Name = "P5M";
                // MP5 second under MP1, as in Con4A, for 400.
                FormulaData Con4AM = FormulaBase.IF(MP1>MP5 & MP5>MP2 & MP2>MP3 & MP3>MP4,400,0);
                Con4AM.Name = "Con4AM";
                FormulaData Con4BM = FormulaBase.IF(MP1>MP3 & MP3>MP4 & MP4>MP5 & MP5>MP2,400,0);
                Con4BM.Name = "Con4BM";
                FormulaData Con4CM = FormulaBase.IF(MP2>MP3 & MP3>MP4 & MP4>MP1 & MP1>MP5,400,0);
                Con4CM.Name = "Con4CM";
                FormulaData Con4DM = FormulaBase.IF(MP4>MP1 & MP1>MP2 & MP2>MP3 & MP3>MP5,400,0);
                Con4DM.Name = "Con4DM";
                // P4M holds four orderings worth 400 and drives the 400 band.
                FormulaData P4M = Con4AM + Con4BM + Con4CM + Con4DM;
                P4M.Name = "P4M";
                // First of ten orderings worth 300.
                FormulaData Con3AM = FormulaBase.IF(MP1>MP5 & MP5>MP3 & MP3>MP2 & MP2>MP4,300,0);
                Con3AM.Name = "Con3AM";
                FormulaData Con3BM = FormulaBase.IF(MP3>MP1 & MP1>MP5 & MP5>MP2 & MP2>MP4,300,0);
                Con3BM.Name = "Con3BM";
                FormulaData Con3CM = FormulaBase.IF(MP1>MP5 & MP5>MP2 & MP2>MP4 & MP4>MP3,300,0);
                Con3CM.Name = "Con3CM";
                FormulaData Con3DM = FormulaBase.IF(MP1>MP3 & MP3>MP5 & MP5>MP4 & MP4>MP2,300,0);
                Con3DM.Name = "Con3DM";
                FormulaData Con3EM = FormulaBase.IF(MP3>MP2 & MP2>MP4 & MP4>MP1 & MP1>MP5,300,0);
                Con3EM.Name = "Con3EM";
                FormulaData Con3FM = FormulaBase.IF(MP1>MP4 & MP4>MP3 & MP3>MP5 & MP5>MP2,300,0);
                Con3FM.Name = "Con3FM";
                FormulaData Con3GM = FormulaBase.IF(MP2>MP4 & MP4>MP1 & MP1>MP5 & MP5>MP3,300,0);
                Con3GM.Name = "Con3GM";
                FormulaData Con3HM = FormulaBase.IF(MP2>MP4 & MP4>MP3 & MP3>MP1 & MP1>MP5,300,0);
                Con3HM.Name = "Con3HM";
                FormulaData Con3IM = FormulaBase.IF(MP4>MP1 & MP1>MP3 & MP3>MP2 & MP2>MP5,300,0);
                Con3IM.Name = "Con3IM";
                FormulaData Con3JM = FormulaBase.IF(MP4>MP2 & MP2>MP1 & MP1>MP3 & MP3>MP5,300,0);
                Con3JM.Name = "Con3JM";
                // P3M is 300 when one of its ten orderings holds and drives the 300 band.
                FormulaData P3M = Con3AM + Con3BM + Con3CM + Con3DM + Con3EM + Con3FM + Con3GM + Con3HM + Con3IM + Con3JM;
                P3M.Name = "P3M";
                // Same ordering as Con2A, worth 200.
                FormulaData Con2AM = FormulaBase.IF(MP2>MP5 & MP5>MP1 & MP1>MP3 & MP3>MP4,200,0);
                Con2AM.Name = "Con2AM";
                FormulaData Con2BM = FormulaBase.IF(MP2>MP3 & MP3>MP5 & MP5>MP1 & MP1>MP4,200,0);
                Con2BM.Name = "Con2BM";
                FormulaData Con2CM = FormulaBase.IF(MP3>MP1 & MP1>MP4 & MP4>MP5 & MP5>MP2,200,0);
                Con2CM.Name = "Con2CM";
                FormulaData Con2DM = FormulaBase.IF(MP1>MP4 & MP4>MP5 & MP5>MP2 & MP2>MP3,200,0);
                Con2DM.Name = "Con2DM";
                FormulaData Con2EM = FormulaBase.IF(MP3>MP4 & MP4>MP1 & MP1>MP2 & MP2>MP5,200,0);
                Con2EM.Name = "Con2EM";
                FormulaData Con2FM = FormulaBase.IF(MP4>MP1 & MP1>MP2 & MP2>MP5 & MP5>MP3,200,0);
                Con2FM.Name = "Con2FM";
                // P2M holds six orderings worth 200 and drives the 200 band.
                FormulaData P2M = Con2AM + Con2BM + Con2CM + Con2DM + Con2EM + Con2FM;
                P2M.Name = "P2M";
                // First of ten orderings worth 100.
                FormulaData Con1AM = FormulaBase.IF(MP3>MP2 & MP2>MP5 & MP5>MP1 & MP1>MP4,100,0);
                Con1AM.Name = "Con1AM";
                FormulaData Con1BM = FormulaBase.IF(MP1>MP5 & MP5>MP3 & MP3>MP4 & MP4>MP2,100,0);
                Con1BM.Name = "Con1BM";
                FormulaData Con1CM = FormulaBase.IF(MP2>MP5 & MP5>MP1 & MP1>MP4 & MP4>MP3,100,0);
                Con1CM.Name = "Con1CM";
                FormulaData Con1DM = FormulaBase.IF(MP3>MP1 & MP1>MP5 & MP5>MP4 & MP4>MP2,100,0);
                Con1DM.Name = "Con1DM";
                FormulaData Con1EM = FormulaBase.IF(MP1>MP5 & MP5>MP4 & MP4>MP2 & MP2>MP3,100,0);
                Con1EM.Name = "Con1EM";
                FormulaData Con1FM = FormulaBase.IF(MP1>MP4 & MP4>MP5 & MP5>MP3 & MP3>MP2,100,0);
                Con1FM.Name = "Con1FM";
                FormulaData Con1GM = FormulaBase.IF(MP3>MP4 & MP4>MP2 & MP2>MP1 & MP1>MP5,100,0);
                Con1GM.Name = "Con1GM";
                FormulaData Con1HM = FormulaBase.IF(MP4>MP2 & MP2>MP1 & MP1>MP5 & MP5>MP3,100,0);
                Con1HM.Name = "Con1HM";
                FormulaData Con1IM = FormulaBase.IF(MP4>MP2 & MP2>MP3 & MP3>MP1 & MP1>MP5,100,0);
                Con1IM.Name = "Con1IM";
                FormulaData Con1JM = FormulaBase.IF(MP4>MP3 & MP3>MP1 & MP1>MP2 & MP2>MP5,100,0);
                Con1JM.Name = "Con1JM";
                // P1M takes only the values 0 and 100, because its ten orderings differ and at
                // most one holds on a bar. The exact equality test in the first fill band relies
                // on that.
                FormulaData P1M = Con1AM + Con1BM + Con1CM + Con1DM + Con1EM + Con1FM + Con1GM + Con1HM + Con1IM + Con1JM;
                P1M.Name = "P1M";
                // Negative M scores mirror the positive ones: ConM1AM reverses Con1IM and gives
                // -100.
                FormulaData ConM1AM = FormulaBase.IF(MP5>MP1 & MP1>MP3 & MP3>MP2 & MP2>MP4,-100,0);
                ConM1AM.Name = "ConM1AM";
                FormulaData ConM1BM = FormulaBase.IF(MP5>MP2 & MP2>MP1 & MP1>MP3 & MP3>MP4,-100,0);
                ConM1BM.Name = "ConM1BM";
                FormulaData ConM1CM = FormulaBase.IF(MP3>MP5 & MP5>MP1 & MP1>MP2 & MP2>MP4,-100,0);
                ConM1CM.Name = "ConM1CM";
                FormulaData ConM1DM = FormulaBase.IF(MP5>MP1 & MP1>MP2 & MP2>MP4 & MP4>MP3,-100,0);
                ConM1DM.Name = "ConM1DM";
                FormulaData ConM1EM = FormulaBase.IF(MP2>MP3 & MP3>MP5 & MP5>MP4 & MP4>MP1,-100,0);
                ConM1EM.Name = "ConM1EM";
                FormulaData ConM1FM = FormulaBase.IF(MP3>MP2 & MP2>MP4 & MP4>MP5 & MP5>MP1,-100,0);
                ConM1FM.Name = "ConM1FM";
                FormulaData ConM1GM = FormulaBase.IF(MP2>MP4 & MP4>MP5 & MP5>MP1 & MP1>MP3,-100,0);
                ConM1GM.Name = "ConM1GM";
                FormulaData ConM1HM = FormulaBase.IF(MP2>MP4 & MP4>MP3 & MP3>MP5 & MP5>MP1,-100,0);
                ConM1HM.Name = "ConM1HM";
                FormulaData ConM1IM = FormulaBase.IF(MP3>MP4 & MP4>MP1 & MP1>MP5 & MP5>MP2,-100,0);
                ConM1IM.Name = "ConM1IM";
                FormulaData ConM1JM = FormulaBase.IF(MP4>MP1 & MP1>MP5 & MP5>MP2 & MP2>MP3,-100,0);
                ConM1JM.Name = "ConM1JM";
                // M1M is -100 or 0 and drives the -100 band.
                FormulaData M1M = ConM1AM + ConM1BM + ConM1CM + ConM1DM + ConM1EM + ConM1FM + ConM1GM + ConM1HM + ConM1IM + ConM1JM;
                M1M.Name = "M1M";
                FormulaData ConM2AM = FormulaBase.IF(MP5>MP2 & MP2>MP1 & MP1>MP4 & MP4>MP3,-200,0);
                ConM2AM.Name = "ConM2AM";
                FormulaData ConM2BM = FormulaBase.IF(MP3>MP5 & MP5>MP2 & MP2>MP1 & MP1>MP4,-200,0);
                ConM2BM.Name = "ConM2BM";
                FormulaData ConM2CM = FormulaBase.IF(MP3>MP2 & MP2>MP5 & MP5>MP4 & MP4>MP1,-200,0);
                ConM2CM.Name = "ConM2CM";
                FormulaData ConM2DM = FormulaBase.IF(MP2>MP5 & MP5>MP4 & MP4>MP1 & MP1>MP3,-200,0);
                ConM2DM.Name = "ConM2DM";
                FormulaData ConM2EM = FormulaBase.IF(MP4>MP1 & MP1>MP5 & MP5>MP3 & MP3>MP2,-200,0);
                ConM2EM.Name = "ConM2EM";
                FormulaData ConM2FM = FormulaBase.IF(MP4>MP3 & MP3>MP1 & MP1>MP5 & MP5>MP2,-200,0);
                ConM2FM.Name = "ConM2FM";
                // M2M holds six orderings worth -200 and drives the -200 band.
                FormulaData M2M = ConM2AM + ConM2BM + ConM2CM + ConM2DM + ConM2EM + ConM2FM;
                M2M.Name = "M2M";
                FormulaData ConM3AM = FormulaBase.IF(MP5>MP2 & MP2>MP3 & MP3>MP1 & MP1>MP4,-300,0);
                ConM3AM.Name = "ConM3AM";
                FormulaData ConM3BM = FormulaBase.IF(MP5>MP3 & MP3>MP1 & MP1>MP2 & MP2>MP4,-300,0);
                ConM3BM.Name = "ConM3BM";
                FormulaData ConM3CM = FormulaBase.IF(MP5>MP1 & MP1>MP3 & MP3>MP4 & MP4>MP2,-300,0);
                ConM3CM.Name = "ConM3CM";
                FormulaData ConM3DM = FormulaBase.IF(MP2>MP5 & MP5>MP3 & MP3>MP4 & MP4>MP1,-300,0);
                ConM3DM.Name = "ConM3DM";
                FormulaData ConM3EM = FormulaBase.IF(MP3>MP5 & MP5>MP1 & MP1>MP4 & MP4>MP2,-300,0);
                ConM3EM.Name = "ConM3EM";
                FormulaData ConM3FM = FormulaBase.IF(MP5>MP1 & MP1>MP4 & MP4>MP2 & MP2>MP3,-300,0);
                ConM3FM.Name = "ConM3FM";
                FormulaData ConM3GM = FormulaBase.IF(MP2>MP4 & MP4>MP5 & MP5>MP3 & MP3>MP1,-300,0);
                ConM3GM.Name = "ConM3GM";
                FormulaData ConM3HM = FormulaBase.IF(MP3>MP4 & MP4>MP2 & MP2>MP5 & MP5>MP1,-300,0);
                ConM3HM.Name = "ConM3HM";
                FormulaData ConM3IM = FormulaBase.IF(MP4>MP2 & MP2>MP5 & MP5>MP1 & MP1>MP3,-300,0);
                ConM3IM.Name = "ConM3IM";
                FormulaData ConM3JM = FormulaBase.IF(MP4>MP2 & MP2>MP3 & MP3>MP5 & MP5>MP1,-300,0);
                ConM3JM.Name = "ConM3JM";
                // M3M holds ten orderings worth -300 and drives the -300 band.
                FormulaData M3M = ConM3AM + ConM3BM + ConM3CM + ConM3DM + ConM3EM + ConM3FM + ConM3GM + ConM3HM + ConM3IM + ConM3JM;
                M3M.Name = "M3M";
                FormulaData ConM4AM = FormulaBase.IF(MP5>MP3 & MP3>MP2 & MP2>MP1 & MP1>MP4,-400,0);
                ConM4AM.Name = "ConM4AM";
                FormulaData ConM4BM = FormulaBase.IF(MP5>MP1 & MP1>MP4 & MP4>MP3 & MP3>MP2,-400,0);
                ConM4BM.Name = "ConM4BM";
                FormulaData ConM4CM = FormulaBase.IF(MP2>MP5 & MP5>MP4 & MP4>MP3 & MP3>MP1,-400,0);
                ConM4CM.Name = "ConM4CM";
                FormulaData ConM4DM = FormulaBase.IF(MP4>MP3 & MP3>MP2 & MP2>MP5 & MP5>MP1,-400,0);
                ConM4DM.Name = "ConM4DM";
                // M4M holds four orderings worth -400.
                FormulaData M4M = ConM4AM + ConM4BM + ConM4CM + ConM4DM;
                M4M.Name = "M4M";
                FormulaData ConM5AM = FormulaBase.IF(MP5>MP3 & MP3>MP1 & MP1>MP4 & MP4>MP2,-500,0);
                ConM5AM.Name = "ConM5AM";
                FormulaData ConM5BM = FormulaBase.IF(MP3>MP5 & MP5>MP2 & MP2>MP4 & MP4>MP1,-500,0);
                ConM5BM.Name = "ConM5BM";
                FormulaData ConM5CM = FormulaBase.IF(MP5>MP2 & MP2>MP4 & MP4>MP1 & MP1>MP3,-500,0);
                ConM5CM.Name = "ConM5CM";
                FormulaData ConM5DM = FormulaBase.IF(MP3>MP4 & MP4>MP5 & MP5>MP1 & MP1>MP2,-500,0);
                ConM5DM.Name = "ConM5DM";
                FormulaData ConM5EM = FormulaBase.IF(MP4>MP5 & MP5>MP1 & MP1>MP2 & MP2>MP3,-500,0);
                ConM5EM.Name = "ConM5EM";
                FormulaData ConM5FM = FormulaBase.IF(MP4>MP2 & MP2>MP5 & MP5>MP3 & MP3>MP1,-500,0);
                ConM5FM.Name = "ConM5FM";
                // M5M holds six orderings worth -500.
                FormulaData M5M = ConM5AM + ConM5BM + ConM5CM + ConM5DM + ConM5EM + ConM5FM;
                M5M.Name = "M5M";
                FormulaData ConM6AM = FormulaBase.IF(MP5>MP2 & MP2>MP3 & MP3>MP4 & MP4>MP1,-600,0);
                ConM6AM.Name = "ConM6AM";
                FormulaData ConM6BM = FormulaBase.IF(MP3>MP5 & MP5>MP4 & MP4>MP1 & MP1>MP2,-600,0);
                ConM6BM.Name = "ConM6BM";
                FormulaData ConM6CM = FormulaBase.IF(MP3>MP4 & MP4>MP5 & MP5>MP2 & MP2>MP1,-600,0);
                ConM6CM.Name = "ConM6CM";
                FormulaData ConM6DM = FormulaBase.IF(MP5>MP4 & MP4>MP1 & MP1>MP2 & MP2>MP3,-600,0);
                ConM6DM.Name = "ConM6DM";
                FormulaData ConM6EM = FormulaBase.IF(MP4>MP5 & MP5>MP1 & MP1>MP3 & MP3>MP2,-600,0);
                ConM6EM.Name = "ConM6EM";
                FormulaData ConM6FM = FormulaBase.IF(MP4>MP5 & MP5>MP2 & MP2>MP1 & MP1>MP3,-600,0);
                ConM6FM.Name = "ConM6FM";
                FormulaData ConM6GM = FormulaBase.IF(MP4>MP3 & MP3>MP5 & MP5>MP1 & MP1>MP2,-600,0);
                ConM6GM.Name = "ConM6GM";
                // M6M holds seven orderings worth -600.
                FormulaData M6M = ConM6AM + ConM6BM + ConM6CM + ConM6DM + ConM6EM + ConM6FM + ConM6GM;
                M6M.Name = "M6M";
                FormulaData ConM7AM = FormulaBase.IF(MP5>MP3 & MP3>MP2 & MP2>MP4 & MP4>MP1,-700,0);
                ConM7AM.Name = "ConM7AM";
                FormulaData ConM7BM = FormulaBase.IF(MP5>MP2 & MP2>MP4 & MP4>MP3 & MP3>MP1,-700,0);
                ConM7BM.Name = "ConM7BM";
                FormulaData ConM7CM = FormulaBase.IF(MP3>MP5 & MP5>MP4 & MP4>MP2 & MP2>MP1,-700,0);
                ConM7CM.Name = "ConM7CM";
                FormulaData ConM7DM = FormulaBase.IF(MP5>MP4 & MP4>MP1 & MP1>MP3 & MP3>MP2,-700,0);
                ConM7DM.Name = "ConM7DM";
                FormulaData ConM7EM = FormulaBase.IF(MP5>MP4 & MP4>MP2 & MP2>MP1 & MP1>MP3,-700,0);
                ConM7EM.Name = "ConM7EM";
                FormulaData ConM7FM = FormulaBase.IF(MP4>MP3 & MP3>MP5 & MP5>MP2 & MP2>MP1,-700,0);
                ConM7FM.Name = "ConM7FM";
                // M7M holds six orderings worth -700.
                FormulaData M7M = ConM7AM + ConM7BM + ConM7CM + ConM7DM + ConM7EM + ConM7FM;
                M7M.Name = "M7M";
                FormulaData ConM8AM = FormulaBase.IF(MP5>MP3 & MP3>MP4 & MP4>MP1 & MP1>MP2,-800,0);
                ConM8AM.Name = "ConM8AM";
                FormulaData ConM8BM = FormulaBase.IF(MP4>MP5 & MP5>MP2 & MP2>MP3 & MP3>MP1,-800,0);
                ConM8BM.Name = "ConM8BM";
                FormulaData ConM8CM = FormulaBase.IF(MP4>MP5 & MP5>MP3 & MP3>MP1 & MP1>MP2,-800,0);
                ConM8CM.Name = "ConM8CM";
                // M8M holds the three reversed double swaps, each worth -800.
                FormulaData M8M = ConM8AM + ConM8BM + ConM8CM;
                M8M.Name = "M8M";
                FormulaData ConM9AM = FormulaBase.IF(MP5>MP3 & MP3>MP4 & MP4>MP2 & MP2>MP1,-900,0);
                ConM9AM.Name = "ConM9AM";
                FormulaData ConM9BM = FormulaBase.IF(MP5>MP4 & MP4>MP2 & MP2>MP3 & MP3>MP1,-900,0);
                ConM9BM.Name = "ConM9BM";
                FormulaData ConM9CM = FormulaBase.IF(MP5>MP4 & MP4>MP3 & MP3>MP1 & MP1>MP2,-900,0);
                ConM9CM.Name = "ConM9CM";
                FormulaData ConM9DM = FormulaBase.IF(MP4>MP5 & MP5>MP3 & MP3>MP2 & MP2>MP1,-900,0);
                ConM9DM.Name = "ConM9DM";
                // M9M holds the four reversed single swaps, each worth -900.
                FormulaData M9M = ConM9AM + ConM9BM + ConM9CM + ConM9DM;
                M9M.Name = "M9M";
                // The full reverse, MP5 highest down to MP1, gives -1000.
                FormulaData M10M = FormulaBase.IF(MP5>MP4 & MP4>MP3 & MP3>MP2 & MP2>MP1,-1000,0);
                M10M.Name = "M10M";
                // The terms are listed P first and then M1 up to M10, unlike TotalD and TotalW,
                // which does not change the sum. Example: MP5, MP3, MP1, MP4, MP2 from highest to
                // lowest matches ConM5AM alone, so TotalM = -500.
                FormulaData TotalM = P10M + P9M + P8M + P7M + P6M + P5M + P4M + P3M + P2M + P1M + M1M + M2M + M3M + M4M + M5M + M6M + M7M + M8M + M9M + M10M;
                TotalM.Name= "TotalM";
                TotalM.SetAttrs("Width2,  ColorBlack");
                // W and M groups only. With TotalW = 70 and TotalM = -500 from the examples above,
                // TotalB = -430.
                FormulaData TotalB = TotalW + TotalM;
                TotalB.Name = "TotalB";
                TotalB.SetAttrs("Width2,ColorRed");
                // All three groups. Adding TotalD = 9 to the figures above gives TotalC = -421.
                // The scales overlap, so different mixes can share a sum: D = 10 with W = 0 and D
                // = 0 with W = 10 both add 10.
                FormulaData TotalC = TotalD + TotalW + TotalM;
                TotalC.Name = "TotalC";
                TotalC.SetAttrs("Width2,ColorBlue");
                // The bands key only on the MP block's sub-sums. P1M==100 holds on a bar matching
                // one of the ten 100-point MP orderings, and FILLRGN is passed the levels 0 and
                // 100, the height TotalM reaches on that bar. Band names run opposite to scores:
                // P10_ marks the 100 level and P1_ the 1000 level.
                FormulaData P10_ = FILLRGN(P1M==100  ,0  ,100 );
                // The positive band brushes differ only in their first two digits, which rise from
                // 10 to 99 as the band's score rises. The rest of the string stays the same.
                P10_.SetAttrs("ExtendLR,Brush#10006400");
                FormulaData P9_ = FILLRGN(P2M==200  ,0  ,200 );
                P9_.SetAttrs("ExtendLR,Brush#20006400");
                // The 300 band is tied to P3M, the sum of the ten 300-point orderings.
                FormulaData P8_ = FILLRGN(P3M==300 ,0  ,300 );
                P8_.SetAttrs("ExtendLR,Brush#30006400");
                FormulaData P7_ = FILLRGN(P4M==400  ,0 ,400 );
                P7_.SetAttrs("ExtendLR,Brush#40006400");
                FormulaData P6_ = FILLRGN(P5M==500  ,0 ,500 );
                P6_.SetAttrs("ExtendLR,Brush#50006400");
                FormulaData P5_ = FILLRGN(P6M==600  ,0 ,600 );
                P5_.SetAttrs("ExtendLR,Brush#60006400");
                FormulaData P4_ = FILLRGN(P7M==700  ,0 ,700 );
                P4_.SetAttrs("ExtendLR,Brush#70006400");
                FormulaData P3_ = FILLRGN(P8M==800  ,0 ,800 );
                P3_.SetAttrs("ExtendLR,Brush#80006400");
                FormulaData P2_ = FILLRGN(P9M==900  ,0 ,900 );
                P2_.SetAttrs("ExtendLR,Brush#90006400");
                // The 1000 band is tied to P10M, the single top MP ordering, and is passed the
                // levels 0 and 1000.
                FormulaData P1_ = FILLRGN(P10M==1000,0 ,1000);
                P1_.SetAttrs("ExtendLR,Brush#99006400");
                // Negative bands pass the score first and 0 second, the reverse of the positive
                // bands' argument order. M1_ is passed -100 and 0 and fires when one of the ten
                // -100 orderings holds.
                FormulaData M1_ = FILLRGN(M1M==-100,-100,0);
                // The negative band brushes share one fixed tail and step their first two digits
                // from 10 to 99 as the score falls.
                M1_.SetAttrs("ExtendLR,Brush#10800080");
                FormulaData M2_ = FILLRGN(M2M==-200 ,-200 ,0);
                M2_.SetAttrs("ExtendLR,Brush#20800080");
                FormulaData M3_ = FILLRGN(M3M==-300 ,-300 ,0);
                M3_.SetAttrs("ExtendLR,Brush#30800080");
                FormulaData M4_ = FILLRGN(M4M==-400 ,-400 ,0);
                M4_.SetAttrs("ExtendLR,Brush#40800080");
                FormulaData M5_ = FILLRGN(M5M==-500 ,-500 ,0);
                M5_.SetAttrs("ExtendLR,Brush#50800080");
                // The -600 band tests M6M against its only nonzero value, -600.
                FormulaData M6_ = FILLRGN(M6M==-600 ,-600 ,0);
                M6_.SetAttrs("ExtendLR,Brush#60800080");
                FormulaData M7_ = FILLRGN(M7M==-700 ,-700 ,0);
                M7_.SetAttrs("ExtendLR,Brush#70800080");
                FormulaData M8_ = FILLRGN(M8M==-800 ,-800 ,0);
                M8_.SetAttrs("ExtendLR,Brush#80800080");
                FormulaData M9_ = FILLRGN(M9M==-900 ,-900 ,0);
                M9_.SetAttrs("ExtendLR,Brush#90800080");
                // The -1000 band fires only on MP5, MP4, MP3, MP2, MP1 from highest to lowest.
                FormulaData M10_ = FILLRGN(M10M==-1000,-1000 ,0);
                M10_.SetAttrs("ExtendLR,Brush#99800080");
                // Output order: TotalM, TotalB and TotalC, then the positive bands from the 100
                // level up to 1000, then the negative bands from -100 down to -1000. Distinct MP
                // lines satisfy one strict ordering, so at most one band condition is true on a
                // bar. None is true when two MP lines tie or the ordering has no IF.
                return new FormulaPackage(new FormulaData[]{TotalM,TotalB,TotalC,P10_,P9_,P8_,P7_,P6_,P5_,P4_,P3_,P2_,P1_,M1_,M2_,M3_,M4_,M5_,M6_,M7_,M8_,M9_,M10_}, "");
		}

		/// <summary>
		/// Display name reported for the formula. It plays no part in any computed series.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Rank";
			}
		}

		/// <summary>
		/// The description is empty, so LongName and the category string on the class are the only
		/// text the formula provides.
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
