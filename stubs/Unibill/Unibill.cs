// Stand-in for the Unibill billing plug-in: only the store platform the game asks for. No purchase
// is made anywhere.
namespace Unibill.Impl
{
	public enum BillingPlatform { GooglePlay, AmazonAppStore, AppleAppStore, MacAppStore }
}

public static class Unibiller
{
	public static Unibill.Impl.BillingPlatform BillingPlatform;
}
