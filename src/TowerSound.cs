using Torronor;

/// <summary>
/// Tower sound cues; the fields hold the clip names played through SoundManager.
/// </summary>
public class TowerSound : SingletonGame<TowerSound> {
	public string explosionRocket = "ExplosionRocket";
	public string putTowerToMap = "PutTowerToMap";
	public string towerSelect = "TowerSelect";

	public void PlayExplosionRocket(){
		SoundManager.Instance.PlaySound (explosionRocket);
	}

	public void PlayPutTowerToMap(){
		SoundManager.Instance.PlaySound (putTowerToMap);
	}

	public void PlayTowerSelect(){
		SoundManager.Instance.PlaySound (towerSelect);
	}
}
