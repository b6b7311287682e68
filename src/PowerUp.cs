/// <summary>
/// A power-up; Id is its index in PowerUpsManager.PowerUps.
/// </summary>
[System.Serializable]
public class PowerUp {
	public int Id;
	public bool IsUnlocked;
}
