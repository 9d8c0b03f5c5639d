/*
 * Holds the weapon, map, effect, decoy, skybox and transform references assigned in the Inspector;
 * GamePlayR passes weapons, maps and decoy to the GameR managers.
 */
using UnityEngine;

public class GameResR : MonoBehaviour { 
		
		public static string c="ZT";

    public GameObject[] weapons; 
    public GameObject[] maps;
    public GameObject hitWallEffect;
    public GameObject bloodOutEffectGreen;
    public GameObject bloodOutEffectRed;
	public GameObject playerbloodOutEffect;
    public ParticleSystem fireEffect;  
   	public GameObject zombieDieExplosion;  
   	public GameObject decoy;   
    public Material skybox1;
		public Material skybox2;
		
		public Transform lineEf;
		public Transform bombalone;
		
		// Use this for initialization
		void Start () { 
		}
		
		// Update is called once per frame
		void Update () { 
		} 
		
		/// <summary>
		/// Logs when this holder is destroyed, for example when the scene unloads.
		/// </summary>
		void OnDestroy()
		{
			Debug.Log("GameResR Destroy"); 
		}
		
}
