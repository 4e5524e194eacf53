using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the Ending6 lines, sends all four characters toward the right side, then loads "Ending6_2"
/// three seconds later.
/// </summary>
public class Ending6 : MonoBehaviour
{
	public float DialogueSpeed; // How fast the player wishes the dialogue to be

	public GameObject Player;
	public GameObject Friend;
	public GameObject Villain;
	public GameObject Helper;

	public Transform RightSideOfTheScene; // Where the odd ones are supposed to go to
	public Transform CenterOfTheScene; // The center point of the scene
	public Transform LeftSideOfTheScene; // Where the odd ones are supposed to go to

	public float Speed; // How fast the NPCs should move

	private bool changingScenes = false; // Check if the scene is changing scenes


	/*
	 * Start is called before the first frame update
	 */ 
	private void Start()
	{
		StartCoroutine(Ending6Dialogue()); // Start the monologue
	}


	/*
	 * Update is called once per frame
	 */
	private void Update()
	{
		if (changingScenes)
		{
			// The flag is never cleared here, so the load is requested again every frame until
			// this scene is replaced.
			Application.LoadLevel("Ending6_2");
		}
	}

	/*
	 * The monologue of the broken kid
	 */
	IEnumerator Ending6Dialogue()
	{
		List<string> dialogues = DialogueDictionary.Ending6;
		for (int i = 0; i < dialogues.Count; ++i)
		{
			// Every Button in the scene is removed first, so only the current line stays shown.
			DestroyDialogues();
			string dialogue = dialogues[i];

			AddDialogue(dialogue);
			yield return new WaitForSeconds(TimeToWait(dialogue));
		}

		// Arrival is not awaited; the scene changes three seconds later wherever the characters
		// are.
		Villain.GetComponent<Move>().MoveToTargetAndStay(RightSideOfTheScene);
		Helper.GetComponent<Move>().MoveToTargetAndStay(RightSideOfTheScene);
		Friend.GetComponent<Move>().MoveToTargetAndStay(RightSideOfTheScene);
		Player.GetComponent<Move>().MoveToTargetAndStay(RightSideOfTheScene);

		StartCoroutine(ProgressToNextScene());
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
		// With DialogueSpeed 20, a 40-character line waits 2 seconds.
		return dialogue.Length / DialogueSpeed;
	}

	/*
	 * Destroys all the dialogue buttons in the scene at once
	 */
	private void DestroyDialogues()
	{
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
