/*
 * Runs the Ending2 text as a timed sequence. A coroutine started in Start removes existing
 * buttons, builds one button per caption from the Button resource, and pauses for length divided
 * by DialogueSpeed before the next one. The last caption remains. Update loads Village while
 * changingScenes is true.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Ending2 : MonoBehaviour {

	public float DialogueSpeed;
	public float Speed;

	bool changingScenes = false;

	// Use this for initialization
	void Start () {
		StartCoroutine(Ending2Dialogue());
	}

	// Update is called once per frame
	void Update () {
		if(changingScenes) {
			Application.LoadLevel("Village");
		}
	}

	IEnumerator Ending2Dialogue() {
		List<string> dialogues = DialogueDictionary.Ending2;
		int i = 0;
		while (i < dialogues.Count) {
			DestroyDialogues ();
			string dialogue = dialogues [i];
			AddDialogue (dialogue);
			yield return new WaitForSeconds (TimeToWait (dialogue));
			i++;
		}
	}

	void ProgressToRiverScene() {
		changingScenes = true;
	}
	void ProgressToVillageScene() {
		changingScenes = true;
	}

	IEnumerator ProgressToNextScene() {
		yield return new WaitForSeconds(3);
		changingScenes = true;
	}

	float TimeToWait(string dialogue) {
		return dialogue.Length / DialogueSpeed;
	}

	void DestroyDialogues() {
		// Clearing runs before the new caption is added, so the freshly made button is never found
		// by this search. The search also removes every other Button in the scene, not only
		// captions.
		Button[] buttons = FindObjectsOfType<Button>();
		foreach(Button b in buttons) {
			Destroy(b.gameObject);
		}
	}

	Button AddDialogue(string dialogue) {
		GameObject button = Instantiate (Resources.Load("Button")) as GameObject;
		button.transform.SetParent(GameObject.FindGameObjectWithTag("Panel").transform, false);
		button.GetComponentInChildren<Text> ().text = dialogue;
		return button.GetComponent<Button>();
	}
}
