/*
 * Shows a five-slot leaderboard, and ScoreItem carries one entry. Every live Scores registers in a
 * static list in Start and leaves it in OnDestroy, so SetScores and spinnerOn reach all of them,
 * and new instances read the shared _items when they start. Without data, only the player's own
 * line with the current level's points is shown.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScoreItem {
	
	public int place;
	public string name;
	public int score;
	public Texture avatar;
	public long id;
	
	public ScoreItem(int place, string name, int score, Texture avatar, long id){
		this.place = place;
		this.name = name;
		this.score = score;
		this.avatar = avatar;
		this.id = id;
	}
	
	public override string ToString() {
		return "#"+place+": "+name+" = "+score;
	}
}

public class Scores : MonoBehaviour {
	public IF_Text[] places;
	public IF_Text[] nameANDscores;
	public MeshRenderer[] avatars;
	public GameObject[] frames;
	public GameObject[] addButton;
	public GameObject[] fb;
	public GameObject spinnerFb;
	
	public Texture defaultAva;
	
	//'static' метод SetScores(ScoreItem[]) апдэйтит все номальные объекты на сцене 1 раз загруженными детстами.
	
	static ScoreItem[] _items;

	private static List<Scores> _allList = new List<Scores>();

	public void Start() {
		_allList.Add(this);
		UpdateScores();
	}

	public void OnDestroy() {
		_allList.Remove(this);
	}
	
	void UpdateScores() {
		// _items needs at least five entries; a null entry shows the add button instead of a
		// frame.
		if(_items != null){			
			for(int i = 0; i < 5; i++){
				ScoreItem item = _items[i];
				
				if(item != null){
					places[i].SetText(item.place.ToString());
					// Only the first word is shown, and a word over 8 characters is cut to 6 plus
					// an ellipsis, so abcdefghij becomes abcdef....
					string text = item.name.Split(' ')[0];
					if (text.Length > 8) {
						text = text.Substring(0, 6) + "...";
					}
					nameANDscores[i].SetText(text+"\n"+item.score);
					if (item.avatar != null) {
						avatars[i].material.mainTexture = item.avatar;
					}
					else {
						avatars[i].material.mainTexture = defaultAva;
					}
					frames[i].SetActive(true);
					addButton[i].SetActive(false);
				}
				else{
					frames[i].SetActive(false);
					addButton[i].SetActive(true);
				}
			}
			fb[0].SetActive(true);
			fb[1].SetActive(false);
		}
		else {
			frames[0].SetActive(true);
			places[0].SetText("1");
			nameANDscores[0].SetText(LocalizedTexts.GetValue(TEXT_ID.ME)+"\n"+APvDZ_Progress.GetLevelPoints(GameLogic.locationNumber, GameLogic.levelNumber));
			avatars[0].material.mainTexture = defaultAva;
			
			fb[0].SetActive(false);
			fb[1].SetActive(true);
		}
	}
	
	public void activateSpinner(bool active){
		spinnerFb.SetActive(active);
		
		// Turning the spinner on hides both fb objects and the first frame; turning it off leaves
		// them hidden until the next UpdateScores.
		if (active) {
			fb[0].SetActive(false);
			fb[1].SetActive(false);
			frames[0].SetActive(false);
		}
	}
	
	public static void spinnerOn(bool active){
		foreach (Scores s in _allList) {
			s.activateSpinner(active);
		}
	}

	public static void SetScores(ScoreItem[] items) {
		_items = items;

		foreach (Scores s in _allList) {
			s.UpdateScores();
		}
	}
}
