/*
 * Adds one dialogue button, carrying the given text, under the Panel-tagged object and sets the
 * public Clicked flag to true; Start resets Clicked to false.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialougeManager : MonoBehaviour {

	public bool Clicked;

	private GameObject button;

	// Use this for initialization
	void Start () {
		Clicked = false;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void AddDialougeOption(string dialouge) {
		button = Instantiate (Resources.Load("Button")) as GameObject;
		button.transform.SetParent(GameObject.FindGameObjectWithTag("Panel").transform, false);
		button.GetComponentInChildren<Text> ().text = dialouge;
		Clicked = true;
	}

}
