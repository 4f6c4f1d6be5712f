/// <summary>
/// Plain data parsed from a level text file: starting cost, life, mode (0 wave, 1 timer), map name
/// and waves of troops.
/// </summary>
public class LevelData  {

	public int id;
	public string description;
	public int cost;
	public int life ;
	public int mode;
	public int time;
	public int kill;
	public string map_name;
	public class Wave{
		public int id;
		public Troop[] troops;
	}

	public class Troop{
		public string name;
		public float time_loop ;
		public float time_start;
		public int number;
		public string path;
	}

	public Wave [] waves;

	public int sound_type;
}
