/*
 * Scores each bar by how two groups of five moving averages are ordered against each other, and
 * returns the scores plus shaded bands. Run builds one price series from STOCKHEIKINASHI and its
 * "O" field, then takes EMAs of it over the lengths N1 to N10. It tests the first five and the
 * last five separately against the same 114 strict orderings, each carrying a signed weight. The
 * first group scores from -10 to 10 and the second from -100 to 100. Their sum is the combined
 * line, and twenty fill regions mark which weight the second group holds.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    /// <summary>
    /// Places the class in the "HK" category. Apart from the ten length fields the class keeps no
    /// state: Run rebuilds every series from the provider on each call.
    /// </summary>
    [UserCategory("HK")]
	public class HK_HA_10_EMA_Rank_OC : FormulaBase 
	{ 
		/// <summary>
		/// These are the EMA lengths Run reads. N1 to N5 feed the first block (SMA1 to SMA5) and N6
		/// to N10 feed the second (SMA1z to SMA5z). Nothing in this class assigns them, so they
		/// hold whatever values they receive before Run is called. With the values registered
		/// below, each block's lengths rise from first to last: 3 to 21, then 34 to 233.
		/// </summary>
		public double N1;
		public double N10;
		public double N2;
		public double N3;
		public double N4;
		public double N5;
		public double N6;
		public double N7;
		public double N8;
		public double N9;
		/// <summary>
		/// Registers one parameter per field, by the field's name, each with three numeric strings.
		/// Across N1 to N10 the first strings run 3, 5, 8, 13, 21, 34, 55, 89, 144, 233, and from 8
		/// on each is the sum of the two before it.
		/// </summary>
		public HK_HA_10_EMA_Rank_OC() 
		{ 
			// The other two strings also rise with the parameter number. N10 is registered second,
			// but Run reads each field directly by name, so this order does not change which
			// length feeds which EMA.
			AddParam("N1", "3", "2", "100"); 
			AddParam("N10", "233", "11", "750"); 
			AddParam("N2", "5", "3", "200"); 
			AddParam("N3", "8", "4", "300"); 
			AddParam("N4", "13", "5", "400"); 
			AddParam("N5", "21", "6", "500"); 
			AddParam("N6", "34", "7", "550"); 
			AddParam("N7", "55", "8", "600"); 
			AddParam("N8", "89", "9", "650"); 
			AddParam("N9", "144", "10", "700"); 
		} 
		/// <summary>
		/// Builds every series from scratch on each call and returns only those listed at the end.
		/// The steps follow the data flow: price, ten EMAs, one IF series per ordering, group sums,
		/// the two block totals and their sum, and finally the bands that test the second block's
		/// group sums. A series must exist before any later line reads it.
		/// </summary>
		public override FormulaPackage Run(DataProvider.IDataProvider DP) 
		{ 
			// Stores the provider on the base before the first series is read.
			DataProvider = DP; 
			// HC serves twice: as a series in its own right inside Price, and as the source of the
			// "O" field indexed next.
			FormulaData HC=STOCKHEIKINASHI; 
			HC.Name="HC";
			FormulaData HO=(HC["O"]); 
			HO.Name="HO";
			FormulaData HH=(HC["H"]); 
			HH.Name="HH";
			FormulaData HL=(HC["L"]); 
			HL.Name="HL";
			// Price is the per-bar mean of HO and HC; for example, HO 100 and HC 104 give 102. All
			// ten EMAs are taken of this one series, so changing it shifts both blocks at once.
			FormulaData Price=(HO+HC)/2; 
			Price.Name="Price";
			// First block: EMAs of Price over N1 to N5, named SMA1 to SMA5. Only their order on
			// each bar matters below, never their size or spacing. SMA1 = 10.2 with SMA2 = 10.1
			// scores the same as SMA1 = 50 with SMA2 = 10.
			FormulaData SMA1=EMA(Price,N1); 
			SMA1.Name="SMA1";
			FormulaData SMA2=EMA(Price,N2); 
			SMA2.Name="SMA2";
			FormulaData SMA3=EMA(Price,N3); 
			SMA3.Name="SMA3";
			FormulaData SMA4=EMA(Price,N4); 
			SMA4.Name="SMA4";
			FormulaData SMA5=EMA(Price,N5); 
			SMA5.Name="SMA5";
			// Second block: EMAs of Price over N6 to N10, named SMA1z to SMA5z, so that the second
			// block's tests copy the first block's with a z suffix. With the registered values
			// these lengths (34 to 233) are all longer than any in the first block.
			FormulaData SMA1z=EMA(Price,N6); 
			SMA1z.Name="SMA1z";
			FormulaData SMA2z=EMA(Price,N7); 
			SMA2z.Name="SMA2z";
			FormulaData SMA3z=EMA(Price,N8); 
			SMA3z.Name="SMA3z";
			FormulaData SMA4z=EMA(Price,N9); 
			SMA4z.Name="SMA4z";
			FormulaData SMA5z=EMA(Price,N10); 
			SMA5z.Name="SMA5z";
			// Each IF needs four chained strict comparisons to hold on the same bar, which pins
			// down one complete ordering of all five series. It yields the ordering's weight on
			// those bars and 0 elsewhere. P10 is SMA1 > SMA2 > SMA3 > SMA4 > SMA5, from shortest
			// length on top to longest at the bottom, weighted 10. Because every comparison is
			// strict, a bar where any two series are equal matches no ordering and scores 0.
			FormulaData P10=IF(SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA5,(FormulaData)10,(FormulaData)0); 
			P10.Name="P10";
			// Weight 9 covers the four orderings that sit one neighbour swap away from P10; Con9A,
			// for example, swaps SMA4 and SMA5. Two different complete orderings cannot both hold
			// on one bar, so at most one Con term in a group is nonzero.
			FormulaData Con9A=IF(SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA5 & SMA5>SMA4,(FormulaData)9,(FormulaData)0); 
			Con9A.Name="Con9A";
			FormulaData Con9B=IF(SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA5,(FormulaData)9,(FormulaData)0); 
			Con9B.Name="Con9B";
			FormulaData Con9C=IF(SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA5,(FormulaData)9,(FormulaData)0); 
			Con9C.Name="Con9C";
			FormulaData Con9D=IF(SMA1>SMA2 & SMA2>SMA4 &  SMA4>SMA3 & SMA3>SMA5,(FormulaData)9,(FormulaData)0); 
			Con9D.Name="Con9D";
			// P9 is therefore 9 or 0, never 18. The same holds for every P and M group sum, which
			// is either its weight or 0.
			FormulaData P9=Con9A+Con9B+Con9C+Con9D; 
			P9.Name="P9";
			// Weight 8 covers three orderings, each two separate neighbour swaps from P10. Con8A,
			// SMA1 > SMA3 > SMA2 > SMA5 > SMA4, swaps SMA2 with SMA3 and SMA4 with SMA5.
			FormulaData Con8A=IF(SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA5 & SMA5>SMA4,(FormulaData)8,(FormulaData)0); 
			Con8A.Name="Con8A";
			FormulaData Con8B=IF(SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA5 & SMA5>SMA4,(FormulaData)8,(FormulaData)0); 
			Con8B.Name="Con8B";
			FormulaData Con8C=IF(SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA5,(FormulaData)8,(FormulaData)0); 
			Con8C.Name="Con8C";
			FormulaData P8=Con8A+Con8B+Con8C; 
			P8.Name="P8";
			// Weight 7 covers six orderings. Con7D, SMA1 > SMA2 > SMA4 > SMA5 > SMA3, drops SMA3
			// to the bottom and keeps the other four in P10 order.
			FormulaData Con7A=IF(SMA1>SMA2 & SMA2>SMA5 & SMA5>SMA3 & SMA3>SMA4,(FormulaData)7,(FormulaData)0); 
			Con7A.Name="Con7A";
			FormulaData Con7B=IF(SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA4 & SMA4>SMA5,(FormulaData)7,(FormulaData)0); 
			Con7B.Name="Con7B";
			FormulaData Con7C=IF(SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA5,(FormulaData)7,(FormulaData)0); 
			Con7C.Name="Con7C";
			FormulaData Con7D=IF(SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA5 & SMA5>SMA3,(FormulaData)7,(FormulaData)0); 
			Con7D.Name="Con7D";
			FormulaData Con7E=IF(SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA5,(FormulaData)7,(FormulaData)0); 
			Con7E.Name="Con7E";
			FormulaData Con7F=IF(SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA5,(FormulaData)7,(FormulaData)0); 
			Con7F.Name="Con7F";
			FormulaData P7=Con7A+Con7B+Con7C+Con7D+Con7E+Con7F; 
			P7.Name="P7";
			// Weight 6 covers seven orderings. Group sizes for weights 10 down to 1 are 1, 4, 3,
			// 6, 7, 6, 4, 10, 6, 10, which is 57 orderings in all. Adding or moving an ordering
			// changes which bars score at all, not just how much they score.
			FormulaData Con6A=IF(SMA2>SMA1 & SMA1>SMA5 & SMA5>SMA3 & SMA3>SMA4,(FormulaData)6,(FormulaData)0); 
			Con6A.Name="Con6A";
			FormulaData Con6B=IF(SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA5 & SMA5>SMA4,(FormulaData)6,(FormulaData)0); 
			Con6B.Name="Con6B";
			FormulaData Con6C=IF(SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA5 & SMA5>SMA4,(FormulaData)6,(FormulaData)0); 
			Con6C.Name="Con6C";
			FormulaData Con6D=IF(SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA5,(FormulaData)6,(FormulaData)0); 
			Con6D.Name="Con6D";
			FormulaData Con6E=IF(SMA1>SMA2 & SMA2>SMA5 & SMA5>SMA4 & SMA4>SMA3,(FormulaData)6,(FormulaData)0); 
			Con6E.Name="Con6E";
			FormulaData Con6F=IF(SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA2 & SMA2>SMA5,(FormulaData)6,(FormulaData)0); 
			Con6F.Name="Con6F";
			FormulaData Con6G=IF(SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA5 & SMA5>SMA3,(FormulaData)6,(FormulaData)0); 
			Con6G.Name="Con6G";
			FormulaData P6=Con6A+Con6B+Con6C+Con6D+Con6E+Con6F+Con6G; 
			P6.Name="P6";
			// Weight 5 covers six orderings; Con5F, for example, is SMA2 > SMA4 > SMA1 > SMA3 >
			// SMA5.
			FormulaData Con5A=IF(SMA1>SMA3 & SMA3>SMA5 & SMA5>SMA2 & SMA2>SMA4,(FormulaData)5,(FormulaData)0); 
			Con5A.Name="Con5A";
			FormulaData Con5B=IF(SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA5 & SMA5>SMA4,(FormulaData)5,(FormulaData)0); 
			Con5B.Name="Con5B";
			FormulaData Con5C=IF(SMA2>SMA1 & SMA1>SMA5 & SMA5>SMA4 & SMA4>SMA3,(FormulaData)5,(FormulaData)0); 
			Con5C.Name="Con5C";
			FormulaData Con5D=IF(SMA3>SMA1 & SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA5,(FormulaData)5,(FormulaData)0); 
			Con5D.Name="Con5D";
			FormulaData Con5E=IF(SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA5 & SMA5>SMA3,(FormulaData)5,(FormulaData)0); 
			Con5E.Name="Con5E";
			FormulaData Con5F=IF(SMA2>SMA4 & SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA5,(FormulaData)5,(FormulaData)0); 
			Con5F.Name="Con5F";
			FormulaData P5=Con5A+Con5B+Con5C+Con5D+Con5E+Con5F; 
			P5.Name="P5";
			// Weight 4 covers four orderings. Con4A lifts SMA5 from the bottom to second place:
			// SMA1 > SMA5 > SMA2 > SMA3 > SMA4.
			FormulaData Con4A=IF(SMA1>SMA5 & SMA5>SMA2 & SMA2>SMA3 & SMA3>SMA4,(FormulaData)4,(FormulaData)0); 
			Con4A.Name="Con4A";
			FormulaData Con4B=IF(SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA5 & SMA5>SMA2,(FormulaData)4,(FormulaData)0); 
			Con4B.Name="Con4B";
			FormulaData Con4C=IF(SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA5,(FormulaData)4,(FormulaData)0); 
			Con4C.Name="Con4C";
			FormulaData Con4D=IF(SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA5,(FormulaData)4,(FormulaData)0); 
			Con4D.Name="Con4D";
			FormulaData P4=Con4A+Con4B+Con4C+Con4D; 
			P4.Name="P4";
			// Weight 3 covers ten orderings, one of the two largest positive groups, alongside
			// weight 1.
			FormulaData Con3A=IF(SMA1>SMA5 & SMA5>SMA3 & SMA3>SMA2 & SMA2>SMA4,(FormulaData)3,(FormulaData)0); 
			Con3A.Name="Con3A";
			FormulaData Con3B=IF(SMA3>SMA1 & SMA1>SMA5 & SMA5>SMA2 & SMA2>SMA4,(FormulaData)3,(FormulaData)0); 
			Con3B.Name="Con3B";
			FormulaData Con3C=IF(SMA1>SMA5 & SMA5>SMA2 & SMA2>SMA4 & SMA4>SMA3,(FormulaData)3,(FormulaData)0); 
			Con3C.Name="Con3C";
			FormulaData Con3D=IF(SMA1>SMA3 & SMA3>SMA5 & SMA5>SMA4 & SMA4>SMA2,(FormulaData)3,(FormulaData)0); 
			Con3D.Name="Con3D";
			FormulaData Con3E=IF(SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA1 & SMA1>SMA5,(FormulaData)3,(FormulaData)0); 
			Con3E.Name="Con3E";
			FormulaData Con3F=IF(SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA5 & SMA5>SMA2,(FormulaData)3,(FormulaData)0); 
			Con3F.Name="Con3F";
			FormulaData Con3G=IF(SMA2>SMA4 & SMA4>SMA1 & SMA1>SMA5 & SMA5>SMA3,(FormulaData)3,(FormulaData)0); 
			Con3G.Name="Con3G";
			FormulaData Con3H=IF(SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA5,(FormulaData)3,(FormulaData)0); 
			Con3H.Name="Con3H";
			FormulaData Con3I=IF(SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA5,(FormulaData)3,(FormulaData)0); 
			Con3I.Name="Con3I";
			FormulaData Con3J=IF(SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA5,(FormulaData)3,(FormulaData)0); 
			Con3J.Name="Con3J";
			// P3 is 3 or 0 even though it adds ten terms, because the ten orderings are distinct
			// and at most one holds.
			FormulaData P3=Con3A+Con3B+Con3C+Con3D+Con3E+Con3F+Con3G+Con3H+Con3I+Con3J; 
			P3.Name="P3";
			// Weight 2 covers six orderings; Con2A, for example, is SMA2 > SMA5 > SMA1 > SMA3 >
			// SMA4.
			FormulaData Con2A=IF(SMA2>SMA5 & SMA5>SMA1 & SMA1>SMA3 & SMA3>SMA4,(FormulaData)2,(FormulaData)0); 
			Con2A.Name="Con2A";
			FormulaData Con2B=IF(SMA2>SMA3 & SMA3>SMA5 & SMA5>SMA1 & SMA1>SMA4,(FormulaData)2,(FormulaData)0); 
			Con2B.Name="Con2B";
			FormulaData Con2C=IF(SMA3>SMA1 & SMA1>SMA4 & SMA4>SMA5 & SMA5>SMA2,(FormulaData)2,(FormulaData)0); 
			Con2C.Name="Con2C";
			FormulaData Con2D=IF(SMA1>SMA4 & SMA4>SMA5 & SMA5>SMA2 & SMA2>SMA3,(FormulaData)2,(FormulaData)0); 
			Con2D.Name="Con2D";
			FormulaData Con2E=IF(SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA5,(FormulaData)2,(FormulaData)0); 
			Con2E.Name="Con2E";
			FormulaData Con2F=IF(SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA5 & SMA5>SMA3,(FormulaData)2,(FormulaData)0); 
			Con2F.Name="Con2F";
			FormulaData P2=Con2A+Con2B+Con2C+Con2D+Con2E+Con2F; 
			P2.Name="P2";
			// Weight 1 covers ten orderings, the lowest positive weight. Each is distinct from
			// every ordering above, so no bar scores in two groups.
			FormulaData Con1A=IF(SMA3>SMA2 & SMA2>SMA5 & SMA5>SMA1 & SMA1>SMA4,(FormulaData)1,(FormulaData)0); 
			Con1A.Name="Con1A";
			FormulaData Con1B=IF(SMA1>SMA5 & SMA5>SMA3 & SMA3>SMA4 & SMA4>SMA2,(FormulaData)1,(FormulaData)0); 
			Con1B.Name="Con1B";
			FormulaData Con1C=IF(SMA2>SMA5 & SMA5>SMA1 & SMA1>SMA4 & SMA4>SMA3,(FormulaData)1,(FormulaData)0); 
			Con1C.Name="Con1C";
			FormulaData Con1D=IF(SMA3>SMA1 & SMA1>SMA5 & SMA5>SMA4 & SMA4>SMA2,(FormulaData)1,(FormulaData)0); 
			Con1D.Name="Con1D";
			FormulaData Con1E=IF(SMA1>SMA5 & SMA5>SMA4 & SMA4>SMA2 & SMA2>SMA3,(FormulaData)1,(FormulaData)0); 
			Con1E.Name="Con1E";
			FormulaData Con1F=IF(SMA1>SMA4 & SMA4>SMA5 & SMA5>SMA3 & SMA3>SMA2,(FormulaData)1,(FormulaData)0); 
			Con1F.Name="Con1F";
			FormulaData Con1G=IF(SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA5,(FormulaData)1,(FormulaData)0); 
			Con1G.Name="Con1G";
			FormulaData Con1H=IF(SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA5 & SMA5>SMA3,(FormulaData)1,(FormulaData)0); 
			Con1H.Name="Con1H";
			FormulaData Con1I=IF(SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA5,(FormulaData)1,(FormulaData)0); 
			Con1I.Name="Con1I";
			FormulaData Con1J=IF(SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA5,(FormulaData)1,(FormulaData)0); 
			Con1J.Name="Con1J";
			FormulaData P1=Con1A+Con1B+Con1C+Con1D+Con1E+Con1F+Con1G+Con1H+Con1I+Con1J; 
			P1.Name="P1";
			// Negative weights start here. Each M group holds exactly the reverses of the
			// orderings in the P group with the same number, with the sign flipped. ConM1A, SMA5 >
			// SMA1 > SMA3 > SMA2 > SMA4, is Con1I read backwards. As a result, turning every
			// series' order upside down negates the first block's score.
			FormulaData ConM1A=IF(SMA5>SMA1 & SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA4,(FormulaData)(-1),(FormulaData)0); 
			ConM1A.Name="ConM1A";
			FormulaData ConM1B=IF(SMA5>SMA2 & SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA4,(FormulaData)(-1),(FormulaData)0); 
			ConM1B.Name="ConM1B";
			FormulaData ConM1C=IF(SMA3>SMA5 & SMA5>SMA1 & SMA1>SMA2 & SMA2>SMA4,(FormulaData)(-1),(FormulaData)0); 
			ConM1C.Name="ConM1C";
			FormulaData ConM1D=IF(SMA5>SMA1 & SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA3,(FormulaData)(-1),(FormulaData)0); 
			ConM1D.Name="ConM1D";
			FormulaData ConM1E=IF(SMA2>SMA3 & SMA3>SMA5 & SMA5>SMA4 & SMA4>SMA1,(FormulaData)(-1),(FormulaData)0); 
			ConM1E.Name="ConM1E";
			FormulaData ConM1F=IF(SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA5 & SMA5>SMA1,(FormulaData)(-1),(FormulaData)0); 
			ConM1F.Name="ConM1F";
			FormulaData ConM1G=IF(SMA2>SMA4 & SMA4>SMA5 & SMA5>SMA1 & SMA1>SMA3,(FormulaData)(-1),(FormulaData)0); 
			ConM1G.Name="ConM1G";
			FormulaData ConM1H=IF(SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA5 & SMA5>SMA1,(FormulaData)(-1),(FormulaData)0); 
			ConM1H.Name="ConM1H";
			FormulaData ConM1I=IF(SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA5 & SMA5>SMA2,(FormulaData)(-1),(FormulaData)0); 
			ConM1I.Name="ConM1I";
			FormulaData ConM1J=IF(SMA4>SMA1 & SMA1>SMA5 & SMA5>SMA2 & SMA2>SMA3,(FormulaData)(-1),(FormulaData)0); 
			ConM1J.Name="ConM1J";
			// M1 is -1 or 0, like the positive groups.
			FormulaData M1=ConM1A+ConM1B+ConM1C+ConM1D+ConM1E+ConM1F+ConM1G+ConM1H+ConM1I+ConM1J; 
			M1.Name="M1";
			// Weight -2 covers the reverses of the six weight-2 orderings; ConM2A, for example,
			// reverses Con2E.
			FormulaData ConM2A=IF(SMA5>SMA2 & SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA3,(FormulaData)(-2),(FormulaData)0); 
			ConM2A.Name="ConM2A";
			FormulaData ConM2B=IF(SMA3>SMA5 & SMA5>SMA2 & SMA2>SMA1 & SMA1>SMA4,(FormulaData)(-2),(FormulaData)0); 
			ConM2B.Name="ConM2B";
			FormulaData ConM2C=IF(SMA3>SMA2 & SMA2>SMA5 & SMA5>SMA4 & SMA4>SMA1,(FormulaData)(-2),(FormulaData)0); 
			ConM2C.Name="ConM2C";
			FormulaData ConM2D=IF(SMA2>SMA5 & SMA5>SMA4 & SMA4>SMA1 & SMA1>SMA3,(FormulaData)(-2),(FormulaData)0); 
			ConM2D.Name="ConM2D";
			FormulaData ConM2E=IF(SMA4>SMA1 & SMA1>SMA5 & SMA5>SMA3 & SMA3>SMA2,(FormulaData)(-2),(FormulaData)0); 
			ConM2E.Name="ConM2E";
			FormulaData ConM2F=IF(SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA5 & SMA5>SMA2,(FormulaData)(-2),(FormulaData)0); 
			ConM2F.Name="ConM2F";
			FormulaData M2=ConM2A+ConM2B+ConM2C+ConM2D+ConM2E+ConM2F; 
			M2.Name="M2";
			// Weight -3 covers the reverses of the ten weight-3 orderings.
			FormulaData ConM3A=IF(SMA5>SMA2 & SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA4,(FormulaData)(-3),(FormulaData)0); 
			ConM3A.Name="ConM3A";
			FormulaData ConM3B=IF(SMA5>SMA3 & SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA4,(FormulaData)(-3),(FormulaData)0); 
			ConM3B.Name="ConM3B";
			FormulaData ConM3C=IF(SMA5>SMA1 & SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA2,(FormulaData)(-3),(FormulaData)0); 
			ConM3C.Name="ConM3C";
			FormulaData ConM3D=IF(SMA2>SMA5 & SMA5>SMA3 & SMA3>SMA4 & SMA4>SMA1,(FormulaData)(-3),(FormulaData)0); 
			ConM3D.Name="ConM3D";
			FormulaData ConM3E=IF(SMA3>SMA5 & SMA5>SMA1 & SMA1>SMA4 & SMA4>SMA2,(FormulaData)(-3),(FormulaData)0); 
			ConM3E.Name="ConM3E";
			FormulaData ConM3F=IF(SMA5>SMA1 & SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA3,(FormulaData)(-3),(FormulaData)0); 
			ConM3F.Name="ConM3F";
			FormulaData ConM3G=IF(SMA2>SMA4 & SMA4>SMA5 & SMA5>SMA3 & SMA3>SMA1,(FormulaData)(-3),(FormulaData)0); 
			ConM3G.Name="ConM3G";
			FormulaData ConM3H=IF(SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA5 & SMA5>SMA1,(FormulaData)(-3),(FormulaData)0); 
			ConM3H.Name="ConM3H";
			FormulaData ConM3I=IF(SMA4>SMA2 & SMA2>SMA5 & SMA5>SMA1 & SMA1>SMA3,(FormulaData)(-3),(FormulaData)0); 
			ConM3I.Name="ConM3I";
			FormulaData ConM3J=IF(SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA5 & SMA5>SMA1,(FormulaData)(-3),(FormulaData)0); 
			ConM3J.Name="ConM3J";
			FormulaData M3=ConM3A+ConM3B+ConM3C+ConM3D+ConM3E+ConM3F+ConM3G+ConM3H+ConM3I+ConM3J; 
			M3.Name="M3";
			// Weight -4 covers four orderings. ConM4A, SMA5 > SMA3 > SMA2 > SMA1 > SMA4, reverses
			// Con4D.
			FormulaData ConM4A=IF(SMA5>SMA3 & SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA4,(FormulaData)(-4),(FormulaData)0); 
			ConM4A.Name="ConM4A";
			FormulaData ConM4B=IF(SMA5>SMA1 & SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA2,(FormulaData)(-4),(FormulaData)0); 
			ConM4B.Name="ConM4B";
			FormulaData ConM4C=IF(SMA2>SMA5 & SMA5>SMA4 & SMA4>SMA3 & SMA3>SMA1,(FormulaData)(-4),(FormulaData)0); 
			ConM4C.Name="ConM4C";
			FormulaData ConM4D=IF(SMA4>SMA3 & SMA3>SMA2 & SMA2>SMA5 & SMA5>SMA1,(FormulaData)(-4),(FormulaData)0); 
			ConM4D.Name="ConM4D";
			FormulaData M4=ConM4A+ConM4B+ConM4C+ConM4D; 
			M4.Name="M4";
			// Weight -5 covers the reverses of the six weight-5 orderings.
			FormulaData ConM5A=IF(SMA5>SMA3 & SMA3>SMA1 & SMA1>SMA4 & SMA4>SMA2,(FormulaData)(-5),(FormulaData)0); 
			ConM5A.Name="ConM5A";
			FormulaData ConM5B=IF(SMA3>SMA5 & SMA5>SMA2 & SMA2>SMA4 & SMA4>SMA1,(FormulaData)(-5),(FormulaData)0); 
			ConM5B.Name="ConM5B";
			FormulaData ConM5C=IF(SMA5>SMA2 & SMA2>SMA4 & SMA4>SMA1 & SMA1>SMA3,(FormulaData)(-5),(FormulaData)0); 
			ConM5C.Name="ConM5C";
			FormulaData ConM5D=IF(SMA3>SMA4 & SMA4>SMA5 & SMA5>SMA1 & SMA1>SMA2,(FormulaData)(-5),(FormulaData)0); 
			ConM5D.Name="ConM5D";
			FormulaData ConM5E=IF(SMA4>SMA5 & SMA5>SMA1 & SMA1>SMA2 & SMA2>SMA3,(FormulaData)(-5),(FormulaData)0); 
			ConM5E.Name="ConM5E";
			FormulaData ConM5F=IF(SMA4>SMA2 & SMA2>SMA5 & SMA5>SMA3 & SMA3>SMA1,(FormulaData)(-5),(FormulaData)0); 
			ConM5F.Name="ConM5F";
			FormulaData M5=ConM5A+ConM5B+ConM5C+ConM5D+ConM5E+ConM5F; 
			M5.Name="M5";
			// Weight -6 covers the reverses of the seven weight-6 orderings.
			FormulaData ConM6A=IF(SMA5>SMA2 & SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA1,(FormulaData)(-6),(FormulaData)0); 
			ConM6A.Name="ConM6A";
			FormulaData ConM6B=IF(SMA3>SMA5 & SMA5>SMA4 & SMA4>SMA1 & SMA1>SMA2,(FormulaData)(-6),(FormulaData)0); 
			ConM6B.Name="ConM6B";
			FormulaData ConM6C=IF(SMA3>SMA4 & SMA4>SMA5 & SMA5>SMA2 & SMA2>SMA1,(FormulaData)(-6),(FormulaData)0); 
			ConM6C.Name="ConM6C";
			FormulaData ConM6D=IF(SMA5>SMA4 & SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA3,(FormulaData)(-6),(FormulaData)0); 
			ConM6D.Name="ConM6D";
			FormulaData ConM6E=IF(SMA4>SMA5 & SMA5>SMA1 & SMA1>SMA3 & SMA3>SMA2,(FormulaData)(-6),(FormulaData)0); 
			ConM6E.Name="ConM6E";
			FormulaData ConM6F=IF(SMA4>SMA5 & SMA5>SMA2 & SMA2>SMA1 & SMA1>SMA3,(FormulaData)(-6),(FormulaData)0); 
			ConM6F.Name="ConM6F";
			FormulaData ConM6G=IF(SMA4>SMA3 & SMA3>SMA5 & SMA5>SMA1 & SMA1>SMA2,(FormulaData)(-6),(FormulaData)0); 
			ConM6G.Name="ConM6G";
			FormulaData M6=ConM6A+ConM6B+ConM6C+ConM6D+ConM6E+ConM6F+ConM6G; 
			M6.Name="M6";
			// Weight -7 covers the reverses of the six weight-7 orderings.
			FormulaData ConM7A=IF(SMA5>SMA3 & SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA1,(FormulaData)(-7),(FormulaData)0); 
			ConM7A.Name="ConM7A";
			FormulaData ConM7B=IF(SMA5>SMA2 & SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA1,(FormulaData)(-7),(FormulaData)0); 
			ConM7B.Name="ConM7B";
			FormulaData ConM7C=IF(SMA3>SMA5 & SMA5>SMA4 & SMA4>SMA2 & SMA2>SMA1,(FormulaData)(-7),(FormulaData)0); 
			ConM7C.Name="ConM7C";
			FormulaData ConM7D=IF(SMA5>SMA4 & SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA2,(FormulaData)(-7),(FormulaData)0); 
			ConM7D.Name="ConM7D";
			FormulaData ConM7E=IF(SMA5>SMA4 & SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA3,(FormulaData)(-7),(FormulaData)0); 
			ConM7E.Name="ConM7E";
			FormulaData ConM7F=IF(SMA4>SMA3 & SMA3>SMA5 & SMA5>SMA2 & SMA2>SMA1,(FormulaData)(-7),(FormulaData)0); 
			ConM7F.Name="ConM7F";
			FormulaData M7=ConM7A+ConM7B+ConM7C+ConM7D+ConM7E+ConM7F; 
			M7.Name="M7";
			// Weight -8 covers three orderings. ConM8A, ConM8B and ConM8C reverse Con8C, Con8A and
			// Con8B respectively.
			FormulaData ConM8A=IF(SMA5>SMA3 & SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA2,(FormulaData)(-8),(FormulaData)0); 
			ConM8A.Name="ConM8A";
			FormulaData ConM8B=IF(SMA4>SMA5 & SMA5>SMA2 & SMA2>SMA3 & SMA3>SMA1,(FormulaData)(-8),(FormulaData)0); 
			ConM8B.Name="ConM8B";
			FormulaData ConM8C=IF(SMA4>SMA5 & SMA5>SMA3 & SMA3>SMA1 & SMA1>SMA2,(FormulaData)(-8),(FormulaData)0); 
			ConM8C.Name="ConM8C";
			FormulaData M8=ConM8A+ConM8B+ConM8C; 
			M8.Name="M8";
			// Weight -9 covers the four orderings one neighbour swap away from M10.
			FormulaData ConM9A=IF(SMA5>SMA3 & SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA1,(FormulaData)(-9),(FormulaData)0); 
			ConM9A.Name="ConM9A";
			FormulaData ConM9B=IF(SMA5>SMA4 & SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA1,(FormulaData)(-9),(FormulaData)0); 
			ConM9B.Name="ConM9B";
			FormulaData ConM9C=IF(SMA5>SMA4 & SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA2,(FormulaData)(-9),(FormulaData)0); 
			ConM9C.Name="ConM9C";
			FormulaData ConM9D=IF(SMA4>SMA5 & SMA5>SMA3 & SMA3>SMA2 & SMA2>SMA1,(FormulaData)(-9),(FormulaData)0); 
			ConM9D.Name="ConM9D";
			FormulaData M9=ConM9A+ConM9B+ConM9C+ConM9D; 
			M9.Name="M9";
			// M10 is the full reverse of P10, with the longest length on top and the shortest at
			// the bottom, weighted -10.
			FormulaData M10=IF(SMA5>SMA4 & SMA4>SMA3 & SMA3>SMA2 & SMA2>SMA1,(FormulaData)(-10),(FormulaData)0); 
			M10.Name="M10";
			// Adds all twenty groups. At most one ordering holds per bar, so Total is that
			// ordering's weight or 0, within -10 to 10. For example, SMA2 > SMA1 > SMA3 > SMA4 >
			// SMA5 matches Con9C, so P9 = 9, every other group is 0, and Total = 9. The 114 listed
			// orderings are all distinct; the remaining 6 of the 120 possible orderings score 0.
			FormulaData Total=P10+P9+P8+P7+P6+P5+P4+P3+P2+P1+M10+M9+M8+M7+M6+M5+M4+M3+M2+M1; 
			Total.Name="Total";
			// Total is not in the returned array, so it reaches the output only inside TotalC.
			Total.SetAttrs("Width2,  ColorBlack");
			// Second block: the same 114 orderings tested on SMA1z to SMA5z, with every weight
			// multiplied by ten. P10z is 100 on bars where SMA1z > SMA2z > SMA3z > SMA4z > SMA5z.
			FormulaData P10z=IF(SMA1z>SMA2z & SMA2z>SMA3z & SMA3z>SMA4z & SMA4z>SMA5z,(FormulaData)100,(FormulaData)0); 
			P10z.Name="P10z";
			// Weight 90 covers the same four neighbour-swap orderings as Con9A to Con9D.
			FormulaData Con9Az=IF(SMA1z>SMA2z & SMA2z>SMA3z & SMA3z>SMA5z & SMA5z>SMA4z,(FormulaData)90,(FormulaData)0); 
			Con9Az.Name="Con9Az";
			FormulaData Con9Bz=IF(SMA1z>SMA3z & SMA3z>SMA2z & SMA2z>SMA4z & SMA4z>SMA5z,(FormulaData)90,(FormulaData)0); 
			Con9Bz.Name="Con9Bz";
			FormulaData Con9Cz=IF(SMA2z>SMA1z & SMA1z>SMA3z & SMA3z>SMA4z & SMA4z>SMA5z,(FormulaData)90,(FormulaData)0); 
			Con9Cz.Name="Con9Cz";
			FormulaData Con9Dz=IF(SMA1z>SMA2z & SMA2z>SMA4z &  SMA4z>SMA3z & SMA3z>SMA5z,(FormulaData)90,(FormulaData)0); 
			Con9Dz.Name="Con9Dz";
			// Only one Con9*z term can be nonzero, so P9z is 90 or 0. The band test P9z == 90
			// below is therefore true exactly on bars where one of these four orderings holds.
			FormulaData P9z=Con9Az+Con9Bz+Con9Cz+Con9Dz; 
			P9z.Name="P9z";
			// Weight 80 covers the same three orderings as Con8A to Con8C.
			FormulaData Con8Az=IF(SMA1z>SMA3z & SMA3z>SMA2z & SMA2z>SMA5z & SMA5z>SMA4z,(FormulaData)80,(FormulaData)0); 
			Con8Az.Name="Con8Az";
			FormulaData Con8Bz=IF(SMA2z>SMA1z & SMA1z>SMA3z & SMA3z>SMA5z & SMA5z>SMA4z,(FormulaData)80,(FormulaData)0); 
			Con8Bz.Name="Con8Bz";
			FormulaData Con8Cz=IF(SMA2z>SMA1z & SMA1z>SMA4z & SMA4z>SMA3z & SMA3z>SMA5z,(FormulaData)80,(FormulaData)0); 
			Con8Cz.Name="Con8Cz";
			FormulaData P8z=Con8Az+Con8Bz+Con8Cz; 
			P8z.Name="P8z";
			// Weight 70 covers the same six orderings as the Con7 group.
			FormulaData Con7Az=IF(SMA1z>SMA2z & SMA2z>SMA5z & SMA5z>SMA3z & SMA3z>SMA4z,(FormulaData)70,(FormulaData)0); 
			Con7Az.Name="Con7Az";
			FormulaData Con7Bz=IF(SMA2z>SMA3z & SMA3z>SMA1z & SMA1z>SMA4z & SMA4z>SMA5z,(FormulaData)70,(FormulaData)0); 
			Con7Bz.Name="Con7Bz";
			FormulaData Con7Cz=IF(SMA3z>SMA1z & SMA1z>SMA2z & SMA2z>SMA4z & SMA4z>SMA5z,(FormulaData)70,(FormulaData)0); 
			Con7Cz.Name="Con7Cz";
			FormulaData Con7Dz=IF(SMA1z>SMA2z & SMA2z>SMA4z & SMA4z>SMA5z & SMA5z>SMA3z,(FormulaData)70,(FormulaData)0); 
			Con7Dz.Name="Con7Dz";
			FormulaData Con7Ez=IF(SMA1z>SMA3z & SMA3z>SMA4z & SMA4z>SMA2z & SMA2z>SMA5z,(FormulaData)70,(FormulaData)0); 
			Con7Ez.Name="Con7Ez";
			FormulaData Con7Fz=IF(SMA1z>SMA4z & SMA4z>SMA2z & SMA2z>SMA3z & SMA3z>SMA5z,(FormulaData)70,(FormulaData)0); 
			Con7Fz.Name="Con7Fz";
			FormulaData P7z=Con7Az+Con7Bz+Con7Cz+Con7Dz+Con7Ez+Con7Fz; 
			P7z.Name="P7z";
			// Weight 60 covers the same seven orderings as the Con6 group.
			FormulaData Con6Az=IF(SMA2z>SMA1z & SMA1z>SMA5z & SMA5z>SMA3z & SMA3z>SMA4z,(FormulaData)60,(FormulaData)0); 
			Con6Az.Name="Con6Az";
			FormulaData Con6Bz=IF(SMA2z>SMA3z & SMA3z>SMA1z & SMA1z>SMA5z & SMA5z>SMA4z,(FormulaData)60,(FormulaData)0); 
			Con6Bz.Name="Con6Bz";
			FormulaData Con6Cz=IF(SMA3z>SMA1z & SMA1z>SMA2z & SMA2z>SMA5z & SMA5z>SMA4z,(FormulaData)60,(FormulaData)0); 
			Con6Cz.Name="Con6Cz";
			FormulaData Con6Dz=IF(SMA3z>SMA2z & SMA2z>SMA1z & SMA1z>SMA4z & SMA4z>SMA5z,(FormulaData)60,(FormulaData)0); 
			Con6Dz.Name="Con6Dz";
			FormulaData Con6Ez=IF(SMA1z>SMA2z & SMA2z>SMA5z & SMA5z>SMA4z & SMA4z>SMA3z,(FormulaData)60,(FormulaData)0); 
			Con6Ez.Name="Con6Ez";
			FormulaData Con6Fz=IF(SMA1z>SMA4z & SMA4z>SMA3z & SMA3z>SMA2z & SMA2z>SMA5z,(FormulaData)60,(FormulaData)0); 
			Con6Fz.Name="Con6Fz";
			FormulaData Con6Gz=IF(SMA2z>SMA1z & SMA1z>SMA4z & SMA4z>SMA5z & SMA5z>SMA3z,(FormulaData)60,(FormulaData)0); 
			Con6Gz.Name="Con6Gz";
			FormulaData P6z=Con6Az+Con6Bz+Con6Cz+Con6Dz+Con6Ez+Con6Fz+Con6Gz; 
			P6z.Name="P6z";
			// Weight 50 covers the same six orderings as the Con5 group.
			FormulaData Con5Az=IF(SMA1z>SMA3z & SMA3z>SMA5z & SMA5z>SMA2z & SMA2z>SMA4z,(FormulaData)50,(FormulaData)0); 
			Con5Az.Name="Con5Az";
			FormulaData Con5Bz=IF(SMA3z>SMA2z & SMA2z>SMA1z & SMA1z>SMA5z & SMA5z>SMA4z,(FormulaData)50,(FormulaData)0); 
			Con5Bz.Name="Con5Bz";
			FormulaData Con5Cz=IF(SMA2z>SMA1z & SMA1z>SMA5z & SMA5z>SMA4z & SMA4z>SMA3z,(FormulaData)50,(FormulaData)0); 
			Con5Cz.Name="Con5Cz";
			FormulaData Con5Dz=IF(SMA3z>SMA1z & SMA1z>SMA4z & SMA4z>SMA2z & SMA2z>SMA5z,(FormulaData)50,(FormulaData)0); 
			Con5Dz.Name="Con5Dz";
			FormulaData Con5Ez=IF(SMA1z>SMA4z & SMA4z>SMA2z & SMA2z>SMA5z & SMA5z>SMA3z,(FormulaData)50,(FormulaData)0); 
			Con5Ez.Name="Con5Ez";
			FormulaData Con5Fz=IF(SMA2z>SMA4z & SMA4z>SMA1z & SMA1z>SMA3z & SMA3z>SMA5z,(FormulaData)50,(FormulaData)0); 
			Con5Fz.Name="Con5Fz";
			FormulaData P5z=Con5Az+Con5Bz+Con5Cz+Con5Dz+Con5Ez+Con5Fz; 
			P5z.Name="P5z";
			// Weight 40 covers the same four orderings as the Con4 group.
			FormulaData Con4Az=IF(SMA1z>SMA5z & SMA5z>SMA2z & SMA2z>SMA3z & SMA3z>SMA4z,(FormulaData)40,(FormulaData)0); 
			Con4Az.Name="Con4Az";
			FormulaData Con4Bz=IF(SMA1z>SMA3z & SMA3z>SMA4z & SMA4z>SMA5z & SMA5z>SMA2z,(FormulaData)40,(FormulaData)0); 
			Con4Bz.Name="Con4Bz";
			FormulaData Con4Cz=IF(SMA2z>SMA3z & SMA3z>SMA4z & SMA4z>SMA1z & SMA1z>SMA5z,(FormulaData)40,(FormulaData)0); 
			Con4Cz.Name="Con4Cz";
			FormulaData Con4Dz=IF(SMA4z>SMA1z & SMA1z>SMA2z & SMA2z>SMA3z & SMA3z>SMA5z,(FormulaData)40,(FormulaData)0); 
			Con4Dz.Name="Con4Dz";
			FormulaData P4z=Con4Az+Con4Bz+Con4Cz+Con4Dz; 
			P4z.Name="P4z";
			// Weight 30 covers the same ten orderings as the Con3 group.
			FormulaData Con3Az=IF(SMA1z>SMA5z & SMA5z>SMA3z & SMA3z>SMA2z & SMA2z>SMA4z,(FormulaData)30,(FormulaData)0); 
			Con3Az.Name="Con3Az";
			FormulaData Con3Bz=IF(SMA3z>SMA1z & SMA1z>SMA5z & SMA5z>SMA2z & SMA2z>SMA4z,(FormulaData)30,(FormulaData)0); 
			Con3Bz.Name="Con3Bz";
			FormulaData Con3Cz=IF(SMA1z>SMA5z & SMA5z>SMA2z & SMA2z>SMA4z & SMA4z>SMA3z,(FormulaData)30,(FormulaData)0); 
			Con3Cz.Name="Con3Cz";
			FormulaData Con3Dz=IF(SMA1z>SMA3z & SMA3z>SMA5z & SMA5z>SMA4z & SMA4z>SMA2z,(FormulaData)30,(FormulaData)0); 
			Con3Dz.Name="Con3Dz";
			FormulaData Con3Ez=IF(SMA3z>SMA2z & SMA2z>SMA4z & SMA4z>SMA1z & SMA1z>SMA5z,(FormulaData)30,(FormulaData)0); 
			Con3Ez.Name="Con3Ez";
			FormulaData Con3Fz=IF(SMA1z>SMA4z & SMA4z>SMA3z & SMA3z>SMA5z & SMA5z>SMA2z,(FormulaData)30,(FormulaData)0); 
			Con3Fz.Name="Con3Fz";
			FormulaData Con3Gz=IF(SMA2z>SMA4z & SMA4z>SMA1z & SMA1z>SMA5z & SMA5z>SMA3z,(FormulaData)30,(FormulaData)0); 
			Con3Gz.Name="Con3Gz";
			FormulaData Con3Hz=IF(SMA2z>SMA4z & SMA4z>SMA3z & SMA3z>SMA1z & SMA1z>SMA5z,(FormulaData)30,(FormulaData)0); 
			Con3Hz.Name="Con3Hz";
			FormulaData Con3Iz=IF(SMA4z>SMA1z & SMA1z>SMA3z & SMA3z>SMA2z & SMA2z>SMA5z,(FormulaData)30,(FormulaData)0); 
			Con3Iz.Name="Con3Iz";
			FormulaData Con3Jz=IF(SMA4z>SMA2z & SMA2z>SMA1z & SMA1z>SMA3z & SMA3z>SMA5z,(FormulaData)30,(FormulaData)0); 
			Con3Jz.Name="Con3Jz";
			// P3z, like every z group sum, is either its weight or 0.
			FormulaData P3z=Con3Az+Con3Bz+Con3Cz+Con3Dz+Con3Ez+Con3Fz+Con3Gz+Con3Hz+Con3Iz+Con3Jz; 
			P3z.Name="P3z";
			// Weight 20 covers the same six orderings as the Con2 group.
			FormulaData Con2Az=IF(SMA2z>SMA5z & SMA5z>SMA1z & SMA1z>SMA3z & SMA3z>SMA4z,(FormulaData)20,(FormulaData)0); 
			Con2Az.Name="Con2Az";
			FormulaData Con2Bz=IF(SMA2z>SMA3z & SMA3z>SMA5z & SMA5z>SMA1z & SMA1z>SMA4z,(FormulaData)20,(FormulaData)0); 
			Con2Bz.Name="Con2Bz";
			FormulaData Con2Cz=IF(SMA3z>SMA1z & SMA1z>SMA4z & SMA4z>SMA5z & SMA5z>SMA2z,(FormulaData)20,(FormulaData)0); 
			Con2Cz.Name="Con2Cz";
			FormulaData Con2Dz=IF(SMA1z>SMA4z & SMA4z>SMA5z & SMA5z>SMA2z & SMA2z>SMA3z,(FormulaData)20,(FormulaData)0); 
			Con2Dz.Name="Con2Dz";
			FormulaData Con2Ez=IF(SMA3z>SMA4z & SMA4z>SMA1z & SMA1z>SMA2z & SMA2z>SMA5z,(FormulaData)20,(FormulaData)0); 
			Con2Ez.Name="Con2Ez";
			FormulaData Con2Fz=IF(SMA4z>SMA1z & SMA1z>SMA2z & SMA2z>SMA5z & SMA5z>SMA3z,(FormulaData)20,(FormulaData)0); 
			Con2Fz.Name="Con2Fz";
			FormulaData P2z=Con2Az+Con2Bz+Con2Cz+Con2Dz+Con2Ez+Con2Fz; 
			P2z.Name="P2z";
			// Weight 10 covers the same ten orderings as the Con1 group. Its band below uses the
			// same 0 to 10 span as Total's full range, but it tests only the second block.
			FormulaData Con1Az=IF(SMA3z>SMA2z & SMA2z>SMA5z & SMA5z>SMA1z & SMA1z>SMA4z,(FormulaData)10,(FormulaData)0); 
			Con1Az.Name="Con1Az";
			FormulaData Con1Bz=IF(SMA1z>SMA5z & SMA5z>SMA3z & SMA3z>SMA4z & SMA4z>SMA2z,(FormulaData)10,(FormulaData)0); 
			Con1Bz.Name="Con1Bz";
			FormulaData Con1Cz=IF(SMA2z>SMA5z & SMA5z>SMA1z & SMA1z>SMA4z & SMA4z>SMA3z,(FormulaData)10,(FormulaData)0); 
			Con1Cz.Name="Con1Cz";
			FormulaData Con1Dz=IF(SMA3z>SMA1z & SMA1z>SMA5z & SMA5z>SMA4z & SMA4z>SMA2z,(FormulaData)10,(FormulaData)0); 
			Con1Dz.Name="Con1Dz";
			FormulaData Con1Ez=IF(SMA1z>SMA5z & SMA5z>SMA4z & SMA4z>SMA2z & SMA2z>SMA3z,(FormulaData)10,(FormulaData)0); 
			Con1Ez.Name="Con1Ez";
			FormulaData Con1Fz=IF(SMA1z>SMA4z & SMA4z>SMA5z & SMA5z>SMA3z & SMA3z>SMA2z,(FormulaData)10,(FormulaData)0); 
			Con1Fz.Name="Con1Fz";
			FormulaData Con1Gz=IF(SMA3z>SMA4z & SMA4z>SMA2z & SMA2z>SMA1z & SMA1z>SMA5z,(FormulaData)10,(FormulaData)0); 
			Con1Gz.Name="Con1Gz";
			FormulaData Con1Hz=IF(SMA4z>SMA2z & SMA2z>SMA1z & SMA1z>SMA5z & SMA5z>SMA3z,(FormulaData)10,(FormulaData)0); 
			Con1Hz.Name="Con1Hz";
			FormulaData Con1Iz=IF(SMA4z>SMA2z & SMA2z>SMA3z & SMA3z>SMA1z & SMA1z>SMA5z,(FormulaData)10,(FormulaData)0); 
			Con1Iz.Name="Con1Iz";
			FormulaData Con1Jz=IF(SMA4z>SMA3z & SMA3z>SMA1z & SMA1z>SMA2z & SMA2z>SMA5z,(FormulaData)10,(FormulaData)0); 
			Con1Jz.Name="Con1Jz";
			FormulaData P1z=Con1Az+Con1Bz+Con1Cz+Con1Dz+Con1Ez+Con1Fz+Con1Gz+Con1Hz+Con1Iz+Con1Jz; 
			P1z.Name="P1z";
			// Negative side of the second block, with weights -10 to -100. As in the first block,
			// each group holds the reverses of the positive group with the same number.
			FormulaData ConM1Az=IF(SMA5z>SMA1z & SMA1z>SMA3z & SMA3z>SMA2z & SMA2z>SMA4z,(FormulaData)(-10),(FormulaData)0); 
			ConM1Az.Name="ConM1Az";
			FormulaData ConM1Bz=IF(SMA5z>SMA2z & SMA2z>SMA1z & SMA1z>SMA3z & SMA3z>SMA4z,(FormulaData)(-10),(FormulaData)0); 
			ConM1Bz.Name="ConM1Bz";
			FormulaData ConM1Cz=IF(SMA3z>SMA5z & SMA5z>SMA1z & SMA1z>SMA2z & SMA2z>SMA4z,(FormulaData)(-10),(FormulaData)0); 
			ConM1Cz.Name="ConM1Cz";
			FormulaData ConM1Dz=IF(SMA5z>SMA1z & SMA1z>SMA2z & SMA2z>SMA4z & SMA4z>SMA3z,(FormulaData)(-10),(FormulaData)0); 
			ConM1Dz.Name="ConM1Dz";
			FormulaData ConM1Ez=IF(SMA2z>SMA3z & SMA3z>SMA5z & SMA5z>SMA4z & SMA4z>SMA1z,(FormulaData)(-10),(FormulaData)0); 
			ConM1Ez.Name="ConM1Ez";
			FormulaData ConM1Fz=IF(SMA3z>SMA2z & SMA2z>SMA4z & SMA4z>SMA5z & SMA5z>SMA1z,(FormulaData)(-10),(FormulaData)0); 
			ConM1Fz.Name="ConM1Fz";
			FormulaData ConM1Gz=IF(SMA2z>SMA4z & SMA4z>SMA5z & SMA5z>SMA1z & SMA1z>SMA3z,(FormulaData)(-10),(FormulaData)0); 
			ConM1Gz.Name="ConM1Gz";
			FormulaData ConM1Hz=IF(SMA2z>SMA4z & SMA4z>SMA3z & SMA3z>SMA5z & SMA5z>SMA1z,(FormulaData)(-10),(FormulaData)0); 
			ConM1Hz.Name="ConM1Hz";
			FormulaData ConM1Iz=IF(SMA3z>SMA4z & SMA4z>SMA1z & SMA1z>SMA5z & SMA5z>SMA2z,(FormulaData)(-10),(FormulaData)0); 
			ConM1Iz.Name="ConM1Iz";
			FormulaData ConM1Jz=IF(SMA4z>SMA1z & SMA1z>SMA5z & SMA5z>SMA2z & SMA2z>SMA3z,(FormulaData)(-10),(FormulaData)0); 
			ConM1Jz.Name="ConM1Jz";
			FormulaData M1z=ConM1Az+ConM1Bz+ConM1Cz+ConM1Dz+ConM1Ez+ConM1Fz+ConM1Gz+ConM1Hz+ConM1Iz+ConM1Jz; 
			M1z.Name="M1z";
			// Weight -20 covers the same six orderings as the ConM2 group.
			FormulaData ConM2Az=IF(SMA5z>SMA2z & SMA2z>SMA1z & SMA1z>SMA4z & SMA4z>SMA3z,(FormulaData)(-20),(FormulaData)0); 
			ConM2Az.Name="ConM2Az";
			FormulaData ConM2Bz=IF(SMA3z>SMA5z & SMA5z>SMA2z & SMA2z>SMA1z & SMA1z>SMA4z,(FormulaData)(-20),(FormulaData)0); 
			ConM2Bz.Name="ConM2Bz";
			FormulaData ConM2Cz=IF(SMA3z>SMA2z & SMA2z>SMA5z & SMA5z>SMA4z & SMA4z>SMA1z,(FormulaData)(-20),(FormulaData)0); 
			ConM2Cz.Name="ConM2Cz";
			FormulaData ConM2Dz=IF(SMA2z>SMA5z & SMA5z>SMA4z & SMA4z>SMA1z & SMA1z>SMA3z,(FormulaData)(-20),(FormulaData)0); 
			ConM2Dz.Name="ConM2Dz";
			FormulaData ConM2Ez=IF(SMA4z>SMA1z & SMA1z>SMA5z & SMA5z>SMA3z & SMA3z>SMA2z,(FormulaData)(-20),(FormulaData)0); 
			ConM2Ez.Name="ConM2Ez";
			FormulaData ConM2Fz=IF(SMA4z>SMA3z & SMA3z>SMA1z & SMA1z>SMA5z & SMA5z>SMA2z,(FormulaData)(-20),(FormulaData)0); 
			ConM2Fz.Name="ConM2Fz";
			FormulaData M2z=ConM2Az+ConM2Bz+ConM2Cz+ConM2Dz+ConM2Ez+ConM2Fz; 
			M2z.Name="M2z";
			// Weight -30 covers the same ten orderings as the ConM3 group.
			FormulaData ConM3Az=IF(SMA5z>SMA2z & SMA2z>SMA3z & SMA3z>SMA1z & SMA1z>SMA4z,(FormulaData)(-30),(FormulaData)0); 
			ConM3Az.Name="ConM3Az";
			FormulaData ConM3Bz=IF(SMA5z>SMA3z & SMA3z>SMA1z & SMA1z>SMA2z & SMA2z>SMA4z,(FormulaData)(-30),(FormulaData)0); 
			ConM3Bz.Name="ConM3Bz";
			FormulaData ConM3Cz=IF(SMA5z>SMA1z & SMA1z>SMA3z & SMA3z>SMA4z & SMA4z>SMA2z,(FormulaData)(-30),(FormulaData)0); 
			ConM3Cz.Name="ConM3Cz";
			FormulaData ConM3Dz=IF(SMA2z>SMA5z & SMA5z>SMA3z & SMA3z>SMA4z & SMA4z>SMA1z,(FormulaData)(-30),(FormulaData)0); 
			ConM3Dz.Name="ConM3Dz";
			FormulaData ConM3Ez=IF(SMA3z>SMA5z & SMA5z>SMA1z & SMA1z>SMA4z & SMA4z>SMA2z,(FormulaData)(-30),(FormulaData)0); 
			ConM3Ez.Name="ConM3Ez";
			FormulaData ConM3Fz=IF(SMA5z>SMA1z & SMA1z>SMA4z & SMA4z>SMA2z & SMA2z>SMA3z,(FormulaData)(-30),(FormulaData)0); 
			ConM3Fz.Name="ConM3Fz";
			FormulaData ConM3Gz=IF(SMA2z>SMA4z & SMA4z>SMA5z & SMA5z>SMA3z & SMA3z>SMA1z,(FormulaData)(-30),(FormulaData)0); 
			ConM3Gz.Name="ConM3Gz";
			FormulaData ConM3Hz=IF(SMA3z>SMA4z & SMA4z>SMA2z & SMA2z>SMA5z & SMA5z>SMA1z,(FormulaData)(-30),(FormulaData)0); 
			ConM3Hz.Name="ConM3Hz";
			FormulaData ConM3Iz=IF(SMA4z>SMA2z & SMA2z>SMA5z & SMA5z>SMA1z & SMA1z>SMA3z,(FormulaData)(-30),(FormulaData)0); 
			ConM3Iz.Name="ConM3Iz";
			FormulaData ConM3Jz=IF(SMA4z>SMA2z & SMA2z>SMA3z & SMA3z>SMA5z & SMA5z>SMA1z,(FormulaData)(-30),(FormulaData)0); 
			ConM3Jz.Name="ConM3Jz";
			FormulaData M3z=ConM3Az+ConM3Bz+ConM3Cz+ConM3Dz+ConM3Ez+ConM3Fz+ConM3Gz+ConM3Hz+ConM3Iz+ConM3Jz; 
			M3z.Name="M3z";
			// Weight -40 covers the same four orderings as the ConM4 group.
			FormulaData ConM4Az=IF(SMA5z>SMA3z & SMA3z>SMA2z & SMA2z>SMA1z & SMA1z>SMA4z,(FormulaData)(-40),(FormulaData)0); 
			ConM4Az.Name="ConM4Az";
			FormulaData ConM4Bz=IF(SMA5z>SMA1z & SMA1z>SMA4z & SMA4z>SMA3z & SMA3z>SMA2z,(FormulaData)(-40),(FormulaData)0); 
			ConM4Bz.Name="ConM4Bz";
			FormulaData ConM4Cz=IF(SMA2z>SMA5z & SMA5z>SMA4z & SMA4z>SMA3z & SMA3z>SMA1z,(FormulaData)(-40),(FormulaData)0); 
			ConM4Cz.Name="ConM4Cz";
			FormulaData ConM4Dz=IF(SMA4z>SMA3z & SMA3z>SMA2z & SMA2z>SMA5z & SMA5z>SMA1z,(FormulaData)(-40),(FormulaData)0); 
			ConM4Dz.Name="ConM4Dz";
			FormulaData M4z=ConM4Az+ConM4Bz+ConM4Cz+ConM4Dz; 
			M4z.Name="M4z";
			// Weight -50 covers the same six orderings as the ConM5 group.
			FormulaData ConM5Az=IF(SMA5z>SMA3z & SMA3z>SMA1z & SMA1z>SMA4z & SMA4z>SMA2z,(FormulaData)(-50),(FormulaData)0); 
			ConM5Az.Name="ConM5Az";
			FormulaData ConM5Bz=IF(SMA3z>SMA5z & SMA5z>SMA2z & SMA2z>SMA4z & SMA4z>SMA1z,(FormulaData)(-50),(FormulaData)0); 
			ConM5Bz.Name="ConM5Bz";
			FormulaData ConM5Cz=IF(SMA5z>SMA2z & SMA2z>SMA4z & SMA4z>SMA1z & SMA1z>SMA3z,(FormulaData)(-50),(FormulaData)0); 
			ConM5Cz.Name="ConM5Cz";
			FormulaData ConM5Dz=IF(SMA3z>SMA4z & SMA4z>SMA5z & SMA5z>SMA1z & SMA1z>SMA2z,(FormulaData)(-50),(FormulaData)0); 
			ConM5Dz.Name="ConM5Dz";
			FormulaData ConM5Ez=IF(SMA4z>SMA5z & SMA5z>SMA1z & SMA1z>SMA2z & SMA2z>SMA3z,(FormulaData)(-50),(FormulaData)0); 
			ConM5Ez.Name="ConM5Ez";
			FormulaData ConM5Fz=IF(SMA4z>SMA2z & SMA2z>SMA5z & SMA5z>SMA3z & SMA3z>SMA1z,(FormulaData)(-50),(FormulaData)0); 
			ConM5Fz.Name="ConM5Fz";
			FormulaData M5z=ConM5Az+ConM5Bz+ConM5Cz+ConM5Dz+ConM5Ez+ConM5Fz; 
			M5z.Name="M5z";
			// Weight -60 covers the same seven orderings as the ConM6 group.
			FormulaData ConM6Az=IF(SMA5z>SMA2z & SMA2z>SMA3z & SMA3z>SMA4z & SMA4z>SMA1z,(FormulaData)(-60),(FormulaData)0); 
			ConM6Az.Name="ConM6Az";
			FormulaData ConM6Bz=IF(SMA3z>SMA5z & SMA5z>SMA4z & SMA4z>SMA1z & SMA1z>SMA2z,(FormulaData)(-60),(FormulaData)0); 
			ConM6Bz.Name="ConM6Bz";
			FormulaData ConM6Cz=IF(SMA3z>SMA4z & SMA4z>SMA5z & SMA5z>SMA2z & SMA2z>SMA1z,(FormulaData)(-60),(FormulaData)0); 
			ConM6Cz.Name="ConM6Cz";
			FormulaData ConM6Dz=IF(SMA5z>SMA4z & SMA4z>SMA1z & SMA1z>SMA2z & SMA2z>SMA3z,(FormulaData)(-60),(FormulaData)0); 
			ConM6Dz.Name="ConM6Dz";
			FormulaData ConM6Ez=IF(SMA4z>SMA5z & SMA5z>SMA1z & SMA1z>SMA3z & SMA3z>SMA2z,(FormulaData)(-60),(FormulaData)0); 
			ConM6Ez.Name="ConM6Ez";
			FormulaData ConM6Fz=IF(SMA4z>SMA5z & SMA5z>SMA2z & SMA2z>SMA1z & SMA1z>SMA3z,(FormulaData)(-60),(FormulaData)0); 
			ConM6Fz.Name="ConM6Fz";
			FormulaData ConM6Gz=IF(SMA4z>SMA3z & SMA3z>SMA5z & SMA5z>SMA1z & SMA1z>SMA2z,(FormulaData)(-60),(FormulaData)0); 
			ConM6Gz.Name="ConM6Gz";
			FormulaData M6z=ConM6Az+ConM6Bz+ConM6Cz+ConM6Dz+ConM6Ez+ConM6Fz+ConM6Gz; 
			M6z.Name="M6z";
			// Weight -70 covers the same six orderings as the ConM7 group.
			FormulaData ConM7Az=IF(SMA5z>SMA3z & SMA3z>SMA2z & SMA2z>SMA4z & SMA4z>SMA1z,(FormulaData)(-70),(FormulaData)0); 
			ConM7Az.Name="ConM7Az";
			FormulaData ConM7Bz=IF(SMA5z>SMA2z & SMA2z>SMA4z & SMA4z>SMA3z & SMA3z>SMA1z,(FormulaData)(-70),(FormulaData)0); 
			ConM7Bz.Name="ConM7Bz";
			FormulaData ConM7Cz=IF(SMA3z>SMA5z & SMA5z>SMA4z & SMA4z>SMA2z & SMA2z>SMA1z,(FormulaData)(-70),(FormulaData)0); 
			ConM7Cz.Name="ConM7Cz";
			FormulaData ConM7Dz=IF(SMA5z>SMA4z & SMA4z>SMA1z & SMA1z>SMA3z & SMA3z>SMA2z,(FormulaData)(-70),(FormulaData)0); 
			ConM7Dz.Name="ConM7Dz";
			FormulaData ConM7Ez=IF(SMA5z>SMA4z & SMA4z>SMA2z & SMA2z>SMA1z & SMA1z>SMA3z,(FormulaData)(-70),(FormulaData)0); 
			ConM7Ez.Name="ConM7Ez";
			FormulaData ConM7Fz=IF(SMA4z>SMA3z & SMA3z>SMA5z & SMA5z>SMA2z & SMA2z>SMA1z,(FormulaData)(-70),(FormulaData)0); 
			ConM7Fz.Name="ConM7Fz";
			FormulaData M7z=ConM7Az+ConM7Bz+ConM7Cz+ConM7Dz+ConM7Ez+ConM7Fz; 
			M7z.Name="M7z";
			// Weight -80 covers the same three orderings as the ConM8 group.
			FormulaData ConM8Az=IF(SMA5z>SMA3z & SMA3z>SMA4z & SMA4z>SMA1z & SMA1z>SMA2z,(FormulaData)(-80),(FormulaData)0); 
			ConM8Az.Name="ConM8Az";
			FormulaData ConM8Bz=IF(SMA4z>SMA5z & SMA5z>SMA2z & SMA2z>SMA3z & SMA3z>SMA1z,(FormulaData)(-80),(FormulaData)0); 
			ConM8Bz.Name="ConM8Bz";
			FormulaData ConM8Cz=IF(SMA4z>SMA5z & SMA5z>SMA3z & SMA3z>SMA1z & SMA1z>SMA2z,(FormulaData)(-80),(FormulaData)0); 
			ConM8Cz.Name="ConM8Cz";
			FormulaData M8z=ConM8Az+ConM8Bz+ConM8Cz; 
			M8z.Name="M8z";
			// Weight -90 covers the same four orderings as the ConM9 group.
			FormulaData ConM9Az=IF(SMA5z>SMA3z & SMA3z>SMA4z & SMA4z>SMA2z & SMA2z>SMA1z,(FormulaData)(-90),(FormulaData)0); 
			ConM9Az.Name="ConM9Az";
			FormulaData ConM9Bz=IF(SMA5z>SMA4z & SMA4z>SMA2z & SMA2z>SMA3z & SMA3z>SMA1z,(FormulaData)(-90),(FormulaData)0); 
			ConM9Bz.Name="ConM9Bz";
			FormulaData ConM9Cz=IF(SMA5z>SMA4z & SMA4z>SMA3z & SMA3z>SMA1z & SMA1z>SMA2z,(FormulaData)(-90),(FormulaData)0); 
			ConM9Cz.Name="ConM9Cz";
			FormulaData ConM9Dz=IF(SMA4z>SMA5z & SMA5z>SMA3z & SMA3z>SMA2z & SMA2z>SMA1z,(FormulaData)(-90),(FormulaData)0); 
			ConM9Dz.Name="ConM9Dz";
			FormulaData M9z=ConM9Az+ConM9Bz+ConM9Cz+ConM9Dz; 
			M9z.Name="M9z";
			// M10z is -100 on bars where SMA5z > SMA4z > SMA3z > SMA2z > SMA1z.
			FormulaData M10z=IF(SMA5z>SMA4z & SMA4z>SMA3z & SMA3z>SMA2z & SMA2z>SMA1z,(FormulaData)(-100),(FormulaData)0); 
			M10z.Name="M10z";
			// Totalz runs from -100 to 100 in steps of 10. It is 0 when no listed ordering holds
			// or when two series tie.
			FormulaData Totalz=P10z+P9z+P8z+P7z+P6z+P5z+P4z+P3z+P2z+P1z+M10z+M9z+M8z+M7z+M6z+M5z+M4z+M3z+M2z+M1z; 
			Totalz.Name="Totalz";
			Totalz.SetAttrs("Width2,  ColorBlack");
			// Adds the two block scores, so TotalC lies between -110 and 110. For example, Total 9
			// from Con9C plus Totalz -100 from M10z gives TotalC -91. The same sum can arise from
			// different pairs: 10 + 0 and 0 + 10 both give 10.
			FormulaData TotalC=Total+Totalz; 
			TotalC.Name="TotalC";
			TotalC.SetAttrs("Width2,ColorBlue");
			// Shaded bands for the second block only. Each FILLRGN gets a condition and two
			// levels. This band spans 0 to 10 and is tied to P1z == 10, which, since P1z is 10 or
			// 0, is true exactly when one of Con1Az to Con1Jz holds. Each band has its own brush
			// string.
			FormulaData an0=FILLRGN(P1z == 10,0,10); 
			an0.SetAttrs("ExtendLR,Brush#10006400");
			// Each positive band spans from 0 up to its group's weight, so a higher-ranked
			// ordering yields a taller band.
			FormulaData an1=FILLRGN(P2z == 20,0,20); 
			an1.SetAttrs("ExtendLR,Brush#20006400");
			FormulaData an2=FILLRGN(P3z == 30,0,30); 
			an2.SetAttrs("ExtendLR,Brush#30006400");
			FormulaData an3=FILLRGN(P4z == 40,0,40); 
			an3.SetAttrs("ExtendLR,Brush#40006400");
			FormulaData an4=FILLRGN(P5z == 50,0,50); 
			an4.SetAttrs("ExtendLR,Brush#50006400");
			FormulaData an5=FILLRGN(P6z == 60,0,60); 
			an5.SetAttrs("ExtendLR,Brush#60006400");
			FormulaData an6=FILLRGN(P7z == 70,0,70); 
			an6.SetAttrs("ExtendLR,Brush#70006400");
			FormulaData an7=FILLRGN(P8z == 80,0,80); 
			an7.SetAttrs("ExtendLR,Brush#80006400");
			FormulaData an8=FILLRGN(P9z == 90,0,90); 
			an8.SetAttrs("ExtendLR,Brush#90006400");
			// The top band, 0 to 100, belongs to the single P10z ordering.
			FormulaData an9=FILLRGN(P10z == 100,0,100); 
			an9.SetAttrs("ExtendLR,Brush#99006400");
			// Negative bands list the lower level first, -10 then 0, so each spans from its weight
			// up to zero and mirrors the positive bands. M1z == -10 holds on bars where one of the
			// ten ConM1*z orderings holds.
			FormulaData an10=FILLRGN(M1z == -10,-10,0); 
			an10.SetAttrs("ExtendLR,Brush#10800080");
			FormulaData an11=FILLRGN(M2z == -20,-20,0); 
			an11.SetAttrs("ExtendLR,Brush#20800080");
			FormulaData an12=FILLRGN(M3z == -30,-30,0); 
			an12.SetAttrs("ExtendLR,Brush#30800080");
			FormulaData an13=FILLRGN(M4z == -40,-40,0); 
			an13.SetAttrs("ExtendLR,Brush#40800080");
			FormulaData an14=FILLRGN(M5z == -50,-50,0); 
			an14.SetAttrs("ExtendLR,Brush#50800080");
			FormulaData an15=FILLRGN(M6z == -60,-60,0); 
			an15.SetAttrs("ExtendLR,Brush#60800080");
			FormulaData an16=FILLRGN(M7z == -70,-70,0); 
			an16.SetAttrs("ExtendLR,Brush#70800080");
			FormulaData an17=FILLRGN(M8z == -80,-80,0); 
			an17.SetAttrs("ExtendLR,Brush#80800080");
			FormulaData an18=FILLRGN(M9z == -90,-90,0); 
			an18.SetAttrs("ExtendLR,Brush#90800080");
			// The bottom band, -100 to 0, belongs to the single M10z ordering.
			FormulaData an19=FILLRGN(M10z == -100,-100,0); 
			an19.SetAttrs("ExtendLR,Brush#99800080");
			// Returns 22 series: Totalz, TotalC, the ten positive bands an0 to an9, then the ten
			// negative bands an10 to an19. Total and the group sums are not in the array; they are
			// built only to feed these.
			return new FormulaPackage(new FormulaData[] { Totalz,TotalC,an0,an1,an2,an3,an4,an5,an6,an7,an8,an9,an10,an11,an12,an13,an14,an15,an16,an17,an18,an19 }, ""); 
		} 
		/// <summary>
		/// A fixed name that does not depend on the parameters.
		/// </summary>
		public override string LongName 
		{ 
			get 
			{ 
				return "Rank"; 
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
