using UnityEngine;


namespace Torronor
{
	/// <summary>
	/// Same lookup as Singleton, but a created instance is not kept across scene loads and
	/// duplicates are not removed.
	/// </summary>
	public class SingletonGame<T> : MonoBehaviour where T : MonoBehaviour	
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
                    }
					
				}
				
				return _instance;
			}
		}
	}

}
