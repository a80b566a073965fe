// Stand-in for the VoodooSauce ads SDK: nothing is bought here, so the player is not premium unless a
// test sets it, and there is no promotion server, so the cross promo always fails.
using System;

public static class VoodooSauce
{
	public static bool premium;

	public static bool IsPremium() { return premium; }
	public static void ShowCrossPromo(Action<AssetModel> onSuccess, Action onFail) { onFail(); }
	public static void HideCrossPromo() { }
}
