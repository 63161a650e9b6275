public static class URLLabel
{
	public static string GetShopURL_FullVersion()
	{
		return BridgeConstructorApplication.Instance.shopURL_currentOS;
	}
}
