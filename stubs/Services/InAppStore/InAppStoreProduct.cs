// Stand-in for the billing service's product record.
namespace TordeRel.InAppStore
{
	public class InAppStoreProduct
	{
		public readonly string productId;

		public InAppStoreProduct(string productId)
		{
			this.productId = productId;
		}
	}
}
