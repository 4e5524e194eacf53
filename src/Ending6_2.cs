using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the Ending6_2 lines and leaves the last one shown; the scene changes only when one of the
/// progress methods sets the flag.
/// </summary>
public class Ending6_2 : MonoBehaviour
{
	public float DialogueSpeed; // How fast the player wishes the dialogue to be

	public float Speed; // How fast the NPCs should move

	private bool changingScenes = false; // Check if the scene is changing scenes


	/*
	 * Start is called before the first frame update
	 */ 
	private void Start()
	{
		StartCoroutine(Ending6_2Dialogue()); // Start the monologue
	}


	/*
	 * Update is called once per frame
	 */
	private void Update()
	{
		if (changingScenes)
		{
			// Both progress methods set the same flag, so either one loads "Village".
			Application.LoadLevel("Village");
		}
	}

	/*
	 * The monologue of the broken kid
	 */
	IEnumerator Ending6_2Dialogue()
	{
		List<string> dialogues = DialogueDictionary.Ending6_2;
		for (int i = 0; i < dialogues.Count; ++i)
		{
			DestroyDialogues();
			string dialogue = dialogues[i];

			AddDialogue(dialogue);
			yield return new WaitForSeconds(TimeToWait(dialogue));
		}
	}

	private void ProgressToRiverScene()
	{
		changingScenes = true;
	}

	private void ProgressToVillageScene()
	{
		changingScenes = true;
	}

	/*
	 * Change scenes after the dialogues were finished, and a few seconds from that
	 */
	IEnumerator ProgressToNextScene()
	{
		yield return new WaitForSeconds(3);
		changingScenes = true;
	}

	/*
	 * Return how long to wait between each part of the dialogue, time corresponding to
	 * the speed of the message, the length and how fast the player wishes the dialogue to be.
	 */
	private float TimeToWait(string dialogue)
	{
		// DialogueSpeed must be above zero; with 10, a 30-character line waits 3 seconds.
		return dialogue.Length / DialogueSpeed;
	}

	/*
	 * Destroys all the dialogue buttons in the scene at once
	 */
	private void DestroyDialogues()
	{
		// Removes every Button in the scene, not only dialogue lines.
		Button[] dialogues = FindObjectsOfType<Button>();
		foreach (Button dialogue in dialogues)
		{
			Destroy(dialogue.gameObject);
		}
	}

	/*
	 * Adds a prefab button (dialogue) to the panel. 
	 * 
	 * Returns the button created (dialogue).
	 */
	private Button AddDialogue(string dialogue)
	{
		GameObject newButton = Instantiate(Resources.Load("Button")) as GameObject;
		newButton.transform.SetParent(GameObject.FindGameObjectWithTag("Panel").transform, false);
		newButton.GetComponentInChildren<Text>().text = dialogue;

		return newButton.GetComponent<Button>();
	}
}
