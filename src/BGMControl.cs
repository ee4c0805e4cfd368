using UnityEngine;

/// <summary>
/// App-wide background music; it plays from launch unless the "sound" pref is 1.
/// </summary>
public class BGMControl : MonoBehaviour {
	private AudioSource source;

	private static BGMControl _instance;
	public static BGMControl instance{
		get{
			return _instance;
		}
		set{
			_instance = value;
		}
	}

	void Awake(){
		_instance = this;
		source = GetComponent<AudioSource>();
		DontDestroyOnLoad(gameObject);
	}

	void Start(){
		if(PlayerPrefs.GetInt("sound") != 1){
			BGMStart();
		}
	}

	public void BGMStop(){
		source.Stop();
	}

	public void BGMStart(){
		source.Play();
	}
}
