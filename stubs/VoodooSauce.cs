// Stand-in for the VoodooSauce ads SDK: nothing is bought here, so the player is not premium, and
// there is no promotion server, so the cross promo always fails.
using System;

public static class VoodooSauce
{
	public static bool IsPremium() { return false; }
	public static void ShowCrossPromo(Action<AssetModel> onSuccess, Action onFail) { onFail(); }
	public static void HideCrossPromo() { }
}
