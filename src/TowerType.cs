/// <summary>
/// Tower kinds, stored in each Tower's towerType field.
/// </summary>
public enum TowerType {
	MachineGun,
	Rocket,
	Laser,
	Tesla
}
