public class BridgeTooltip : Tooltip<BridgeTooltip.Tip>
{
	public enum Tip
	{
		None
	}
}
