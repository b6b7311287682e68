using UnityEngine;

public class Shop : MonoBehaviour {
    public static Shop Instance { get; private set; }

    public event System.Action<object> OnPurches;

    void Awake() {
        Instance = this;
    }

    /// <summary>
    /// Takes the badge's price from the wallet, earns the badge and raises OnPurches with it. When the wallet
    /// is short of either price, nothing happens.
    /// </summary>
    public void Purchase(Badge badge) {
        PlayerWallet wallet = PlayerWallet.Instance;
        if (wallet.Marshmallows < badge.priceMarshmallows || wallet.PersistentLogs < badge.priceLogs) return;

        wallet.Marshmallows -= badge.priceMarshmallows;
        wallet.PersistentLogs -= badge.priceLogs;
        BadgeManager.Instance.EarnBadge(badge);
        if (OnPurches != null) {
            OnPurches(badge);
        }
    }
}
