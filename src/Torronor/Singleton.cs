using UnityEngine;


namespace Torronor
{
	/// <summary>
	/// Lazy singleton that finds an existing scene component or creates a persistent one.
	/// </summary>
	public class Singleton<T> : MonoBehaviour where T : MonoBehaviour	
	{
		//Static instance of our object
		private static T _instance;
		
		//Static property to get instance
		public static T Instance
		{
			get
			{
				if (_instance == null)
				{
					//Find if there's object has attacted to scene
					_instance = (T)FindObjectOfType(typeof(T));
					// if there's more than 1 instance => return the one found
					if (FindObjectsOfType(typeof(T)).Length > 1)
					{
						return _instance;
					}
					
					//If object doesnt exit, create anew one
					if (_instance == null)
					{
						GameObject obj = new GameObject();
						_instance = obj.AddComponent<T>();
						obj.name = EncryptManager.decode("XgZHGg8FSxUBBl9V") + typeof(T).ToString();
						// Only a created instance survives scene loads; one found in the scene is
						// left to the scene.
						DontDestroyOnLoad(obj);
					}
					
				}
				
				return _instance;
			}
		}
		
		public virtual void Awake()
		{
			T[] managers = FindObjectsOfType<T>();
			if(managers.Length > 1)
			{
				// The copy waking up is the newcomer, so it goes and the one already there stays.
				Destroy(gameObject);
			}
		}
	}

}
