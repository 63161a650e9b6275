// Stand-in for the billing service's description of its back end.
namespace TordeRel.InAppStore
{
	public class InAppStoreImplementationFeatures
	{
		public readonly bool automaticallyRestoresTransactions = true;
	}
}
