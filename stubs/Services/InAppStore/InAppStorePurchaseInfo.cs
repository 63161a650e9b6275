// Stand-in for the billing service's purchase receipt (the callers read nothing from it).
namespace TordeRel.InAppStore
{
	public class InAppStorePurchaseInfo
	{
	}
}
