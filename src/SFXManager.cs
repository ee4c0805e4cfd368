using UnityEngine;

/// <summary>
/// App-wide sound effects; muted from launch when the "sfx" pref is 1.
/// </summary>
public class SFXManager : MonoBehaviour {
	private AudioSource source;

	private static SFXManager _instance;
	public static SFXManager instance{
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
		if(PlayerPrefs.GetInt("sfx") == 1){
			Mute();
		}
	}

	public void Mute(){
		source.mute = true;
	}

	public void Play(){
		source.mute = false;
	}
}
