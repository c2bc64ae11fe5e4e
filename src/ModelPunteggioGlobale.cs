/*
 * Copies each player's score into players every frame from the PlayerModel on the objects tagged
 * trex, polpo and nonnina. Once any score reaches GameHandler.pointsToWin, it keeps this object
 * across a load of scene 2. getPodio ranks the cached values.
 */
using UnityEngine;
using System.Collections.Generic;
public class ModelPunteggioGlobale : MonoBehaviour {
	//<player_tag, punteggio>
	[HideInInspector]
	public Dictionary<string, int> players;
	public void Start () {
		players = new Dictionary<string, int>();
		players.Add("polpo",0);
		players.Add("nonnina",0);
		players.Add("trex",0);
	}
	

	public void Update () {
		players["polpo"] = getPunteggio("polpo");
		players["trex"] = getPunteggio("trex");
		players["nonnina"] = getPunteggio("nonnina");
		GameHandler gc = GameObject.FindGameObjectWithTag("globalScripts").GetComponent<GameHandler>();
		foreach (string s in players.Keys) {
			if(players[s] >=  gc.pointsToWin){
				// Keeps this object, and so its scores, alive through the scene change; disabling
				// it stops further checks.
				DontDestroyOnLoad(this.gameObject);
				Application.LoadLevel(2);
				this.enabled = false;	
			}
		}
	}

	public int getPunteggio(string playerTag){
		return GameObject.FindGameObjectWithTag (playerTag).GetComponent<PlayerModel> ().getPunteggio ();
	}

	public string toString(){
		return "trex:" + getPunteggio("trex") + 
			" polpo:" + getPunteggio("polpo") + 
				" nonnina:" + getPunteggio("nonnina");
	}
	
	/// <summary>
	/// Repeatedly takes the highest remaining score. The comparison is strict, so ties go to the
	/// tag listed earlier in tags: trex 3, nonnina 5, polpo 5 gives nonnina, polpo, trex. It uses
	/// values from the last Update.
	/// </summary>
	public List<string> getPodio(){
		Dictionary<string,int> copyPlayers = new Dictionary<string, int>();
		string [] tags = {"trex","nonnina","polpo"};
		
		copyPlayers["trex"] = players["trex"];
		copyPlayers["nonnina"] = players["nonnina"];
		copyPlayers["polpo"] = players["polpo"];
		
		string best = string.Empty;
		int punt;
		List<string> podio = new List<string> ();
		while(copyPlayers.Count != 0)
		{
			punt = int.MinValue;
			for (int i = 0; i< tags.Length ;i++)
			{
				if(copyPlayers.ContainsKey (tags[i]) && copyPlayers[tags[i]] > punt) {
					best = tags[i];
					punt = copyPlayers[tags[i]];
				}
			}
			podio.Add(best);
			copyPlayers.Remove(best);
			
		}
		return podio;
	}	
}
