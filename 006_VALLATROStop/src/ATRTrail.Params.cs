namespace VALLATRO.Stop
{
	// The parameter fields that the AddParam calls in ATRTrail.cs register and Run reads.
	public partial class ATRTrail
	{
		public double M;
		public double N;
	}
}
