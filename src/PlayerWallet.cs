/*
 * Holds the player's currencies; Shop.Purchase checks and takes Marshmallows and PersistentLogs
 * from here.
 */
using UnityEngine;

public class PlayerWallet : MonoBehaviour {
    public static PlayerWallet Instance { get; private set; }
    public int Marshmallows;
    public int PersistentLogs;
    public int LogsInThisGame;

    void Awake() {
        Instance = this;
    }
}
